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
        "click_correct", "click_incorrect", "panel_0", "panel_1", "panel_2", "panel_3", "site_intro",
        "site_Materials", "site_Scaffold", "site_Crane", "site_Walkway", "site_Storage",
        "site_Dolly", "site_Cart", "site_Hoist", "site_Forklift", "site_Conveyor", "site_Jack",
        "tutorial_info", "game_info", "wrong_stance", "wrong_lift", "wrong_turn", "wrong_reach", "wrong_grip", "wrong_level",
        "start_game", "end_game", "timeout", "fatigue_out",
    };

    public static void Register()
    {
        Host.AddScene("Startup", Startup);
        Host.AddScene("MainMenu", MainMenu);
        Host.AddScene("Training", Training);
        Host.AddScene("Lesson", Lesson);
        Host.AddScene("LiftingGame", LiftingGame);
        Host.AddScene("WorkPractices", WorkPractices);
        Host.AddScene("SitePlanningGame", SitePlanningGame);
        Host.AddScene("EquipmentID", EquipmentID);
        Host.AddScene("Coaching", Coaching);
        Host.AddScene("FootPosition", FootPosition);
        Host.AddScene("GetItClose", GetItClose);
        Host.AddScene("BiddingQuestions", BiddingQuestions);
        Host.AddScene("Stretch", Stretch);
        Host.AddScene("SwipeStretch", SwipeStretch);
        Host.AddScene("CoachingPoints", CoachingPoints);
        Host.AddScene("CalfStretch", CalfStretch);
    }
}
