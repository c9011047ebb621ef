using System.Linq;
using UnityEngine;
using Xunit;

public class DressUpTests : Play
{
    /// <summary>
    /// The tap is followed by a 2.5 s wait because in the first test the curtain is still up at 1 s
    /// and is gone by 2.5 s.
    /// </summary>
    void PlayMonster1()
    {
        Start();
        Run("click Mecka1Menu", "wait 2.5");
    }

    /// <summary>
    /// A bare part reads "Prazna", as the glasses do when only a hat has been chosen.
    /// </summary>
    static string Worn(string part) => Get<Renderer>("PivotMonster/" + part).material.mainTexture.name;

    [Fact]
    public void AMonsterPlaysBehindTheCurtainWithTheMusicSilenced()
    {
        Start();
        Run("click Mecka1Menu");
        Assert.True(Active("ZavesaIzPrve"));
        Run("wait 1");
        Assert.Equal("Mecka1Scena", Application.loadedLevelName);
        Assert.True(Active("ZavesaIzPrve"), "the curtain is kept across the load");
        Assert.Equal(0, Get<AudioSource>("Pozadinska(Clone)").volume);
        Assert.Equal("HATS", Get<TextMesh>("Dugme1Sesir/Tekst").text);
        Assert.Equal("MENU", Get<TextMesh>("DugmeMenu/Tekst").text);
        Run("wait 1.5");
        Assert.False(Active("ZavesaIzPrve"));
    }

    [Fact]
    public void ACategoryShowsItsIconsAndAnItemDressesTheMonster()
    {
        PlayMonster1();
        Run("click Dugme1Sesir");
        Assert.Equal("01", Get<SpriteRenderer>("ButtonElem1/Icon").sprite.name);
        Run("click DugmeDesno");
        Assert.Equal("06", Get<SpriteRenderer>("ButtonElem1/Icon").sprite.name);
        // Paging right moves the first icon from 01 to 06, which makes five icons a page.
        // ButtonElem3 on that page is therefore the eighth item, and it dresses the hat in texture
        // "8".
        Run("click ButtonElem3");
        Assert.Equal("8", Worn("Kapa"));
        Assert.Equal("Prazna", Worn("Naocare"));
        Assert.Equal(4, Get<ParticleSystem>("Efekti").particleCount);
        Assert.True(Get<AudioSource>("SoundHolder/Click").isPlaying);
        Run("click Dugme1Sesir");
        Assert.False(Active("DugmiciHolder"));

        Run("click DugmeDole", "click Dugme12Ogrlice", "click ButtonElem2");
        Assert.Equal("2", Worn("Ogrlica"));
        Run("click DugmeLevo");
        Assert.Equal("05", Get<SpriteRenderer>("ButtonElem5/Icon").sprite.name);
    }

    [Fact]
    public void TheGroupsSwitchAndTheMenuFolds()
    {
        PlayMonster1();
        Run("click DugmeDole");
        Assert.False(Active("PrvaGrupa"));
        Run("click Dugme0Gore");
        Assert.True(Active("PrvaGrupa"));
        Assert.False(Active("DrugaGrupa"));
        Run("click DugmeMenu", "click DugmeMenu");
        // Two taps on the menu fold it and then unfold it, so each button's animator holds both
        // triggers in that order.
        Assert.Equal(new[] { "dole", "gore" }, Get<Animator>("Dugme8Kamera").Triggers);
        Assert.Equal(new[] { "levo", "desno" }, Get<Animator>("Dugme9Home").Triggers);
    }

    [Fact]
    public void ShuffleDressesEveryPartAndTheBackgroundSteps()
    {
        PlayMonster1();
        Assert.Equal("1", Get<Renderer>("Pozadina").material.mainTexture.name);
        Run("click Dugme7Pozadine");
        Assert.Equal("2", Get<Renderer>("Pozadina").material.mainTexture.name);
        Assert.True(Active("PozadinaDodaciJesen"));
        Assert.False(Active("PozadinaDodaciUlica"));
        Run("click PozadinaMenjajj", "click Dugme7Pozadine", "click Dugme7Pozadine", "click Dugme7Pozadine", "click Dugme7Pozadine");
        // After PozadinaMenjajj and four more steps from "2", the background is "1" again, so the
        // steps wrap around.
        Assert.Equal("1", Get<Renderer>("Pozadina").material.mainTexture.name);

        var parts = new[] { "Kapa", "Naocare", "Bluza", "Pantalone", "Cipele", "Dodatak", "Ogrlica" };
        Run("click Dugme10Shuffle", "wait 1");
        Assert.All(parts,
            part => Assert.NotEqual("Prazna", Worn(part)));
        Assert.Equal(10, Get<ParticleSystem>("Efekti").particleCount);

        var worn = Enumerable.Range(0, 20).SelectMany(_ => { Run("click Dugme10Shuffle", "wait 1"); return parts.Select(Worn).ToList(); }).ToList();
        // If every draw were even, the chance that all 140 miss 10 is 0.9^140, about 4 in 10
        // million.
        Assert.Contains("10", worn); // 140 draws of 1..10
    }

