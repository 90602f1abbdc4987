/*
 * Builds the coaching scenes: a menu of three lessons, a foot-position lesson with an animated
 * stickman, a get-it-close lesson with a sliding box, and a bidding-questions pop-up. Each builder
 * makes a canvas, adds a controller, and wires buttons to the controller's methods. Navigation
 * goes through GoToScene with the names of the other builders, or MainMenu. Controllers that are
 * used in a button's method group are created before that button, because the method group needs
 * the instance.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Coaching()
    {
        GameObject canvas = Make.Canvas();
        var coaching = canvas.Add<CoachingController>();
        // Each lambda captures the same controller, so all four buttons route through one
        // CoachingController.
        Make.Button(canvas, "FootPosition", () => coaching.GoToScene("FootPosition"), "Foot position");
        Make.Button(canvas, "GetItClose", () => coaching.GoToScene("GetItClose"), "Get it close");
        Make.Button(canvas, "BiddingQuestions", () => coaching.GoToScene("BiddingQuestions"), "Bidding questions");
        Make.Button(canvas, "Back", () => coaching.GoToScene("MainMenu"), "Back");
    }

    static void FootPosition()
    {
        GameObject canvas = Make.Canvas();
        GameObject stickman = Make.Obj("Stickman");
        Animator anim = stickman.Add<Animator>();
        // Idle is the state the two lesson clips fall back to.
        anim.AddState("Idle");
        // Lift and Turn share three events at 0.2, 0.5 and 2.5, which lie inside the clip length
        // of 3. The two calls after the loop give each clip one event of its own at 1.2.
        foreach (string clip in new[] { "Lift", "Turn" })
        {
            anim.AddState(clip, 3f, "Idle");
            // SetBoneBoxParent is the only one of these events called with an argument, the value
            // 1.
            anim.AddEvent(clip, 0.2f, "SetBoneBoxParent", 1);
            anim.AddEvent(clip, 0.5f, "AttachBoxToHand");
            anim.AddEvent(clip, 2.5f, "DetachBoxFromHand");
        }
        anim.AddEvent("Lift", 1.2f, "BendLegs");
        anim.AddEvent("Turn", 1.2f, "SetTurnAndStep");

        GameObject floor = Make.Obj("Floor");
        var events = stickman.Add<StickmanEvents>(e =>
        {
            // The hands are children of the stickman, but their given positions are world
            // positions, left and right of the centre at height 1.
            e.boxParent1 = Make.Obj("LeftHand", stickman, new Vector3(-0.3f, 1, 0.3f)).transform;
            e.boxParent2 = Make.Obj("RightHand", stickman, new Vector3(0.3f, 1, 0.3f)).transform;
            // The two boxes rest on the floor: one ahead at z 0.5 and one to the side at x 0.8.
            e.stanceBox = Box("StanceBox", floor, new Vector3(0, 0, 0.5f));
            e.moveFeetBox = Box("MoveFeetBox", floor, new Vector3(0.8f, 0, 0));
        });
        var materials = stickman.Add<StickmanMaterialController>(m =>
        {
            // All ten materials start white. The array repeats the same instances, so a change
            // made through either a field or the array reaches the same material.
            m.back = Make.Material("back", Color.white);
            m.LShoulder = Make.Material("LShoulder", Color.white);
            m.LUpperArm = Make.Material("LUpperArm", Color.white);
            m.LForearm = Make.Material("LForearm", Color.white);
            m.LWrist = Make.Material("LWrist", Color.white);
            m.RShoulder = Make.Material("RShoulder", Color.white);
            m.RUpperArm = Make.Material("RUpperArm", Color.white);
            m.RForearm = Make.Material("RForearm", Color.white);
            m.RWrist = Make.Material("RWrist", Color.white);
            m.Stickman = Make.Material("Stickman", Color.white);
            m.stickmanMaterials = new[] { m.back, m.LShoulder, m.LUpperArm, m.LForearm, m.LWrist, m.RShoulder, m.RUpperArm, m.RForearm, m.RWrist, m.Stickman };
        });
        // The events component gets the very material held as materials.back, not a copy.
        events.backMat = materials.back;
        // One child per material, named after it and drawing with that shared material, so the
        // stickman has ten renderer parts.
        foreach (Material m in materials.stickmanMaterials) Make.Obj(m.name, stickman).Add<MeshRenderer>(r => r.sharedMaterial = m);

        var controller = canvas.Add<FootPositionController>(f =>
        {
            f.stickman = events;
            // All three panels start active here, overriding the inactive default of Make.Window.
            f.stance = Make.Window(canvas, "StancePanel", "Stance", true);
            f.moveYourFeet = Make.Window(canvas, "MoveYourFeetPanel", "Move your feet", true);
            f.keyIdeas = Make.Window(canvas, "KeyIdeasPanel", "Key ideas", true);
        });
        // These buttons are stored on the controller, while Key ideas and Back are not kept.
        controller.button1 = Make.Button(canvas, "Stance", controller.TurnOnStance, "Stance");
        controller.button2 = Make.Button(canvas, "MoveYourFeet", controller.TurnOnMoveYourFeet, "Move your feet");
        Make.Button(canvas, "KeyIdeas", controller.KeyIdeas, "Key ideas");
        // The Lift button lives inside the stance panel and the Turn button inside the
        // move-your-feet panel, so each is shown only while its panel is active.
        Make.Button(controller.stance, "Lift", () => events.SetTrigger("Lift"), "Lift");
        Make.Button(controller.moveYourFeet, "Turn", () => events.SetTrigger("Turn"), "Turn");
        Make.Button(canvas, "Back", controller.GoToCoachingMenu, "Back");
    }

    /// <summary>
    /// Builds the values the stickman keeps per box: the box solid under the floor, an empty marker
    /// at the same spot that records the rest position, and the floor as the parent to return to.
    /// Each call creates its own "box" material.
    /// </summary>
    static StickmanEvents.BoxValues Box(string name, GameObject floor, Vector3 at)
    {
        return new StickmanEvents.BoxValues
        {
            box = Make.Solid(name, floor, at, Make.Material("box", Color.white)).transform,
            originalPosition = Make.Obj(name + "Rest", floor, at).transform,
            originalParent = floor.transform,
        };
    }

    static void GetItClose()
    {
        GameObject canvas = Make.Canvas();
        // The box starts at the far point, z 1.2, and the tween runs from there to the near point,
        // z 0.3.
        Vector3 near = new Vector3(0, 1, 0.3f), far = new Vector3(0, 1, 1.2f);
        // The box has no parent, so its position is plain world space.
        GameObject box = Make.Solid("Box", null, far, Make.Material("box", Color.white));
        GameObject guy = Make.Obj("Guy");
        Animator anim = guy.Add<Animator>();
        anim.AddState("Idle");
        anim.AddState("Reach", 2f, "Idle");
        var close = guy.Add<GetItCloseController>(g =>
        {
            g.box = box.Add<TweenPosition>(t => { t.from = far; t.to = near; });
            // originalPos repeats the tween's start, far.
            g.originalPos = far;
            g.reach = Make.Window(canvas, "ReachPanel", "Reach", true);
            // Key ideas starts hidden, while the reach panel starts shown.
            g.keyIdeas = Make.Window(canvas, "KeyIdeasPanel", "Key ideas");
        });
        close.firstSelectedButton = Make.Button(canvas, "ReachButton", close.TurnOnReachPanel, "Reach");
        Make.Button(canvas, "KeyIdeas", close.TurnOnKeyIdeas, "Key ideas");
        // These three buttons sit inside the reach panel and hide along with it.
        Make.Button(close.reach, "Closer", close.ForwardTween, "Bring it close");
        Make.Button(close.reach, "Again", close.ReverseTween, "Again");
        Make.Button(close.reach, "Reach", () => close.SetTrigger("Reach"), "Reach out");
        Make.Button(canvas, "Back", () => close.GoToScene("Coaching"), "Back");
    }

    static void BiddingQuestions()
    {
        GameObject canvas = Make.Canvas();
        var bidding = canvas.Add<BiddingQuestionsOnClick>();
        string[] titles = { "Weight", "Distance", "Help" };
        bidding.questions = new[] { "How heavy are the loads?", "How far must they be carried?", "Who can help with the lift?" };
        bidding.titleTexts = new Text[titles.Length];
        // titles and questions are matched by index: the button for titles[0], "Weight", opens
        // question 0.
        for (int i = 0; i < titles.Length; i++)
        {
            // q is declared inside the loop body, so each lambda keeps its own index. Capturing
            // the shared loop variable i would make every button see 3 after the loop ended.
            int q = i;
            Button b = Make.Button(canvas, titles[i], () => bidding.OpenPopUpOnClick(q), titles[i]);
            // The Text is found through the "Label" child that Make.Button creates.
            bidding.titleTexts[i] = b.transform.Find("Label").GetComponent<Text>();
            // The first title button starts as the current one.
            if (i == 0) bidding.current = b;
        }
        // The pop-up starts visible. Its Title and Body labels start empty.
        bidding.popUp = Make.Window(canvas, "PopUp", null, true);
        bidding.title = Make.Label(bidding.popUp, "Title");
        bidding.body = Make.Label(bidding.popUp, "Body");
        Make.Button(bidding.popUp, "Close", bidding.OnPopUpClose, "Close");
        // A second component on the same canvas only serves the Back button.
        var coaching = canvas.Add<CoachingController>();
        Make.Button(canvas, "Back", () => coaching.GoToScene("Coaching"), "Back");
    }
}
