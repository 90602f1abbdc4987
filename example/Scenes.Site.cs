/*
 * Builds a scene for looking over a site from a list of names: a camera that starts at a fixed
 * pose, a canvas with a left panel for a title and a body, and a zoom controller shared by every
 * object. Each name becomes a clickable, highlightable object in a row, with its own camera
 * target, sound clip and checklist label. Every object passes the same title, body, left panel and
 * zoom controller to its click handler. A planning controller then gets two panels, each with its
 * own show and hide buttons. SitePlanningGame and EquipmentID differ only in their numbers and
 * names.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    static void SitePlanningGame()
    {
        // Panel 2 and navigation 2 are handed to the Back button, which sets them on the zoom
        // controller before GoBack. In Training, index 2 is SitePlanningPanel and the Planning
        // navigation button.
        Site(2, 2, "Materials", "Scaffold", "Crane", "Walkway", "Storage");
    }

    static void EquipmentID()
    {
        // Panel 3 is EquipmentPanel in Training, but navigation stays at 2 because Training has
        // only three navigation buttons (0 to 2).
        Site(3, 2, "Dolly", "Cart", "Hoist", "Forklift", "Conveyor", "Jack");
    }

    /// <summary>A site to look over: each object zooms the camera in and tells of itself on the left panel.</summary>
    static void Site(int panel, int navigation, params string[] names)
    {
        Vector3 cameraStart = new Vector3(0, 10, -15), cameraAngles = new Vector3(30, 0, 0);
        GameObject camera = Make.MainCamera(cameraStart, cameraAngles).gameObject;
        // Only the start pose is set as the tweens' from values here; their to values are not set
        // in this method.
        camera.Add<TweenPosition>(t => t.from = cameraStart);
        camera.Add<TweenRotation>(t => t.from = cameraAngles);

        GameObject canvas = Make.Canvas();
        GameObject leftPanel = Make.Window(canvas, "LeftPanel");
        Text title = Make.Label(leftPanel, "Title"), body = Make.Label(leftPanel, "Body");
        var zoom = canvas.Add<ConstructionSiteZoomController>(z =>
        {
            z.leftPanel = leftPanel;
            // The button is made inside the initializer so that it can bind to the controller's
            // own ContinueButton_OnClick.
            z.continueButton = Make.Button(canvas, "Continue", z.ContinueButton_OnClick, "Continue").gameObject;
        });
        canvas.Add<PlaySoundClip>(s => s.clipName = "site_intro");
        Make.Button(leftPanel, "Close", zoom.TurnOfLeftPanel, "Close");
        Make.Button(canvas, "Back", () =>
        {
            zoom.SetPanelNumber(panel);
            zoom.SetNavigationNumber(navigation);
            zoom.GoBack();
        }, "Back");

        GameObject checklist = Make.Window(canvas, "Checklist", null, true);
        Material highlight = Make.Material("highlight", Color.cyan);
        GameObject site = Make.Obj("Site");
        for (int i = 0; i < names.Length; i++)
        {
            string name = names[i];
            // Objects are spaced 4 apart from x = -8: five names give -8, -4, 0, 4, 8, and six
            // names go on to 12.
            GameObject thing = Make.Obj(name, site, new Vector3(i * 4 - 8, 0, 0));
            thing.Add<BoxCollider>();
            // Each target is at the object's x, 3 up and 5 back, and is tilted 20° down and 10°
            // around for the zoomed view.
            Transform target = Make.Obj("CameraTarget", thing, new Vector3(i * 4 - 8, 3, -5)).transform;
            target.eulerAngles = new Vector3(20, 10, 0);
            MeshRenderer[] parts =
            {
                Make.Obj("Base", thing).Add<MeshRenderer>(r => r.sharedMaterial = Make.Material("concrete", Color.white)),
                Make.Obj("Top", thing).Add<MeshRenderer>(r => r.sharedMaterial = Make.Material("steel", Color.black)),
            };
            thing.Add<PlaySoundClip>(s => s.clipName = "site_" + name);
            thing.Add<OnObjectClick>(o =>
            {
                o.cameraTarget = target;
                // Each object gets its own checklist label, named and captioned with the object's
                // name.
                o.checkList = Make.Label(checklist, name, name);
                o.title = title;
                o.titleText = name;
                o.body = body;
                o.bodyText = "About the " + name + ".@Keep it clear.";
                o.leftPanel = leftPanel;
                o.controller = zoom;
            });
            thing.Add<HighlightController>(h =>
            {
                h.objects = parts;
                h.highlightMaterial = highlight;
                h.controller = zoom;
            });
        }

        var planning = canvas.Add<SitePlanningController>();
        planning.panels = new[] { Make.Window(canvas, "MapPanel", "Site map"), Make.Window(canvas, "RulesPanel", "Site rules") };
        for (int i = 0; i < planning.panels.Length; i++)
        {
            // This copies the loop index, so each lambda keeps its own panel number rather than
            // the final value of i.
            int p = i;
            // Removing "Panel" turns MapPanel and RulesPanel into Map and Rules, which gives
            // buttons named ShowMap and ShowRules.
            string label = planning.panels[i].name.Replace("Panel", "");
            Make.Button(canvas, "Show" + label, () => planning.TurnOnPanel(p), "Show " + label);
            Make.Button(planning.panels[i], "Hide", () => planning.TurnOffPanel(p), "Hide");
        }
    }
}
