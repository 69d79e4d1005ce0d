/*
 * Runs the fox as a state machine keyed by the string konum. In "Sag" or "Sol" it waits at a
 * screen edge on timers, looking around and laughing, then runs to the middle ("Saman"). There it
 * pauses, then either steals a loose egg once enough visits have built up, or runs on to the
 * opposite edge. Kac switches it to "Kacma"; on reaching an edge it calls Kontrol, which crashes
 * the chicken if no egg remains. Nothing moves while the game is paused.
 */
using UnityEngine;

[System.Serializable]
public class tilki : MonoBehaviour {
	public float sure=5;
	public int calma=5;
	
	/// <summary>
	/// True means the fox crosses the middle heading left (x falling), so it picks which edge it
	/// reaches next.
	/// </summary>
	private bool yon;
	private string konum="Sag";
	
	private float bekleTimer;
	private float gulme2Timer;
	private float bakinTimer;
	private float samanTimer;
	private float gulmeTimer;
	/// <summary>
	/// Counts middle visits; a steal is attempted once this reaches calma.
	/// </summary>
	private int calmaCount;
	private bool yumurta;
	
	private GameObject mainScript;
	private GameObject yumurtaGui;
	
	public virtual void Start () {
		mainScript=GameObject.Find("MainScript");
		yumurtaGui=GameObject.Find("YumurtaGUI");
	}
	
