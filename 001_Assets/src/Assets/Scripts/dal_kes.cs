using System;
using UnityEngine;

[Serializable]
public class dal_kes : MonoBehaviour
{
    public GameObject dalObj;

    private GameObject testereObj;

    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0) && !(UnityEngine.Vector2.Distance(UnityEngine.Input.mousePosition, UnityEngine.Camera.main.WorldToScreenPoint(((UnityEngine.Component)this).transform.position)) >= 50))
        {
            if (((UnityEngine.Object)((UnityEngine.Component)this).transform).name == "btn_back")
            {
                ((main)UnityEngine.GameObject.Find("MainScript").GetComponent(typeof(main))).DalKes();
                return;
            }

            UnityEngine.PlayerPrefs.SetInt("Testere", checked(UnityEngine.PlayerPrefs.GetInt("Testere", 0) - 1));
            ((UnityEngine.GUIText)UnityEngine.GameObject.Find("TestereAdet").GetComponent(typeof(UnityEngine.GUIText))).text =
                string.Empty + UnityEngine.PlayerPrefs.GetInt("Testere", 0);
            testereObj = (GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("Testere"));
            UnityEngine.Vector3 vector = testereObj.transform.position;
            vector.x = dalObj.transform.position.x;
            UnityEngine.Vector3 vector2 = testereObj.transform.position = vector;
            UnityEngine.Vector3 vector3 = testereObj.transform.position;
            vector3.y = dalObj.transform.position.y + 0.3f;
            UnityEngine.Vector3 vector4 = testereObj.transform.position = vector3;
            ((testere)((UnityEngine.Component)testereObj.transform.Find("testere")).GetComponent(typeof(testere))).dalObj = dalObj;
            UnityEngine.Time.timeScale = 1f;
            ((main)UnityEngine.GameObject.Find("MainScript").GetComponent(typeof(main))).dalkesMod = false;
            ((UnityEngine.Object)dalObj).name ="kesik";
            int num = 0;
            GameObject[] array = (GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(GameObject));
            for (int num2 = ((Array)array).Length; num < num2; num = checked(num + 1))
            {
                if (((UnityEngine.Object)array[num]).name == "TestereBtn" || ((UnityEngine.Object)array[num]).name == "Karart")
                {
                    UnityEngine.Object.Destroy((UnityEngine.Object)array[num]);
                }
            }
        }
    }
}
