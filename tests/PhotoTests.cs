/*
 * Tests the photo menu opened from the dressing scene. It covers live camera capture with camera
 * switching, taking, retaking and cancelling, loading a picture from the gallery, and the touch
 * gestures that place the monster over the picture. Each test reaches the menu through
 * OpenPhotoMenu. Camera textures, picked files and touches are driven with Run commands, and the
 * results are read from renderer textures and transforms.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class PhotoTests : Play
{
    void OpenPhotoMenu()
    {
        Start();
        Run("click Mecka1Menu", "wait 2.5", "click Dugme8Kamera");
    }

    static Transform Monster => Find("PivotMonster").transform;
    static Transform Picture => Find("SlikaPrava").transform;

    [Fact]
    public void TheCameraTakesSwitchesAndCancels()
    {
        OpenPhotoMenu();
        // Opening the menu hides the snow and stops the monster's animator, so the monster holds
        // still for the photo.
        Assert.False(Active("Sneg"));
        Assert.False(Get<Animator>("PivotMonster").enabled);
        Run("click DugmeSlikajSe");
        var camera = (WebCamTexture)Get<Renderer>("SlikaPrava").material.mainTexture;
        Assert.True(camera.isPlaying);
        Assert.Equal("Back Camera", camera.deviceName);
        // The picture plane is 18 units high and its width follows the 1280 by 720 camera: 1280 *
        // 18 / 720 = 32.
        Assert.Equal(1280 * 18f / 720, Picture.localScale.x, 3);
        Assert.True(Active("SwitchCameraDugme"));

        // Switching stops the back camera, starts the front one, and flips the plane with a
        // negative x scale (-32) so the image is mirrored.
        Run("click PromeniKameruDugme");
        var front = (WebCamTexture)Get<Renderer>("SlikaPrava").material.mainTexture;
        Assert.False(camera.isPlaying);
        Assert.Equal("Front Camera", front.deviceName);
        Assert.Equal(-1280 * 18f / 720, Picture.localScale.x, 3);

        // The first press freezes the shot and offers a retake. A second press on the same button
        // starts a new live texture.
        Run("click SlikajDugme");
        Assert.False(front.isPlaying);
        Assert.True(Active("SlicicaRetake"));
        Run("click SlikajDugme");
        var retake = (WebCamTexture)Get<Renderer>("SlikaPrava").material.mainTexture;
        Assert.True(retake.isPlaying);

        // Cancel stops the camera and brings the dressing scene back, with the button row returned
        // to z -10.
        Run("click CancelDugme");
        Assert.False(retake.isPlaying);
        Assert.False(Active("MeniSlikanjeUcitavanje") || Active("SlikaKamera"));
        Assert.True(Active("Glavna") && Active("Sneg"));
        Assert.Equal(-10, Find("Dugmici").transform.localPosition.z);

        // The back key on the choice menu closes it just as cancel does and turns the animator
        // back on.
        Run("click Dugme8Kamera", "escape");
        Assert.False(Active("MenuChoose"));
        Assert.True(Active("Glavna") && Get<Animator>("PivotMonster").enabled);
    }

    [Fact]
    public void APictureFromTheGalleryShowsAndAnUnreadableOneChangesNothing()
    {
        OpenPhotoMenu();
        Run("click DugmeUcitajSliku");
        Assert.True(Printed("iOS store: ChoosePicture") && Printed("Android: pickImage()"));
        // Picking a file that does not exist loads nothing, so the picture view never opens.
        Run("pick " + Path.Combine(Data, "missing.png"), "wait 0.1");
        Assert.False(Active("SlikaKamera"));

        string file = Path.Combine(Data, "picture.png");
        File.WriteAllBytes(file, new Texture2D(200, 100).EncodeToPNG());
        Run("pick " + file, "wait 0.1");
        Assert.True(Active("SlikaKamera"));
        var first = Get<Renderer>("SlikaPrava").material.mainTexture;
        Assert.Equal(200, first.width);
        // A 200 by 100 picture gets the width 200 * 18 / 100 = 36.
        Assert.Equal(200 * 18f / 100, Picture.localScale.x, 3);
        Run("pick " + file, "wait 0.1");
        // A Unity Object tests false once it has been destroyed, so this checks that picking again
        // destroyed the earlier texture.
        Assert.False(first, "the picture it replaces is released");

        Run("click DoneDugme", "wait 0.1");
        Assert.True(Printed("Android: Eclipse_Reklame(Done!)"));
        Assert.True(Active("ZadnjiEkran"));
    }

    [Fact]
    public void OneFingerDragsTheMonsterAndTwoScaleAndTurnIt()
    {
        OpenPhotoMenu();
        // A one-finger drag moves the monster by the pointer's travel, here to (2, 1, 0).
        Run("click DugmeSlikajSe", "down PivotMonster", "move 2 1", "up");
        Assert.Equal("(2, 1, 0)", Monster.position.ToString());
        // A drag that begins on the darkening overlay does not move the monster.
        Run("down Zatamni", "move 3 3", "up");
        Assert.Equal("(2, 1, 0)", Monster.position.ToString());

        // A second touch turns the move into a pinch. The expected √2 scale and 45 degree turn
        // follow from the change in spacing and angle between the two touches.
        Run("down PivotMonster 6 1", "move 0 0 0 4");
        Assert.Equal(System.Math.Sqrt(2), Monster.localScale.x, 3);
        Assert.Equal(45, Monster.rotation.eulerAngles.z, 3);
        Run("move 0 0 100 0", "up");
        // A much wider spread stops at scale 20, so the scale has an upper limit.
        Assert.Equal(20, Monster.localScale.x, 3);

        Run("down PivotMonster 6 1");
        // Lifting touch 0 on its own while a second touch is still down must not raise an
        // exception on the following frames.
        Host.TouchUp(0);
        Run("wait 0.1");
        Assert.DoesNotContain(Host.Printed, line => line.StartsWith("Exception"));
    }
}
