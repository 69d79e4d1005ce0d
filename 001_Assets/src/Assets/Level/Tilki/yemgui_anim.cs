using UnityEngine;

[System.Serializable]
public class yemgui_anim : MonoBehaviour {
	
	private AnimationCurve anim;		// Animasyon ve animasyonun bitiş noktasının arrayin içeriği bulunuyor
	private Keyframe[] ks;
	
	private AnimationCurve anim2;		// Animasyon ve animasyonun bitiş noktasının arrayin içeriği bulunuyor
	private Keyframe[] ks2;
	
	private float scale;				// Width ile height arasındaki oran hesaplanıyor
	public float zaman=-1;				// Animasyonun zamanı başlangıç değeri
	
	/// <summary>
	/// Example: at an aspect of 1.5 with scale (1,1), y becomes 1.5 and scale is 1.5. Keeping this
	/// ratio preserves the proportion while x animates.
	/// </summary>
	public virtual void Start () {
		// Ekranın en boy oranı aynı kalsın diye boyu tekrar hesaplanıyor
		float oran = (float)Screen.width/(float)Screen.height;
		Vector3 olcu=transform.localScale;
		olcu.y=transform.localScale.y*oran;
		transform.localScale=olcu;
		scale=transform.localScale.y/transform.localScale.x;
	}
	
	public virtual void Update () {
		// -1 means idle. Time advances 3 per second, so each half of the pulse lasts about a third
		// of a second.
		if(zaman>=0){
			zaman+=Time.deltaTime*3;
			if(zaman<1){
				float pts = anim.Evaluate(zaman);			// Animasyonun x ekseni değeri
				Vector3 olcu = transform.localScale;
				olcu.x = pts;
				transform.localScale = olcu;
				float pts2 = anim.Evaluate(zaman) * scale;	// Animasyonun y ekseni değeri
				olcu = transform.localScale;
				olcu.y = pts2;
				transform.localScale = olcu;
   				
			}
			else if(zaman>1 && zaman<2){
				float pts3 = anim2.Evaluate(zaman-1);		// Animasyonun x ekseni değeri
				Vector3 olcu = transform.localScale;
				olcu.x = pts3;
				transform.localScale = olcu;
				float pts4 = anim2.Evaluate(zaman-1)*scale;		// Animasyonun y ekseni değeri
				olcu = transform.localScale;
				olcu.y = pts4;
				transform.localScale = olcu;
					
			}
			else{
				zaman=0;
			}
		}
	}
	
	/// <summary>
	/// The current x becomes the full size the pulse returns to. Calling this mid-pulse would take
	/// a shrunk size as full.
	/// </summary>
	public virtual void AnimStart(){
		float sizeMin = 0.35f;			// Animasyon bitince ölçü
		zaman=0;
		
		// İlk animasyonun AnimationCurve değerleri
		ks = new Keyframe[2];
		ks[0]=new Keyframe(0, transform.localScale.x);
		ks[0].outTangent=0;
		ks[1]=new Keyframe(1, sizeMin);
		ks[1].outTangent=0;
		anim = new AnimationCurve(ks);
		
		// İkinci animasyonun AnimationCurve değerleri
		ks2 = new Keyframe[2];
		ks2[0]=new Keyframe(0, sizeMin);
		ks2[0].inTangent=0;
		ks2[1]=new Keyframe(1, transform.localScale.x);
		ks2[1].inTangent=0;
		anim2 = new AnimationCurve(ks2);
	}
	
	public virtual void AnimStop(){
		// Acts only while running. It restores the full size from the first curve's start value
		// and rebuilds y through scale.
		if(zaman>-1){
			zaman=-1;
			float pts = anim.Evaluate(0);
			Vector3 olcu = transform.localScale;
			olcu.x = pts;
			transform.localScale = olcu;
			float pts2 = anim.Evaluate(0)*scale;
			olcu = transform.localScale;
			olcu.y = pts2;
			transform.localScale = olcu;
		}
	}
}
