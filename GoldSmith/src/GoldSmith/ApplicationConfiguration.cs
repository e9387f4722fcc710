/*
 * Sets Windows Forms visual styles and GDI text rendering before any window is created.
 */
namespace GoldSmith;

internal static class ApplicationConfiguration
{
   
    public static void Initialize()
    {
        System.Windows.Forms.Application.EnableVisualStyles();
        System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
    }
}
