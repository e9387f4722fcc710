using System.IO;

namespace GoldSmith.ExceptionHandler
{
    /// <summary>Writes unhandled errors to Logs/error.log beside the program.</summary>
    public static class ExceptionLogger
    {
        /// <summary>
        /// Appends one timestamped entry with the full exception text and a blank line after. Only
        /// I/O and access errors are swallowed; others still propagate.
        /// </summary>
        public static void LogException(Exception ex)
        {
            try
            {
                string folder = Path.Combine(AppContext.BaseDirectory, "Logs");
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, "error.log"),
                    $"[{DateTime.Now:yyyy-MM-dd HH:mm:ss}] {ex}{Environment.NewLine}{Environment.NewLine}");
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                // Logging must never bring the program down.
            }
        }
    }
}
