/*
 * Checks the settings panel: music and sound switches that last across a restart and carry into
 * the dressing scene, vibration on button presses, the volume slider, and the three about links.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : Play
{
    [Fact]
    public void MusicAndSoundsTurnedOffStayOffAtTheNextStart()
    {
        Start();
        Run("click DugmeSound", "click DugmeMuzika", "click DugmeSounds", "escape");
        Assert.False(Active("Settings"));
        // The second Start runs again from Splash, so the off states must come back from stored
        // preferences.
        Start();
        // Turning music off sets the music source's volume to 0, while turning sounds off disables
        // the sound sources.
        Assert.Equal(0, Get<AudioSource>("Pozadinska(Clone)").volume);
        Assert.False(Get<AudioSource>("Mecka1Menu").enabled);
        Run("click DugmeSound");
        Assert.True(Active("MusicOFF") && Active("SoundOFF") && Active("VibrationON"));
        Assert.False(Get<AudioSource>("SoundHolder/DugmeZvuk").isPlaying);
    }

    [Fact]
    public void MusicTurnedOffStaysOffInTheDressUpSceneWhoseMagicPlays()
    {
        Start();
        Run("click DugmeSound", "click DugmeMuzika", "click DugmeBack", "click Mecka1Menu");
        // The curtain's audio is already off on the scene change, before the dressing scene
        // finishes loading.
        Assert.False(Get<AudioSource>("ZavesaIzPrve").enabled);
        Run("wait 1");
        Assert.False(Get<AudioSource>("PozadineDodaci/PozadinaDodaciUlica").enabled);
        Assert.False(Get<GlavnaSkripta>("Glavna").zavesaMuzika.GetComponent<AudioSource>().enabled);
        Run("click PozadinaMenjajj");
        // The magic effect counts as a sound rather than music, so it still plays with music off.
        Assert.True(Get<AudioSource>("SoundHolder/MagijaZvuk").isPlaying);
    }

    [Fact]
    public void APressVibratesOnlyWhileVibrationIsOn()
    {
        Start();
        Run("click DugmeSound", "click DugmeVibracija", "click DugmeBack");
        // After vibration is turned off the count stays at two, and the next press adds nothing.
        Assert.Equal(2, Host.Vibrations);
        Run("click DugmeMenu");
        Assert.Equal(2, Host.Vibrations);
    }

    [Fact]
    public void TheSliderSetsTheVolumeWithinItsTrack()
    {
        Start();
        Run("click DugmeSound", "down Slider", "move -3 0", "wait 0.1", "up");
        // The checks fit a straight mapping along a track that starts at x -5: x 2 gives volume
        // 0.7, and a drag past the left end stops at -5 with volume 0.
        Assert.Equal(0.7f, AudioListener.volume, 3);
        Assert.Equal(2, Find("Slider").transform.position.x, 3);
        Run("down Slider", "move -20 0", "wait 0.2", "up");
        Assert.Equal(0, AudioListener.volume, 3);
        Assert.Equal(-5, Find("Slider").transform.position.x, 3);
    }

    [Fact]
    public void AboutOpensItsThreeLinks()
    {
        Start();
        Run("click DugmeAbout", "click btnLink1", "click btnLink2", "click btnLink3");
        Assert.True(Printed("OpenURL: https://community.example/halloween-games"));
        Assert.True(Printed("OpenURL: https://social.example/studio-page"));
        Assert.True(Printed("OpenURL: http://studio.example/privacy-policy/"));
    }
}
