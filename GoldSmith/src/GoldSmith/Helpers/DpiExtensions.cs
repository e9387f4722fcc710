using System;
using System.Windows.Forms;

namespace GoldSmith.Helpers
{
    /// <summary>
    /// Centralized DPI scaling extension for the entire application.
    /// Design-time coordinates are defined at 120 DPI.
    /// Usage: this.Px(24)  →  24px at 120 DPI, scales proportionally at higher DPIs.
    /// </summary>
    public static class DpiExtensions
    {
        /// <summary>All design-time pixel values assume this DPI.</summary>
        public const float DesignDpi = 120f;

        /// <summary>
        /// Scales an integer pixel value from 120-DPI design baseline to the
        /// control's actual DPI. Returns 0 for 0.
        /// </summary>
        public static int Px(this Control control, int designPixels)
        {
            if (designPixels == 0) return 0;
            // The DPI comes from the screen and not from the control. The control only matters
            // when it is null, and then the value is scaled at 96 DPI.
            int dpi = control == null ? 96 : ScreenDpi();
            // 96 DPI is the system default; if invalid, fall back to 96
            if (dpi <= 0) dpi = 96;
            // At 144 DPI, 24 becomes 24 × 144 / 120 = 28.8, which rounds to 29. A half rounds away
            // from zero, so 15 at 100 DPI gives 12.5 and then 13.
            return (int)Math.Round(designPixels * dpi / DesignDpi, MidpointRounding.AwayFromZero);
        }

        /// <summary>The same scaling written the other way round: <c>20.Px(this)</c>.</summary>
        public static int Px(this int designPixels, Control control) => control.Px(designPixels);

        /// <summary>The size of an MDI parent's client area (the space its child screens share).</summary>
        public static Size MdiClientArea(this Form mdiParent)
        {
            // When there is no MdiClient, the form's own client size is returned.
            var client = mdiParent.Controls.OfType<MdiClient>().FirstOrDefault();
            return client?.ClientSize ?? mdiParent.ClientSize;
        }

        /// <summary>Returns the current DPI scale factor (control.DeviceDpi / 120).</summary>
        public static float DpiScale(this Control control)
        {
            int dpi = control == null ? 96 : ScreenDpi();
            if (dpi <= 0) dpi = 96;
            // The factor is not rounded: 144 DPI gives 1.2 and 96 DPI gives 0.8.
            return dpi / DesignDpi;
        }

        // Control.DeviceDpi is missing from Mono's Windows Forms; both have Graphics.DpiX.
        private static int ScreenDpi()
        {
            // This measures the desktop (window handle zero), so every control gets the same DPI
            // whatever monitor it is on.
            using (var g = Graphics.FromHwnd(IntPtr.Zero))
                return (int)g.DpiX;
        }
    }
}
