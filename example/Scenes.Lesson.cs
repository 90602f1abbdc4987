/*
 * Builds the lesson scene. The layout is a camera that can be tweened, a loader object, and a
 * canvas whose UIWindow holds three layouts, text only, one image and two images. A step-toggle
 * template is registered through Host.MakeAsset and handed to the menu controller. TrainingManager
 * receives the UI manager and four TrainingSteps, each naming a content file and, except for
 * Summary, a mini-game built inactive by the helpers below. The helpers build the equipment check
 * and the lifting quiz.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static void Lesson()
    {
        // Both tweens go on the camera object itself, reached through each component's gameObject.
        Make.MainCamera(new Vector3(0, 2, -10), Vector3.zero).gameObject.Add<TweenPosition>().gameObject.Add<TweenRotation>();
        Make.Obj("TrainingXMLManager").Add<TrainingXMLManager>();
        GameObject canvas = Make.Canvas();

        var window = canvas.Add<UIWindow>();
        // The windows are created active, in the order text, image, two images.
        window.windows = new[]
        {
            LessonWindow(canvas, "TextWindow", "Title", "Body"),
            LessonWindow(canvas, "ImageWindow", "Title", "Body", "RawImage"),
            LessonWindow(canvas, "TwoImageWindow", "Title", "Body1", "RawImage1", "Body2", "RawImage2"),
        };

        // The template is built in the scene first, with its toggle on and Background and Label
        // children, and only then passed to Host.MakeAsset.
        GameObject prefab = Make.Obj("StepToggle");
        prefab.Add<Toggle>(t => t.isOn = true);
        Make.Picture(prefab, "Background");
        Make.Label(prefab, "Label");
        Host.MakeAsset(prefab);
        GameObject menu = Make.Obj("Menu", canvas);
        // The ToggleGroup is on the same object as the menu controller that uses the template.
        menu.Add<ToggleGroup>();
        var menuController = menu.Add<TrainingMenuController>(m => m.menuButtonPrefab = prefab);

        var ui = Make.Obj("TrainingUIManager").Add<TrainingUIManager>(u =>
        {
            u.uiWindow = window;
            u.menuController = menuController;
        });
        // The buttons are stored as GameObjects rather than Buttons, and are wired only once the
        // UI manager exists.
        ui.previousButton = Make.Button(canvas, "Previous", ui.On_Previous_Button_Click, "Previous").gameObject;
        ui.nextButton = Make.Button(canvas, "Next", ui.On_Next_Button_Click, "Next").gameObject;

        // The list order sets the step order. Summary has no game.
        var steps = new List<TrainingStep>
        {
            Step("Equipment", "Step1.xml", EquipmentGameObject(canvas)),
            Step("Lifting", "Step2.xml", LiftingGameObject(canvas)),
            Step("SitePlanning", "Step3.xml", Make.Obj("SitePlanningGame", null, false).Add<SitePlanningGame>(g => g.scene = "SitePlanningGame")),
            Step("Summary", "Step4.xml", null),
        };
        Make.Obj("TrainingManager").Add<TrainingManager>(m =>
        {
            m.UIManager = ui;
            m.steps = steps;
        });

        // BackToPanel adds a SetTrainingPanels component to the canvas and returns to panel 0.
        Make.Button(canvas, "Back", BackToPanel(canvas, 0), "Back");
    }

    /// <summary>
    /// Parts whose names start with "RawImage" become RawImage children, and every other part
    /// becomes a Text label. The two-image window thus gets Title, Body1, RawImage1, Body2 and
    /// RawImage2, in that order.
    /// </summary>
    static GameObject LessonWindow(GameObject canvas, string name, params string[] parts)
    {
        GameObject go = Make.Window(canvas, name, null, true);
        foreach (string part in parts)
        {
            if (part.StartsWith("RawImage")) Make.Obj(part, go).Add<RawImage>();
            else Make.Label(go, part);
        }
        return go;
    }

    static TrainingStep Step(string name, string file, MiniGameBase game)
    {
        return Make.Obj("Step " + name).Add<TrainingStep>(s =>
        {
            s.stepName = name;
            s.contentFileName = file;
            s.game = game;
        });
    }

    /// <summary>The equipment check: the items stand after a floor, as EquipmentGame's sibling index needs.</summary>
    static EquipmentGame EquipmentGameObject(GameObject canvas)
    {
        // The root starts inactive, so the game's objects stay hidden until something activates
        // it. Floor is made first, so the items take sibling indexes 1 to 3.
        GameObject root = Make.Obj("EquipmentGame", null, false);
        var game = root.Add<EquipmentGame>();
        Make.Obj("Floor", root);
        // The info panel and checklist are canvas children, outside the game root.
        GameObject info = Make.Window(canvas, "InfoPanel", null, false);
        Text title = Make.Label(info, "Title"), body = Make.Label(info, "Body");
        // Close zooms the game out and is created before the items that fill the labels.
        Make.Button(info, "Close", game.ZoomOut, "Close");
        GameObject checklist = Make.Window(canvas, "Checklist", null, false);
        string[] names = { "Helmet", "Gloves", "Boots" };
        game.equipmentArray = new GameObject[names.Length];
        game.infoPanel = info;
        for (int i = 0; i < names.Length; i++)
        {
            // Items stand at x = i*2 - 2, which is -2, 0 and 2.
            GameObject item = Make.Solid(names[i], root, new Vector3(i * 2 - 2, 0, 0), Make.Material("item", Color.white));
            // The camera target's position is in world space: the item's x, height 1, and 3 units
            // in front.
            Transform target = Make.Obj("CameraTarget", item, new Vector3(i * 2 - 2, 1, -3)).transform;
            Text entry = Make.Label(checklist, names[i], names[i]);
            entry.color = Color.black;
            // Every item shares the one title and body label of the info panel, but has its own
            // checklist entry.
            item.Add<HighlightOnHover>(h =>
            {
                h.cameraTarget = target;
                h.checkList = entry;
                h.title = title;
                h.body = body;
            });
            // item is declared inside the loop, so each click reports its own transform.
            item.Add<EventTrigger>().triggers.Add(OnClick(() => game.OnObjectClick(item.transform)));
            game.equipmentArray[i] = item;
        }
        // The checklist is built inactive and switched on only once every entry exists.
        checklist.SetActive(true);
        return game;
    }

    /// <summary>
    /// Wraps a plain action as a pointer-click trigger entry. The event data is ignored.
    /// </summary>
    static EventTrigger.Entry OnClick(System.Action action)
    {
        var entry = new EventTrigger.Entry { eventID = EventTriggerType.PointerClick };
        entry.callback.AddListener(e => action());
        return entry;
    }

    static LiftingGame LiftingGameObject(GameObject canvas)
    {
        // Unlike the equipment game, this root is a child of the canvas. It too starts inactive.
        GameObject root = Make.Obj("LiftingGame", canvas, false);
        var game = root.Add<LiftingGame>();
        Animator ethan = Make.Obj("Ethan", root).Add<Animator>();
        ethan.AddState("Idle");
        ethan.AddState("Crouch", 2f, "Idle");
        ethan.AddState("Bend", 2f, "Idle");
        game.ethan = ethan;
        // The clip names equal Ethan's state names, Crouch and Bend. Only the first option is
        // correct.
        game.optionData = new[]
        {
            new OptionData { optionText = "Bend your knees", isCorrect = true, optionImage = Make.Sprite("crouch"), clip = "Crouch" },
            new OptionData { optionText = "Bend your back", isCorrect = false, optionImage = Make.Sprite("bend"), clip = "Bend" },
        };
        game.optionA = OptionButtonObject(root, "OptionA");
        game.optionB = OptionButtonObject(root, "OptionB");
        Make.Button(root, "Done", game.EndGame, "Done");
        return game;
    }

    static OptionButton OptionButtonObject(GameObject parent, string name)
    {
        // No click action is passed, and no label, so this button has no "Label" child. Its text
        // lives in the "Text" child made below.
        Button b = Make.Button(parent, name, null);
        var option = b.gameObject.Add<OptionButton>(o =>
        {
            o.optionText = Make.Label(b.gameObject, "Text");
            o.optionImage = Make.Picture(b.gameObject, "Image");
        });
        // The listener is added after the OptionButton exists, because the method group needs the
        // instance.
        b.onClick.AddListener(option.HandleClick);
        return option;
    }
}
