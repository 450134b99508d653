using System.Windows;
using Microsoft.Win32;

namespace PDFStudyTool;

/// <summary>
/// Simple static localization class for bilingual UI (ELS = Greek, ENG = English).
/// </summary>
public static partial class Loc
{
    /// <summary>
    /// Greek is the starting language until SetLanguage is called.
    /// </summary>
    public static AppLanguage Current { get; private set; } = AppLanguage.ELS;

    public static void SetLanguage(AppLanguage lang) => Current = lang;

    /// <summary>
    /// A key with no entry for the current language comes back unchanged, so missing translations
    /// show the key itself.
    /// </summary>
    public static string T(string key)
    {
        return Current == AppLanguage.ELS
            ? (Greek.ContainsKey(key) ? Greek[key] : key)
            : (English.ContainsKey(key) ? English[key] : key);
    }
}
