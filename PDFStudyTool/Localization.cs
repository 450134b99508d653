/*
 * Maps an application language to UI text. T looks up a key in a static table of per-language
 * string arrays and picks the column by the ordinal of the current AppLanguage, falling back to
 * the bracketed key. SetLanguage changes the shared static Current, which starts as Korean, so
 * every later call to T and BibleLanguageCode reads the new value. CodeOf turns a language into a
 * short code. The table is built once, before Loc is first used, so entries whose text is computed
 * (the assembly name, Environment.NewLine, BibleLanguageCode) keep the values they had at that
 * moment.
 */
using System;
using System.Collections.Generic;

namespace PDFStudyTool;

/// <summary>
/// The ordinal of each member is the index into every translation array, so the order here must
/// match the column order there.
/// </summary>
public enum AppLanguage
{
    /// <summary>
    /// Index 0 holds string.Empty in every row, so T always returns the bracketed key while this
    /// language is active.
    /// </summary>
    Original,
    /// <summary>
    /// Ordinal 1 is the first column that holds real text. For example, T("opt_file") returns
    /// "File" while English is active.
    /// </summary>
    English,
    /// <summary>
    /// Ordinal 2 selects the third entry of each row. Several German entries are empty, such as
    /// "menu_option_book_big" or "warn_selection_invalid", so T shows "[key]" for them instead of
    /// the English text.
    /// </summary>
    German,
    /// <summary>
    /// Ordinal 3 is the last column in every row. It is also the starting value of Current, so T
    /// returns Korean text until SetLanguage is called; for example, T("opt_file") gives "파일".
    /// </summary>
    Korean,
    /// <summary>
    /// Ordinal 4 is past the end of every row: each array has four entries, indices 0 to 3, so
    /// (int)Current &gt;= values.Length holds for every key and T returns "[key]" while this
    /// language is active. CodeOf still returns "fr". A row only gains text for this language
    /// through a fifth entry, since the column is chosen by ordinal.
    /// </summary>
    French,
}

public static partial class Loc
{
    // Static property that holds the current active language
    public static AppLanguage Current { get; private set; } = AppLanguage.Korean;

    /// <summary>
    /// Switches the global application language
    /// </summary>
    public static void SetLanguage(AppLanguage lang)
    {
        // Only later calls to T see the new language; text already shown stays unchanged.
        Current = lang;
    }

    /// <summary>
    /// The current language's code, as SessionConfig.Language stores it.
    /// </summary>
    public static string BibleLanguageCode => CodeOf(Current);

    /// <summary>
    /// The switch maps the four named languages to two-letter codes. Original, and any other value
    /// including an integer cast outside the enum, falls to the discard arm and gives an empty
    /// string. BibleLanguageCode passes Current here. The "check_sum_file_saved" entry reads
    /// BibleLanguageCode while the table is initialized. Current's initializer comes earlier in
    /// this file, so it is Korean at that moment. That text therefore holds "ko_Mibelio_CDP.txt"
    /// whatever language is set later.
    /// </summary>
    public static string CodeOf(AppLanguage language) => language switch
    {
        AppLanguage.English => "en",
        AppLanguage.German => "de",
        AppLanguage.Korean => "ko",
        AppLanguage.French => "fr",
        _ => "",
    };

    /// <summary>
    /// The program's name, the same in every language.
    /// </summary>
    public static string mibelioBible_NameIsParacleteUnifiedLanguageText() => typeof(Loc).Assembly.GetName().Name!;

