/*
 * Connects the game to the Android side. Most public methods forward a named call to Unity's
 * current activity through PozoviAktivnost. The methods that take a string from outside
 * (PutanjaSlike, Kupljen1–3, OtkljucajSve) pass results back into the scene with SendMessage.
 * Share and UcitajSliku also message KontroloriOS before making the Android call.
 */
using UnityEngine;

public class Komunikacija : MonoBehaviour {
	
   
	public GameObject Glavni;
    public GameObject KontroloriOS;
	public GameObject UcitavanjeGame;
	
    public void Reklame()
     { 
        PozoviAktivnost("Reklame");
    }

    public void DrugeReklame()
    {
        PozoviAktivnost("DrugeReklame");
    }

    public void Oceni()
    {
        PozoviAktivnost("Oceni");
    }

    public void UgasiReklame()
    {
        PozoviAktivnost("UgasiReklame");
    }

    public void MoreApps()
    { 
        PozoviAktivnost("MoreApps");
    }

    public void Facebook(string putanja)
    {
        PozoviAktivnost("Facebook", putanja);
    }



    /// <summary>
    /// This only stores "local_en" under "jezik" and makes no native call.
    /// </summary>
    public void GetLanguage() {
        PlayerPrefs.SetString("jezik", "local_en");
     
    }


    public void Wallpaper(string putanja)
    {
        PozoviAktivnost("Wallpaper", putanja);
    }

    public void SaveToSD(string putanja)
    {
        PozoviAktivnost("SaveToSD", putanja);
    }
	
	public void Share(string putanja)
	{
		KontroloriOS.SendMessage("postScore",putanja);
		PozoviAktivnost("Share",putanja);
	}
	
	public void UcitajSliku()
	{
		KontroloriOS.SendMessage("ChoosePicture");
		PozoviAktivnost("pickImage");
	}

	/// <summary>
	/// Looks up UnityPlayer.currentActivity and calls the Java method named metod with args. The
	/// Java wrappers are disposed after each call.
	/// </summary>
	void PozoviAktivnost(string metod, params object[] args){
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
                jo.Call(metod,args);
            }
		}
	}
	
	public void KupiSve(){
		PozoviAktivnost("KupiSve");
	}

	public void KupiMecku2(){
		PozoviAktivnost("KupiMecku2");
	}

	public void KupiMecku3(){
		PozoviAktivnost("KupiMecku3");
	}

	public void KupiMecku4(){
		PozoviAktivnost("KupiMecku4");
	}

	public void PutanjaSlike(string path){
		UcitavanjeGame.SendMessage("SlikaPutanja",path);

	}

	/// <summary>
	/// The string argument is ignored. Only the message name reaches Glavni.
	/// </summary>
	public void Kupljen1(string pom){
		Glavni.SendMessage("Kupljen1");
	}

	public void Kupljen2(string pom){
		Glavni.SendMessage("Kupljen2");
	}
	
	public void Kupljen3(string pom){
		Glavni.SendMessage("Kupljen3");
	}
	
	public void OtkljucajSve(string pom){
		Glavni.SendMessage("OtkljucajSve");
	}

    
}
