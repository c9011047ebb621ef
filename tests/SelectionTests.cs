/*
 * Covers the monster selection screen. It checks the video offer for locked monsters, unlocking
 * through a reported rewarded video, the quit dialog on the back key, the menu button's fold
 * animation and the rate link. Answers from native code are simulated with SendMessage to the
 * objects that receive them.
 */
using UnityEngine;
using Xunit;

public class SelectionTests : Play
{
    [Fact]
    public void ALockedMonsterWithoutAVideoSaysLockedAndCloses()
    {
        Start();
        Run("click Mecka3Menu");
        // Clicking a locked monster first asks whether a rewarded video is available. With no
        // answer, the dialog says LOCKED and hides the watch button.
        Assert.True(Printed("Android: ImaLiVideoReward()"));
        Assert.Equal("LOCKED!", Get<TextMesh>("PitalicaVideo/txtWatchVideo").text);
        Assert.False(Active("PitalicaVideo/btnWatchVideo"));
        Run("click btnClose");
        Assert.False(Active("PitalicaVideo"));
        // With the dialog open, the back key closes only the dialog and does not open the quit
        // dialog.
        Run("click Mecka4Menu", "escape");
        Assert.False(Active("PitalicaVideo"));
        Assert.False(Active("PitalicaKraj"), "the back key closes the dialog first");
    }

    [Fact]
    public void AReportedVideoWatchedUnlocksTheMonsterChosen()
    {
        Start();
        // The answer "ima" reports that a video is available, so the next locked monster offers
        // it.
        Find("Adtools_3").SendMessage("IZ_AS_DaLiImaVideo", "ima");
        Run("click Mecka2Menu");
        Assert.Equal("WATCH VIDEO \nAND UNLOCK?", Get<TextMesh>("PitalicaVideo/txtWatchVideo").text);
        Run("click btnWatchVideo");
        Assert.True(Printed("Android: ShowRewardVide0()"));
        Assert.False(Active("PitalicaVideo"));
        // Only the chosen monster loses its padlock, and the Otkljucan2 key keeps it unlocked.
        Assert.False(Active("Mecka2Menu/Katanac2"));
        Assert.True(Active("Mecka3Menu/Katanac3"));
        Assert.True(PlayerPrefs.HasKey("Otkljucan2"));
    }

    [Fact]
    public void TheBackKeyAsksToQuitNoStaysYesEnds()
    {
        Start();
        Run("escape");
        Assert.True(Active("PitalicaKraj"));
        // While the quit dialog is open, the monster colliders are off so clicks cannot reach
        // them.
        Assert.False(Get<BoxCollider>("Mecka1Menu").enabled);
        Run("click dugmeNo");
        Assert.False(Active("PitalicaKraj"));
        Assert.True(Get<BoxCollider>("Mecka1Menu").enabled);
        Run("escape");
        // Yes asks the host to quit.
        Assert.False(Game.Command("click dugmeYes"));
        Assert.True(Host.QuitRequested);
    }

    [Fact]
    public void TheMenuButtonFoldsThenUnfoldsTheRightButtons()
    {
        Start();
        Run("click DugmeMenu", "click DugmeMenu");
        foreach (var name in new[] { "DugmeSound", "DugmeLike", "DugmeAbout" })
            Assert.Equal(new[] { "dole", "gore" }, Get<Animator>("Dugmici/DugmiciDesno/" + name).Triggers);
        Assert.Equal(-1, Get<Animation>("Dugmici/DugmeMenu")["DugmeAnim"].speed);
        Assert.True(Get<AudioSource>("SoundHolder/DugmeZvuk").isPlaying);
    }

    [Fact]
    public void ThePressOfTheRateLinkReportsToAnalytics()
    {
        Start();
        Run("click DugmeLike");
        Assert.True(Printed("OpenURL: https://play.google.com/store/apps/details?id=YOUR_APP_ID"));
        Assert.True(Printed("Android: callFlurry(Glavna scena ***DugmeLike)"));
    }
}
