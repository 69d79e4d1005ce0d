/*
 * Reacts to a left click within 50 screen pixels of this object. A back button hands off to
 * main.DalKes. Any other object lowers the stored saw count by one, spawns a saw over dalObj, and
 * clears main's dalkesMod.
 */
using System;
using UnityEngine;

[Serializable]
public class dal_kes : MonoBehaviour
{
    public GameObject dalObj;

    private GameObject testereObj;

    public virtual void Update()
    {
        // The distance is measured in screen pixels, so the click radius stays fixed however far
        // the camera is.
        if (Input.GetMouseButtonDown(0) && Vector2.Distance(Input.mousePosition, Camera.main.WorldToScreenPoint(transform.position)) < 50)
        {
            // Returning here spends no saw.
            if (transform.name == "btn_back")
            {
                ((main)GameObject.Find("MainScript").GetComponent(typeof(main))).DalKes();
                return;
            }

            PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) - 1);
            ((GUIText)GameObject.Find("TestereAdet").GetComponent(typeof(GUIText))).text =
                string.Empty + PlayerPrefs.GetInt("Testere", 0);
            testereObj = (GameObject)Instantiate(Resources.Load("Testere"));
            // Only x and y are copied, so the saw keeps its prefab's z and sits 0.3 units above
            // dalObj.
            Vector3 pos = testereObj.transform.position;
            pos.x = dalObj.transform.position.x;
            testereObj.transform.position = pos;
            pos = testereObj.transform.position;
            pos.y = dalObj.transform.position.y + 0.3f;
            testereObj.transform.position = pos;
            ((testere)testereObj.transform.Find("testere").GetComponent(typeof(testere))).dalObj = dalObj;
            Time.timeScale = 1f;
            ((main)GameObject.Find("MainScript").GetComponent(typeof(main))).dalkesMod = false;
            dalObj.name ="kesik";
            GameObject[] objs = (GameObject[])FindObjectsOfType(typeof(GameObject));
            for (int i = 0; i < objs.Length; i++)
            {
                if (objs[i].name == "TestereBtn" || objs[i].name == "Karart")
                {
                    Destroy(objs[i]);
                }
            }
        }
    }
}
