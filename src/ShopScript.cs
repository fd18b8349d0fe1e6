/*
 * Overlay shop panel that stays hidden until another component enables it. While open, it lists
 * item counts read from PlayerPrefs and shows the saved money total on several labels. Each frame
 * Update raycasts from the UI camera and matches the clicked collider by name. It plays a sound
 * and then closes the shop, calls saves.more_games_fun, or starts a Unibiller purchase with a pack
 * ID and redraws the matching label. CloseShop is the exit path: it unpauses through saves.Pause,
 * clears the PopOpen flag, restores the car's stored velocity and disables both the panel and this
 * component.
 */
using UnityEngine;

public class ShopScript : MonoBehaviour
{
    /// <summary>
    /// Shared save object: its Money value feeds every money label, and CloseShop uses its Pause
    /// and CarVel fields.
    /// </summary>
    public Save_score saves;

    public GameObject NGUI_Shop;

    public GameObject Item1Ammount;
    public GameObject Item2Ammount;
    public GameObject Item3Ammount;
    public GameObject Item4Ammount;
    public GameObject Item5Ammount;
    public GameObject Item6Ammount;
    public GameObject Item7Ammount;
    public GameObject Item8Ammount;

    /// <summary>
    /// Found by name before each refresh, so the scene must hold an object named MoneyLabel that
    /// carries a UILabel.
    /// </summary>
    GameObject MoneyLabelGO;

    public AudioClip ClickSound;
    public AudioClip BuySound;
    public AudioSource AudioSource;

    /// <summary>
    /// Each call adds a new AudioSource to the main camera's object rather than reusing one.
    /// Doppler is turned off so camera motion does not bend the pitch.
    /// </summary>
    AudioSource SetUpAudioSource(AudioClip clip, float vol = 0.5f)
    {
        AudioSource source = Camera.main.gameObject.AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = vol;
        source.loop = false;
        source.minDistance = 5f;
        source.dopplerLevel = 0f;
        return source;
    }

    //Adds dots as thousands separators
    string TurnIntToString(int Number)
    {
        // Digits are counted from the plain ToString form, and lengths outside 4 to 7 come back
        // unchanged. For 1234567 the first insert gives 1.234567, and the second, at index 5 of
        // that longer string, gives 1.234.567.
        string text = Number.ToString();
        if (text.Length == 4)
        {
            text = text.Insert(1, ".");
        }
        else if (text.Length == 5)
        {
            text = text.Insert(2, ".");
        }
        else if (text.Length == 6)
        {
            text = text.Insert(3, ".");
        }
        else if (text.Length == 7)
        {
            text = text.Insert(1, ".");
            text = text.Insert(5, ".");
        }
        return text;
    }

    void Start()
    {
        AudioSource = SetUpAudioSource(ClickSound, 0.5f);
        AudioSource = SetUpAudioSource(BuySound, 0.5f);

        MoneyLabelGO = GameObject.Find("MoneyLabel");
        MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);