    [Fact]
    public void ATapMakesTheMonsterTalkWithItsNextVoice()
    {
        PlayMonster1();
        Run("click Dugme7Pozadine", "click Dugme7Pozadine", "click Dugme7Pozadine", "click Dugme7Pozadine");
        Run("click PivotMonster");
        Assert.Equal(new[] { "prica" }, Get<Animator>("PivotMonster").Triggers);
        Assert.Equal(new[] { "svetli" }, Get<Animator>("PozadineDodaci/PozadinaSuma").Triggers);
        Assert.Equal("Glas1", Get<AudioSource>("Dugmici/PrekrijPozadinuMece").clip.name);
        Run("click PivotMonster");
        Assert.Equal("Glas2", Get<AudioSource>("Dugmici/PrekrijPozadinuMece").clip.name);
    }

    [Fact]
    public void HomeAndTheBackKeyReturnBehindTheCurtain()
    {
        PlayMonster1();
        Run("click Dugme9Home");
        Assert.True(Active("ZavesaMenjanje"));
        Run("wait 1.1");
        Assert.Equal("ScenaBiranje", Application.loadedLevelName);
        Assert.True(Get<Animation>("ZavesaMenjanje").IsPlaying("ZavesaNaGore"));
        Run("wait 1");
        Assert.False(Active("ZavesaMenjanje"));

        Run("click Mecka1Menu", "wait 2.5", "escape");
        Assert.True(Printed("Android: Eclipse_Reklame()"));
        Run("wait 1.1");
        Assert.Equal("ScenaBiranje", Application.loadedLevelName);
    }

    [Fact]
    public void TheMonsterBlinksAndYawns()
    {
        PlayMonster1();
        bool blinked = false, yawned = false;
        // 800 frames of 0.02 s make 16 s of game time. Each flag stays true once any frame shows
        // closed eyes alone or an open mouth alone.
        for (int i = 0; i < 800; i++)
        {
            Host.Frame();
            blinked |= Active("PivotMonster/OciZatvorene") && !Active("PivotMonster/OciOtvorene");
            yawned |= Active("PivotMonster/UstaOtvorena") && !Active("PivotMonster/UstaZatvorena");
        }
        Assert.True(blinked && yawned);
    }

    [Fact]
    public void AtlasTilesAndScreenEdgesPlaceTheirObjects()
    {
        PlayMonster1();
        Run("click Dugme1Sesir");
        // The Sneg tile spans u from 3/8 to 4/8 and v from 2/8 to 3/8, one cell of an 8 by 8 grid.
        // Refresh(2, 3) on Oznaka must give the same four corners.
        var tile = new[] { new Vector2(3 / 8f, 2 / 8f), new Vector2(4 / 8f, 2 / 8f), new Vector2(3 / 8f, 3 / 8f), new Vector2(4 / 8f, 3 / 8f) };
        Assert.Equal(tile, Get<MeshFilter>("Sneg").mesh.uv);
        Assert.Null(Get<Atlas>("Sneg"));
        Find("Oznaka").GetComponent<MyAtlas>().Refresh(2, 3);
        Assert.Equal(tile, Get<MeshFilter>("Oznaka").mesh.uv);

        // This is half the screen's width in world units when half its height is 10: 10 × 1280 /
        // 720 ≈ 17.778 on a 1280x720 screen. The button groups sit on the left and right edges,
        // Sneg 1.5 below the top and DugmiciHolder on the bottom, each checked to 3 decimals.
        float edge = 10 * 1280 / 720f;
        Assert.Equal(-edge, Find("LevoDugmici").transform.position.x, 3);
        Assert.Equal(edge, Find("DesnoDugmici").transform.position.x, 3);
        Assert.Equal(10 - 1.5f, Find("Sneg").transform.position.y, 3);
        Assert.Equal(-10, Find("DugmiciHolder").transform.position.y, 3);
    }
}