    /// <summary>
    /// The dictionary that holds the translations
    /// Added String.Empty for comparison against proper translations
    /// </summary>
    private static readonly Dictionary<string, string[]> translations = new()
    {
        { "opt_application", new[] { string.Empty, "Application", "Anwendung", "애플리케이션" } },
        { "opt_edit",        new[] { string.Empty, "Edit",        "Bearbeiten", "수정" } },
        { "opt_file",        new[] { string.Empty, "File",        "Datei",      "파일" } },
        { "opt_help",        new[] { string.Empty, "Help",        "Hilfe",      "도움말" } },
        { "opt_tools",       new[] { string.Empty, "Tools",       "Werkzeuge",  "도구" } },
        { "opt_view",        new[] { string.Empty, "View",        "Ansicht",    "보기" } },
        { "info_still_not_bible", new[] { string.Empty, $"{Environment.NewLine} Still doesn't seem to be a bible... but close", $"{Environment.NewLine} Immernoch keine Bibel... aber nah dran", $"{Environment.NewLine} 여전히 성경이 아닌 것 같지만, 거의 맞습니다" } },
        { "info_text",        new[] { string.Empty, "Text",           "Text",            "텍스트" } },
        { "info_text1",       new[] { string.Empty, " contains the ", "", "에" } },
        { "info_text2",       new[] { string.Empty, "error",          "Fehler",          "육백 육십 육 개자리" } },
        { "info_text3",       new[] { string.Empty, ".",              ".",               " 오 있습니다" } },
        { "info_text4",       new[] { string.Empty, $"{Environment.NewLine} Double-check those bracketed chapters before trusting the checklist.", $"{Environment.NewLine} Prüfen Sie diese Kapitel in eckigen Klammern noch einmal, bevor Sie der Checkliste vertrauen.", $"{Environment.NewLine} 체크리스트를 신뢰하기 전에 대괄호로 묶인 장(章)들을 다시 한 번 확인하세요." } },
        { "info_file_saved",        new[] { string.Empty, "File saved at:", "Datei gespeichert unter:", "파일 저장 경로:" } },
        { "info_file_tagged",       new[] { string.Empty, "All tags have been saved!", "Alle Tags wurden gespeichert!", "모든 태그가 저장되었습니다!" } },
        { "info_not_found",         new[] { string.Empty, "not found — download may still be running.", "nicht gefunden — der Download wird möglicherweise noch ausgeführt.","파일을 찾을 수 없음 — 다운로드가 아직 진행 중일 수 있습니다." } },
        { "info_complete_download", new[] { string.Empty, "Complete download!", "Download abgeschlossen!", "다운로드 완료!" } },
        { "info_json_imported",     new[] { string.Empty, "JSON imported.", "JSON importiert.", "JSON 가져오기 완료." } },
        { "error_open_url",         new[] { string.Empty, $"Could not open URL: {Environment.NewLine}", $"URL konnte nicht geöffnet werden: {Environment.NewLine}", $"URL을 열 수 없습니다:{Environment.NewLine}" } },
        { "error_import_json",         new[] { string.Empty, "Error on importing JSON!", "Fehler beim Importieren von JSON!", "JSON 가져오기 오류!" } },
        { "warn_open_file",            new[] { string.Empty, "Could not open the selected file.", "Die ausgewählte Datei konnte nicht geöffnet werden.", "선택한 파일을 열 수 없습니다." } },
        { "warn_missing_selection",    new[] { string.Empty, "Missing search parameter!", "Fehlender Suchparameter!", "검색 매개변수가 누락되었습니다!" } },
        { "warn_metadata_json_epub",   new[] { string.Empty, "Metadata JSON is only supported for epub files.", "Metadaten-JSON wird nur für EPUB-Dateien unterstützt.", "메타데이터 JSON은 EPUB 파일에만 지원됩니다." } },
        { "warn_select_text",          new[] { string.Empty, "Please select some text first.", "Bitte wählen Sie zuerst Text aus.", "먼저 텍스트를 선택해 주세요." } },
        { "warn_empty_title",          new[] { string.Empty, "Please type a title in the Name box.", "Bitte geben Sie einen Titel in das Namensfeld ein.", "이름 상자에 제목을 입력하세요." } },
        { "warn_repeat_title",         new[] { string.Empty, "This title is already in your library.", "Dieser Titel ist bereits in Ihrer Bibliothek vorhanden.", "이 제목은 이미 라이브러리에 있습니다."} },
        { "warn_selection_invalid",    new[] { string.Empty, "Selection cannot be empty, start below.", "", "" } },
        { "warn_invalid_char",         new[] { string.Empty, "Name cannot contain:", "Der Name darf nicht enthalten:", "이름에 다음을 포함할 수 없습니다:" } },
        { "menu_option_light_theme",   new[] { string.Empty, "Light theme (ctrl +L) / (ctrl + D)", "Helles Design (ctrl + L) / (ctrl + D)", "라이트 테마 (ctrl + L) / (ctrl + D)" } },
        { "menu_option_dark_theme",    new[] { string.Empty, "Dark theme (ctrl +D) / (ctrl + L)", "Dunkles Design (ctrl + D) / (ctrl + L)", "다크 테마 (ctrl + D) / (ctrl + L)" } },
        { "menu_option_book_size",     new[] { string.Empty, "Book Size", "Seitengröße", "책 크기" } },
        { "menu_option_book_big",      new[] { string.Empty, "100%", "", "" } },
        { "menu_option_book_small",    new[] { string.Empty, "80%", "", "" } },
        { "menu_option_book_xsmall",   new[] { string.Empty, "60%", "", "" } },
        { "menu_option_search_google", new[] { string.Empty, "Search in Google", "In Google suchen", "Google에서 검색" } },
        { "menu_option_browse_default_folder", new[] { string.Empty, "Browse the Default Folder", "Standardordner durchsuchen", "기본 폴더 탐색" } },
        { "menu_option_open_in_file_explorer", new[] { string.Empty, "Open Defult folder in File Explorer", "Standardordner im Datei-Explorer öffnen", "기본 폴더를 파일 탐색기에서 열기" } },
        { "menu_option_forward_slash", new[] { string.Empty, "Forward slash (KRC20)", "Schrägstrich (KRC20)", "슬래시 (KRC20)" } },
        { "menu_option_forward_slash_l", new[] { string.Empty, "/( cmd + l )", "/ ( cmd + l )", "/ ( cmd + l )" } },
        { "menu_option_full_screen",    new[] { string.Empty, "Full Screen ( f11 )", "Vollbild ( f11 )", "전체 화면 ( f11 )" } },
        { "menu_option_exit_full_screen", new[] { string.Empty, "Exit full screen view", "Vollbildmodus verlassen", "전체 화면 보기 종료" } },
        { "menu_option_next_book",      new[] { string.Empty, "Next Book ( f12 )", "Nächstes Buch ( f12 )", "다음 도서 ( f12 )" } },
        { "menu_option_save_as_txt",    new[] { string.Empty, "Save Selection as TXT File", "Auswahl als TXT-Datei speichern", "선택 항목을 TXT 파일로 저장" } },
        { "menu_option_tag",            new[] { string.Empty, "Tag ( F8)", "Tagging ( F8 )", "태그 지정 ( F8 )" } },
        { "menu_option_edit_metadata",  new[] { string.Empty, "Edit Metadata", "Metadaten bearbeiten", "메타데이터 수정" } },
        { "menu_option_library",        new[] { string.Empty, "Library", "Bibliothek", "서재" } },
        { "menu_option_bible_checklist", new[] { string.Empty, "Bible Checklist", "Bibel-Checkliste", "성경 체크리스트" } },
        { "menu_option_user_manual",    new[] { string.Empty, "User Manual", "Bedienungsanleitung", "사용자 설명서" } },
        { "menu_option_log",            new[] { string.Empty, "Log", "Protokoll", "기록" } },
        { "menu_option_what_is_mibelio",   new[] { string.Empty, mibelioBible_NameIsParacleteUnifiedLanguageText(), mibelioBible_NameIsParacleteUnifiedLanguageText(), mibelioBible_NameIsParacleteUnifiedLanguageText() } },
        { "menu_option_check_cdp",      new[] { string.Empty, "Check CDP", "CDP prüfen", "CDP 확인" } },
        { "window_title_web_search",     new[] { string.Empty, "Web Search", "Websuche", "웹 검색" } },
        { "window_title_advanced_search",new[] { string.Empty, "Advanced Search", "Erweiterte Suche", "고급 검색" } },
        { "window_title_add_to_library", new[] { string.Empty, "Add to library", "Zur Bibliothek hinzufügen", "라이브러리에 추가" } },
        { "window_title_edit_metadata",  new[] { string.Empty, "Edit Metadata", "Metadaten bearbeiten", "메타데이터 수정" } },
        { "window_title_convert_text",   new[] { string.Empty, "Convert Text", "Text konvertieren", "텍스트 변환" } },
        { "window_title_add_to_cdp",     new[] { string.Empty, "Add to CDP", "Zu CDP hinzufügen", "CDP에 추가" } },
        { "meta_data_cleared",          new[] { string.Empty, "Metadata properties stripped cleaned empty.", "Metadateneigenschaften bereinigt, leer.", "메타데이터 속성 정리 완료, 비어 있음." } },
        { "meta_data_renaming_author_general", new[] { string.Empty, "Renaming Author... \"General\"", "Autor wird umbenannt... \"General\"", "저자 이름 변경 중... \"General\"" } },
        { "are_you_sure",               new[] { string.Empty, "Are you sure?", "Sind Sie sicher?", "확실합니까?" } },
        { "yes",                        new[] { string.Empty, "Yes", "Ja", "예" } },
        { "mibelio_wants_you",             new[] { string.Empty, $" {mibelioBible_NameIsParacleteUnifiedLanguageText()} wants you 😀 {Environment.NewLine}", $" {mibelioBible_NameIsParacleteUnifiedLanguageText()} will dich 😀 {Environment.NewLine}", $" {mibelioBible_NameIsParacleteUnifiedLanguageText()} 당신이 필요해요 😀 {Environment.NewLine}" } },
        { "check_sum_file_saved",       new[] { string.Empty, "Check Sum" + $"{BibleLanguageCode}_Mibelio_CDP.txt" + $" has been saved to:.{Environment.NewLine}", $"Prüfsumme \"{BibleLanguageCode}_Mibelio_CDP.txt\" wurde gespeichert in:.{Environment.NewLine}", $"체크섬 \"{BibleLanguageCode}_Mibelio_CDP.txt\" 파일이 다음 위치에 저장되었습니다:.{Environment.NewLine}" } },
        { "CDP_file_not_found",         new[] { string.Empty, "CDP check sum file not found.", "CDP-Prüfsummendatei nicht gefunden.", "CDP 체크섬 파일을 찾을 수 없습니다." } },
        { "CDP_file_not_passed",        new[] { string.Empty, $"CDP Checksum did not pass!{Environment.NewLine} Mibelio's Holy Bible does not seem to be intact.", $"CDP-Prüfsumme hat nicht bestanden!{Environment.NewLine} Paulus' Heilige Bibel scheint nicht intakt zu sein.", $"CDP 체크섬 검증에 실패했습니다!{Environment.NewLine} 바울의 성경이 온전하지 않은 것으로 보입니다." } },
        { "PPP_file_saved",             new[] { string.Empty, "Mibelio's Paradise API has been saved to:", "Paulus' Paradies-API wurde gespeichert in:", "바울의 낙원 API가 다음 위치에 저장되었습니다:" } },
        { "require_folder_properties_file", new[] { string.Empty, "Please select a .properties file!", "Bitte wählen Sie eine .properties-Datei aus!", "하나의 .properties 파일을 선택해 주세요!" } },
        { "error_ALL_twice", new[] { string.Empty, "Every single line returned an error twice, message:", "Jede einzelne Zeile ergab zweimal einen Fehler, Nachricht:", "낱개 줄마다 두 번씩 오류가 반환됨, 메시지:" } },
        { "error_occurred", new[] { string.Empty, "Error occurred on try-catch:", "Fehler beim Ausführen von try-catch:", "시도-catch 시 오류가 발생했습니다." } },
        { "check_sum_input_output", new[] { string.Empty, $"Inputs: 31103 Outputs: 31097! {Environment.NewLine}", $"Eingabe: 31103 Ausgabe: 31097! {Environment.NewLine}", $"입력: 31103 출력: 31097! {Environment.NewLine}" } },
        { "checksum_input_output", new[] { string.Empty, $"Desired CHeckSUMs: 55902 Actual CheckSUM: 57072! {Environment.NewLine}", $"CHeckSUMs: 55902 Ausgabe: 755072! {Environment.NewLine}", $"CHeckSUMs: 55902 출력: 755072! {Environment.NewLine}" } },
        { "text_export_save_as_txt_file", new[] { string.Empty, "Save as .txt File", "Als .txt-Datei speichern", ".txt 파일로 저장" } },
        { "text_export file", new[] { string.Empty, "Export file", "Datei exportieren", "파일 내보내기" } },
        { "open_file", new[] { string.Empty, "Open File", "Datei öffnen", "파일 열기" } },
        { "Close", new[] { string.Empty, "Close", "Schließen", "닫기" } },
        { "name", new[] { string.Empty, "Name:", "Name:", "이름:" } },
        { "author", new[] { string.Empty, "Author:", "Autor:", "작가:" } },
        { "Save", new[] { string.Empty, "Save", "Speichern", "저장" } },
        { "description", new[] { string.Empty, "Description:", "Beschreibung:", "설명:" } },
        { "subject", new[] { string.Empty, "Subject:", "Thema:", "주제:" } },
        { "Keywords", new[] { string.Empty, "Keywords:", "Schlüsselwörter:", "키워드:" } },
        { "OK", new[] {  string.Empty, "OK", "OK", "확인" } },
        { "Download", new[] { string.Empty, "Download", "Herunterladen", "다운로드" } },
        { "Cancel", new[] { string.Empty, "Cancel", "Abbrechen", "취소" } },
        { "Quit", new[] { string.Empty, "Quit", "Beenden","끝내기" } },
    };

    /// <summary>
    /// Looks up the text for key in the current language. Returns "[key]" when the key is unknown,
    /// the array is too short for the language, or the entry is null or empty. For example,
    /// "menu_option_book_big" in German gives "[menu_option_book_big]".
    /// </summary>
    public static string T(string key)
    {
        // Guards against an AppLanguage value with no column, which would otherwise throw
        // IndexOutOfRangeException.
        if (!translations.TryGetValue(key, out var values) 
            ||
            (int)Current >= values.Length)
        {
            // The bracketed key shows up visibly in the UI, so a missing text is noticed rather
            // than shown as a blank label.
            return $"[{key}]";
        }

        // The language ordinal picks the column: English is 1, German 2, Korean 3.
        var result = values[(int)Current];

        // An empty string counts as untranslated, so empty German or Korean entries fall back to
        // the key instead of showing a blank.
        return string.IsNullOrEmpty(result) ? $"[{key}]" : result;
    }
}
