/*
 * Keeps one shared culture and resource manager for the Messages resources; Initialize must run
 * before GetString, which returns the localized text for a key or the key in brackets, such as
 * "[Save]", when no entry exists.
 */
using System.Globalization;
using System.Resources;
using System.Text;

namespace GoldSmith.Localization
{
    public static class LanguageManager
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _culture;

        public static void Initialize(string languageCode)
        {
            _culture = new CultureInfo(languageCode);
            System.Threading.Thread.CurrentThread.CurrentUICulture = _culture;

            _resourceManager = new ResourceManager(
                "GoldSmith.Localization.Messages",
                typeof(LanguageManager).Assembly
            );
        }

        public static string GetString(string key)
        {
            return _resourceManager.GetString(key, _culture) ?? $"[{key}]";
        }

        /// <summary>
        /// Reports "en" until Initialize has run.
        /// </summary>
        public static string CurrentLanguage => _culture?.Name ?? "en";
    }
}
