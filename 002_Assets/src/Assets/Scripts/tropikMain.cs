/*
 * Runs the tropical region purchase screen. It shows a fixed price on the Tropik button, sells the
 * tropik product through the billing plugin, and reports each result in the SalesMenu popup. Every
 * popup sets guiLock, and tropikButton's OK handler clears it; while it is set, Escape and the
 * lock button are ignored.
 */
using UnityEngine;

public class tropikMain : MonoBehaviour
{
    private GameObject salesMenu;
    private GameObject btnBuy;
    public bool guiLock;
    
    void Start()
    {
        salesMenu = GameObject.Find("SalesMenu");
        btnBuy = GameObject.Find("Tropik");
        RRInappBillingPluginKit.InitInAppBillingSupport();
        btnBuy.transform.Find("price").GetComponent<GUIText>().text = "1,99$";
        // Both billing listener objects are given Tropik as their returnMenu value.
        GameObject.Find("StoreKitManager").GetComponent<StoreKitEventListener>().returnMenu = "Tropik";
        GameObject.Find("RRInappBillingCallback").GetComponent<RRInappBillingCallback>().returnMenu = "Tropik";
    }
    
    void Update()
    {
        // Key-up fires once per press, and guiLock blocks any further press from loading MainMenu
        // again.
        if (Input.GetKeyUp(KeyCode.Escape) && !guiLock)
        {
            Instantiate(Resources.Load("Loading"));
            guiLock = true;
            
            Application.LoadLevel("MainMenu");
        }
    }
    
    /// <summary>
    /// The popup has no OK button, so it stays until a billing callback shows a result.
    /// </summary>
    public void Satis(string urun)
    {
        mesajGoster("Please_Wait...", false);
        RRInappBillingPluginKit.BuyProduct(urun);
    }
    
    /// <summary>
    /// Handlers are added here and removed in OnDisable, so the static events only reach this
    /// screen while it is enabled.
    /// </summary>
    void OnEnable()
    {
        RRInappBillingCallback.purchaseSuccessful += islemTamam;
        RRInappBillingCallback.purchaseFailed += islemHata;
        RRInappBillingCallback.purchaseCancelled += islemIptal;
    }
    
    void OnDisable()
    {
        RRInappBillingCallback.purchaseSuccessful -= islemTamam;
        RRInappBillingCallback.purchaseFailed -= islemHata;
        RRInappBillingCallback.purchaseCancelled -= islemIptal;
    }
    
    /// <summary>
    /// A tropik purchase sets both the region flag and TpTavuk, the flag storeMain reads to show
    /// that chicken as unlocked. The price and lock are hidden for any successful product id.
    /// </summary>
    public void islemTamam(string urun)
    {
        if (urun == "tropik")
        {
            PlayerPrefs.SetInt("Tropik", 1);
            PlayerPrefs.SetInt("TpTavuk", 1);
        }
        
        btnBuy.transform.Find("price").gameObject.active = false;
        btnBuy.transform.Find("country_lock").gameObject.active = false;
        
        mesajGoster("Congratulations!\nProduct_Purchased", true);
    }

    public void islemHata(string error)
    {
        mesajGoster("Transaction_was\nunsuccessful!", true);
    }

    public void islemIptal(string error)
    {
        mesajGoster("Transaction\nwas_canceled!", true);
    }

    public void productListReceived(System.Collections.Generic.List<StoreKitProduct> list)
    {
    }

    public void productListFailed(string error)
    {
    }
    
    public void mesajGoster(string mesaj, bool buton)
    {
        salesMenu.transform.position = new Vector3(0.5f, 0.5f, 0);
        salesMenu.animation.clip = salesMenu.animation.GetClip("menu_open");
        salesMenu.animation.Play();
        salesMenu.transform.Find("menu").transform.Find("sales_title").GetComponent<GUIText>().text = mesaj;
        salesMenu.transform.Find("menu").transform.Find("sales_btn_ok").gameObject.active = buton;
        guiLock = true;
    }
}
