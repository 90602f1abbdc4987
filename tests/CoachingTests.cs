/*
 * Each test starts in the Coaching scene, entered from the main menu by the constructor. It then
 * clicks through the foot-position and bidding-question screens and checks which panels and boxes
 * are active, where the box sits, and what the popup shows.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CoachingTests : Play
{
    public CoachingTests()
    {
        ToMainMenu();
        Do("click Coaching", "wait 0.2");
    }

    [Fact]
    public void MoveYourFeetSwapsPanelAndBoxAndATriggerLiftsTheBox()
    {
        Do("click FootPosition", "wait 0.2");
        Assert.NotNull(Active("Canvas/StancePanel"));
        Assert.NotNull(Active("Floor/StanceBox"));
        Assert.Null(Active("Floor/MoveFeetBox"));
        Do("click MoveYourFeet");
        Assert.Null(Active("Canvas/StancePanel"));
        Assert.Null(Active("Floor/StanceBox"));
        Do("click Turn", "wait 0.7");
        Assert.NotNull(Active("Stickman/LeftHand/MoveFeetBox"));
        Do("wait 2.5");
        Material back = Active("Stickman/back").GetComponent<Renderer>().sharedMaterial;
        // Only green and blue are compared with the parsed colour, green within 0.05 either way
        // and blue from zero up to 0.05 above.
        ColorUtility.TryParseHtmlString("#B58400FF", out Color yellow);
        Assert.InRange(back.color.b, 0f, yellow.b + 0.05f);
        Assert.InRange(back.color.g, yellow.g - 0.05f, yellow.g + 0.05f);
        Assert.Null(Active("Stickman/LeftHand/MoveFeetBox"));
        // Moving the box far away first shows that the next Turn click puts it back at a fixed
        // spot under Floor instead of leaving it where it was.
        Active("MoveFeetBox").transform.position = new Vector3(5, 5, 5);
        Do("click Turn");
        Assert.Equal(new Vector3(0.8f, 0, 0), Active("Floor/MoveFeetBox").transform.position);
        Do("click KeyIdeas");
        Assert.NotNull(Active("Canvas/KeyIdeasPanel"));
    }

    [Fact]
    public void ABiddingQuestionOpensThePopupWithItsTitleAndTextAndBackGoesToCoaching()
    {
        Do("click BiddingQuestions", "wait 0.2");
        Assert.Null(Active("Canvas/PopUp"));
        Do("click Distance");
        Assert.Equal("Distance", TextOf("PopUp/Title"));
        Assert.Equal("How far must they be carried?", TextOf("PopUp/Body"));
        Do("click PopUp/Close");
        // Closing the popup leaves the Bidding screen, and Back then returns to the Coaching
        // scene, the one the constructor opened.
        Assert.Null(Active("Canvas/PopUp"));        Do("click Back", "wait 0.2");
        Assert.Equal("Coaching", Host.ActiveScene.name);
    }
}
