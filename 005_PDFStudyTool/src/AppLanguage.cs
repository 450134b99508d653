namespace PDFStudyTool
{
    /// <summary>
    /// Two values only; Language in the session stores a code string rather than this enum.
    /// </summary>
    public enum AppLanguage
    {
        English,
        French
    }
}
