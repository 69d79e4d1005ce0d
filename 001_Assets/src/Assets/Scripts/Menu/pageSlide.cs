/*
 * Drives a horizontal carousel of pages whose x positions treat 0.5 as the screen centre, with
 * pages spaced ppsOran (1/pagePerScreen) apart. MyStart fills the target arrays pos and scale, and
 * Update does nothing until start is true. Update moves the targets with a drag, adds a glide
 * after a flick, and calls magnet to snap the nearest page to the centre. refresh then eases each
 * transform toward its target every frame and updates scale, background alpha and the page
 * counter.
 */
using UnityEngine;

[System.Serializable]
public class pageSlide : MonoBehaviour
{
	public float pagePerScreen = 1;//ekrana sığan page sayısı
	public bool autoResize = true;
	public bool start = true;
	public GameObject pageNo;
	
	public GameObject[] pages;
	
	public bool changeBg;
	public GameObject[] pageBg;
	
	private Vector3[] pos;
	private Vector3[] scale;
	private float sOran=0;

	private float otoSlideSize=0;
	private bool otoSlide=false;
	
	private float touchTime=0;
	
	private Vector3 mousePos;
	private float ppsOran;
	private float pageScaleY;
	
	private int currentPage=0;
	
	public void Start () {
		Time.timeScale=1;
		if(start)MyStart(currentPage);
	}	
	
	public void MyStart(int no){
		ppsOran = 1/pagePerScreen;
		sOran = (float)Screen.height/(float)Screen.width;
		
		if(pages.Length>0)pageScaleY = pages[0].transform.localScale.y;
		else pageScaleY=1;
		
		pos = new Vector3[pages.Length];
		scale = new Vector3[pages.Length];
		float xx=0;
		
		// With pagePerScreen 1 and no 2, xx is -1.5, so the pages sit at -1.5, -0.5, 0.5 and 1.5,
		// and page 2 lands on the centre.
		xx = -((no*ppsOran)-0.5f);
		currentPage=no;
		
		for(int i=0;i<pages.Length;i++)
		{
			float posX = (xx + (i*ppsOran));
			Vector3 pagePos = pages[i].transform.position;
			pagePos.x = posX;
			pages[i].transform.position = pagePos;
			pos[i] = pages[i].transform.position;
			if(autoResize)scale[i] = pages[i].transform.localScale;

			
		}
		
		start=true;
		
	}
	
