using UnityEngine;

[System.Serializable]
public class yumalt_anim : MonoBehaviour {
	private Vector3 sepetPos;			// Sepetin bulunduğu konum ve animasyonun bitiş noktası değişkeni
	/// <summary>
	/// -1 means idle. SepeteGit sets it to 0 to start the flight.
	/// </summary>
	private float zaman=-1;				// Animasyonun zamanı başlangıç değeri
	
	private AnimationCurve anim;		// Animasyon ve animasyonun bitiş noktasının arrayin içeriği bulunuyor
	private Keyframe[] ks;
	
	private AnimationCurve anim2;		// Animasyon ve animasyonun bitiş noktasının arrayin içeriği bulunuyor
	private Keyframe[] ks2;
	
	private int yumNo;					// Toplanan yumurtanın sırası
	private bool tmgui;
	private float yukseklik;
	
	public virtual void Start () {
		// Decided once at Start, so later changes to yumDonmaSure have no effect on this egg.
		if(GameObject.Find("MainScript").GetComponent<main>().yumDonmaSure>0) tmgui=true;
	}
	
	public virtual void Update(){
		if(zaman>=0){
			// Advancing 0.5 per second makes the flight to the basket take 2 s.
			zaman+=Time.deltaTime*0.5f;
			if(zaman<=1){
				float pts = anim.Evaluate(zaman);			// Animasyonun x ekseni değeri
				Vector3 pos = transform.position;
				pos.x = pts;
				transform.position = pos;
				float pts2 = anim2.Evaluate(zaman);			// Animasyonun y ekseni değeri
				pos = transform.position;
				pos.y = pts2;
				transform.position = pos;
			}
			else if(zaman>1){
				zaman=-1;
				transform.Find("isiklar").particleEmitter.emit=false;
				if(tmgui){
					GameObject go=(GameObject)Instantiate(Resources.Load("TermometreGUI",typeof(GameObject)));
					go.GetComponent<termometre>().yumurtaObj=transform.gameObject;
					go.GetComponent<termometre>().yukseklik=yukseklik;
					if(yumNo==1){
						Vector3 pos=go.transform.position;
						pos.x=0.15f;
						go.transform.position=pos;
					}
					if(yumNo==2){
						Vector3 pos=go.transform.position;
						pos.x=0.22f;
						go.transform.position=pos;
					}
					if(yumNo==3){
						Vector3 pos=go.transform.position;
						pos.x=0.29f;
						go.transform.position=pos;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Only slots 1–3 set a target. Any other value keeps the previous sepetPos, which starts at
	/// zero.
	/// </summary>
	public virtual void SepeteGit(int no){				// Sepete hareket başlatma komutu
		zaman=0;
		yumNo=no;
		// The starting height is captured before any movement and later passed to the thermometer.
		yukseklik=transform.position.y;
		if(no==1){
			sepetPos.x=0;
			sepetPos.y=-0.2f;			// Sepetin bulunduğu konuma göre yumurtanın hareketinin küçük ekranlarda bitiş y ekseni helası daha yüksek olduğu için yüksekliği değiştirmek gerekti.
			sepetPos.z=-0.12f;
		}
		if(no==2){
			sepetPos.x=0.23f;
			sepetPos.y=-0.16f;
			sepetPos.z=-0.10f;
		}
		if(no==3){
			sepetPos.x=-0.23f;
			sepetPos.y=-0.16f;
			sepetPos.z=-0.10f;
		}
		
		Vector3 pos=transform.position;
		pos.z=sepetPos.z;			// z eksenindeki değer önemli diğer objelerle çarpışmaması için önceden sepet konumuna atılmıştır
		transform.position=pos;
		
		// Animasyonun AnimationCurve değerleri
		ks = new Keyframe[2];
		// The curves start at the current position so the flight begins without a jump. Zero
		// tangents ease the motion.
		ks[0]=new Keyframe(0, transform.position.x);
		ks[0].outTangent=0;
		ks[1]=new Keyframe(1, sepetPos.x);
		ks[1].outTangent=0;
		anim = new AnimationCurve(ks);
		
		ks2 = new Keyframe[2];
		ks2[0]=new Keyframe(0, transform.position.y);
		ks2[0].outTangent=0;
		ks2[1]=new Keyframe(1, sepetPos.y);
		ks2[1].inTangent=0;
		anim2 = new AnimationCurve(ks2);
		
		transform.Find("isiklar").particleEmitter.emit=true;
	}
}
