using UnityEngine;

/// <summary>
/// Fills each season page with its total score and rescued-chick count, sets lock icons, and hands
/// the pages to pageSlide.
/// </summary>
[System.Serializable]
public class countryCreate : MonoBehaviour {
	
	public GameObject[] pages;			// tüm ülkelere link veriliyor
	private int pageCount;				// arrayın sayısı
	
	public virtual void Start () {
		GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("SelectSeason");		// ilk mevsimi seçme flurry sinyalini gönder
		pageCount=pages.Length;														// arrayin sayısı
		// The pageSlide array is sized to match before the loop fills it by index.
		transform.GetComponent<pageSlide>().pages=new GameObject[pageCount];	// arrayin sayısı kadar array oluştur
		
		for(int i=0;i<pageCount;i++){											// her bir level için ilk aktif yapmak
			int x = 20;
			int score = 0;
			// 20 levels with at most 3 chicks each gives a maximum of 60 per season.
			int level = x*3;
			int civciv = 0;
			
			// Ülke locksa lock halini kapat
			if(i>0){
				if(pages[i].name=="Tropik"){
					// The lock state is stored under the page's name. A missing key or 0 means
					// locked. Tropik also shows its price while locked.
					pages[i].transform.Find("country_lock").gameObject.active=PlayerPrefs.GetInt(pages[i].name,0)==0?true:false;
					pages[i].transform.Find("price").gameObject.active=PlayerPrefs.GetInt(pages[i].name,0)==0?true:false;
				}
				else pages[i].transform.Find("country_lock").gameObject.active=PlayerPrefs.GetInt(pages[i].name,0)==0?true:false;
			}
			else pages[i].transform.Find("country_lock").gameObject.active=false;
			
			for(int y=1;y<x+1;y++){								// Levellara bak
				// Keys take the form "<page>_<level>" for score and "<page>_<level>_civcivs" for
				// chicks, for example "Kis_3".
				score+=PlayerPrefs.GetInt(pages[i].name+"_"+y,0);		// levelde aldığı puanları hesapla
				int level2 = PlayerPrefs.GetInt(pages[i].name+"_"+y+"_civcivs",0);	// level sonunda kurtardığı civcive bak
				level2=Mathf.Clamp(level2,0,3);							// sayısı 3den büyükse 3e yuvarla
				civciv += level2;										// levelin sonunda kurtardığı civcivleri toplam kurtarılan civcive ekle
			}
			
			transform.GetComponent<pageSlide>().pages[i]=pages[i];
			((GUIText)pages[i].transform.Find("score").GetComponent(typeof(GUIText))).text=""+score;				// ekranda X puan göster
			((GUIText)pages[i].transform.Find("civciv").GetComponent(typeof(GUIText))).text=civciv+"/"+level;		// ekranda X/Y puan göster
		}
		
		string worldName=PlayerPrefs.GetString("ActiveCountry","");
		// The indices assume the pages are ordered Ilkbahar, Sonbahar, Kis, Tropik. Any unknown
		// name opens page 0.
		if(worldName=="Ilkbahar") transform.GetComponent<pageSlide>().MyStart(0);			// Hangi mevsim eskiyse ona git
		else if(worldName=="Sonbahar") transform.GetComponent<pageSlide>().MyStart(1);
		else if(worldName=="Kis") transform.GetComponent<pageSlide>().MyStart(2);
		else if(worldName=="Tropik") transform.GetComponent<pageSlide>().MyStart(3);
		else transform.GetComponent<pageSlide>().MyStart(0);
		}
}
