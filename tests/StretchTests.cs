/*
 * Each test starts in Stretch, entered from the main menu. The swipe tests press, move and release
 * the pointer and check the timer and the hold, stretch and speed ratings. The last test checks
 * the coaching points shown in turn, then the popup that lists them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StretchTests : Play
{
    public StretchTests()
    {
        ToMainMenu();
        Do("click Stretch", "wait 0.2");
    }

    [Fact]
    public void ASwipeHeldInRangeCountsUpAndRatesAllThree()
    {
        // A 300-pixel swipe, 100 to 400, counts as in range; the 350-pixel swipe in the next test
        // is too far.
        Do("click Swipe", "wait 0.2", "click Start", "wait 0.6", "press 100 100", "wait 1", "move 400 100", "wait 1.5");
        Assert.Equal("5 Seconds", TextOf("Canvas/Time"));
        Do("wait 1");
        Assert.Equal("10 Seconds", TextOf("Canvas/Time"));
        Do("wait 1", "release");
        Assert.Equal("Great Job!", TextOf("Results/Hold"));
        Assert.Equal("Great Job!", TextOf("Results/Stretch"));
        Assert.Equal("Great Job!", TextOf("Results/Speed"));
        Assert.Equal("white star", Active("Results/HoldStar").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void ASwipeTooFarAndTooShortIsRatedSo()
    {
        // Released at the point where the other test's timer reads 5 Seconds, so the hold is rated
        // not long enough.
        Do("click Swipe", "wait 0.2", "click Start", "wait 0.6", "press 100 100", "wait 1", "move 450 100", "wait 1.5", "release");
        Assert.Equal("Not long enough", TextOf("Results/Hold"));
        Assert.Equal("Too far", TextOf("Results/Stretch"));
        Assert.Equal("black star", Active("Results/StretchStar").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void CoachingPointsShowInTurnThenThePopupListsThem()
    {
        Do("click CoachingPoints", "wait 0.5");
        Assert.Equal("Stand tall", TextOf("Canvas/PointText"));
        Do("wait 1");
        // One and a half seconds in, the stretcher's animator is expected to stand at speed 0.
        Assert.Equal(0f, Active("Stretcher").GetComponent<Animator>().speed);
        Do("wait 3.5");
        Assert.Equal("Pull your heel to your seat", TextOf("Canvas/PointText"));
        Assert.Null(Active("Canvas/Popup"));
        // Eight more seconds let all three points pass; the popup then lists them numbered from 1
        // in the order shown.
        Do("wait 8");
        Transform points = Active("Popup/Points").transform;
        Assert.Equal(3, points.childCount);
        Assert.Equal("1. Stand tall", points.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("3. Keep your knees together", points.GetChild(2).GetComponent<Text>().text);
        // Retry closes the popup and starts again from the first point.
        Do("click Popup/Retry", "wait 0.5");
        Assert.Null(Active("Canvas/Popup"));
        Assert.Equal("Stand tall", TextOf("Canvas/PointText"));
    }
}
