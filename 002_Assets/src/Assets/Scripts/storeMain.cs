/*
 * Runs the store scene. On start it caches scene objects, fills in fixed price labels, shows which
 * chickens are unlocked from saved flags, and totals collected chicks for display. Each frame it
 * turns a press and release over a collider into a tap and opens the matching product list through
 * Secim, while guiLock blocks further input once any menu or popup is up. Purchases go through
 * Satis to the billing plugin, and results return on the static billing events hooked in OnEnable,
 * where islemTamam credits PlayerPrefs counters and refreshes the labels. mesajGoster shows the
 * wait, success, failure and cancel popups.
 */
using UnityEngine;

public class storeMain : MonoBehaviour
{
    /// <summary>
    /// Object under the pointer at press time; a release acts on this object, not on whatever is
    /// under the pointer at release.
    /// </summary>
    private GameObject currentBtn;
    /// <summary>
    /// True from press until the pointer moves; a release with it false counts as a drag, not a
    /// tap.
    /// </summary>
    private bool oneTouch;
    private Vector2 mousePos;
    /// <summary>
    /// Set whenever a list or popup opens; while true, Escape and the Buy buttons are ignored. This
    /// class only ever sets it to true.
    /// </summary>
    public bool guiLock;
    private RaycastHit hit;
    
    /// <summary>
    /// Roots of the four chicken displays; each has kilit, tavuk, tavuk_zzz and zzz children that
    /// are toggled from saved unlock flags.
    /// </summary>
    private GameObject IbTavuk;
    private GameObject SbTavuk;
    private GameObject KsTavuk;
    private GameObject TpTavuk;
    
    private GameObject salesMenu;
    private GameObject IksirList, TestereList, SamanList;
    
    void Start()
    {
        // Restores normal speed, since timeScale carries across scene loads and a value of 0 would
        // freeze the store's animations.
        Time.timeScale = 1;
        
        GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("Store");
        
        
        IbTavuk = GameObject.Find("IbTavuk");
        SbTavuk = GameObject.Find("SbTavuk");
        KsTavuk = GameObject.Find("KsTavuk");
        TpTavuk = GameObject.Find("TpTavuk");
        
        IksirList = GameObject.Find("IksirList");
        TestereList = GameObject.Find("TestereList");
        SamanList = GameObject.Find("SamanList");
        
        salesMenu = GameObject.Find("SalesMenu");
        
        // Billing support is started here, before any tap can reach Satis and BuyProduct.
        RRInappBillingPluginKit.InitInAppBillingSupport();
        
        // Prices are fixed strings rather than values fetched from the store.
        SamanList.transform.Find("menu").transform.Find("saman_fiyat").GetComponent<GUIText>().text = "1,99$";
        
        IksirList.transform.Find("menu").transform.Find("iksir_fiyat_1").GetComponent<GUIText>().text = "0,99$";
        IksirList.transform.Find("menu").transform.Find("iksir_fiyat_2").GetComponent<GUIText>().text = "3,99$";
        IksirList.transform.Find("menu").transform.Find("iksir_fiyat_3").GetComponent<GUIText>().text = "13,99$";
        IksirList.transform.Find("menu").transform.Find("iksir_fiyat_4").GetComponent<GUIText>().text = "99,99$";
        
        TestereList.transform.Find("menu").transform.Find("testere_fiyat_1").GetComponent<GUIText>().text = "0,99$";
        TestereList.transform.Find("menu").transform.Find("testere_fiyat_2").GetComponent<GUIText>().text = "3,99$";
        TestereList.transform.Find("menu").transform.Find("testere_fiyat_3").GetComponent<GUIText>().text = "13,99$";
        TestereList.transform.Find("menu").transform.Find("testere_fiyat_4").GetComponent<GUIText>().text = "99,99$";
        
        // The first chicken defaults to unlocked (default 1) and the other three to locked
        // (default 0). An unlocked chicken hides its lock and sleeping visuals; a locked one hides
        // its awake sprite.
        if (PlayerPrefs.GetInt("IbTavuk", 1) == 1)
        {
            IbTavuk.transform.Find("kilit").gameObject.active = false;
            IbTavuk.transform.Find("tavuk_zzz").gameObject.active = false;
            IbTavuk.transform.Find("zzz").gameObject.active = false;
        }
        if (PlayerPrefs.GetInt("SbTavuk", 0) == 1)
        {
            SbTavuk.transform.Find("kilit").gameObject.active = false;
            SbTavuk.transform.Find("tavuk_zzz").gameObject.active = false;
            SbTavuk.transform.Find("zzz").gameObject.active = false;
        }
        else
        {
            SbTavuk.transform.Find("tavuk").gameObject.active = false;
        }
        if (PlayerPrefs.GetInt("KsTavuk", 0) == 1)
        {
            KsTavuk.transform.Find("kilit").gameObject.active = false;
            KsTavuk.transform.Find("tavuk_zzz").gameObject.active = false;
            KsTavuk.transform.Find("zzz").gameObject.active = false;
        }
        else
        {
            KsTavuk.transform.Find("tavuk").gameObject.active = false;
        }
        if (PlayerPrefs.GetInt("TpTavuk", 0) == 1)
        {
            TpTavuk.transform.Find("kilit").gameObject.active = false;
            TpTavuk.transform.Find("tavuk_zzz").gameObject.active = false;
            TpTavuk.transform.Find("zzz").gameObject.active = false;
        }
        else
        {
            TpTavuk.transform.Find("tavuk").gameObject.active = false;
        }
        
        // Once the nest is owned, its buy button is hidden so it cannot be bought again.
        if (PlayerPrefs.GetInt("Saman", 0) == 1)
        {
            GameObject.Find("BuySaman").gameObject.active = false;
        }
        
        // Sums chicks over 20 levels in each of four seasons, with each level clamped to 0..3, so
        // the total ranges from 0 to 240. For example, a stored 5 counts as 3 and a stored -1
        // counts as 0.
        int i = 0;
        
        for (int j = 1; j < 21; j++)
        {
            i += Mathf.Clamp(PlayerPrefs.GetInt("Ilkbahar_" + j + "_civcivs", 0), 0, 3);
            i += Mathf.Clamp(PlayerPrefs.GetInt("Sonbahar_" + j + "_civcivs", 0), 0, 3);
            i += Mathf.Clamp(PlayerPrefs.GetInt("Kis_" + j + "_civcivs", 0), 0, 3);
            i += Mathf.Clamp(PlayerPrefs.GetInt("Tropik_" + j + "_civcivs", 0), 0, 3);
        }
        
        GameObject.Find("TestereAdet").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Testere", 0).ToString();
        GameObject.Find("IksirAdet").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Iksir", 0).ToString();
        GameObject.Find("CivcivAdet").GetComponent<TextMesh>().text = "x" + i;
        
        // A product name that another scene left in Urun opens that product's list right away. The
        // key is cleared afterwards so the list doesn't open again on the next visit.
        if (PlayerPrefs.GetString("Urun", string.Empty) != string.Empty)
        {
            guiLock = true;
            Secim(PlayerPrefs.GetString("Urun", string.Empty));
            PlayerPrefs.SetString("Urun", string.Empty);
        }
    }
    
