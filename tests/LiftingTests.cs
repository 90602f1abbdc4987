/*
 * Each test starts the lifting game from Training. One test plays the tutorial's stance, lift and
 * turn choices. The other plays the scored game, where each wrong choice adds fatigue until the
 * fatigue-out window ends the run and returns to Training. Every click is followed by a wait long
 * enough for its animation.
 */
using UnityEngine;
using Xunit;

public class LiftingTests : Play
{
    public LiftingTests()
    {
        ToMainMenu();
        Do("click Training", "wait 0.2", "click LiftingPanel/Play", "wait 0.2");
    }

    [Fact]
    public void TutorialShowsTheWrongStanceWindowOnceThenTheStartWindow()
    {
        Do("click CloseStance", "wait 2.5");
        Assert.NotNull(Active("Canvas/WrongStanceWindow"));
        // A wrong stance opens the warning window and holds back the lift choice until the window
        // is closed.
        Assert.Null(Active("Canvas/LiftPair"));
        Do("click WrongStanceWindow/Close", "wait 0.1");
        Assert.Null(Active("Canvas/WrongStanceWindow"));
        Do("click Crouch", "wait 2.5");
        Assert.NotNull(Active("GuyRoot/Guy/ArmBone/Nailbox"));
        // After the crouch the warning window stays closed; the worker now holds the nailbox.
        Assert.Null(Active("Canvas/WrongStanceWindow"));
        Do("click Turn", "wait 3.5");
        Assert.NotNull(Active("Canvas/StartGameWindow"));
        Assert.Null(Active("Canvas/FatigueSlider"));
        // Tutorial choices add no fatigue.
        Assert.Equal(0, LiftingGameController.instance.currentFatigue);
    }

    [Fact]
    public void WrongChoicesInTheGameAddFatigueUntilItRunsOut()
    {
        Do("click StaggeredStance", "wait 2.5", "click Crouch", "wait 2.5", "click Turn", "wait 3.5", "click StartGameWindow/Close", "wait 0.2");
        var costs = new System.Collections.Generic.List<int>();
        // The loop runs at most eight rounds and stops as soon as the fatigue-out window appears.
        for (int i = 0; i < 8 && Active("Canvas/FatigueOutWindow") == null; i++)
        {
            int before = LiftingGameController.instance.currentFatigue;
            bool upper = LiftingScenariosManager.instance.current.isUpper;
            // One fixed choice is clicked from whichever pair of buttons is showing.
            string pair = Active("Canvas/StancePair") != null ? "CloseStance" : Active("Canvas/LiftPair") != null ? "Bend" : "Twist";
            Do("click " + pair, "wait 2.5");
            costs.Add(LiftingGameController.instance.currentFatigue - before);
            // After Twist, two more seconds pass before the next round's buttons are read.
            if (pair == "Twist") Do("wait 2");
            // CloseStance costs 35 on an upper scenario and 0 otherwise, Bend 65 and Twist 35. For
            // example, a Bend then a Twist add 100.
            if (pair == "CloseStance") Assert.Equal(upper ? 35 : 0, costs[costs.Count - 1]);
            if (pair == "Bend") Assert.Equal(65, costs[costs.Count - 1]);
            if (pair == "Twist") Assert.Equal(35, costs[costs.Count - 1]);
        }
        Assert.NotNull(Active("Canvas/FatigueOutWindow"));
        Assert.Null(Active("Canvas/FatigueSlider"));
        Assert.Equal("fatigue_out", Active("AudioManager").GetComponent<AudioSource>().playing.name);
        Do("click FatigueOutWindow/Close", "wait 0.1");
        Assert.Equal("Training", Host.ActiveScene.name);
    }
}
