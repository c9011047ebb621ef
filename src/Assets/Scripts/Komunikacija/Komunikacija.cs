using UnityEngine;

public class Komunikacija : MonoBehaviour {
	
   
	public GameObject Glavni;
    public GameObject KontroloriOS;
	public GameObject UcitavanjeGame;
	
    public void Reklame()
     { 

    }

    public void DrugeReklame()
    {

    }

    public void Oceni()
    {

    }

    public void UgasiReklame()
    {

    }

    public void MoreApps()
    { 
        		
    }

    public void Facebook(string putanja)
    {
        
    }



    public void GetLanguage() {
        string loc = "local_en";
        PlayerPrefs.SetString("jezik", loc);
     
    }


    public void Wallpaper(string putanja)
    {
            
    }

    public void SaveToSD(string putanja)
    {
           
    }
	
	public void Share(string putanja)
	{
		KontroloriOS.SendMessage("postScore",putanja);
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
                jo.Call("Share",putanja);
            }
		}
	}
	
	public void UcitajSliku()
	{
		KontroloriOS.SendMessage("ChoosePicture");
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")){
            using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")){
				jo.Call("pickImage");
            }
		}
	}
	
	public void KupiSve(){
	}

	public void KupiMecku2(){
	}

	public void KupiMecku3(){
	}

	public void KupiMecku4(){
	}

	public void PutanjaSlike(string path){
		UcitavanjeGame.SendMessage("SlikaPutanja",path);

	}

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
