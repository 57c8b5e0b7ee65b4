using System.Threading;

namespace SimpleDisableKey
{
    /// <summary>
    /// The program's one translator: looks the English text up in ResTranslate for the chosen
    /// user interface culture, and returns the English text itself where there is no entry.
    /// </summary>
    public class TranslateHelper
    {
        public static string Translate(string text)
        {
            if (string.IsNullOrEmpty(text)) return text;
            string translated = null;
            try
            {
                translated = ResTranslate.ResourceManager.GetString(text, Thread.CurrentThread.CurrentUICulture);
            }
            catch { }
            return string.IsNullOrEmpty(translated) ? text : translated;
        }
    }
}
