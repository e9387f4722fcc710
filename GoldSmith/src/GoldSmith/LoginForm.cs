/*
 * Shows the sign-in window. The entered name and password go through SignIn, which checks them
 * against the user looked up by IUsersService and, on success, records the user in AppSession. The
 * click handler either shows the returned message key as a localized warning, or opens the
 * dashboard that fits the user's role, resolved from the service provider. The login window then
 * hides and closes when that dashboard closes.
 */
using DataAccessLayer.Models;
using GoldSmith.Core;
using GoldSmith.Helpers;
using GoldSmith.Localization;
using Microsoft.Extensions.DependencyInjection;
using ServiceAccessLayer.Interfaces;

namespace GoldSmith
{
    /// <summary>The sign-in window that starts the program; it opens the dashboard of the user's role.</summary>
    public class LoginForm : Form
    {
        private readonly IUsersService _usersService;
        private readonly IServiceProvider _serviceProvider;

        private Label lblTitle;
        private Label lblUserName;
        private Label lblPassword;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private Button btnLogin;

        public LoginForm(IUsersService usersService, IServiceProvider serviceProvider)
        {
            _usersService = usersService;
            _serviceProvider = serviceProvider;
            // The controls must exist before SetLanguageText assigns their texts.
            InitializeComponent();
            SetLanguageText();
        }

        private void InitializeComponent()
        {
            lblTitle = new Label { AutoSize = true, Font = new Font("Segoe UI", 16F, FontStyle.Bold), Location = new Point(30, 20) };
            lblUserName = new Label { AutoSize = true, Location = new Point(30, 80) };
            txtUserName = new TextBox { Name = "txtUserName", Location = new Point(140, 77), Size = new Size(200, 27), TabIndex = 0 };
            lblPassword = new Label { AutoSize = true, Location = new Point(30, 120) };
            txtPassword = new TextBox { Name = "txtPassword", Location = new Point(140, 117), Size = new Size(200, 27), TabIndex = 1, UseSystemPasswordChar = true };
            btnLogin = new Button { Name = "btnLogin", Location = new Point(140, 165), Size = new Size(120, 34), TabIndex = 2, BackColor = ColorTranslator.FromHtml("#F9EEE5") };
            btnLogin.Click += BtnLogin_Click;

            AcceptButton = btnLogin;
            BackColor = Color.White;
            ClientSize = new Size(380, 230);
            Controls.AddRange(new Control[] { lblTitle, lblUserName, txtUserName, lblPassword, txtPassword, btnLogin });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }

        private void SetLanguageText()
        {
            Text = "GoldSmith - " + LanguageManager.GetString("Login");
            lblTitle.Text = LanguageManager.GetString("Login");
            lblUserName.Text = LanguageManager.GetString("User_Name");
            lblPassword.Text = LanguageManager.GetString("Password");
            btnLogin.Text = LanguageManager.GetString("Login");
        }

        /// <summary>
        /// Checks the user name and password and, when they match an active user, signs that user in.
        /// Otherwise returns null with the message key that says what is wrong.
        /// </summary>
        public Users? SignIn(string userName, string password, out string? errorKey)
        {
            errorKey = null;
            // A blank user name fails at once, but only an empty password does: a password of
            // spaces goes on to the hash check.
            if (string.IsNullOrWhiteSpace(userName))
            {
                errorKey = "Validation_InvalidUsername";
                return null;
            }
            if (string.IsNullOrEmpty(password))
            {
                errorKey = "Validation_InvalidPassword";
                return null;
            }

            // Only the user name is trimmed; the password is hashed exactly as typed.
            var user = _usersService.GetByUsername(userName.Trim());
            if (user == null)
            {
                errorKey = "Validation_InvalidUsername";
                return null;
            }
            // The stored password is compared with the SHA-256 hex of the typed one, so users must
            // be stored with HashPassword's output.
            if (user.Password != UtilityHelper.HashPassword(password))
            {
                errorKey = "Validation_InvalidPassword";
                return null;
            }

            // The session is set only after both checks pass; a failed attempt leaves any earlier
            // session values unchanged.
            AppSession.UserId = user.Id;
            AppSession.UserRole = user.Role;
            return user;
        }

        private void BtnLogin_Click(object? sender, EventArgs e)
        {
            // Every null return from SignIn sets errorKey, which is why it is dereferenced without
            // a check below.
            var user = SignIn(txtUserName.Text, txtPassword.Text, out var errorKey);
            if (user == null)
            {
                MessageBox.Show(LanguageManager.GetString(errorKey!), LanguageManager.GetString("Login"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtPassword.Clear();
                txtPassword.Focus();
                return;
            }

            // Role names match case-insensitively; a null or unrecognized role opens the user
            // dashboard.
            Form dashboard = user.Role?.ToLowerInvariant() switch
            {
                "superadmin" or "admin" => _serviceProvider.GetRequiredService<Admindashboard>(),
                "customer" => _serviceProvider.GetRequiredService<Customerdashboard>(),
                _ => _serviceProvider.GetRequiredService<Userdashboard>()
            };
            // Closing the dashboard also closes this hidden login window.
            dashboard.FormClosed += (s, args) => Close();
            txtPassword.Clear();
            // Hidden rather than closed, so the dashboard's FormClosed handler can still close it
            // later.
            Hide();
            dashboard.Show();
        }
    }
}
