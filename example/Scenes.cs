using UnityEngine;

/// <summary>
/// One method a scene: each makes that scene's objects and components and sets their fields as
/// the scene file would. Register lists them in build order.
/// </summary>
public static partial class Scenes
{
    /// <summary>Every clip name that the scenes play through AudioManager.</summary>
    static readonly string[] clipNames =
    {
        "click_correct", "click_incorrect",
    };

    public static void Register()
    {
        Host.AddScene("Startup", Startup);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Training", CanvasOnly);
        Host.AddScene("Coaching", CanvasOnly);
        Host.AddScene("Stretch", CanvasOnly);
    }

    static void CanvasOnly()
    {
        Make.Canvas();
    }
}
