/*
 * Checks Loc.T across languages and Book's display fallbacks. The Loc tests share one collection
 * so that none runs while another has switched the global language, and each test ends back in
 * English.
 */
using PDFStudyTool;
using PDFStudyTool.Models;
using Xunit;

namespace Tests;

/// <summary>Loc's language is global, so every test that reads Loc.T runs in this collection.</summary>
[CollectionDefinition("Loc")]
public class LocCollection { }

[Collection("Loc")]
public class LocTests
{
    [Fact]
    public void T_answers_in_the_current_language_and_brackets_what_it_lacks()
    {
        Loc.SetLanguage(AppLanguage.German);
        Assert.Equal("Datei", Loc.T("opt_file"));
        Assert.Equal("de", Loc.BibleLanguageCode);
        // German has no text for this key, though English has one (see the end). So German does
        // not fall back to English and gives the key in brackets, just as it does for an unknown
        // key.
        Assert.Equal("[menu_option_book_big]", Loc.T("menu_option_book_big"));
        Assert.Equal("[no_such_key]", Loc.T("no_such_key"));
        Loc.SetLanguage(AppLanguage.Korean);
        Assert.Equal("파일", Loc.T("opt_file"));
        Loc.SetLanguage(AppLanguage.Original);
        Assert.Equal("[opt_file]", Loc.T("opt_file"));
        Loc.SetLanguage(AppLanguage.French);
        // French brings no texts, yet the Bible language code still follows it.
        Assert.Equal("[opt_file]", Loc.T("opt_file"));
        Assert.Equal("fr", Loc.BibleLanguageCode);
        Loc.SetLanguage(AppLanguage.English);
        Assert.Equal("100%", Loc.T("menu_option_book_big"));
    }

    [Fact]
    public void The_program_name_stands_in_every_language_and_the_menu_has_every_label()
    {
        string[] menu = ["opt_file", "menu_option_library", "window_title_add_to_library", "Quit", "opt_edit",
            "menu_option_edit_metadata", "opt_tools", "window_title_advanced_search", "menu_option_bible_checklist"];
        foreach (var language in new[] { AppLanguage.English, AppLanguage.German, AppLanguage.Korean })
        {
            Loc.SetLanguage(language);
            Assert.Equal("PDFStudyTool", Loc.T("menu_option_what_is_mibelio"));
            // A bracket would mean a label with no text in that language.
            Assert.All(menu, key => Assert.DoesNotContain("[", Loc.T(key)));
        }
        // Leaves English in place for the tests that follow in the collection.
        Loc.SetLanguage(AppLanguage.English);
    }
}

public class BookTests
{
    [Fact]
    public void Author_and_extra_display_fall_back_in_order()
    {
        Assert.Equal("Unknown", new Book().AuthorDisplay);
        Assert.Equal("Law", new Book { Subject = " Law ", Keywords = "k", Description = "d" }.ExtraDisplay);
        Assert.Equal("k", new Book { Subject = " ", Keywords = " k ", Description = "d" }.ExtraDisplay);
        // An empty Description, unlike the blank Subject above, is expected to end the fallback
        // with an empty string instead of passing on to Version.
        Assert.Equal("", new Book { Description = "", Version = "v" }.ExtraDisplay);
        Assert.Equal("v", new Book { Version = "v", SpecialFolderName = "f" }.ExtraDisplay);
        Assert.Equal("f", new Book { SpecialFolderName = "f" }.ExtraDisplay);
        Assert.Equal("", new Book().ExtraDisplay);
    }
}
