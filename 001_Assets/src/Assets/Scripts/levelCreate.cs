/*
 * Builds the level-select grid for the country saved in ActiveCountry. It clones the scene's Page
 * object pageCount times and fills each clone with pageRow by pageColumn clones of Level, numbered
 * from 1 across all pages. The pages are handed to the pageSlide on this object, and MyStart(0) is
 * called last. Each level's icons come from its saved country_number_civcivs count.
 */
using System;
using UnityEngine;

[System.Serializable]
public class levelCreate : MonoBehaviour
{
	public int pageColumn = 1;
	public int pageRow = 1;
	public int pageCount = 1;
	public float gridWidth = 0.15f;
	public float gridHeight = 0.15f;
	private GameObject[] levels;
	private GameObject[] pages;
	private int levelCount;
	
	public void Start () {
	
		string country = PlayerPrefs.GetString ("ActiveCountry", String.Empty);
	
		GameObject.Find ("FlurryMain").GetComponent<flurryMain>().SendEvent("SelectLevel_"+country);

		pages = new GameObject[pageCount];
		levels = new GameObject[pageColumn * pageRow * pageCount];
		
		this.transform.GetComponent<pageSlide>().pages = new GameObject[pageCount];
		
		bool lockLevel=false;
		
		for(int p=0;p<pageCount;p++)
		{
			pages[p] = (GameObject)Instantiate(GameObject.Find("Page"));
			pages[p].name = "Page_"+p;
			Vector3 pagePos = pages[p].transform.position;
			// Pages sit one unit apart starting at 0.5, which matches MyStart's layout when
			// pagePerScreen is 1.
			pagePos.x =  p+0.5f;
			pages[p].transform.position = pagePos;
			
			this.transform.GetComponent<pageSlide>().pages[p] = pages[p];

			for(int r=0;r<pageRow;r++)
			{
				for(int c=0;c<pageColumn;c++)
				{
					levelCount++;
				
					levels[c] = (GameObject)Instantiate(GameObject.Find("Level"));
					levels[c].transform.parent = pages[p].transform;
					levels[c].name = "" + levelCount;
					levels[c].transform.Find("no").GetComponent<GUIText>().text = "" + levelCount;
					
					levels[c].transform.localScale = GameObject.Find("Level").transform.localScale;
					
					Vector3 levelPos = levels[c].transform.position;
					// Columns are centred on the page, so with gridWidth 0.15 and 3 columns on a
					// page at x 0.5 they land at 0.35, 0.5 and 0.65.
					levelPos.x = ((gridWidth*c) - (gridWidth*(float)pageColumn*0.5f)) +pages[p].transform.position.x + gridWidth*0.5f;
					levels[c].transform.position = levelPos;
					levelPos = levels[c].transform.position;
					// Rows count down from the top, so with gridHeight 0.15 and 2 rows, row 0 sits
					// at y 0.575 and row 1 at 0.425.
					levelPos.y = ((gridHeight*(pageRow-r)) - (gridHeight*(float)pageRow*0.5f))+0.5f - gridHeight*0.5f;
					levels[c].transform.position = levelPos;
					
					// lockLevel is read before this level's count is checked. The first level with
					// a count below 1 keeps its number and hides lock, and only its close child
					// shows. Every later level shows as locked.
					levels[c].transform.Find("no").gameObject.active=!lockLevel;
					levels[c].transform.Find("lock").gameObject.active=lockLevel;
					// Each threshold hides one more icon, so a count of 2 hides iksir and civciv3
					// but keeps civciv1 and civciv2.
					if(PlayerPrefs.GetInt(country+"_"+levelCount+"_civcivs",0)<4)	levels[c].transform.Find("iksir").gameObject.active=false;
					if(PlayerPrefs.GetInt(country+"_"+levelCount+"_civcivs",0)<3)	levels[c].transform.Find("civciv3").gameObject.active=false;
					if(PlayerPrefs.GetInt(country+"_"+levelCount+"_civcivs",0)<2)	levels[c].transform.Find("civciv2").gameObject.active=false;
					if(PlayerPrefs.GetInt(country+"_"+levelCount+"_civcivs",0)<1)
					{
						levels[c].transform.Find("civciv1").gameObject.active=false;
						lockLevel=true;
					}
					levels[c].transform.Find("close").gameObject.active=lockLevel;
				
				}	
			}
		}
		
		this.transform.GetComponent<pageSlide>().MyStart(0);
	}
}