        // Unity runs OnEnable before Start, so the labels are filled once before the panel is
        // hidden and this component is switched off until something enables it.
        NGUI_Shop.SetActive(false);
        enabled = false;
    }

    void OnEnable()
    {
        // This runs on every enable, so the counts are current each time the shop opens; a missing
        // key reads as 0.
        Item1Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("IAP_LoseCops").ToString();
        Item2Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CasinoSpin").ToString();
        Item3Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("IAP_InstantCarUnlock").ToString();
        UpdateMoneyLabels();

        // Only a stored 1 counts as ads disabled; any other value shows ads as enabled.
        if (PlayerPrefs.GetInt("DisableAds") == 1)
        {
            Item4Ammount.GetComponent<UILabel>().text = "Ads Disabled";
        }
        else
        {
            Item4Ammount.GetComponent<UILabel>().text = "Ads Enabled";
        }
    }

    void UpdateMoneyLabels()
    {
        Item5Ammount.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
        Item6Ammount.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
        Item7Ammount.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
        Item8Ammount.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
    }

    public void CloseShop()
    {
        MoneyLabelGO = GameObject.Find("MoneyLabel");
        MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);

        saves.Pause = false;
        // Resetting PopOpen to 0 lets TouchCameraOrbit accept drags again.
        PlayerPrefs.SetInt("PopOpen", 0);

        //Restore car speed
        if (GameObject.Find("Car").GetComponent<MainCarScript>().OnFoot == false)
        {
            // Only when the player is in the car does the car get back whatever velocity was last
            // stored in saves.CarVel.
            GameObject car = GameObject.Find("Car").GetComponent<MainCarScript>().TempCar;
            car.rigidbody.velocity = saves.CarVel;
        }

        NGUI_Shop.SetActive(false);
        enabled = false;
    }

    void Update()
    {
        // Escape acts like the back button, clicking before closing.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            AudioSource.PlayOneShot(ClickSound);
            CloseShop();
        }

        // The UI camera is found by name every frame, and the ray goes through the physics scene,
        // so a button is recognised only by the name of the collider that was hit.
        Camera uiCamera = GameObject.Find("UICamera").camera;
        RaycastHit hit;
        Ray ray = uiCamera.ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit))
        {
            if (hit.transform.name == "Resume_btn")
            {
                AudioSource.PlayOneShot(ClickSound);
                CloseShop();
            }
            if (hit.transform.name == "more_btn")
            {
                AudioSource.PlayOneShot(ClickSound);
                saves.more_games_fun();
            }
            if (hit.transform.name == "BackButton")
            {
                AudioSource.PlayOneShot(ClickSound);
                CloseShop();
            }
            if (hit.transform.name == "Shop_BuyMoneyPack_1")
            {
                AudioSource.PlayOneShot(BuySound);
                // The pack's coin amount is written to PlayerPrefs before the purchase starts. The
                // money labels are redrawn from saves.Money straight away, showing the balance at
                // that moment.
                PlayerPrefs.SetInt("salecoins", 100000);
                Unibiller.initiatePurchase("pack_1", string.Empty);
                MoneyLabelGO = GameObject.Find("MoneyLabel");
                MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
                UpdateMoneyLabels();
            }
            if (hit.transform.name == "Shop_BuyMoneyPack_2")
            {
                AudioSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 500000);
                Unibiller.initiatePurchase("pack_2", string.Empty);
                MoneyLabelGO = GameObject.Find("MoneyLabel");
                MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
                UpdateMoneyLabels();
            }
            if (hit.transform.name == "Shop_BuyMoneyPack_3")
            {
                AudioSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 2000000);
                Unibiller.initiatePurchase("pack_3", string.Empty);
                MoneyLabelGO = GameObject.Find("MoneyLabel");
                MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
                UpdateMoneyLabels();
            }
            if (hit.transform.name == "Shop_BuyMoneyPack_4")
            {
                AudioSource.PlayOneShot(BuySound);
                PlayerPrefs.SetInt("salecoins", 5000000);
                Unibiller.initiatePurchase("pack_4", string.Empty);
                MoneyLabelGO = GameObject.Find("MoneyLabel");
                MoneyLabelGO.GetComponent<UILabel>().text = TurnIntToString(saves.Money);
                UpdateMoneyLabels();
            }
            if (hit.transform.name == "Shop_BuySpins")
            {
                AudioSource.PlayOneShot(BuySound);
                Unibiller.initiatePurchase("pack_5", string.Empty);
                Item2Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("CasinoSpin").ToString();
            }
            if (hit.transform.name == "Shop_BuyInstantUnlock")
            {
                AudioSource.PlayOneShot(BuySound);
                Unibiller.initiatePurchase("pack_6", string.Empty);
                Item3Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("IAP_InstantCarUnlock").ToString();
            }
            if (hit.transform.name == "Shop_BuyLoseCops")
            {
                AudioSource.PlayOneShot(BuySound);
                Unibiller.initiatePurchase("pack_7", string.Empty);
                Item1Ammount.GetComponent<UILabel>().text = PlayerPrefs.GetInt("IAP_LoseCops").ToString();
            }
            if (hit.transform.name == "Shop_BuyNoAds")
            {
                AudioSource.PlayOneShot(BuySound);
                Unibiller.initiatePurchase("pack_8", string.Empty);
                // This repeats the OnEnable check so the ads label shows DisableAds as it stands
                // after the purchase call.
                if (PlayerPrefs.GetInt("DisableAds") == 1)
                {
                    Item4Ammount.GetComponent<UILabel>().text = "Ads Disabled";
                }
                else
                {
                    Item4Ammount.GetComponent<UILabel>().text = "Ads Enabled";
                }
            }
        }
    }
}
