/*
 * Maps the scene names to the loaders that Host runs when a scene loads. Small helpers create
 * named objects at a local position, add box colliders for buttons, label texts and curtains, and
 * return either the object or a component so the caller can wire fields. Register must run before
 * the first scene loads, and it stores the more-games address that Splash passes on.
 */
using UnityEngine;

/// <summary>
/// The engine's part of the scenes: each loader creates the objects that the scene's scripts reach and
/// wires their fields, as the scene files would. Every clickable has a box collider at its own place;
/// panels and dialogs start inactive and stand in front (nearer the camera). No game logic lives here.
/// </summary>
static partial class Scenes
{
    /// <summary>
    /// Register sets this after Game.Start has reset the statics, and Splash reads it.
    /// </summary>
    static string moreGames = "";

    public static void Register(string moreGamesAddress)
    {
        moreGames = moreGamesAddress;
        Host.RegisterScene("Splash", Splash);
        Host.RegisterScene("ScenaBiranje", ScenaBiranje);
        // The four names share one loader, so they produce the same objects.
        for (int i = 1; i <= 4; i++) Host.RegisterScene("Mecka" + i + "Scena", MeckaScena);
    }

    /// <summary>
    /// The parent is set before localPosition, so x, y and z are relative to it. With no parent,
    /// they are world coordinates. For example, a label at (0, -1.2) under a button at (-2, 7)
    /// lands at (-2, 5.8) when scales are 1.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.parent = parent.transform;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    // A button: a 2 x 2 box collider and the "DugmeAnim" animation that the scripts play on press.
    static GameObject Button(string name, GameObject parent, float x, float y, float z = 0)
    {
        var g = Obj(name, parent, x, y, z);
        g.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        g.AddComponent<Animation>();
        return g;
    }

    static TextMesh Text(string name, GameObject parent, float x, float y, string text = "")
    {
        // At z -0.1 the text stands just in front of its parent.
        var mesh = Obj(name, parent, x, y, -0.1f).AddComponent<TextMesh>();
        mesh.text = text;
        return mesh;
    }

