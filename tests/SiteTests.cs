/*
 * Plays the site-planning game from Training. Hovering highlights an object, a click opens its
 * info panel and colours its checklist entry, and checking all five reveals Continue, which
 * returns to Training.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SiteTests : Play
{
    /// <summary>
    /// Check clicks an object, waits 1.1 seconds, closes the left panel and waits again before the
    /// next click.
    /// </summary>
    static void Check(string name) { Do("click " + name, "wait 1.1", "click LeftPanel/Close", "wait 1.1"); }

    [Fact]
    public void FiveObjectsCheckedThenContinueOpensTrainingOnPanelTwo()
    {
        ToMainMenu();
        Do("click Training", "wait 0.2", "click TopPanel/Planning", "click SitePlanningPanel/Play", "wait 0.2");
        Do("hover Crane");
        Assert.Equal("highlight", Active("Crane/Top").GetComponent<Renderer>().sharedMaterial.name);
        Do("leave Crane");
        Assert.Equal(Color.black, Active("Crane/Top").GetComponent<Renderer>().sharedMaterial.color);
        // Storage is clicked while the Crane panel is open, and its entry stays white, so that
        // click doesn't count as a check.
        Do("click Crane", "click Storage", "wait 1.1");
        Assert.Equal(new Color(1, 0, 0), Active("Checklist/Crane").GetComponent<Text>().color);
        Assert.Equal(Color.white, Active("Checklist/Storage").GetComponent<Text>().color);
        Assert.StartsWith("Crane", TextOf("LeftPanel/Title"));
        Assert.Contains("About the Crane.\nKeep it clear.", TextOf("LeftPanel/Title"));
        Do("click LeftPanel/Close", "wait 1.1");
        Check("Crane");
        Check("Materials");
        Check("Scaffold");
        Check("Walkway");
        // Continue is still hidden after four checks; it appears only after the fifth.
        Assert.Null(Active("Canvas/Continue"));
        Check("Storage");
        Do("click Continue", "wait 0.2");
        Assert.Equal("Training", Host.ActiveScene.name);
        Assert.NotNull(Active("Canvas/SitePlanningPanel"));
        Assert.Equal("red", Active("TopPanel/Planning").GetComponent<Image>().sprite.name);
    }
}
