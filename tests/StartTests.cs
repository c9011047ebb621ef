/*
 * Checks the start-up path from Splash to the selection screen, and the path a click takes through
 * the camera and raycast to a button.
 */
using UnityEngine;
using Xunit;

public class StartTests : Play
{
    [Fact]
    public void SplashGivesWayToTheSelectionScreenWithMusicAndTexts()
    {
        Start();
        Assert.Equal("ScenaBiranje", Application.loadedLevelName);
        var music = Find("Pozadinska(Clone)");
        Assert.NotNull(music);
        Assert.Equal("CHOOSE YOUR MONSTER", Get<TextMesh>("Parser/Naslov").text);
        Assert.Equal("MORE GAMES", Get<TextMesh>("Parser/MoreGamesTekst").text);
        Assert.Equal("SHOP", Get<TextMesh>("Parser/ShopTekst").text);

        // Reloading the scene must keep the one music object instead of making a second, and must
        // still create the server loader.
        Application.LoadLevel("ScenaBiranje");
        Run("wait 0.1");
        Assert.True(music == Find("Pozadinska(Clone)"), "the music is kept across the load, and not made twice");
        Assert.NotNull(Find("UcitajSaServera"));
    }

    [Fact]
    public void AClickReachesItsButtonThroughTheCameraAndTheRaycast()
    {
        Start();
        Run("click DugmeAbout");
        Assert.True(Active("About"));
        // The link labels in the About panel are filled in with their addresses.
        Assert.Equal("https://social.example/studio-page", Get<TextMesh>("btnLink2/Link").text);
        Run("click btnBack");
        Assert.False(Active("About"));
    }
}