    static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) where T : Component =>
        Obj(name, parent, x, y, z).AddComponent<T>();

    // A curtain, with its sound, that keeps itself across a load once shown; a scene's script lifts it.
    static GameObject Curtain(string name, float z, out GameObject left, out GameObject right)
    {
        // The curtain starts inactive, with its halves 18 apart at x -9 and x 9.
        var g = Obj(name, null, 0, 0, z, false);
        g.AddComponent<Animation>();
        g.AddComponent<AudioSource>();
        g.AddComponent<DontDestoy>();
        left = Obj("ZavesaL", g, -9, 0);
        right = Obj("ZavesaD", g, 9, 0);
        return g;
    }

    /// <summary>
    /// Splash and ScenaBiranje use this camera. Their panels at -3 and -4 and their curtain at -6
    /// lie in front of -10.
    /// </summary>
    static void MainCamera() => Add<Camera>("Main Camera", null, 0, 0, -10).orthographicSize = 10;

    static void Splash()
    {
        MainCamera();
        Add<LoadNewLevel>("LoadNewLevel");
        // The address may be empty if none was given to Start.
        Add<UcitajSaServera>("UcitajSaServera").serverPath = moreGames;
        Add<Adtools_3>("Adtools_3");
    }

    static void ScenaBiranje()
    {
        MainCamera();
        Obj("Pozadina", null, 0, 0, 10);
        Button("Zatamni", null, 0, -9);
        var kontroloriOS = Add<IosStorePlugin>("KontroloriOS").gameObject;
        var buttonCom = Add<DugmiciKomunikacija>("ButtonCom").gameObject;
        var glavna = Obj("Glavna");
        var bg = glavna.AddComponent<BiranjeGlavna>();
        glavna.AddComponent<UnistiZavesu12>();
        var kontrolor = Add<Komunikacija>("Kontrolor");
        kontrolor.Glavni = glavna;
        kontrolor.KontroloriOS = kontroloriOS;
        bg.Kontrolor = kontrolor.gameObject;
        bg.ButtonCom = buttonCom;

        // The AudioSource and DontDestoy are added to the object that Host.Prefab returns.
        bg.Pozadinska = Host.Prefab(Obj("Pozadinska"));
        bg.Pozadinska.AddComponent<AudioSource>();
        bg.Pozadinska.AddComponent<DontDestoy>();

        // The four monsters (their colliders, their voices), their boards and padlocks.
        bg.cudovistaColider = new GameObject[4];
        var pricanje = new AudioSource[4];
        for (int i = 0; i < 4; i++)
        {
            // x = -12 + 8i puts the monsters at -12, -4, 4 and 12, with their boards 5 units
            // lower. Each voice goes into pricanje, and the same array is handed to the sound
            // holder and to Settings.
            bg.cudovistaColider[i] = Button("Mecka" + (i + 1) + "Menu", null, -12 + 8 * i, 1);
            pricanje[i] = bg.cudovistaColider[i].AddComponent<AudioSource>();
            Button("BtnTabla" + (i + 1), null, -12 + 8 * i, -4);
        }
        // Only monsters 2 to 4 get a padlock, drawn 0.5 in front of them.
        bg.katanac2 = Obj("Katanac2", bg.cudovistaColider[1], 0, 0, -0.5f);
        bg.katanac3 = Obj("Katanac3", bg.cudovistaColider[2], 0, 0, -0.5f);
        bg.katanac4 = Obj("Katanac4", bg.cudovistaColider[3], 0, 0, -0.5f);

        // The curtain: kept across the load into a dress-up scene, which lifts it.
        bg.Zavesa = Curtain("ZavesaIzPrve", -6, out bg.zavesaL, out bg.zavesaD);

        var dugmici = Obj("Dugmici");
        // DugmiciDesno sits at x 15, so its buttons at local x 0 end up at x 15.
        var desno = Obj("DugmiciDesno", dugmici, 15, 0);
        Button("DugmeSound", desno, 0, 7).AddComponent<Animator>();
        Button("DugmeLike", desno, 0, 4).AddComponent<Animator>();
        Button("DugmeAbout", desno, 0, 1).AddComponent<Animator>();
        Button("DugmeMenu", dugmici, 15, -8);
        Button("DugmeShop", dugmici, -15, 7);
        Button("DugmeMoreApps", dugmici, -15, 4);
        Button("DugmeMG", dugmici, -15, -8);

        // The Parser starts inactive, so the screen listing skips these three texts. Their order
        // here is the order of Tekstovi.
        bg.Parser = Obj("Parser", null, 0, 0, 0, false);
        bg.Parser.AddComponent<PrevodiPrvaScena>().Tekstovi = new[]
        {
            Text("Naslov", bg.Parser, 0, 8), Text("MoreGamesTekst", bg.Parser, -15, -9.5f), Text("ShopTekst", bg.Parser, -15, 5.5f),
        };

        bg.zvuci = Add<SoundHolderBiranje>("SoundHolder");
        bg.zvuci.DugmeZvuk = Add<AudioSource>("DugmeZvuk", bg.zvuci.gameObject);
        bg.zvuci.pricanje = pricanje;

        // Settings: music, sounds, vibration (each with its ON and OFF icon), the volume slider, restore.
        bg.EkranSettings = Obj("Settings", null, 0, 0, -3, false);
        var settings = bg.EkranSettings.AddComponent<SettingsSkripta>();
        settings.ButtonCom = buttonCom;
        settings.pricanje = pricanje;
        bg.HolderDugmici = Obj("HolderDugmici", bg.EkranSettings);
        var muzika = Button("DugmeMuzika", bg.HolderDugmici, -5, 3);
        // Each ON and OFF icon starts hidden.
        settings.MusicONGame = Obj("MusicON", muzika, 0, 0, -0.1f, false);
        settings.MusicOFFGame = Obj("MusicOFF", muzika, 0, 0, -0.1f, false);
        var zvuk = Button("DugmeSounds", bg.HolderDugmici, 0, 3);
        settings.SoundONGame = Obj("SoundON", zvuk, 0, 0, -0.1f, false);
        settings.SoundOFFGame = Obj("SoundOFF", zvuk, 0, 0, -0.1f, false);
        var vibracija = Button("DugmeVibracija", bg.HolderDugmici, 5, 3);
        settings.VibrationONGame = Obj("VibrationON", vibracija, 0, 0, -0.1f, false);
        settings.VibrationOFFGame = Obj("VibrationOFF", vibracija, 0, 0, -0.1f, false);
        settings.Slider = Button("Slider", bg.EkranSettings, 0, -3).transform;
        Button("DugmeBack", bg.EkranSettings, -12, 7);
        bg.RestoreDugme = Button("DugmeClose(Restore)", bg.EkranSettings, 0, -7);

        bg.Shop = Obj("Shop", null, 0, 0, -3, false);
        var shop = bg.Shop.AddComponent<ShopSkripta>();
        shop.ButtonCom = buttonCom;
        shop.Kontrolor = kontrolor.gameObject;
        // Shop, About and Jezici each have a btnBack. GameObject.Find looks at active objects, so
        // with one panel open the click reaches that panel's button.
        Button("btnBack", bg.Shop, -12, 7);
        Button("btnBuyZombi", bg.Shop, -6, 0);
        Button("btnBuyWitch", bg.Shop, 0, 0);
        Button("btnBuyVamp", bg.Shop, 6, 0);
        Button("btnBuyAll", bg.Shop, 0, -5);
        bg.UnlockAll = Text("UnlockAll", bg.Shop, 0, -7, "ALL UNLOCKED").gameObject;
        // Text takes no active flag, so the label is hidden after it is created.
        bg.UnlockAll.SetActive(false);

        bg.About = Obj("About", null, 0, 0, -3, false);
        var about = bg.About.AddComponent<About>();
        about.ButtonCom = buttonCom;
        about.about_text = Text("AboutText", bg.About, 0, 5).gameObject;
        Button("btnBack", bg.About, -12, 7);
        // The three link texts are all named "Link", each under its own button.
        about.gplus = Text("Link", Button("btnLink1", bg.About, 0, 0), 0, 0);
        about.face = Text("Link", Button("btnLink2", bg.About, 0, -3), 0, 0);
        about.pPolicy = Text("Link", Button("btnLink3", bg.About, 0, -6), 0, 0);

        bg.Jezici = Obj("Jezici", null, 0, 0, -3, false);
        bg.Jezici.AddComponent<JeziciBiranje>();
        Button("btnBack", bg.Jezici, -12, 7);

        // z -4 puts these questions in front of the panels at -3.
        bg.PitalicaVideo = Obj("PitalicaVideo", null, 0, 0, -4, false);
        bg.txtWatchVideo = Text("txtWatchVideo", bg.PitalicaVideo, 0, 3);
        bg.btnWatchVideo = Button("btnWatchVideo", bg.PitalicaVideo, -3, -2);
        Button("btnClose", bg.PitalicaVideo, 6, 5);

        bg.PitalicaKraj = Obj("PitalicaKraj", null, 0, 0, -4, false);
        Button("dugmeYes", bg.PitalicaKraj, -3, -2);
        Button("dugmeNo", bg.PitalicaKraj, 3, -2);

        // More games: the list's info, the container of banners, its slider, the bird, the banner prefab.
        bg.moreGames = Obj("MoreGames", null, 0, 0, -3, false);
        var podesi = bg.moreGames.AddComponent<PodesiMoreGamesWWW>();
        podesi.MeniMoreGames = bg.moreGames;
        podesi.ButtonCom = buttonCom;
        podesi.info = Text("info", bg.moreGames, -12, -9);
        bg.mg_back = Button("DugmeBack", bg.moreGames, -12, 7);
        Add<BoxCollider2D>("MG_Container", bg.moreGames).enabled = false;
        Add<BoxCollider2D>("klizac", bg.moreGames, 10.5f, 3.5f, -4).gameObject.AddComponent<MGSlider>().MeniMoreGames = bg.moreGames;
        var ptica = Add<MeshRenderer>("Ptica", bg.moreGames, -12, 3).gameObject.AddComponent<PticaSkripta>();
        ptica.slike = new Texture2D[4];
        // The names Ptica1 to Ptica4 let the screen listing tell the frames apart.
        for (int i = 0; i < 4; i++) ptica.slike[i] = new Texture2D(1, 1) { name = "Ptica" + (i + 1) };
        podesi.bannerPrefab = Host.Prefab(Obj("Banner"));
        podesi.bannerPrefab.AddComponent<IgraPodaci>();
        podesi.bannerPrefab.AddComponent<BoxCollider>();
        Add<SpriteRenderer>("slika", podesi.bannerPrefab);
    }
}
