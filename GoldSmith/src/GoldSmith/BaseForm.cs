using GoldSmith.Helpers;

namespace GoldSmith
{
    /// <summary>
    /// The base of the program's screens: keeps each screen's layout responsive
    /// (its headings recentred and its controls moved and stretched with its size).
    /// </summary>
    public class BaseForm : Form
    {
        private ResponsiveLayout? _layout;

        /// <summary>
        /// An unparented label falls back to the form.
        /// </summary>
        public void AddAsteriskToLabel(Label label) =>
            UtilityHelper.AddAsteriskToLabel(label.Parent ?? this, label);

        protected override void OnLoad(EventArgs e)
        {
            if (!DesignMode)
            {
                GridComboCell.Apply(this);
                // Captured before base.OnLoad raises Load, so moves made by Load handlers are not
                // taken as the design; Apply runs after them.
                _layout = ResponsiveLayout.Capture(this, ClientSize, ResponsiveLayout.PrepareHeadings(this));
            }
            base.OnLoad(e);
            _layout?.Apply();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _layout?.Apply();
        }
    }
}
