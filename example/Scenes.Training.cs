/*
 * Builds the training menu. It has a TrainingController with four panels, a top bar of three
 * navigation buttons, and a fader with test buttons. Each navigation button opens the panel with
 * the same index and selects itself. The fourth panel, Equipment, opens only from the
 * site-planning panel. Play buttons lead to scenes by the names that Register uses. Fader builds
 * the fade overlay and the level-title parts.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Training()
    {
        GameObject canvas = Make.Canvas();
        var training = canvas.Add<TrainingController>();

        GameObject top = Make.Obj("TopPanel", canvas);
        var navigation = top.Add<NavigationButtonManager>(n =>
        {
            n.transparent = Make.Sprite("transparent");
            n.Red = Make.Sprite("red");
        });

        string[] panelNames = { "LiftingPanel", "WorkPracticesPanel", "SitePlanningPanel", "EquipmentPanel" };
        training.panels = new GameObject[panelNames.Length];
        for (int i = 0; i < panelNames.Length; i++)
        {
            // Copying the index gives each Close lambda its own panel number. The clips panel_0 to
            // panel_3 match the names in clipNames.
            int p = i;
            GameObject panel = Make.Window(canvas, panelNames[i], panelNames[i].Replace("Panel", ""), true);
            panel.Add<PlaySoundClip>(s => s.clipName = "panel_" + p);
            Make.Button(panel, "Close", () => training.TurnOffPanel(p), "Close");
            training.panels[i] = panel;
        }
        Make.Button(training.panels[0], "Play", () => training.GoToScene("LiftingGame"), "Play");
        Make.Button(training.panels[0], "Lesson", () => training.GoToScene("Lesson"), "Lesson");
        Make.Button(training.panels[1], "Play", () => training.GoToScene("WorkPractices"), "Play");
        Make.Button(training.panels[2], "Play", () => training.GoToScene("SitePlanningGame"), "Play");
        // Panel 3 has no navigation button of its own, so the Planning button (index 2) stays
        // selected while Equipment is open.
        Make.Button(training.panels[2], "Equipment", () => { training.TurnOnPanel(3); navigation.SelectButton(2); }, "Equipment");
        Make.Button(training.panels[3], "Play", () => training.GoToScene("EquipmentID"), "Play");

        string[] navNames = { "Lifting", "WorkPractices", "Planning" };
        navigation.buttonImages = new Image[navNames.Length];
        for (int i = 0; i < navNames.Length; i++)
        {
            int n = i;
            // Index i of buttonImages is the navigation button that opens panel i, so the manager
            // can mark button n for panel n.
            navigation.buttonImages[i] = Make.Button(top, navNames[i], () => { training.TurnOnPanel(n); navigation.SelectButton(n); }, navNames[i]).GetComponent<Image>();
        }
        training.topPanel = navigation;

        Make.Obj("TrainingPanelsController").Add<TrainingPanelsController>(t =>
        {
            t.trainingController = training;
            t.topPanel = navigation;
        });

        // The four buttons call the fader directly, each with a duration of 1 second where one is
        // asked for.
        FadeController fader = Fader(canvas);
        GameObject controls = Make.Obj("FaderControls", canvas);
        Make.Button(controls, "FadeToBlack", () => fader.FadeToBlack(1f), "Fade to black");
        Make.Button(controls, "FadeIn", () => fader.FadeIn(1f), "Fade in");
        Make.Button(controls, "SetToBlack", fader.SetToBlack, "Black");
        Make.Button(controls, "Title", () => fader.FadeInLevelStuff(1f, "Level 1", "Lifting"), "Title");
    }

    /// <summary>The screen fader: a clear RawImage with its TweenAlpha, and the level title parts.</summary>
    static FadeController Fader(GameObject canvas)
    {
        GameObject go = Make.Obj("Fader", canvas);
        // The overlay starts fully clear and ignores raycasts, so it never catches clicks meant
        // for the buttons under it.
        go.Add<RawImage>(r => { r.color = Color.clear; r.raycastTarget = false; });
        // This tween keeps its defaults: from 0 to 1 over 1 second.
        go.Add<TweenAlpha>();
        return go.Add<FadeController>(f =>
        {
            f.faderImage = go.GetComponent<RawImage>();
            f.levelNumberText = Make.Label(go, "LevelNumber");
            f.levelNumberTween = TitlePart(f.levelNumberText);
            f.levelLineTween = TitlePart(Make.Picture(go, "Line"));
            f.levelNameText = Make.Label(go, "LevelName");
            f.levelNameTween = TitlePart(f.levelNameText);
        });
    }

    static TweenAlpha TitlePart(Graphic graphic)
    {
        // Each title part starts as fully transparent white, and its tween runs for 0.5 seconds.
        graphic.color = new Color(1, 1, 1, 0);
        return graphic.gameObject.Add<TweenAlpha>(t => t.duration = 0.5f);
    }
}
