/*
 * Builds the stretch scenes. Stretch is a menu whose buttons call StretchController.GoToScene with
 * names that Register also uses. SwipeStretch joins a swipe game to an animator, labels and
 * pictures, and to a results controller that points back at the game. CoachingPoints feeds a
 * bullet-point controller its texts, a prefab asset, a popup and an animator. CalfStretch shows an
 * animator on a preview object.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Stretch()
    {
        GameObject canvas = Make.Canvas();
        var stretch = canvas.Add<StretchController>();
        Make.Button(canvas, "Swipe", () => stretch.GoToScene("SwipeStretch"), "Swipe stretch");
        Make.Button(canvas, "CoachingPoints", () => stretch.GoToScene("CoachingPoints"), "Coaching points");
        Make.Button(canvas, "CalfStretch", () => stretch.GoToScene("CalfStretch"), "Calf stretch");
        Make.Button(canvas, "Back", () => stretch.GoToScene("MainMenu"), "Back");
    }

    static void SwipeStretch()
    {
        GameObject canvas = Make.Canvas();
        var stretch = canvas.Add<StretchController>();
        Animator animator = Make.Obj("Stretcher").Add<Animator>();
        // With the stub Animator, the first state added becomes the current one, so each stretcher
        // starts in Idle.
        animator.AddState("Idle");
        // Hamstring lasts 1 second and has no next state, so the animator stays in it after it
        // ends.
        animator.AddState("Hamstring", 1f);

        GameObject results = Make.Window(canvas, "Results");
        var swipe = Make.Obj("SwipeGame").Add<InteractiveSwipeGameManager>(s =>
        {
            s.animator = animator;
            s.clipName = "Hamstring";
            s.timeText = Make.Label(canvas, "Time");
            s.timeText.gameObject.Add<TweenAlpha>(t => t.duration = 0.3f);
            s.directionToDetect = InteractiveSwipeGameManager.Direction.right;
            s.arrow = Make.Picture(canvas, "Arrow", Make.Sprite("arrow")).gameObject;
            s.strain = Make.Picture(canvas, "Strain", Make.Sprite("strain"), false).gameObject;
        });
        // The results controller is made after the swipe game so that its swipeManager can point
        // back at the game; the controller is then stored on the game.
        swipe.resultsController = results.Add<ResultsController>(r =>
        {
            r.whiteStar = Make.Sprite("white star");
            r.blackStar = Make.Sprite("black star");
            r.swipeManager = swipe;
            r.holdImage = Make.Picture(results, "HoldStar");
            r.holdText = Make.Label(results, "Hold");
            r.stretchImage = Make.Picture(results, "StretchStar");
            r.stretchText = Make.Label(results, "Stretch");
            r.speedImage = Make.Picture(results, "SpeedStar");
            r.speedText = Make.Label(results, "Speed");
        });
        Make.Button(canvas, "Start", swipe.SetActive, "Start");
        Make.Button(canvas, "Back", () =>
        {
            // OnButtonClick runs before the scene change, while this scene's objects still exist.
            swipe.OnButtonClick();
            stretch.GoToScene("Stretch");
        }, "Back");
    }

    static void CoachingPoints()
    {
        GameObject canvas = Make.Canvas();
        Animator animator = Make.Obj("Stretcher").Add<Animator>();
        animator.AddState("Idle");
        // QuadStretch lasts 8 seconds and then moves back to Idle.
        animator.AddState("QuadStretch", 8f, "Idle");
        GameObject prefab = Make.Obj("Point");
        prefab.Add<Text>(t => t.text = "[num]. [Text]");
        // The prefab is handed to Host as an asset, and the same object is stored in s.prefab
        // below.
        Host.MakeAsset(prefab);
        GameObject popup = Make.Window(canvas, "Popup");
        var points = canvas.Add<ShowCoachingBulletPoints>(s =>
        {
            s.points = new[] { "Stand tall", "Pull your heel to your seat", "Keep your knees together" };
            s.pauseTimes = new[] { 1f, 2f };
            s.pointText = Make.Label(canvas, "PointText");
            s.prefab = prefab;
            s.popupPanel = popup;
            s.pointParent = Make.Obj("Points", popup);
            s.animator = animator;
            s.clipName = "QuadStretch";
        });
        Make.Button(popup, "Retry", points.Retry, "Retry");
        Make.Button(popup, "Menu", points.Menu, "Menu");
    }

    static void CalfStretch()
    {
        GameObject canvas = Make.Canvas();
        var stretch = canvas.Add<StretchController>();
        Animator animator = Make.Obj("Stretcher").Add<Animator>();
        animator.AddState("Idle");
        // CalfStretch lasts 4 seconds and then moves back to Idle.
        animator.AddState("CalfStretch", 4f, "Idle");
        Make.Obj("Preview").Add<TEST>(t => t.animator = animator);
        Make.Button(canvas, "Back", () => stretch.GoToScene("Stretch"), "Back");
    }
}
