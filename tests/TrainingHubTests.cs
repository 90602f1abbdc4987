/*
 * Drives the Training scene through scripted UI steps and checks its state afterwards. Each test
 * starts on the Training scene reached from the main menu. One test checks which panel, tab
 * sprites and music are restored after a round trip into a game scene. The other checks how the
 * fader moves through the title sequence.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TrainingHubTests : Play
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts on the Training scene with
    /// its default panel.
    /// </summary>
    public TrainingHubTests()
    {
        ToMainMenu();
        Do("click Training", "wait 0.2");
    }

    [Fact]
    public void ComingBackFromAGameSceneOpensTheChosenPanelAndButton()
    {
        Assert.NotNull(Active("Canvas/LiftingPanel"));
        Do("click TopPanel/Planning", "click SitePlanningPanel/Play", "wait 0.2");
        Assert.Equal("SitePlanningGame", Host.ActiveScene.name);
        Do("click Back", "wait 0.2");
        Assert.Equal("Training", Host.ActiveScene.name);
        Assert.NotNull(Active("Canvas/SitePlanningPanel"));
        Assert.Null(Active("Canvas/LiftingPanel"));
        // The tab chosen before leaving is drawn with the red sprite, and the default tab is back
        // to transparent.
        Assert.Equal("red", Active("TopPanel/Planning").GetComponent<Image>().sprite.name);
        Assert.Equal("transparent", Active("TopPanel/Lifting").GetComponent<Image>().sprite.name);
        Assert.Equal("panel_2", Active("AudioManager").GetComponent<AudioSource>().playing.name);
    }

    [Fact]
    public void TitleSequenceShowsItsPartsOverBlackThenFadesBack()
    {
        RawImage fader = Active("Canvas/Fader").GetComponent<RawImage>();
        Do("click Title", "wait 1.5");
        // At 1.5 seconds the fader and the title parts are fully opaque; three seconds later the
        // fader has cleared and no longer catches clicks.
        Assert.Equal(1f, fader.color.a);
        Assert.Equal("Level 1", TextOf("Fader/LevelNumber"));
        Assert.Equal(1f, Active("Fader/LevelNumber").GetComponent<Text>().color.a);
        Assert.Equal(1f, Active("Fader/Line").GetComponent<Image>().color.a);
        Do("wait 3");
        Assert.Equal(0f, fader.color.a);
        Assert.False(fader.raycastTarget);
        Assert.Equal(0f, Active("Fader/LevelName").GetComponent<Text>().color.a);
    }
}
