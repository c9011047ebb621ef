using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MoreGamesTests : Play
{
    /// <summary>
    /// This is where the game keeps its local copy of the list and the images.
    /// </summary>
    string Local(string name) => Path.Combine(Data, "MoreGamesData", name);

    // Writes banner.xml (game i: "Game i", image names[i] of (100 + i) x 50 pixels, "https://games.example/i") into
    // Data/srv/s and returns its file:// address.
    string Serve(params string[] images)
    {
        // CreateDirectory also returns a folder that already exists, so a test may change served
        // files after calling Serve.
        string folder = Directory.CreateDirectory(Path.Combine(Data, "srv", "s")).FullName;
        // For example, Serve("a.png", "b.png") writes two Igra entries, Game 0 and Game 1, whose
        // addresses end in /0 and /1.
        var games = images.Select((image, i) => $"<Igra><Naziv>Game {i}</Naziv><Slika>{image}</Slika><Adresa>https://games.example/{i}</Adresa></Igra>");
        File.WriteAllText(Path.Combine(folder, "banner.xml"), "<draleTec>" + string.Concat(games) + "</draleTec>");
        for (int i = 0; i < images.Length; i++)
            File.WriteAllBytes(Path.Combine(folder, images[i]), new Texture2D(100 + i, 50).EncodeToPNG());
        // The trailing slash lets the game append file names straight onto the address.
        return "file://" + folder + "/";
    }

    /// <summary>
    /// This gives seven images, g0.png to g6.png, which fill four rows with one banner alone in the
    /// last row.
    /// </summary>
    static string[] Seven => Enumerable.Range(0, 7).Select(i => "g" + i + ".png").ToArray();

    static Transform Container => Find("MoreGames/MG_Container").transform;

    [Fact]
    public void TheListAndImagesReachTheLocalFolderAndBecomeBanners()
    {
        Start(Serve(Seven));
        Assert.Contains("Game 6", File.ReadAllText(Local("banner.xml")));
        Run("click DugmeMG", "wait 0.2");
        Assert.Contains("UC 7", Get<TextMesh>("MoreGames/info").text);
        for (int i = 0; i < 7; i++)
        {
            var image = new Texture2D(1, 1);
            Assert.True(image.LoadImage(File.ReadAllBytes(Local("g" + i + ".png"))));
            Assert.Equal(100 + i, image.width);
            var banner = Find("MG_Container/" + i);
            // Even indices go in the column at x -0.5 and odd ones at x 8. Rows start at y 6 and
            // step down 4.8, so banner 5 sits at (8, 6 - 4.8 * 2).
            Assert.Equal(new Vector3(i % 2 == 0 ? -0.5f : 8, 6 - 4.8f * (i / 2)), banner.transform.localPosition);
            // At 100 pixels per unit, banner 3's 103 by 50 image becomes a 1.03 by 0.5 sprite, and
            // its box collider takes the same size.
            Assert.Equal(new Vector3((100 + i) / 100f, 0.5f, 0.2f), Get<SpriteRenderer>(i + "/slika").sprite.bounds.size);
            Assert.Equal(new Vector3((100 + i) / 100f, 0.5f, 0.2f), banner.GetComponent<BoxCollider>().size);
        }
        Assert.True(Container.GetComponent<BoxCollider2D>().enabled);
        // The scroll range worked out for these seven banners is 7.2.
        Assert.Equal(7.2f, PodesiMoreGamesWWW.pomRangeY, 3);
    }

    [Fact]
    public void AClickOnABannerOpensItsAddressAndADragOpensNothing()
    {
        Start(Serve(Seven));
        // Pressing on banner 3 and dragging 2 units moves the container to y 2, and releasing
        // after the drag must not open anything.
        Run("click DugmeMG", "wait 0.2", "down 3", "move 0 2", "up");
        Assert.Equal(2, Container.localPosition.y, 3);
        Assert.DoesNotContain(Host.Printed, l => l.StartsWith("OpenURL"));
        Run("click 2");
        Assert.True(Printed("OpenURL: https://games.example/2") && Printed("More games***Game 2"));
        Run("click DugmeBack");
        Assert.False(Active("MoreGames"));
        // Closing the panel turns the selection screen's colliders back on.
        Assert.True(Get<BoxCollider>("Mecka1Menu").enabled);
    }

    [Fact]
    public void WithTheServerUnreachableTheLocalCopyStaysAndNoBannersShow()
    {
        Start(Serve(Seven));
        string list = File.ReadAllText(Local("banner.xml"));
        // The second start points at a folder that does not exist, so the download fails and
        // prints an error.
        Start("file://" + Data + "/nowhere/");
        Assert.Contains(Host.Printed, l => l.StartsWith("ERROR: ") && l.Contains("nowhere"));
        // The failed download leaves the copy from the first start untouched, yet the panel still
        // builds no banners from it.
        Assert.Equal(list, File.ReadAllText(Local("banner.xml")));
        Run("click DugmeMG", "wait 0.2");
        Assert.Equal(0, Container.childCount);
    }

    [Fact]
    public void AMalformedLocalListIsCountedMissingAndItsFileClosed()
    {
        Directory.CreateDirectory(Path.Combine(Data, "MoreGamesData"));
        // The list is cut off after an opening Igra tag, so it cannot be parsed.
        File.WriteAllText(Local("banner.xml"), "<draleTec><Igra>");
        Start("file://" + Data + "/nowhere/");
        // A list that fails to parse is reported the same way as a missing local list.
        Assert.Equal("\nNE POSTOJI LOKALNI XML", UcitajSaServera.stanjeXML);
        // An exclusive open fails while a reader of the list is left open.
        using (new FileStream(Local("banner.xml"), FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
    }

    [Fact]
    public void ABannerWithoutItsImageIsNotClickableAndTheNextOpensItsOwnGame()
    {
        string address = Serve("a.png", "b.png");
        // The server loses a.png, so downloading the first image fails.
        File.Delete(Path.Combine(Data, "srv", "s", "a.png"));
        Start(address);
        Run("click DugmeMG", "wait 0.2");
        Assert.Contains(Host.Printed, l => l.StartsWith("ERROR: ") && l.Contains(Local("a.png")));
        // The first banner has no image, so its collider is off.
        Assert.False(Container.GetChild(0).GetComponent<BoxCollider>().enabled);
        // Banner 1 still opens game 1's address, which shows that the banners keep their own
        // indices after a failed image.
        Run("click 1");
        Assert.True(Printed("OpenURL: https://games.example/1"));
    }

    [Fact]
    public void AnImageNameThatLeavesTheFolderIsNeitherFetchedNorRead()
    {
        string address = Serve("ok.png");
        // The copies sit where ../y.png would lead from the served folder and where ../x.png would
        // lead from MoreGamesData.
        File.Copy(Path.Combine(Data, "srv", "s", "ok.png"), Path.Combine(Data, "srv", "y.png"));
        File.Copy(Path.Combine(Data, "srv", "s", "ok.png"), Path.Combine(Data, "x.png"));
        File.WriteAllText(Path.Combine(Data, "srv", "s", "banner.xml"),
            "<draleTec><Igra><Naziv>X</Naziv><Slika>../x.png</Slika><Adresa>a</Adresa></Igra><Igra><Naziv>Y</Naziv><Slika>../y.png</Slika><Adresa>b</Adresa></Igra></draleTec>");
        Start(address);
        Run("click DugmeMG", "wait 0.2");
        // No y.png reaches the data folder, and the x.png that is there is not shown.
        Assert.False(File.Exists(Path.Combine(Data, "y.png")));
        // Both entries still become banners, just without sprites.
        Assert.Equal(2, Container.childCount);
        Assert.All(Enumerable.Range(0, 2), i => Assert.Null(Container.GetChild(i).FindChild("slika").GetComponent<SpriteRenderer>().sprite));
    }
}
