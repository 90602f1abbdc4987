/*
 * The Startup scene stays put until the English button loads the language file and opens MainMenu;
 * an unknown key gives a fixed text with a leading space.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void LanguageButtonLoadsTheFileAndOpensMainMenu()
    {
        Do("wait 0.5");
        Assert.Equal("Startup", Host.ActiveScene.name);
        ToMainMenu();
        Assert.Equal("MainMenu", Host.ActiveScene.name);
        Assert.Equal("Manual Material Handling", TextOf("Canvas/Title"));
        Assert.Equal("Training", TextOf("Canvas/Training/Label"));
        Assert.Equal(" Localized Text Not Found!", LocalizationManager.instance.GetLocalizedValue("no_such_key"));
    }
}
