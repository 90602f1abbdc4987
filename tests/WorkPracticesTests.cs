/*
 * Plays the work-practices lifting game through UI clicks and checks its rules: the tutorial lift,
 * the fatigue charged for a reach on the back pallet, and the fatigue-out ending. Helpers find
 * whichever pallet is showing and click right or wrong choices as each pair appears. Every click
 * is followed by a wait so its clip can finish before the next step or check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorkPracticesTests : Play
{
    /// <summary>
    /// This runs before each test, so every test starts in a fresh game opened from the Work
    /// Practices panel.
    /// </summary>
    public WorkPracticesTests()
    {
        ToMainMenu();
        Do("click Training", "wait 0.2", "click TopPanel/WorkPractices", "click WorkPracticesPanel/Play", "wait 0.2");
    }

    static string ActivePallet()
    {
        // First throws when none of the four pallets is active, so a test that calls this with no
        // pallet showing fails here.
        return new[] { "NailPallet", "NailPallet_Back", "CinderblockPallet", "CinderblockPallet_Back" }.First(p => Active(p) != null);
    }

    /// <summary>Clicks each of the options that shows when its turn comes, and lets its clip play.</summary>
    static void Choose(params string[] options)
    {
        // Options that are not showing are skipped, so one list can hold the choices for several
        // pairs and only those the game asks for are clicked.
        foreach (string option in options)
            if (Active(option) != null) Do("click " + option, "wait 3");
    }

    /// <summary>Right choices for whatever pair shows, until the lift ends.</summary>
    static void FinishLift()
    {
        Choose("TwoHanded", "StaggeredStance", "Crouch", "Turn");
        Do("wait 2");
    }

    /// <summary>The tutorial lift with the right choices, up to the start window.</summary>
    static void FinishTutorial()
    {
        // The upper object on the tutorial pallet is answered with Bridge, which leads into the
        // later pairs.
        Do("click CinderblockPallet/Upper", "wait 1", "click Bridge", "wait 2.5");
        FinishLift();
    }

    [Fact]
    public void TutorialLowerObjectSkipsTheReachAndAOneHandedGripJumpsToTheTurn()
    {
        Assert.Equal("CinderblockPallet", ActivePallet());
        Transform lower = Active("CinderblockPallet/Lower").transform;
        // Picking the lower object in the tutorial brings up the wrong-level window and then goes
        // straight to the grip pair, with no reach pair.
        Do("click CinderblockPallet/Lower", "wait 1");
        Assert.NotNull(Active("Canvas/WrongLevelWindow"));
        Do("click WrongLevelWindow/Close");
        Assert.NotNull(Active("Canvas/GripPair"));
        Assert.Null(Active("Canvas/ReachPair"));
        Do("click OneHanded", "wait 2.5");
        // A one-handed grip parents the object to the one-handed bone.
        Assert.Equal("OneHandedBone", lower.parent.name);
        Assert.NotNull(Active("Canvas/WrongGripWindow"));
        Do("click WrongGripWindow/Close");
        Assert.NotNull(Active("Canvas/TurnPair"));
        // The turn clip turns the hand that carries the load.
        lower.parent.rotation = Quaternion.Euler(0, 90, 0);
        Do("click Turn", "wait 3.5");
        Assert.NotNull(Active("Canvas/StartGameWindow"));
        Do("click StartGameWindow/Close", "wait 1");
        // Once the start window closes, the object goes back under its pallet at its set local
        // position with no rotation, even though the hand was turned.
        Assert.Equal("CinderblockPallet", lower.parent.name);
        Assert.Equal(new Vector3(1, 0.2f, 2), lower.localPosition);
        Assert.Equal(Vector3.zero, lower.localRotation.eulerAngles);
    }

    [Theory]
    [InlineData("Bridge", "+4")]
    [InlineData("Reach", "+45")]
    public void AReachOnTheBackPalletIsChargedWhenItEnds(string reach, string cost)
    {
        FinishTutorial();
        // Seeds Unity's random generator before the next pallet is picked, so the check for the
        // back pallet gives the same result on every run.
        Random.InitState(3);
        Do("click StartGameWindow/Close", "wait 0.5");
        Assert.Equal("CinderblockPallet_Back", ActivePallet());
        Do("click CinderblockPallet_Back/Upper", "wait 1", "click " + reach, "wait 3");
        // For example, a Bridge shows +4 and leaves both the fatigue and the slider at 4, while a
        // Reach gives 45.
        Assert.Equal(cost, TextOf("FatiguePopup/Number"));
        Assert.Equal(int.Parse(cost), WorkPracticesGameController.instance.currentFatigue);
        Assert.Equal(int.Parse(cost), Active("Canvas/FatigueSlider").GetComponent<Slider>().value);
    }

    [Fact]
    public void AfterAFatigueOutNoNewLiftStartsAndCloseGoesBackToItsPanel()
    {
        FinishTutorial();
        Do("click StartGameWindow/Close", "wait 0.5");
        // Wrong choices are made on each lift until the fatigue-out window shows. The loop stops
        // after 12 lifts, so a game that never fatigues out fails at the assert instead of
        // looping.
        for (int i = 0; i < 12 && Active("Canvas/FatigueOutWindow") == null; i++)
        {
            Do("click " + ActivePallet() + "/Upper", "wait 1");
            Choose("Reach", "OneHanded", "CloseStance", "Bend", "Twist");
        }
        Assert.NotNull(Active("Canvas/FatigueOutWindow"));
        Do("wait 5");
        // Five seconds later the window fader is up, but no end-game window has taken its place
        // and no pallet offers a new lift.
        Assert.NotNull(Active("Canvas/WindowFader"));
        Assert.Null(Active("Canvas/EndGameWindow"));
        Assert.Null(Active(ActivePallet() + "/Upper"));
        Do("click FatigueOutWindow/Close", "wait 0.2");
        Assert.Equal("Training", Host.ActiveScene.name);
        Assert.NotNull(Active("Canvas/WorkPracticesPanel"));
        // Closing the window returns to the Training scene on this game's panel, with its panel_1
        // music playing.
        Assert.Equal("panel_1", Active("AudioManager").GetComponent<AudioSource>().playing.name);
    }
}
