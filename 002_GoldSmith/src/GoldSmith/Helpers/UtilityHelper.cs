using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace GoldSmith.Helpers
{
    /// <summary>Shared checks and small UI helpers of the screens.</summary>
    public static class UtilityHelper
    {
        /// <summary>Marks a required field: a red asterisk just right of its label's text, in the label's own parent.</summary>
        public static void AddAsteriskToLabel(Control parent, Label label)
        {
            parent = label.Parent ?? parent;
            string name = "asterisk_" + label.Name;
            var star = parent.Controls[name] as Label;
            if (star == null)
            {
                star = new Label { Name = name, Text = "*", ForeColor = Color.Red, AutoSize = true, BackColor = Color.Transparent };
                parent.Controls.Add(star);
                // The layout and Mono's fonts move and size the (auto-sized) label after this: the star follows it.
                var follower = star;
                label.LocationChanged += (s, e) => PlaceAsterisk(follower, label);
                label.SizeChanged += (s, e) => PlaceAsterisk(follower, label);
            }
            PlaceAsterisk(star, label);
        }

        private static void PlaceAsterisk(Label star, Label label)
        {
            star.Location = new Point(label.Right, label.Top);
            star.BringToFront();
        }

        /// <summary>TextChanged handler: capitalizes the first letter of each word, keeping the caret.</summary>
        public static void CapitalizeEachWord(object sender)
        {
            if (!(sender is TextBox textBox) || string.IsNullOrEmpty(textBox.Text))
                return;

            string capitalized = CultureInfo.CurrentCulture.TextInfo.ToTitleCase(textBox.Text.ToLower());
            if (capitalized == textBox.Text)
                return;

            int caret = textBox.SelectionStart;
            textBox.Text = capitalized;
            textBox.SelectionStart = Math.Min(caret, textBox.Text.Length);
        }

        /// <summary>SHA-256 of the password, as lower-case hex.</summary>
        public static string HashPassword(string password)
        {
            using (var sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty));
                return string.Concat(hash.Select(b => b.ToString("x2")));
            }
        }

        public static bool IsValidEmail(string email) =>
            Matches(email, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        /// <summary>A 10-digit Indian mobile number, optionally with +91 or 0 before it.</summary>
        public static bool IsValidPhoneNumber(string phone) =>
            Matches(phone, @"^(\+91[\-\s]?|0)?[6-9]\d{9}$");

        public static bool IsValidPAN(string pan) =>
            Matches(pan?.ToUpperInvariant(), @"^[A-Z]{5}[0-9]{4}[A-Z]$");

        public static bool IsValidCIN(string cin) =>
            Matches(cin?.ToUpperInvariant(), @"^[LU][0-9]{5}[A-Z]{2}[0-9]{4}[A-Z]{3}[0-9]{6}$");

        public static bool IsValidGST(string gst) =>
            Matches(gst?.ToUpperInvariant(), @"^[0-9]{2}[A-Z]{5}[0-9]{4}[A-Z][1-9A-Z]Z[0-9A-Z]$");

        public static bool IsValidIFSC(string ifsc) =>
            Matches(ifsc?.ToUpperInvariant(), @"^[A-Z]{4}0[A-Z0-9]{6}$");

        private static bool Matches(string? value, string pattern) =>
            !string.IsNullOrWhiteSpace(value) && Regex.IsMatch(value.Trim(), pattern);
    }
}
