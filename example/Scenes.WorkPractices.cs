/*
 * Builds the work-practices lifting game around one WorkPracticesGameController. The game holds
 * the button controller, the guy, the scenario controller with its four pallets, the fatigue and
 * quality sliders and popups, a 90-second timer and every window. The option buttons call the
 * game's selection handlers. Each pallet object reports a click to the scenarios'
 * SetCurrentObject. Tutorial windows close through the game's handlers, and the four end windows
 * share one retry handler and one close action.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void WorkPractices()
    {
        Make.MainCamera(new Vector3(0, 2, -6), Vector3.zero);
        GameObject canvas = Make.Canvas();
        var scenarios = Make.Obj("WorkPracticesScenariosController").Add<WorkPracticesScenariosController>();
        var game = Make.Obj("WorkPracticesGameController").Add<WorkPracticesGameController>();
        // The event is given an empty UnityEvent here, ready for listeners.
        game.fatigueEvent = new UnityEvent();

        var buttons = canvas.Add<WorkPracticesButtonController>(b =>
        {
            b.walkSprite = Make.Sprite("walk");
            b.bridgeSprite = Make.Sprite("bridge");
        });
        // Every Pair call below receives this same list object, buttons.allButtons.
        List<Button> all = buttons.allButtons;
        // Index 0 is left null, so the five pairs sit at 1 to 5.
        buttons.optionButtonPairs = new[]
        {
            null,
            Pair(canvas, all, "ReachPair", "Bridge", "Reach", game.ReachSelected),
            Pair(canvas, all, "GripPair", "TwoHanded", "OneHanded", game.GripSelected),
            Pair(canvas, all, "StancePair", "StaggeredStance", "CloseStance", game.StanceSelected),
            Pair(canvas, all, "LiftPair", "Crouch", "Bend", game.LiftSelected),
            Pair(canvas, all, "TurnPair", "Turn", "Twist", game.TurnSelected),
        };
        // Transform.Find gives null when pair 1 has no child named Bridge, and .gameObject would
        // then throw.
        buttons.walkOrReachButtonImage = Make.Picture(buttons.optionButtonPairs[1].transform.Find("Bridge").gameObject, "Icon");
        game.buttonController = buttons;

        GuyController guy = Guy(true);
        game.guyController = guy;
        Material highlight = Make.Material("highlight", Color.white), hover = Make.Material("hover", Color.cyan);
        // Each load has a front pallet at z 2 ("Middle") and a back pallet at z 6: the nail one is
        // "Right" and the cinderblock one is "Left".
        scenarios.nailPalletObject = WorkPallet("NailPallet", 2, "Middle", scenarios, highlight, hover);
        scenarios.nailPalletObject_Back = WorkPallet("NailPallet_Back", 6, "Right", scenarios, highlight, hover);
        scenarios.cinderblockPalletObject = WorkPallet("CinderblockPallet", 2, "Middle", scenarios, highlight, hover);
        scenarios.cinderblockPalletObject_Back = WorkPallet("CinderblockPallet_Back", 6, "Left", scenarios, highlight, hover);
        game.scenarioManager = scenarios;

        game.fatigueSlider = FatigueSlider(canvas, "FatigueSlider");
        game.fatiguePopup = Popup(canvas, "FatiguePopup");
        game.qualitySlider = FatigueSlider(canvas, "QualitySlider");
        game.qualityPopup = Popup(canvas, "QualityPopup");
        game.totalGameTime = 90f;
        // The timer's fill is written straight into game.timerFill through the out parameter.
        game.timerObject = Timer(canvas, out game.timerFill);
        game.timerBuzz = Make.Clip("buzz", 1f);

        game.tutorialInfoPanel = Make.Window(canvas, "TutorialInfoPanel", "Pick the load and lift it.", true);
        game.tutorialInfoPanel.Add<PlaySoundClip>(s => s.clipName = "tutorial_info");
        game.gameInfoPanel = Make.Window(canvas, "GameInfoPanel", "Three lifts before the time runs out.");
        game.gameInfoPanel.Add<PlaySoundClip>(s => s.clipName = "game_info");
        game.windowFader = Make.Window(canvas, "WindowFader");
        game.wrongStanceWindow = TutorialWindow(canvas, "WrongStanceWindow", game.TutorialWindowClose, "wrong_stance");
        game.wrongLiftWindow = TutorialWindow(canvas, "WrongLiftWindow", game.TutorialWindowClose, "wrong_lift");
        game.wrongTurnWindow = TutorialWindow(canvas, "WrongTurnWindow", game.TutorialWindowClose, "wrong_turn");
        game.wrongReachWindow = TutorialWindow(canvas, "WrongReachWindow", game.TutorialWindowClose, "wrong_reach");
        game.wrongGripWindow = TutorialWindow(canvas, "WrongGripWindow", game.TutorialWindowClose, "wrong_grip");
        game.wrongLevelWindow = TutorialWindow(canvas, "WrongLevelWindow", game.TutorialWindowClose, "wrong_level");
        game.startGameWindow = TutorialWindow(canvas, "StartGameWindow", game.StartGameWindowClose, "start_game");
        game.transitionWindow = Make.Window(canvas, "TransitionWindow", "Next lift");
        // One close action is built here and shared by all four end windows.
        UnityAction close = BackToPanel(canvas, 1);
        game.endGameWindow = EndWindow(canvas, "EndGameWindow", "end_game", game.RetryButton_OnClick, close);
        game.timeoutWindow = EndWindow(canvas, "TimeoutWindow", "timeout", game.RetryButton_OnClick, close);
        game.fatigueOutWindow = EndWindow(canvas, "FatigueOutWindow", "fatigue_out", game.RetryButton_OnClick, close);
        // This window uses the end_game clip, the same one as EndGameWindow.
        game.qualityOutWindow = EndWindow(canvas, "QualityOutWindow", "end_game", game.RetryButton_OnClick, close);
    }

    /// <summary>A pallet at the origin with an upper and a lower object, each a mesh under its highlight overlay; a click on one picks it.</summary>
    static GameObject WorkPallet(string name, float z, string zPos, WorkPracticesScenariosController scenarios, Material highlight, Material hover)
    {
        GameObject pallet = Make.Obj(name);
        foreach (string level in new[] { "Upper", "Lower" })
        {
            // Upper sits at y 1 and Lower at y 0.2, both at x 1 and at the pallet's z. Make.Solid
            // is given the highlight material.
            GameObject go = Make.Solid(level, pallet, new Vector3(1, level == "Upper" ? 1 : 0.2f, z), highlight);
            // A pallet whose name starts with "Nail" gets the nailbox material, and every other
            // pallet gets cinderblock.
            Make.Obj("Mesh", go).Add<MeshRenderer>(r => r.sharedMaterial = Make.Material(name.StartsWith("Nail") ? "nailbox" : "cinderblock", Color.white));
            go.Add<SelectableObject>(s =>
            {
                s.level = level;
                s.zPos = zPos;
                s.highlightMat = highlight;
                s.hoverMat = hover;
                // The overlay renderer and collider are read from go, so they are whatever
                // Make.Solid put on it.
                s.overlayRenderer = go.GetComponent<MeshRenderer>();
                s.collider = go.GetComponent<Collider>();
                s.moveTween = go.Add<TweenPosition>(t => t.duration = 0.5f);
                s.onClick = new UnityEvent();
                // The lambda captures s, so each click hands the scenarios controller the object
                // that was clicked.
                s.onClick.AddListener(() => scenarios.SetCurrentObject(s));
            });
        }
        return pallet;
    }
}