    void Update()
    {
        // guiLock stops a held Escape from starting the load again on each frame. The target scene
        // comes from LastScene and falls back to MainMenu.
        if (Input.GetKey(KeyCode.Escape) && !guiLock)
        {
            Instantiate(Resources.Load("Loading"));
            guiLock = true;
            
            Application.LoadLevel(PlayerPrefs.GetString("LastScene", "MainMenu"));
        }
        
        // The ray is built every frame but cast only on press, with a reach of 100 units.
        Ray mainRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        
        if (Input.GetMouseButtonDown(0))
        {
            mousePos = Input.mousePosition;
            oneTouch = true;
            
            if (Physics.Raycast(mainRay, out hit, 100))
            {
                currentBtn = hit.transform.gameObject;
            }
            else
            {
                currentBtn = null;
            }
        }
        
        // A tap is cancelled only when both x and y differ from the press point, so a purely
        // horizontal or purely vertical move keeps oneTouch true.
        if (Input.GetMouseButton(0))
        {
            if (mousePos.x != Input.mousePosition.x)
            {
                if (mousePos.y != Input.mousePosition.y)
                {
                    oneTouch = false;
                }
            }
        }
        
        // Each name check also tests guiLock, so once one branch opens a list, no other branch on
        // the same release can fire.
        if (Input.GetMouseButtonUp(0) && oneTouch && currentBtn != null)
        {
            if (currentBtn.transform.name == "BuyIksir" && !guiLock)
            {
                guiLock = true;
                Secim("iksir");
            }
            if (currentBtn.transform.name == "BuySaman" && !guiLock)
            {
                guiLock = true;
                Secim("saman");
            }
            if (currentBtn.transform.name == "BuyTestere" && !guiLock)
            {
                guiLock = true;
                Secim("testere");
            }
        }
    }
    
