/*
 * Runs the final screen from start to finish. Each test starts the game, opens the first monster,
 * presses save, and then checks the saved picture file, the scene objects and the lines the host
 * printed. Photos are numbered files in the test's own data folder. Writing Photo01 first shows
 * that a save skips names already taken. The other tests cover the Facebook path with no signed-in
 * user, the wallpaper, SD and share buttons, the home button, and how restart and the back key
 * bring back the dressing scene.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class FinalScreenTests : Play
{
    /// <summary>
    /// The number is appended after a literal "0", so n = 2 gives Photo02.png, while n = 12 would
    /// give Photo012.png.
    /// </summary>
    string Photo(int n) => Path.Combine(Data, "Monster Dress Up", "Photo0" + n + ".png");

    void Save()
    {
        Start();
        // Save assumes Start has already put the selection screen up, and the waits let the scene
        // change and the capture finish before anything is read.
        Run("click Mecka1Menu", "wait 2.5", "click Dugme11Save", "wait 1.5");
    }

    [Fact]
    public void SaveCapturesTheScreenToTheNextFreeNameAndShowsIt()
    {
        // A one-byte Photo01 takes the first name, so the capture has to land on Photo02.
        Directory.CreateDirectory(Path.GetDirectoryName(Photo(1)));
        File.WriteAllBytes(Photo(1), new byte[1]);
        Save();
        var picture = new Texture2D(1, 1);
        Assert.True(picture.LoadImage(File.ReadAllBytes(Photo(2))));
        Assert.Equal(1280, picture.width);
        // The brojka preference holds the number used for the last photo, which is 2 here.
        Assert.Equal(2, PlayerPrefs.GetInt("brojka"));
        Assert.False(Active("PivotMonster") || Active("Zatamni") || Active("Sneg"));
        Assert.True(Printed("Android: DrugeReklame()"));
        // The dialog shows the 720-pixel-high capture, and the dialog and its frame get fixed
        // scales.
        Assert.Equal(720, Get<Renderer>("ZadnjiEkran/Dialog/DialogTex").material.mainTexture.height);
        Assert.Equal(new Vector3(18, 10, 1), Find("DialogTex").transform.localScale);
        Assert.Equal(new Vector3(20, 12, 1), Find("ZadnjiEkran/ram").transform.localScale);
        Assert.True(Active("BtnHolder"));

        // Photo01 and Photo02 are now both taken, so a second save after restart writes Photo03.
        Run("click Dugme6Restart", "click Dugme11Save", "wait 1.5");
        Assert.True(File.Exists(Photo(3)));
    }

    [Fact]
    public void FacebookRefusesSignInAndNothingIsPosted()
    {
        Save();
        Run("click Dugme1Facebook");
        Assert.True(Printed("FB.Init completed: Is user logged in? False"));
        Assert.True(Printed("Error Response:\nFacebook sign-in is not available (stand-in): not logged in"));
        Assert.DoesNotContain(Host.Printed, l => l.Contains("me/photos"));
    }

    [Fact]
    public void WallpaperSaveAndShareHandOverThePathAndHomeLeaves()
    {
        Save();
        Run("click Dugme2Wallpaper", "click Dugme3SaveToSD", "click Dugme4Share");
        // The data folder is fresh, so the save took the first name, and every button passes that
        // same path on.
        Assert.True(Printed("Android: Wallpaper(" + Photo(1) + ")"));
        Assert.True(Printed("Android: SaveToSD(" + Photo(1) + ")"));
        Assert.True(Printed("Android: Share(" + Photo(1) + ")"));
        Assert.True(Printed("iOS store: postScore(" + Photo(1) + ")"));

        Run("click Dugme5HomeZadnji");
        // Home shows the curtain at once but loads the selection scene only after about a second.
        Assert.True(Active("ZavesaMenjanje"));
        Run("wait 1.1");
        Assert.Equal("ScenaBiranje", Application.loadedLevelName);
    }

    [Fact]
    public void RestartAndTheBackKeyBringTheMonsterBackAtItsPlace()
    {
        Save();
        Run("click Dugme6Restart");
        Assert.False(Active("ZadnjiEkran"));
        Assert.True(Active("Glavna") && Active("PivotMonster") && Get<Animator>("PivotMonster").enabled);
        Assert.Equal(-10, Find("Dugmici").transform.localPosition.z);

        // Reaching the final screen through the camera menu and Done leaves the monster dragged to
        // (2, 1), so the escape check below shows that it is put back at the origin.
        Run("click Dugme8Kamera", "click DugmeSlikajSe", "down PivotMonster", "move 2 1", "up", "click DoneDugme", "wait 1.5");
        Assert.False(Active("PivotMonster"));
        Run("escape");
        Assert.True(Active("Glavna") && Active("PivotMonster"));
        Assert.Equal(Vector3.zero, Find("PivotMonster").transform.position);
    }
}
