/*
 * Builds the lifting game scene. A central LiftingGameController is given every piece it drives:
 * three pairs of answer buttons, the guy and his animations, two pallets with their loads, a
 * fatigue slider and popup, a timer, and tutorial and end windows with their speech-clip names.
 * The helpers below each build one of these pieces and return what the controller stores. The
 * returned parts include out parameters that write straight into the controller's or scenario
 * manager's fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    static void LiftingGame()
    {
        Make.MainCamera(new Vector3(0, 2, -6), Vector3.zero);
        GameObject canvas = Make.Canvas();
        var game = Make.Obj("LiftingGameController").Add<LiftingGameController>();
        game.fatigueEvent = new UnityEvent();

        var buttons = canvas.Add<LiftingButtonController>();
        // Pair appends each button to buttons.allButtons, so that list must already exist when the
        // component is added. Each pair hands the chosen option's name to its own controller
        // method.
        buttons.optionButtonPairs = new[]
        {
            Pair(canvas, buttons.allButtons, "StancePair", "StaggeredStance", "CloseStance", game.StanceSelected),
            Pair(canvas, buttons.allButtons, "LiftPair", "Crouch", "Bend", game.LiftSelected),
            Pair(canvas, buttons.allButtons, "TurnPair", "Turn", "Twist", game.TurnSelected),
        };
        game.buttonController = buttons;

        // With false, no walk animator is made and walkAnimController is left unset.
        GuyController guy = Guy(false);
        game.guyController = guy;
        var scenarios = Make.Obj("LiftingScenariosManager").Add<LiftingScenariosManager>();
        // Both pallets stand at the same spot, (0, 0, 2). The out arguments fill the manager's
        // start-marker and load fields directly.
        scenarios.nailPalletObject = Pallet("NailPallet", new Vector3(0, 0, 2), "Nailbox", out scenarios.nailPalletStartPos, out scenarios.nailbox);
        scenarios.cinderblockPalletObject = Pallet("CinderblockPallet", new Vector3(0, 0, 2), "Cinderblock", out scenarios.cinderblockStartPos, out scenarios.cinderblock);
        // The guy picks up the same load objects that the scenario manager holds.
        guy.nailboxPickup = scenarios.nailbox;
        guy.cinderblockPickup = scenarios.cinderblock;
        game.scenarioManager = scenarios;

        game.fatigueSlider = FatigueSlider(canvas, "FatigueSlider");
        game.fatiguePopup = Popup(canvas, "FatiguePopup");
        // The round lasts 60, and the timer's fill image comes back through the out parameter.
        game.totalGameTime = 60f;
        game.timerObject = Timer(canvas, out game.timerFill);
        game.timerBuzz = Make.Clip("buzz", 1f);

        game.tutorialInfoPanel = Make.Window(canvas, "TutorialInfoPanel", "Lift the load as you learned.");
        game.gameInfoPanel = Make.Window(canvas, "GameInfoPanel", "Three lifts before the time runs out.");
        game.windowFader = Make.Window(canvas, "WindowFader");
        // The four wrong-choice windows share one close handler. Only the start window gets a
        // sound.
        game.wrongStanceWindow = TutorialWindow(canvas, "WrongStanceWindow", game.TutorialWindowClose);
        game.wrongLiftWindow = TutorialWindow(canvas, "WrongLiftWindow", game.TutorialWindowClose);
        game.wrongTurnWindow = TutorialWindow(canvas, "WrongTurnWindow", game.TutorialWindowClose);
        game.wrongReachWindow = TutorialWindow(canvas, "WrongReachWindow", game.TutorialWindowClose);
        game.startGameWindow = TutorialWindow(canvas, "StartGameWindow", game.StartGameWindowClose, "start_game");
        game.transitionWindow = Make.Window(canvas, "TransitionWindow", "Next lift");
        // One close action serves all three end windows. Each call to BackToPanel adds another
        // SetTrainingPanels to the canvas, so the action is built once and reused.
        UnityAction close = BackToPanel(canvas, 0);
        game.endGameWindow = EndWindow(canvas, "EndGameWindow", "end_game", game.RetryButton_OnClick, close);
        game.timeoutWindow = EndWindow(canvas, "TimeoutWindow", "timeout", game.RetryButton_OnClick, close);
        game.fatigueOutWindow = EndWindow(canvas, "FatigueOutWindow", "fatigue_out", game.RetryButton_OnClick, close);
        game.tutorialInfo_SpeechClip = "tutorial_info";
        game.gameInfo_SpeechClip = "game_info";
        game.wrongStance_SpeechClip = "wrong_stance";
        game.wrongLift_SpeechClip = "wrong_lift";
        game.wrongTurn_SpeechClip = "wrong_turn";
    }

    /// <summary>Two answer buttons; the first is the right one. A click marks it and hands its name on.</summary>
    static GameObject Pair(GameObject canvas, System.Collections.Generic.List<Button> all, string name, string right, string wrong, Action<string> selected)
    {
        // The pair starts inactive.
        GameObject pair = Make.Obj(name, canvas, false);
        foreach (string option in new[] { right, wrong })
        {
            Button b = Make.Button(pair, option, null, option);
            // The right option sits at x -100 and the wrong one at x 100, both at y -200.
            b.transform.position = new Vector3(option == right ? -100 : 100, -200, 0);
            var bg = b.gameObject.Add<SetButtonBG>(s =>
            {
                s.correctBG = Make.Sprite("correct");
                s.incorrectBG = Make.Sprite("incorrect");
                s.normalBG = Make.Sprite("normal");
                s.correctSound = "click_correct";
                s.incorrectSound = "click_incorrect";
            });
            string chosen = option;
            // The selection callback is added first, so it runs before the button marks itself
            // right or wrong.
            b.onClick.AddListener(() => selected(chosen));
            // The right option marks itself correct and the other marks itself incorrect.
            b.onClick.AddListener(chosen == right ? bg.SetCorrect : bg.SetIncorrect);
            all.Add(b);
        }
        return pair;
    }

    /// <summary>The guy under his root; each clip ends in Done, a lift's pick-up event attaches the load.</summary>
    static GuyController Guy(bool walk)
    {
        // The root exists so that a walk animator, when asked for, can move the guy from above his
        // own Animator.
        GameObject root = Make.Obj("GuyRoot");
        GameObject go = Make.Obj("Guy", root);
        Animator anim = go.Add<Animator>();
        anim.AddState("Idle");
        anim.AddState("Done");
        foreach (string clip in new[] { "StaggeredStance", "CloseStance", "Turn", "Twist", "Cinderblock_Turn", "Cinderblock_Twist", "Reach_Pull_Back", "Reach_Pull_Mid", "Bridge_Pull_Mid" })
            anim.AddState(clip, 1.5f, "Done");
        foreach (string lift in new[] { "CrouchFA", "CrouchFT", "BendFA", "BendFT", "UpperCrouchFA", "UpperCrouchFT", "UpperBendFA", "UpperBendFT" })
        {
            anim.AddState(lift, 1.5f, "Done");
            // Every lift clip attaches the load at 0.5, a third of the way through.
            anim.AddEvent(lift, 0.5f, "AttachObject");
        }
        anim.AddState("Cinderblock_OneHanded", 1.5f, "Done");
        // The one-handed lift passes "oneHanded" to AttachObject, which no other lift does.
        anim.AddEvent("Cinderblock_OneHanded", 0.5f, "AttachObject", "oneHanded");
        // Walk is given no length or follow-up state. EndWalk lasts 0.5 and returns to Idle.
        anim.AddState("Walk");
        anim.AddState("EndWalk", 0.5f, "Idle");
        var guy = go.Add<GuyController>(g =>
        {
            // The bone positions are world positions, because Obj applies them after parenting.
            g.armBone = Make.Obj("ArmBone", go, new Vector3(0.3f, 1, 0.3f));
            g.oneHandedBone = Make.Obj("OneHandedBone", go, new Vector3(0.4f, 0.8f, 0.2f));
            g.posTween = go.Add<TweenPosition>(t => t.duration = 0.4f);
        });
        // The walk animator sits on the root, not on the guy, so its clips move the whole rig.
        if (walk)
        {
            Animator walker = root.Add<Animator>();
            walker.AddState("Idle");
            walker.AddState("Done");
            foreach (string clip in new[] { "WalkToBack", "WalkToBack_Middle", "WalkToBack_Left" }) walker.AddState(clip, 2f, "Done");
            guy.walkAnimController = walker;
        }
        return guy;
    }

    static GameObject Pallet(string name, Vector3 at, string load, out GameObject start, out GameObject box)
    {
        GameObject pallet = Make.Obj(name);
        // The start marker and the load share the pallet's position. The material takes the load's
        // name in lower case, so "Nailbox" gives "nailbox".
        start = Make.Obj(load + "Start", pallet, at);
        box = Make.Solid(load, pallet, at, Make.Material(load.ToLowerInvariant(), Color.white));
        return pallet;
    }

    static Slider FatigueSlider(GameObject canvas, string name)
    {
        GameObject go = Make.Obj(name, canvas, false);
        // The slider runs up to 100. It starts inactive.
        Slider slider = go.Add<Slider>(s => s.maxValue = 100);
        Image fill = Make.Picture(go, "Fill");
        go.Add<ColorSlider>(c =>
        {
            c.gradient = new Gradient();
            // The fill colour goes from green at 0 to red at 1 and stays fully opaque throughout.
            c.gradient.SetKeys(new[] { new GradientColorKey(Color.green, 0), new GradientColorKey(Color.red, 1) }, new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });
            c.fillImage = fill;
        });
        return slider;
    }

    static FatiguePopup Popup(GameObject canvas, string name)
    {
        GameObject go = Make.Obj(name, canvas, false);
        return go.Add<FatiguePopup>(p =>
        {
            p.bg = go.Add<Image>();
            p.numberLabel = Make.Label(go, "Number");
            // The popup rises from the origin to 50 units up over 0.5.
            p.posTween = go.Add<TweenPosition>(t => { t.from = new Vector3(0, 0, 0); t.to = new Vector3(0, 50, 0); t.duration = 0.5f; });
            p.highColor = Color.red;
            p.lowColor = Color.green;
        });
    }

    static GameObject Timer(GameObject canvas, out Image fill)
    {
        GameObject go = Make.Obj("Timer", canvas);
        fill = go.Add<Image>();
        // The warning clip lasts 1, which is 44100 samples.
        go.Add<AudioSource>(a => a.clip = Make.Clip("timer_warning", 1f));
        return go;
    }

    static GameObject TutorialWindow(GameObject canvas, string name, UnityAction close, string clip = null)
    {
        // The label text is the name with "Window" removed: "WrongStanceWindow" shows
        // "WrongStance". Windows start inactive by default.
        GameObject window = Make.Window(canvas, name, name.Replace("Window", ""));
        if (clip != null) window.Add<PlaySoundClip>(s => s.clipName = clip);
        Make.Button(window, "Close", close, "OK");
        return window;
    }

    /// <summary>A Close that hands the game's panel and navigation button to Training, as the scene's button events do.</summary>
    static UnityAction BackToPanel(GameObject canvas, int panel)
    {
        // One SetTrainingPanels is added per call, and the returned action keeps using it.
        var back = canvas.Add<SetTrainingPanels>();
        return () =>
        {
            // The panel and the navigation button get the same number, and both are set before
            // GoBack runs.
            back.SetPanelNumber(panel);
            back.SetNavigationNumber(panel);
            back.GoBack();
        };
    }

    static GameObject EndWindow(GameObject canvas, string name, string clip, UnityAction retry, UnityAction close)
    {
        // An end window is a tutorial window, with its OK button to close, plus a Retry button.
        GameObject window = TutorialWindow(canvas, name, close, clip);
        Make.Button(window, "Retry", retry, "Retry");
        return window;
    }
}