    /// <summary>
    /// Switches all four chickens to their sleeping look by showing tavuk_zzz and zzz and hiding
    /// tavuk.
    /// </summary>
    void Uyut()
    {
        IbTavuk.transform.Find("tavuk_zzz").gameObject.active = true;
        IbTavuk.transform.Find("zzz").gameObject.active = true;
        IbTavuk.transform.Find("tavuk").gameObject.active = false;

        SbTavuk.transform.Find("tavuk_zzz").gameObject.active = true;
        SbTavuk.transform.Find("zzz").gameObject.active = true;
        SbTavuk.transform.Find("tavuk").gameObject.active = false;
        
        KsTavuk.transform.Find("tavuk_zzz").gameObject.active = true;
        KsTavuk.transform.Find("zzz").gameObject.active = true;
        KsTavuk.transform.Find("tavuk").gameObject.active = false;

        TpTavuk.transform.Find("tavuk_zzz").gameObject.active = true;
        TpTavuk.transform.Find("zzz").gameObject.active = true;
        TpTavuk.transform.Find("tavuk").gameObject.active = false;
    }
    
    /// <summary>
    /// Opens one product list by moving it to the centre of the screen and playing an opening clip.
    /// An unrecognised name changes nothing.
    /// </summary>
    void Secim(string urun)
    {
        if (urun == "iksir")
        {
            guiLock = true;
            IksirList.transform.position = new Vector3(0.5f, 0.5f, 0);
            IksirList.animation.clip = IksirList.animation.GetClip("menu_open");
            IksirList.animation.Play();
        }
        
        if (urun == "testere")
        {
            guiLock = true;
            TestereList.transform.position = new Vector3(0.5f, 0.5f, 0);
            TestereList.animation.clip = IksirList.animation.GetClip("menu_open");
            TestereList.animation.Play();
        }
        
        if (urun == "saman")
        {
            guiLock = true;
            SamanList.transform.position = new Vector3(0.5f, 0.5f, 0);
            SamanList.animation.clip = IksirList.animation.GetClip("menu_open");
            SamanList.animation.Play();
        }
    }
    
    /// <summary>
    /// Shows a wait popup with no OK button, so it stays up until a billing callback replaces it.
    /// It then starts the purchase and logs the attempt to analytics.
    /// </summary>
    public void Satis(string urun)
    {
        mesajGoster("Please_Wait...", false);
        RRInappBillingPluginKit.BuyProduct(urun);
        GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("Purchase_Start(" + urun + ")");
    }
    
    /// <summary>
    /// Subscribes to static billing events. OnDisable removes the same handlers, so a disabled or
    /// destroyed store stops receiving them.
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
    /// Maps the product id to a stock increase in PlayerPrefs; for example, saw25 with Testere at 3
    /// leaves 28. The nest product sets a one-time flag instead. An unknown id credits nothing but
    /// still refreshes the counters, shows the success popup and logs the event.
    /// </summary>
    public void islemTamam(string urun)
    {
        if (urun == "potion1")
        {
            PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) + 1);
        }
        if (urun == "potion5")
        {
            PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) + 5);
        }
        if (urun == "potion20")
        {
            PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) + 20);
        }
        if (urun == "potion160")
        {
            PlayerPrefs.SetInt("Iksir", PlayerPrefs.GetInt("Iksir", 0) + 160);
        }
        
        if (urun == "nest")
        {
            PlayerPrefs.SetInt("Saman", 1);
            GameObject.Find("BuySaman").gameObject.active = false;
        }
        
        if (urun == "saw5")
        {
            PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) + 5);
        }
        if (urun == "saw25")
        {
            PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) + 25);
        }
        if (urun == "saw100")
        {
            PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) + 100);
        }
        if (urun == "saw800")
        {
            PlayerPrefs.SetInt("Testere", PlayerPrefs.GetInt("Testere", 0) + 800);
        }
        
        GameObject.Find("IksirAdet").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Iksir", 0).ToString();
        GameObject.Find("TestereAdet").GetComponent<TextMesh>().text = PlayerPrefs.GetInt("Testere", 0).ToString();
        
        mesajGoster("Congratulations!\nProduct_Purchased", true);
        
        GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("Purchase_Successful(" + urun + ")");
    }

    /// <summary>
    /// The error string goes only to analytics; the player sees a fixed message.
    /// </summary>
    public void islemHata(string error)
    {
        mesajGoster("Transaction_was\nunsuccessful!", true);
        GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("Purchase_Error(" + error + ")");
    }

    public void islemIptal(string error)
    {
        mesajGoster("Transaction\nwas_canceled!", true);
        GameObject.Find("FlurryMain").GetComponent<flurryMain>().SendEvent("Purchase_Canceled(" + error + ")");
    }

    public void productListReceived(System.Collections.Generic.List<StoreKitProduct> list)
    {
    }

    public void productListFailed(string error)
    {
    }
    
    /// <summary>
    /// One SalesMenu serves every status: new text replaces the old text, the OK button shows only
    /// when buton is true, and guiLock is set so Update ignores input behind the popup.
    /// </summary>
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
