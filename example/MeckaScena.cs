/*
 * Builds the dress-up scene that all four monster scenes share. It creates the objects at the
 * positions and depths that the scripts expect and fills the scripts' fields with references to
 * them. Many objects go to several scripts at once: the snow, the monster, the button root, the
 * sound holder and the curtain are each held by the main script, the final screen, the photo menu
 * and both photo panels.
 */
using UnityEngine;

static partial class Scenes
{
    /// <summary>
    /// Part i's material goes into DeloviMat[i], and the part sits at z = -0.1 × (i + 1) under the
    /// monster. Kapa is at -0.1 and Ogrlica at -0.7, nearest the camera of the seven.
    /// </summary>
    static readonly string[] Delovi = { "Kapa", "Naocare", "Bluza", "Pantalone", "Cipele", "Dodatak", "Ogrlica" };

    /// <summary>
    /// Mecka1Scena … Mecka4Scena, one scene for the monster GlavnaSkripta.MedvedRedniBroj: the monster
    /// (PivotMonster at the origin), the background and its decorations, the buttons in front (Dugmici at
    /// z = -10), and the panels of the photo menu, the photo and the final screen nearer still.
    /// </summary>
    static void MeckaScena()
    {
        // The camera stands at z -20, behind the -10 used in other scenes, so the curtain at -18
        // and the panels at -15 still lie in front of it.
        Add<Camera>("Main Camera", null, 0, 0, -20).orthographicSize = 10;
        var kontroloriOS = Add<IosStorePlugin>("KontroloriOS").gameObject;
        var buttonCom = Add<DugmiciKomunikacija>("ButtonCom").gameObject;
        var glavna = Obj("Glavna");
        var gs = glavna.AddComponent<GlavnaSkripta>();
        gs.ButtonCom = buttonCom;
        gs.Menjaj = glavna.AddComponent<MenjajTeksturu>();
        var kontrolor = Add<Komunikacija>("Kontrolor");
        kontrolor.Glavni = glavna;
        kontrolor.KontroloriOS = kontroloriOS;
        Add<UnistiZavesuMenjanje>("SkloniZavesu");

        gs.zvuci = Add<SoundHolderGlavna>("SoundHolder");
        var zvuci = gs.zvuci;
        zvuci.DugmeZvuk = Add<AudioSource>("DugmeZvuk", zvuci.gameObject);
        zvuci.SlikanjeZvuk = Add<AudioSource>("SlikanjeZvuk", zvuci.gameObject);
        zvuci.ShuffleZvuk = Add<AudioSource>("ShuffleZvuk", zvuci.gameObject);
        zvuci.MagijaZvuk = Add<AudioSource>("MagijaZvuk", zvuci.gameObject);
        zvuci.DugmiciElemGrave = Add<AudioSource>("DugmiciElemGrave", zvuci.gameObject);
        zvuci.Click = Add<AudioSource>("Click", zvuci.gameObject);
        zvuci.PadajuciMenu = Add<AudioSource>("PadajuciMenu", zvuci.gameObject);
        zvuci.PromenaMenu = Add<AudioSource>("PromenaMenu", zvuci.gameObject);
        zvuci.sound1 = new AudioClip("Glas1");
        zvuci.sound2 = new AudioClip("Glas2");
        zvuci.sound3 = new AudioClip("Glas3");
        zvuci.sound4 = new AudioClip("Glas4");
        zvuci.sound5 = new AudioClip("Glas5");
        zvuci.sound6 = new AudioClip("Glas6");

        // The background, its decorations (six of them with their own sounds) and the magic button.
        var pozadina = Add<MeshRenderer>("Pozadina", null, 0, 0, 9);
        pozadina.material = new Material("Pozadina");
        gs.MenjajPozadinu = pozadina.gameObject.AddComponent<PromeniPozadinu>();
        var pp = gs.MenjajPozadinu;
        pp.PozadinaMat = pozadina.material;
        var dodaci = Obj("PozadineDodaci", null, 0, 0, 8);
        // poz1 to poz6 follow Ulica, Jesen, Zima, Cave, Suma and OldTown, not the order of
        // creation. Grmi reaches only PromeniPozadinu.
        gs.poz3 = pp.PozadinaDodaciZima = Add<AudioSource>("PozadinaDodaciZima", dodaci).gameObject;
        gs.poz2 = pp.PozadinaDodaciJesen = Add<AudioSource>("PozadinaDodaciJesen", dodaci).gameObject;
        gs.poz1 = pp.PozadinaDodaciUlica = Add<AudioSource>("PozadinaDodaciUlica", dodaci).gameObject;
        pp.PozadinaDodaciGrmi = Obj("PozadinaDodaciGrmi", dodaci);
        gs.poz6 = pp.PozadinaOldTown = Add<AudioSource>("PozadinaOldTown", dodaci).gameObject;
        gs.poz5 = pp.PozadinaSuma = Add<AudioSource>("PozadinaSuma", dodaci).gameObject;
        pp.PozadinaSuma.AddComponent<Animator>();
        gs.poz4 = pp.PozadinaCave = Add<AudioSource>("PozadinaCave", dodaci).gameObject;
        Button("PozadinaMenjajj", null, 9, 7);
        // Sneg lies at z 1, between the decorations and the monster.
        var sneg = Add<MeshFilter>("Sneg", null, 0, 0, 1).gameObject;
        sneg.AddComponent<MeshRenderer>();
        var atlas = sneg.AddComponent<Atlas>();
        atlas.red = 2;
        atlas.kolona = 3;
        sneg.AddComponent<ZalepiGore>();
        gs.Efekti = Add<ParticleSystem>("Efekti", null, 0, 0, -1);

        // The monster: its collider, the parts it wears (one material each), its eyes and mouth.
        var mecka = Button("PivotMonster", null, 0, 0);
        // This widens Button's 2 × 2 collider to 6 × 10, so a touch on any part of the body hits
        // it.
        mecka.GetComponent<BoxCollider>().size = new Vector3(6, 10, 1);
        mecka.AddComponent<Animator>();
        gs.Menjaj.DeloviMat = new Material[7];
        // The name makes the screen listing print "Prazna" instead of "1x1".
        gs.Menjaj.Prazna = new Texture2D(1, 1) { name = "Prazna" };
        for (int i = 0; i < 7; i++)
            gs.Menjaj.DeloviMat[i] = Add<MeshRenderer>(Delovi[i], mecka, 0, 0, -0.1f * (i + 1)).material = new Material(Delovi[i]);
        var anim = mecka.AddComponent<PushtajAnimGlavna>();
        anim.Mecka = mecka;
        anim.OciOtvorene = Obj("OciOtvorene", mecka, 0, 3, -1);
        // The monster starts with its eyes open and its mouth closed, because the closed eyes and
        // the open mouth are created inactive.
        anim.OciZatvorene = Obj("OciZatvorene", mecka, 0, 3, -1, false);
        anim.UstaOtvorena = Obj("UstaOtvorena", mecka, 0, 1.5f, -1, false);
        anim.UstaZatvorena = Obj("UstaZatvorena", mecka, 0, 1.5f, -1);
        Add<MeshFilter>("Oznaka", mecka, 0, -4, -1).gameObject.AddComponent<MyAtlas>();

        // The curtain: kept across the way home, where UnistiZavesu12 lifts it.
        gs.Zavesa = Curtain("ZavesaMenjanje", -18, out gs.zavesaL, out gs.zavesaD);
        gs.zavesaMuzika = gs.Zavesa;

        // The buttons: the two groups of categories on the left, the items at the bottom, the rest on the right.
        gs.Dugmici = Obj("Dugmici", null, 0, 0, -10);
        var levo = Obj("LevoDugmici", gs.Dugmici);
        levo.AddComponent<ZalepiLevo>();
        // Both groups stand at (2, 0) in LevoDugmici and both start active.
        gs.PrvaGrupa = Obj("PrvaGrupa", levo, 2, 0);
        gs.DrugaGrupa = Obj("DrugaGrupa", levo, 2, 0);
        var labels = new System.Collections.Generic.List<TextMesh>();
        // The button goes at x 0 inside the two groups and at x -2 elsewhere. Unless label is
        // false, a label is added 1.2 below it. The order of the calls sets the indexes in
        // Parser's Tekstovi: 0–3 are the first group, 4–6 are Dodaci, Cipele and Ogrlice, 7–10 are
        // Pozadine, Kamera, Home and Save, 11 is Shuffle and 12 is Menu. Moving a call shifts
        // these indexes.
        GameObject Labelled(string name, GameObject parent, float y, bool label = true)
        {
            var b = Button(name, parent, parent == gs.PrvaGrupa || parent == gs.DrugaGrupa ? 0 : -2, y);
            if (label) labels.Add(Text("Tekst", b, 0, -1.2f));
            return b;
        }
        Labelled("Dugme1Sesir", gs.PrvaGrupa, 7);
        Labelled("Dugme2Naocare", gs.PrvaGrupa, 4.5f);
        Labelled("Dugme3Majica", gs.PrvaGrupa, 2);
        Labelled("Dugme4Suknja", gs.PrvaGrupa, -0.5f);
        Labelled("DugmeDole", gs.PrvaGrupa, -3, false);
        Labelled("Dugme0Gore", gs.DrugaGrupa, 7, false);
        Labelled("Dugme5Dodaci", gs.DrugaGrupa, 4.5f);
        Labelled("Dugme6Cipele", gs.DrugaGrupa, 2);
        Labelled("Dugme12Ogrlice", gs.DrugaGrupa, -0.5f);

        gs.DugmiciHolder = Obj("DugmiciHolder", gs.Dugmici);
        gs.DugmiciHolder.AddComponent<Animator>();
        gs.DugmiciHolder.AddComponent<ZalepiDole>();
        var elementi = Obj("DugmiciElementi", gs.DugmiciHolder, 0, 2);
        for (int i = 1; i <= 5; i++)
        {
            // x = -9 + 3i gives -6, -3, 0, 3 and 6, between DugmeLevo at -10 and DugmeDesno at 10.
            var elem = Button("ButtonElem" + i, elementi, -9 + 3 * i, 0);
            elem.AddComponent<Animator>();
            Add<SpriteRenderer>("Icon", elem, 0, 0, -0.1f);
        }
        Button("DugmeLevo", gs.DugmiciHolder, -10, 2);
        Button("DugmeDesno", gs.DugmiciHolder, 10, 2);

        var desno = Obj("DesnoDugmici", gs.Dugmici);
        desno.AddComponent<ZalepiDesno>();
        foreach (var (name, y) in new[] { ("Dugme7Pozadine", 7f), ("Dugme8Kamera", 4.5f), ("Dugme9Home", 2f), ("Dugme11Save", -0.5f) })
            Labelled(name, desno, y).AddComponent<Animator>();
        Labelled("Dugme10Shuffle", desno, -3);
        Labelled("DugmeMenu", desno, -5.5f);
        Add<AudioSource>("PrekrijPozadinuMece", gs.Dugmici, 0, 0, 5);
        // This line must follow the last Labelled call, because ToArray copies the list as it
        // stands at that point.
        Add<PrevodiDrugaScena>("Parser").Tekstovi = labels.ToArray();

        // Dimming behind the photo panels, and the photo itself (camera or picture) behind the monster.
        var zatamni = Button("Zatamni", null, -12, -8, -12);
        zatamni.SetActive(false);
        // The photo sits at z 5, behind the monster and in front of the background at 9.
        var slikaGame = Obj("SlikaKamera", null, 0, 0, 5, false);
        var slikaPrava = Add<MeshRenderer>("SlikaPrava", slikaGame);
        slikaPrava.transform.localScale = new Vector3(18, 18, 1);
        slikaPrava.material = new Material("Slika");

        // The final screen: the dialog with the picture first (GetChild(0)), its frame, the buttons.
        gs.ZadnjiMeni = Obj("ZadnjiEkran", null, 0, 0, -15, false);
        var ze = gs.ZadnjiMeni.AddComponent<ZadnjiEkranSkripta>();
        var dialog = Obj("Dialog", gs.ZadnjiMeni, 0, 1, 0, false);
        Add<MeshRenderer>("DialogTex", dialog);
        // The frame and the back of the picture lie 0.1 and 0.2 behind the dialog.
        ze.ram = Obj("ram", gs.ZadnjiMeni, 0, 1, 0.1f, false);
        ze.backOfPicture = Obj("backOfPicture", gs.ZadnjiMeni, 0, 1, 0.2f, false);
        ze.BtnHolder = Obj("BtnHolder", gs.ZadnjiMeni, 0, -8);
        string[] zadnjaDugmad = { "Dugme1Facebook", "Dugme2Wallpaper", "Dugme3SaveToSD", "Dugme4Share", "Dugme5HomeZadnji", "Dugme6Restart" };
        // x = -10 + 4i spreads the six buttons from -10 to 10.
        for (int i = 0; i < zadnjaDugmad.Length; i++) Button(zadnjaDugmad[i], ze.BtnHolder, -10 + 4 * i, 0);
        ze.Sneg = sneg;
        ze.Glavna = glavna;
        ze.Zavesa = gs.Zavesa;
        ze.Komunikacija = kontrolor.gameObject;
        ze.Dugmici = gs.Dugmici;
        ze.MeckaCela = mecka;
        ze.dodaci = dodaci;
        ze.zvuci = zvuci;
        ze.ButtonCom = buttonCom;

        // The photo menu, and the camera and picture panels with the buttons they share.
        gs.MenuChoose = Obj("MenuChoose", null, 0, 0, -15, false);
        var mc = gs.MenuChoose.AddComponent<MenuChoose>();
        Button("DugmeSlikajSe", gs.MenuChoose, -6, 0);
        Button("DugmeUcitajSliku", gs.MenuChoose, 6, 0);
        Button("DugmeZatvoriProzor", gs.MenuChoose, 8, 6);
        var meni = Obj("MeniSlikanjeUcitavanje", null, 0, 0, -15, false);
        meni.AddComponent<PomerajMecku>().Mecka = mecka.transform;
        var sl = Obj("Slikanje", meni, 0, 0, 0, false).AddComponent<SlikanjeSkripta>();
        var us = Obj("Ucitavanje", meni, 0, 0, 0, false).AddComponent<UcitavanjeSlike>();
        var slikaj = Button("SlikajDugme", meni, 0, -8);
        var take = Obj("SlicicaTake", slikaj, 0, 0, -0.1f);
        // The Take icon shows at first and Retake is hidden.
        var retake = Obj("SlicicaRetake", slikaj, 0, 0, -0.1f, false);
        Button("DoneDugme", meni, 6, -8);
        Button("CancelDugme", meni, -6, -8);
        // This holder has no collider. The panels receive the holder, while touches go to
        // PromeniKameruDugme inside it.
        var switchCamera = Obj("SwitchCameraDugme", meni, 12, -8);
        Button("PromeniKameruDugme", switchCamera, 0, 0);
        mc.Sneg = sneg;
        mc.SlikajSe = sl.gameObject;
        mc.Glavna = glavna;
        mc.UcitajSliku = us.gameObject;
        mc.MeniSlikanjeUcitavanje = meni;
        mc.Komunikacija = kontrolor.gameObject;
        mc.zvuci = zvuci;
        mc.Dugmici = gs.Dugmici;
        mc.pivotMonster = mecka;
        mc.ButtonCom = buttonCom;
        kontrolor.UcitavanjeGame = us.gameObject;

        // Slikanje and Ucitavanje get the same objects field by field, and only Ucitavanje also
        // gets Kontrolor. Their MeckaCela is the monster's BoxCollider, while the final screen's
        // MeckaCela is the monster's GameObject.
        sl.Sneg = us.Sneg = sneg;
        sl.Glavna = us.Glavna = glavna;
        sl.Zatamni = us.Zatamni = zatamni;
        sl.ZadnjiMeni = us.ZadnjiMeni = gs.ZadnjiMeni;
        sl.SlicicaTake = us.SlicicaTake = take;
        sl.SlicicaRetake = us.SlicicaRetake = retake;
        sl.Slika = us.Slika = slikaPrava.material;
        sl.SlikaGame = us.SlikaGame = slikaGame;
        sl.SlikaPrava = us.SlikaPrava = slikaPrava.gameObject;
        sl.SwitchCameraDugme = us.SwitchCameraDugme = switchCamera;
        sl.MeckaCela = us.MeckaCela = mecka.GetComponent<BoxCollider>();
        sl.MeckaSve = us.MeckaSve = mecka;
        sl.zvuci = us.zvuci = zvuci;
        sl.Dugmici = us.Dugmici = gs.Dugmici;
        sl.dodaci = us.dodaci = dodaci;
        sl.ButtonCom = us.ButtonCom = buttonCom;
        us.Komunikacija = kontrolor.gameObject;
    }
}
