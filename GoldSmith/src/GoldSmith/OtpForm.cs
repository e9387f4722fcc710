/*
 * Lets the signed-in user verify their mobile number with a six-digit code sent by SMS. On load,
 * the stored number is shown with a +91 prefix unless it already starts with '+', together with
 * its current verification status. Sending keeps the code and the target number only if the
 * gateway accepts the message. Verifying checks the entered code against that stored pair and
 * records the number as verified. Escape closes the form, and Enter triggers send or verify
 * depending on which box has focus.
 */
using GoldSmith.Core;
using GoldSmith.Localization;
using ServiceAccessLayer.Interfaces;
using System.Security.Cryptography;

namespace GoldSmith
{
    /// <summary>
    /// Verifies the signed-in user's mobile number: a six-digit code is sent to it by SMS, and the
    /// code entered back marks the number as verified.
    /// </summary>
    public partial class OtpForm : BaseForm
    {
        private readonly IMsg91Service _msg91Service;
        private readonly IUsersService _usersService;
        /// <summary>
        /// Null means there is no code that can be checked; it is set together with _sentTo only
        /// after a successful send.
        /// </summary>
        private string? _sentCode;
        private string? _sentTo;
        /// <summary>
        /// Counts wrong entries since the last send; every send attempt resets it.
        /// </summary>
        private int _wrongCodes;

        public OtpForm(IMsg91Service msg91Service, IUsersService usersService)
        {
            InitializeComponent();
            _msg91Service = msg91Service;
            _usersService = usersService;
            KeyPreview = true;
            lblMobileNumber.Text = LanguageManager.GetString("Phone_Number");
        }

        private void OtpForm_Load(object? sender, EventArgs e)
        {
            BackColor = ColorTranslator.FromHtml("#F9EEE5");
            WindowState = FormWindowState.Maximized;

            var user = _usersService.GetById(AppSession.UserId);
            string phone = user?.PhoneNumber?.Trim() ?? "";
            // For example, "09876543210" becomes "+919876543210" and "+441234" stays unchanged,
            // while an empty or missing number becomes "+91".
            txtMobileNumber.Text = phone.StartsWith("+") ? phone : "+91" + phone.TrimStart('0');
            ShowStatus(user?.IsMobileVerified == true, user?.MobileVerifiedOn);
            AddAsteriskToLabel(lblMobileNumber);
        }

        private void ShowStatus(bool verified, DateTime? verifiedOn)
        {
            lblStatus.Text = verified ? $"Mobile number verified on {verifiedOn:dd-MM-yyyy HH:mm}." : "Mobile number not verified yet.";
            lblStatus.ForeColor = verified ? Color.DarkGreen : Color.DarkRed;
        }

        /// <summary>
        /// Makes a new six-digit code and sends it by SMS to the number (the template variable OTP).
        /// The code can be verified only once the gateway has accepted it.
        /// </summary>
        public async Task<(bool IsSuccess, string MessageId)> SendCodeAsync(string mobileNumber)
        {
            var bytes = new byte[4];
            using (var random = RandomNumberGenerator.Create())
                random.GetBytes(bytes);
            // The random uint modulo 1000000 gives 0 to 999999, and D6 zero-pads it, so 42 becomes
            // "000042".
            string code = (BitConverter.ToUInt32(bytes, 0) % 1000000).ToString("D6");

            var result = await _msg91Service.SendSmsAsync(mobileNumber, new Dictionary<string, string> { ["OTP"] = code });
            // A failed resend also discards any earlier code, so that code can no longer be
            // verified.
            _sentCode = result.IsSuccess ? code : null;
            _sentTo = result.IsSuccess ? mobileNumber : null;
            _wrongCodes = 0;
            return result;
        }

        /// <summary>
        /// Checks the code entered against the one sent; the right code marks the number it was sent
        /// to as the signed-in user's verified number. Returns why the code was refused, or null.
        /// </summary>
        public string? VerifyCode(string enteredCode)
        {
            if (_sentCode == null || _sentTo == null)
                return "Send a code to the mobile number first.";
            if (string.IsNullOrWhiteSpace(enteredCode))
                return "Enter the code received by SMS.";
            if (enteredCode.Trim() != _sentCode)
            {
                // The first and second wrong entries keep the code. The third clears it, and the
                // check at the top then refuses every entry until a new code is sent.
                if (++_wrongCodes < 3)
                    return "The code entered is wrong.";
                _sentCode = null;
                return "The code entered is wrong. Send a new code.";
            }

            // This records the number the code was sent to, not the current box text, so editing
            // the box after sending does not change what gets verified.
            _usersService.VerifyMobile(AppSession.UserId, _sentTo);
            // Clearing the code stops the same code from being accepted a second time.
            _sentCode = null;
            return null;
        }

        private async void btnSendCode_Click(object sender, EventArgs e)
        {
            // Keeps a second click or Enter press from starting another send while this one is
            // awaited.
            btnSendCode.Enabled = false;
            var result = await SendCodeAsync(txtMobileNumber.Text.Trim());
            btnSendCode.Enabled = true;

            if (result.IsSuccess)
            {
                MessageBox.Show($"A code has been sent to {txtMobileNumber.Text.Trim()}.", LanguageManager.GetString("SuccessTitle"),
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCode.Focus();
            }
            else
            {
                // On failure, the MessageId field is shown to the user as the reason.
                MessageBox.Show("The code could not be sent: " + result.MessageId, LanguageManager.GetString("Validation_Title"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnVerify_Click(object sender, EventArgs e)
        {
            string? error = VerifyCode(txtCode.Text);
            if (error != null)
            {
                MessageBox.Show(error, LanguageManager.GetString("Validation_Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The user is read again so the status shows the verification time that was stored.
            var user = _usersService.GetById(AppSession.UserId);
            ShowStatus(user?.IsMobileVerified == true, user?.MobileVerifiedOn);
            txtCode.Clear();
            MessageBox.Show("Mobile number verified.", LanguageManager.GetString("SuccessTitle"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }

            // Returning true marks the key as handled, so Enter does nothing else once it has
            // started a send or verify.
            if (keyData == Keys.Enter && ActiveControl == txtMobileNumber)
            {
                btnSendCode.PerformClick();
                return true;
            }

            if (keyData == Keys.Enter && ActiveControl == txtCode)
            {
                btnVerify.PerformClick();
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
