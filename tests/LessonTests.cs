/*
 * Each test starts in the lifting lesson, opened from Training. One test walks its steps with Next
 * and Previous, through the equipment game, and jumps between sections with the side menu's
 * toggles. Another plays the equipment game to its end, and the last round-trips the lesson
 * content through SaveItems and LoadItems.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LessonTests : Play
{
    public LessonTests()
    {
        ToMainMenu();
        Do("click Training", "wait 0.2", "click LiftingPanel/Lesson", "wait 0.2");
    }

    [Fact]
    public void StepsRunIntroGameOutroAndTheMenuJumps()
    {
        Assert.Equal("Check your equipment", TextOf("TextWindow/Title"));
        Assert.Null(Active("Canvas/Previous"));
        Do("click Next");
        Assert.Equal("gloves", Active("ImageWindow/RawImage").GetComponent<RawImage>().texture.name);
        Do("click Next");
        Assert.Equal("Gloves for every load.", TextOf("TwoImageWindow/Body2"));
        Assert.Equal("gloves", Active("TwoImageWindow/RawImage2").GetComponent<RawImage>().texture.name);
        Do("click Previous");
        Assert.Equal("Protect your hands", TextOf("ImageWindow/Title"));
        // Two Next clicks from the first image page pass the double-image page and land in the
        // equipment game, where Next is hidden.
        Do("click Next", "click Next", "wait 0.2");
        Assert.NotNull(Active("EquipmentGame"));
        Assert.Null(Active("Canvas/Next"));

        // Jumping by the menu is expected to turn the Summary toggle on and the Equipment toggle
        // off.
        Do("click Menu/Summary");
        Assert.Equal("Summary", TextOf("TextWindow/Title"));
        Assert.True(Active("Menu/Summary").GetComponent<Toggle>().isOn);
        Assert.False(Active("Menu/Equipment").GetComponent<Toggle>().isOn);
        Do("click Next");
        Assert.Equal("Well done", TextOf("TextWindow/Title"));

        // OptionB is the choice expected to log "In correct". A tenth of a second later, Ethan's
        // animator should be in the Bend state.
        Do("click Menu/Lifting", "click Next", "wait 0.2", "click OptionB");
        Assert.True(Logged("In correct"));
        Do("wait 0.1");
        Assert.Equal("Bend", Active("LiftingGame/Ethan").GetComponent<Animator>().stateName);
        Do("click LiftingGame/Done");
        Assert.Equal("Stance and lift", TextOf("TwoImageWindow/Title"));
        Do("click Next", "click Next", "wait 0.2");
        // Two Next clicks past the lifting outro leave the lesson for the SitePlanningGame scene.
        Assert.Equal("SitePlanningGame", Host.ActiveScene.name);
    }

    [Fact]
    public void EquipmentGameEndsAfterEveryItemOnceAndOpensTheOutro()
    {
        // Three Next clicks lead from the lesson's start into the equipment game.
        Do("click Next", "click Next", "click Next", "wait 0.2");
        Do("hover Helmet");
        Assert.Equal(Color.cyan, Active("EquipmentGame/Helmet").GetComponent<Renderer>().material.color);
        // Helmet is clicked twice, and the game is still running after Gloves, so neither a repeat
        // nor Gloves ends it.
        Do("click Helmet", "click Helmet", "click Gloves");
        Assert.Equal(Color.green, Active("Checklist/Gloves").GetComponent<Text>().color);
        Assert.Equal("Gloves", TextOf("InfoPanel/Title"));
        Assert.NotNull(Active("EquipmentGame"));
        // After Boots and 1.2 seconds, the game and its info panel are gone, the camera stands at
        // (0, 2, -10), and the outro page shows.
        Do("click InfoPanel/Close", "wait 1.2", "click Boots", "wait 1.2");
        Assert.Null(Active("EquipmentGame"));
        Assert.Null(Active("Canvas/InfoPanel"));
        Assert.Equal(new Vector3(0, 2, -10), Camera.main.transform.position);
        Assert.Equal("Equipment checked", TextOf("TextWindow/Title"));
    }

    [Fact]
    public void SaveItemsWritesTheContentBackInTheSameShape()
    {
        TrainingXMLManager.instance.SaveItems("Saved.xml");
        TrainingXMLManager.instance.LoadItems("Saved.xml");
        // The saved file is deleted before the asserts, so a failing assert doesn't leave it in
        // Resources.
        File.Delete(Application.dataPath + "/Resources/Saved.xml");
        // Three intro entries, the third a double-image page with gloves as its second image, show
        // that the loaded content kept its shape.
        Assert.Equal(3, TrainingXMLManager.instance.introlistCount);
        Assert.Equal(TypeOfContent.DoubleImageText, TrainingXMLManager.instance.contentDB.introList[2].typeOfContent);
        Assert.Equal("Images/gloves", TrainingXMLManager.instance.contentDB.introList[2].imagePath2);
    }
}