	public virtual void Update(){
		if(!mainScript.GetComponent<pauseGameMenu>().gamePaused){				// Oyun durdurulmuş mu
			if(konum=="Sag"){
				if(!mainScript.GetComponent<endGameMenu>().gameEnded){			// Oyun bitti mi
					// Zero marks the timers as unset, so they are rolled once per edge stay; the
					// fox faces right here and left in the Sol branch.
					if(bekleTimer==0){
						bekleTimer=Time.time+sure+Random.Range(-2f,2f);
						// Example: sure 5 and a random 1 give bekleTimer now+6, gulme2Timer
						// now+6/1.4 ≈ now+4.29 and bakinTimer ≈ now+5.14; the fox looks around
						// until 5.14 s, laughs until 6 s, then runs.
						gulme2Timer=Time.time+(bekleTimer-Time.time)/1.4f;
						bakinTimer=gulme2Timer+(bekleTimer-gulme2Timer)/2;
						Vector3 olcek=transform.localScale;
						olcek.x=1;
						transform.localScale=olcek;
					}
					// It runs 0.09 units per frame; passing x 0.9 puts it in the middle and clears
					// bekleTimer for the next edge stay.
					if(Time.time>bekleTimer && bekleTimer>0){
						Gulme(false);
						animation.clip=animation.GetClip("tilki_kosma");
						animation.Play();
						Vector3 pos=transform.position;
						pos.x-=0.09f;
						transform.position=pos;
						if(transform.position.x<0.9f){
							yon=true;
							konum="Saman";
							bekleTimer=0;
						}
					}
					else if(Time.time>gulme2Timer){
						Vector3 pos=transform.position;
						// From gulme2Timer on, the fox is held at x 3.1.
						pos.x=3.1f;
						transform.position=pos;
						if(Time.time>bakinTimer){
							animation.clip=animation.GetClip("tilki_gulme_on2");
							animation.Play();
							Gulme(true);
						}
						else{
							animation.clip=animation.GetClip("tilki_bakinma2");
							animation.Play();
						}
					}
				}
				else{
					animation.Stop();
				}
			}
			
			// sol tarafta
			if(konum=="Sol"){
				if(!mainScript.GetComponent<endGameMenu>().gameEnded){    // Oyun bitti mi
					if(bekleTimer==0){
						bekleTimer=Time.time+sure+Random.Range(-2f,2f);
						gulme2Timer=Time.time+(bekleTimer-Time.time)/1.4f;
						bakinTimer=gulme2Timer+(bekleTimer-gulme2Timer)/2;
						Vector3 olcek=transform.localScale;
						olcek.x=-1;
						transform.localScale=olcek;
					}
					
					if(Time.time>bekleTimer && bekleTimer>0){
						Gulme(false);
						animation.clip=animation.GetClip("tilki_kosma");
						animation.Play();
						Vector3 pos=transform.position;
						pos.x+=0.09f;
						transform.position=pos;
						if(transform.position.x>-0.9f){
							yon=false;
							konum="Saman";
							bekleTimer=0;
						}
					}
					else if(Time.time>gulme2Timer){
						Vector3 pos=transform.position;
						pos.x=-3.2f;
						transform.position=pos;
						if(Time.time>bakinTimer){
							animation.clip=animation.GetClip("tilki_gulme_on2");
							animation.Play();
							Gulme(true);
						}
						else{
							animation.clip=animation.GetClip("tilki_bakinma2");
							animation.Play();
						}
					}
				}
				else{
					animation.Stop();
				}
			}
			
			// sol-sağ tarafta olması hariç
			if(konum=="Saman"){
				if(samanTimer==0){
					// Rolled once per middle visit: a 2 to 4 second pause, laughing from its
					// midpoint, and the visit is counted.
					samanTimer=Time.time+Random.Range(2f,4f);
					gulmeTimer=Time.time+(samanTimer-Time.time)/2;
					calmaCount++;
				}
				if(Time.time>samanTimer && samanTimer>0){
					Gulme(false);
					// With no eggs collected there is nothing to steal, so the count restarts.
					if(mainScript.GetComponent<main>().toplamYumurta==0) calmaCount=0;
					if(calmaCount>=calma){
						yumurta=false;
						int i=0;
						GameObject[] go = (GameObject[])FindObjectsOfType(typeof(GameObject));
					    for (int l=go.Length; i < l; i++) {
					    	// Only eggs without a parent count as stealable.
					    	if(go[i].name=="Yumurta" && go[i].transform.parent==null){
					    		yumurta=true;
					    		break;
					    	}
					    }
					    
						if(yumurta){
							Calma(true);
							animation.clip=animation.GetClip("tilki_calma");
							animation.Play();
							// Emptying konum leaves every branch idle until Kac sets "Kacma".
							konum="";
						}
						else{
							// With no loose egg the count resets, and on the next frame the fox
							// runs on as on a normal visit.
							calmaCount=0;
						}
					}
					else{
						animation.clip=animation.GetClip("tilki_kosma");
						animation.Play();
						if(yon){
							Vector3 pos=transform.position;
							pos.x-=0.09f;
							transform.position=pos;
							// Past x -4 it switches to the Sol edge; clearing samanTimer lets the
							// next middle visit roll new timers.
							if(transform.position.x<-4){
								konum="Sol";
								samanTimer=0;
							}
						}
						else{
							Vector3 pos=transform.position;
							pos.x+=0.09f;
							transform.position=pos;
							if(transform.position.x>4){
								konum="Sag";
								samanTimer=0;
							}
						}
					}
				}
				else if(Time.time>=gulmeTimer){
					animation.clip=animation.GetClip("tilki_gulme_on");
					animation.Play();
					Gulme(true);
				}
				else{
					animation.clip=animation.GetClip("tilki_bakinma");
					animation.Play();
				}
			}
			
			if(konum=="Kacma"){
				Gulme(false);
				animation.clip=animation.GetClip("tilki_kosma2");
				animation.Play();
				if(yon){
					Vector3 pos=transform.position;
					pos.x-=0.09f;
					transform.position=pos;
					if(transform.position.x<-4){
						konum="Sol";
						samanTimer=0;
						// Runs once, when the fleeing fox leaves the screen.
						Kontrol();
					}
				}
				else{
					Vector3 pos=transform.position;
					pos.x+=0.09f;
					transform.position=pos;
					if(transform.position.x>4){
						konum="Sag";
						samanTimer=0;
						Kontrol();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Destroys the first parentless Yumurta found, reports the loss through YumurtaEkle(false) and
	/// plays the egg GUI's Anim child.
	/// </summary>
	public virtual void Cal(){
		int i=0;
		GameObject[] go = (GameObject[])FindObjectsOfType(typeof(GameObject));
	    for (int l=go.Length; i < l; i++) {
	    	if(go[i].name=="Yumurta" && go[i].transform.parent==null){
	    		Destroy(go[i].gameObject);
	    		break;
	    	}
	    }
		mainScript.GetComponent<main>().YumurtaEkle(false);
		yumurtaGui.transform.Find("Anim").animation.Play();
	}
	
	public virtual void Kac(){				// Tavuk yumurtlayınca kaçma
		konum="Kacma";
	}
	
	public virtual void Kontrol(){		// Yuvadaki yumurtaları alamayınca oyun biter
		yumurta=false;
		int i=0;
		GameObject[] go = (GameObject[])FindObjectsOfType(typeof(GameObject));
	    for (int l=go.Length; i < l; i++) {
	    	// Unlike the steal check, any object named Yumurta counts here, parented or not.
	    	if(go[i].name=="Yumurta"){
	    		yumurta=true;
	    		break;
	    	}
	    }
	    
	    print(yumurta);
	    if(!yumurta){
		    GameObject.Find("Tavuk").GetComponent<tavuk>().Crash("TilkiYum");
		}
	}
	
	public virtual void Gulme(bool play){
		// Update calls this every frame, so the isPlaying checks keep the sound from restarting or
		// being stopped over and over.
		if(play){
			if(!transform.Find("SoundGulme").audio.isPlaying) transform.Find("SoundGulme").audio.Play();
		}else{
			if(transform.Find("SoundGulme").audio.isPlaying) transform.Find("SoundGulme").audio.Stop();
		}
	}
	
	public virtual void Calma(bool play){
		if(play){
			if(!transform.Find("SoundCalma").audio.isPlaying) transform.Find("SoundCalma").audio.Play();
		}else{
			if(transform.Find("SoundCalma").audio.isPlaying) transform.Find("SoundCalma").audio.Stop();
		}
	}
}
