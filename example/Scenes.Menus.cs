/*
 * Builds the two menu scenes. Startup creates the long-lived managers for localization, audio,
 * cursor, file download and start-up, then offers a language button. MainMenu builds localized
 * scene buttons and a hidden resources panel. The panel writes the checklist and each file in
 * downloads to the documents folder, and carries two spreadsheet actions. The downloads array is
 * shared, so the panel offers exactly the files the downloader is told to fetch.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>What the Startup downloader fetches into StreamingAssets; the resources panel hands each one out.</summary>
    static readonly string[] downloads = { "Site Rules.pdf", "Lifting Guide.pdf" };

    static void Startup()
    {
        var localization = Make.Obj("LocalizationManager").Add<LocalizationManager>();
        // One clip per name in clipNames, in the same order, each 3 long by Make.Clip's default.
        Make.Obj("AudioManager").Add<AudioSource>().gameObject.Add<AudioManager>(a => a.clips = System.Array.ConvertAll(clipNames, n => Make.Clip(n)));
        // The cursor texture is 32 by 32 and named "hand", which is the name Show prints once the
        // cursor is set.
        Make.Obj("CursorController").Add<CursorController>(c => c.cursor = new Texture2D(32, 32) { name = "hand" });
        Make.Obj("DownloadFilesFromServer").Add<DownloadFilesFromServer>(d =>
        {
            d.useDownloader = true;
            d.filenames = downloads;
        });
        Make.Obj("StartupManager").Add<StartupManager>();

        GameObject canvas = Make.Canvas();
        Make.Label(canvas, "Title", "Choose your language");
        // The one language button loads the English file.
        Make.Button(canvas, "English", () => localization.LoadLocalizedText("localizedText_en.json"), "English");
    }

    static void MainMenu()
    {
        GameObject canvas = Make.Canvas();
        var menu = canvas.Add<MainMenuController>();
        Make.Label(canvas, "Title").gameObject.Add<LocalizedText>(l => l.key = "main_title");
        // Each menu button's text comes from its localization key, and the label starts empty.
        MenuButton(canvas, "Training", "training", () => menu.LoadScene("Training"));
        MenuButton(canvas, "Coaching", "coaching", () => menu.LoadScene("Coaching"));
        MenuButton(canvas, "Stretch", "stretch", () => menu.LoadScene("Stretch"));
        MenuButton(canvas, "Website", "website", () => menu.OpenLink("https://www.example.com/manual-material-handling"));
        MenuButton(canvas, "Quit", "quit", menu.CloseGame);

        // The panel starts hidden, and the Resources button below only shows it.
        GameObject panel = Make.Window(canvas, "ResourcesPanel");
        MenuButton(canvas, "Resources", "resources", () => panel.SetActive(true));
        var files = panel.Add<FileDownloadController>(f =>
        {
            f.downloadPanel = panel;
            f.downloadSuccessText = Make.Label(panel, "Message");
            f.downloadSuccessMessage = "The file <b>\"@\"</b> has been downloaded in the <b>\"MMH Resources\"</b> folder in <b>\"My Documents\"</b>.";
        });
        // The checklist file is not in downloads, so it is offered on its own.
        Make.Button(panel, "Checklist", () => files.WriteFileToDocuments("MMH Checklist.pdf"), "MMH Checklist");
        foreach (string file in downloads)
        {
            // The button takes the file name without its extension: "Site Rules.pdf" gives "Site
            // Rules". Each iteration's lambda keeps its own file.
            string name = System.IO.Path.GetFileNameWithoutExtension(file);
            Make.Button(panel, name, () => files.WriteFileToDocuments(file), name);
        }
        Make.Button(panel, "Close", () =>
        {
            // The controller is told first, then the panel is hidden.
            files.OnDownloadPanelClose();
            panel.SetActive(false);
        }, "Close");
        var excel = panel.Add<ExcelTest>();
        Make.Button(panel, "GetExcel", excel.GetXLSFromInternet, "Get the item list");
        Make.Button(panel, "SaveExcel", () => excel.WriteFileToDocuments("AddItem.xlsx"), "Save the item list");
    }

    static void MenuButton(GameObject canvas, string name, string key, UnityEngine.Events.UnityAction onClick)
    {
        Button b = Make.Button(canvas, name, onClick, "");
        // The key goes on the "Label" child that Make.Button creates, found by that name.
        b.transform.Find("Label").gameObject.Add<LocalizedText>(l => l.key = key);
    }
}