	public void Update () {

		if(start)
		{
			if (Input.GetMouseButtonDown(0))
			{
				mousePos=Input.mousePosition;
				otoSlideSize=0;
				otoSlide=false;
				touchTime=0;
			}

			if(Input.GetMouseButton(0)){
				if(Input.mousePosition.x!=mousePos.x)
				{
					float divide = (Input.mousePosition.x-mousePos.x)/(float)Screen.width;
					// Once the first page is right of centre or the last page is left of it, the
					// drag moves at 30% speed, which gives resistance past either end.
					if(pos[0].x>0.5f)divide*=0.3f;
					if(pos[pos.Length-1].x<0.5f)divide*=0.3f;
					
					
					for(int t=0;t<pos.Length;t++)
					{
						pos[t].x = pos[t].x + divide;	
					}
					
					// Only the sign of the last move is kept, so a glide always steps 0.09 per
					// frame in that direction.
					if(divide>0)otoSlideSize=0.09f;
					if(divide<0)otoSlideSize=-0.09f;
					
					mousePos=Input.mousePosition;
					touchTime=0;
				}
				else
				{
					// touchTime counts the frames the pointer is held still. After more than
					// three, the glide size is cleared and a release snaps instead of gliding.
					touchTime+=1;
					if(touchTime>3)otoSlideSize=0;
				}
				
			}
			if(Input.GetMouseButtonUp(0))
			{
				if(touchTime>3)otoSlide=false;
				else
				{
					if(Mathf.Abs(otoSlideSize)<0.001f)otoSlide=false;
					else otoSlide=true;
				}
				
				if(pos[0].x>0.5f)otoSlide=false;
				if(pos[pos.Length-1].x<0.5f)otoSlide=false;
				
				if(!otoSlide)magnet();
			}
			
			if(otoSlide)
			{
				for(int i=0;i<pos.Length;i++)
				{
					
					pos[i].x = pos[i].x + otoSlideSize;
		
					// The glide stops once any page comes within 0.1 of ppsOran/2, which is the
					// centre 0.5 when pagePerScreen is 1.
					if(pos[i].x> ppsOran/2-0.1f && pos[i].x<ppsOran/2+0.1f)otoSlide=false;
				}
				
				if(pos[0].x>0.5f)otoSlide=false;
				if(pos[pos.Length-1].x<0.5f)otoSlide=false;
				
				if(!otoSlide)magnet();
				
			}
			
			refresh();
		}
	}	
		
	
	/// <summary>
	/// Picks the page whose target x is closest to 0.5 and rebuilds every target from that index
	/// with MyStart's formula. With ppsOran 1, targets at 0.2 and 1.2 snap to 0.5 and 1.5.
	/// </summary>
	public void magnet(){
		
		float min=0;
		float min1=100000;
		
		for(int i=0;i<pos.Length;i++)
		{
			//ode hepsininde x 0.5 den uzaklıgı
			if(Mathf.Abs(0.5f-pos[i].x)<min1)
			{
				min1=Mathf.Abs(0.5f-pos[i].x);
				min=i;
			}	
		}
			if(min<0)min=0;
			if(min>pos.Length-1)min=pos.Length-1;
		
		float minIndex = -((min*ppsOran)-0.5f);
		
		for(int k=0;k<pos.Length;k++)	
		{
			pos[k].x = minIndex + (k*ppsOran);
		}
		
	}
	
	public void refresh(){
		for(int i=0;i<scale.Length;i++)
		{
			if(autoResize)
			{
				// Pages shrink with their distance from the centre. With pageScaleY 1, a page at x
				// 0.8 targets a height of 0.7 and a width of 0.7 times the screen's
				// height-to-width ratio.
				scale[i].y = pageScaleY - Mathf.Abs(pos[i].x-0.5f);
				scale[i].x = scale[i].y * sOran;
			
			}
		}
		
		for(int j=0;j<pages.Length;j++)
		{
		
			pages[j].transform.position=Vector3.Lerp(pages[j].transform.position,pos[j],Time.deltaTime*10);
			
			
			if(changeBg)
			{
				// Alpha is x times 512, clamped to 0..255, so the background is opaque from about
				// x 0.5. Its Particle child shows only from x 0.25 up.
				float change = pos[j].x*512;
				change=Mathf.Clamp(change ,0 ,255);
				pageBg[j].renderer.material.SetColor("_Color",(new Color32(255,255,255,(byte)change)));
				if(pageBg[j].transform.Find("Particle")!=null)
				{
					if(change<128)pageBg[j].transform.Find("Particle").gameObject.active=false;
					else pageBg[j].transform.Find("Particle").gameObject.active=true;
				}
			}
			
			if(autoResize)
			{
				
				pages[j].transform.localScale=Vector3.Lerp(pages[j].transform.localScale,scale[j],Time.deltaTime*10);
				
				// Pages far from the centre can get negative target scales, so negative axes are
				// clamped to 0.
				if(pages[j].transform.localScale.x<0)
				{
					Vector3 fixedScale = pages[j].transform.localScale;
					fixedScale.x=0;
					pages[j].transform.localScale=fixedScale;
				}
				if(pages[j].transform.localScale.y<0)
				{
					Vector3 fixedScale = pages[j].transform.localScale;
					fixedScale.y=0;
					pages[j].transform.localScale=fixedScale;	
				}
			}
			
			if(pageNo!=null)
			if(pages[j].transform.position.x-0.5f<ppsOran/2)
			{
				currentPage=j;
				pageNo.GetComponent<GUIText>().text = (j+1)+"/"+pages.Length;
			}
			
		}
	}
}
