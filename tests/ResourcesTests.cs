/*
 * HOME points at a fresh temporary folder, so copies to Documents land there and Dispose removes
 * them. One test clicks a resource twice and expects a single dated copy. The other checks the
 * download into streaming assets and the Excel save.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class ResourcesTests : Play, IDisposable
{
    /// <summary>
    /// A GUID in the name keeps each test's folder apart.
    /// </summary>
    readonly string home = Path.Combine(Path.GetTempPath(), "mmh-home-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Kept so Dispose can restore HOME for the tests that follow.
    /// </summary>
    readonly string oldHome = Environment.GetEnvironmentVariable("HOME");

    public ResourcesTests()
    {
        Directory.CreateDirectory(Path.Combine(home, "Documents"));
        Environment.SetEnvironmentVariable("HOME", home);
        ToMainMenu();
        Do("click Resources");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("HOME", oldHome);
        Directory.Delete(home, true);
    }

    [Fact]
    public void ADownloadedResourceIsCopiedToMyDocumentsWithADateSuffixAgainAtOnce()
    {
        // Two clicks in a row must not clash: no IOException is logged, and only one copy is left.
        Do("click Site Rules", "click Site Rules");
        Assert.False(Logged("IOException"));
        string[] copies = Directory.GetFiles(Path.Combine(home, "Documents", "MMH Resources"));
        Assert.Single(copies);
        string name = Path.GetFileNameWithoutExtension(copies[0]);
        // The name is followed by year-month-day, two dashes, then hours-minutes-seconds; the day
        // may have one digit or more.
        Assert.Matches(@"^Site Rules \d{4}-\d\d-\d+--\d\d-\d\d-\d\d$", name);
        Assert.Equal(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "files", "exceltest", "Site Rules.pdf")), File.ReadAllBytes(copies[0]));
        Assert.Contains("\"" + name + "\"", TextOf("ResourcesPanel/Message"));
        Do("click ResourcesPanel/Close");
        // The stored success message is expected to still hold the quoted "@" where the message
        // shown held the file name.
        Assert.Contains("\"@\"", Active("Canvas").GetComponentsInChildren<FileDownloadController>(true)[0].downloadSuccessMessage);
    }

    [Fact]
    public void FilesDownloadFromTheServerIntoStreamingAssets()
    {
        string served = Path.Combine(AppContext.BaseDirectory, "files");
        Assert.True(Logged("Success: Site Rules.pdf"));
        Assert.Equal(File.ReadAllBytes(served + "/exceltest/Site Rules.pdf"), File.ReadAllBytes(Application.streamingAssetsPath + "/Site Rules.pdf"));
        Do("click GetExcel", "wait 0.1", "click SaveExcel");
        Assert.Equal(File.ReadAllBytes(served + "/files/add_item.xlsx"), File.ReadAllBytes(Path.Combine(home, "Documents", "AddItem.xlsx")));
    }
}
