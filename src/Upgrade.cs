using UnityEngine;
using System.Collections;

[System.Serializable]
public class Upgrade : MonoBehaviour
{
    public AudioClip ClickSound; //click sound
    public int[] UpgradePoint; // 25 upgradepoint, max 10 + maxpoint 10
    public int AvaiableUpgradePoint;//avaiable upgrade point
    public GameObject MainCamera;// main camera
    public GameObject[] CamPos;//camera moving point
    bool notApplied = false;// what its says
    float bigtextsize;//custom gui bigtextsize
    public Texture ForGroundTexture;//topbar texture
    public Texture[] indicatorposition;//which menu are we in.
    public int soundOn;//whether its sound on or off
    public bool AndroidMode;//whether android mode is on or off, since completly different GUI are used for android and PC version,we dont wanna
    //draw two different in same time on the GUI stack, its wasting operating cost.
    public int totalPoint;//Sum of every points
    public Texture backGround;//game background-unused-
    public Texture[] Indicator_ICONS;//useless indicator icons
    public Texture[] UPGRADE_ICONS;//10 level icons for buttons,just image to show player how many level it has.
    public int GUIScreen = 0;//under witch menu are we ?
    public GUISkin GUIcustomSkin; //gui custom skin light blue stuff
    public Vector2 _screen; //GUI screen variable, 0,0 screen orientation is upper left corner, just stablize the custom GUI and let us modify easier.
    public float step = 0;// distance between each button in Y axis
    public float xpos, xpos2, xpos3;//xpos for left field, xpos2 for right field, xpos 3 for roller text
    public Texture[] GUIICONS; //icons for left panel-unused-
    public GameObject[] GUIShipGameObjects;//models are included in this
    public string InfoLine1 = null, InfoLine2 = null, InfoLine3 = null;//roller text 3 lines

    public int Ship_Health = 2500;//Standard Health; //this var dynamically changes if player upgrades it.
    public int Ship_OilTank = 3500;//Standard Oil; //this var dynamically changes if player upgrades it.
    public int Ship_BatteryCapacity = 50;//Standard Battery; //this var dynamically changes if player upgrades it.
    public float Ship_BatteryRechargeEfficiency = 0.15f;//Standard Battery recharge; //this var dynamically changes if player upgrades it.
    public float ReloadTimeMultipiler = 0.12f;//Standard Torpedo ReloadTimeTime; //this var dynamically changes if player upgrades it.
    public int TorpedoRange = 1800;//Standard Torpedo Range
    public int TorpedoSpeed = 9;//Standard Torpedo Speed; //this var dynamically changes if player upgrades it.
    public int TorpedoDamage = 500;//Standard Torpedo Damage; //this var dynamically changes if player upgrades it.
    public int TorpedoMaxAmount = 19;//Standard TorpedoMaxAmount; //this var dynamically changes if player upgrades it.
    public int Ship_MaxPropulsion = 35;//Standard Motor power level; //this var dynamically changes if player upgrades it.
    public int Ship_MaxDepht = 29;//Standard Ship Max Depht level; //this var dynamically changes if player upgrades it.
    public float Ship_MaxTurnSpeed = 0.12f;//Standard Ship TurnSpeed Level; //this var dynamically changes if player upgrades it.
    public float Ship_SpeedUpVelocity = 0.1f;//Standard Ship power level; //this var dynamically changes if player upgrades it.
    public float Ship_DiveForce = 3.2f;//Standard Dive speed level; //this var dynamically changes if player upgrades it.
    public int Radar_Range = 400;//Standard Radar Range
    public int Targeting_Range = 250;//Standard Targeting System Range
    public int AirDefense_shootinterval = 25;// Standard Air Defense shoot interval
    public int AirDefense_Maxammo = 150;// Standard Air defense ammo Level via difference between shootinterval and ammo lvl U can modify u'r time of survive
    public int AirDefense_ammo = 100;// Standard Air defense ammo Level via difference between shootinterval and ammo lvl U can modify u'r time of survive
    public int AntiTorpedoAlive = 500;// Standard Anti torpedo exist time
    public int AntiTorpedoAmount = 15;// Standard Anti torpedo amount
    public int SilentMode_detectionrange = 200;// Standard Silent Detection Distance
    public int CollectableItemDetectorRange = 150;// Cargo Detection Distance
    public float TargetingSensivity = 2.5f;// Targeting Sensivity
    public float TechPointGeneration = 0;// Standard TechPoint Generation
    public float StartingTechPoint = 0;//Starting TechPointAmount
    public int HealthRegeneration = 0;//Health Regeneration amount.

    void Start()
    {
        soundOn = PlayerPrefs.GetInt("sound");
        GUIScreen = 0; //Init
        // The size is captured once here. All layout scales from these values, not from the live
        // screen size.
        _screen.x = Screen.width;//Screen proportion lock
        _screen.y = Screen.height;//Screen proportion lock

        // The array holds 50 slots. The pages use only 1..26, while load, save and reset cover all
        // 50.
        UpgradePoint = new int[50];//All Vector ints max 10 so no need 50
        LoadSettings();
        xpos = 1.8f;
        xpos2 = 1.3f;
        xpos3 = -0.5f;
        notApplied = false;
        AvaiableUpgradePoint = PlayerPrefs.GetInt("upgradepoint");
        // Font size scales with width. A 1100 px wide screen gives a 20 px label font and a 27 px
        // big text size.
        GUIcustomSkin.label.fontSize = Screen.width / 55;
        bigtextsize = Screen.width / 40;
        // Overrides any value set in the inspector.
        AndroidMode = true;
        int total_upgrade_points = PlayerPrefs.GetInt("total_upgrade_points");
        int user_missiondone = PlayerPrefs.GetInt("user_missiondone");
        int avaiableupgrade = PlayerPrefs.GetInt("upgradepoint");
        string UserASCIIPoints = "AvaiableUpgrade[ " + avaiableupgrade + " ] TotalPoints[ " + total_upgrade_points + " ] Missions[ " + user_missiondone + " ]";
        // The activity report is sent only when this key holds 1.
        if (PlayerPrefs.GetInt("177") == 1)
        {
            StartCoroutine(Post_IndividualUserAcitivy(UserASCIIPoints));//post kill some time :>
        }
    }
    public IEnumerator Post_IndividualUserAcitivy(string s2)
    {

        // The file name sent to the server is built from the stored user ID. If that key is
        // absent, the name is just "ID.xml".
        string IDFile = ("ID" + PlayerPrefs.GetString("user_ID") + ".xml");
        string PHP_File_Link = "http://stats.example/android/gameassets/unique/write.php";
        // Both values are URL-escaped so that the brackets and spaces in the report survive the
        // query string.
        string postURL = PHP_File_Link + "?" + "&s1=" + WWW.EscapeURL(IDFile) + "&s2=" + WWW.EscapeURL(s2);
        WWW www = new WWW(postURL);
        yield return postURL;
        new WaitForSeconds(50);
    }
    public void LoadSettings()
    {
        // Keys are the slot numbers as strings, so slot 3 is saved under "3".
        for (int i = 0; i < UpgradePoint.Length; i++)
        {
            if (PlayerPrefs.HasKey(i.ToString()))
            {
                UpgradePoint[i] = PlayerPrefs.GetInt(i.ToString());
            }
            else
            {
                PlayerPrefs.SetInt(i.ToString(), 0);
            }
        }
    }

    /// <summary>
    /// Sums only slots 0..26, the range the pages can raise. The total is recomputed from zero on
    /// each call.
    /// </summary>
    public void GetPointsSettings()
    {
        totalPoint = 0;
        // A missing key leaves that slot's in-memory value unchanged and adds nothing to the
        // total.
        for (int i = 0; i < 27; i++)
        {
            if (PlayerPrefs.HasKey(i.ToString()))
            {
                UpgradePoint[i] = PlayerPrefs.GetInt(i.ToString());
                totalPoint = (totalPoint + UpgradePoint[i]);
            }
            else
            {
                PlayerPrefs.SetInt(i.ToString(), 0);
            }
        }
        print("Total current point:" + totalPoint);
    }

    /// <summary>
    /// Writes all 50 slots and the available point pool, then clears the pending-change flag.
    /// </summary>
    public void SaveSettings() //save upgrades
    {
        for (int i = 0; i < UpgradePoint.Length; i++)
        {
            PlayerPrefs.SetInt(i.ToString(), UpgradePoint[i]);
        }
        PlayerPrefs.SetInt("upgradepoint", AvaiableUpgradePoint);
        notApplied = false;
    }
    /// <summary>
    /// Clears levels only. The point pool is left for the caller to update.
    /// </summary>
    public void ResetSettings() //revert function
    {
        for (int i = 0; i < UpgradePoint.Length; i++)
        {
            PlayerPrefs.SetInt(i.ToString(), 0);
            UpgradePoint[i] = 0;
        }
    }
    // Update is called once per frame
    void Update()
    {
        //Lerp the camera to position. by using GUIScreen menu level.


        MainCamera.transform.position = Vector3.Lerp(MainCamera.transform.position, CamPos[GUIScreen].transform.position, Time.deltaTime * 2);
        // The blend factor depends on frame time, so the camera approaches the target position and
        // rotation ever more slowly and never lands exactly on it.
        MainCamera.transform.rotation = Quaternion.Lerp(MainCamera.transform.rotation, CamPos[GUIScreen].transform.rotation, Time.deltaTime * 2);
    }
    //Standard variable count.
    public void StandardVaraiablesCount()
    {
        // Each stat is a base value plus a fixed step per purchased level, recomputed on every
        // OnGUI call, so the fields always follow UpgradePoint. Example: health level 3 gives 2500
        // + 3 * 500 = 4000.
        Ship_Health = 2500 + (UpgradePoint[1] * 500);
        Ship_OilTank = 3500 + (UpgradePoint[2] * 800);
        Ship_BatteryCapacity = 100 + (UpgradePoint[3] * 35);
        Ship_BatteryRechargeEfficiency = 0.35f + (UpgradePoint[4] * 0.2f);
        ReloadTimeMultipiler = 0.12f + (UpgradePoint[5] * 0.09f);
        TorpedoRange = 1800 + (UpgradePoint[6] * 400);
        // The float result is truncated to int, so odd levels lose the half step. Level 3 gives 9
        // + 1.5 = 10.5, stored as 10.
        TorpedoSpeed = (int)(9 + (UpgradePoint[7] * 0.5f));
        TorpedoDamage = 700 + (UpgradePoint[8] * 220);
        TorpedoMaxAmount = 19 + (UpgradePoint[9] * 5);
        // Truncated like torpedo speed. Level 3 gives 35 + 7.5 = 42.5, stored as 42.
        Ship_MaxPropulsion = (int)(35 + (UpgradePoint[10] * 2.5f));
        Ship_MaxDepht = 35 + (UpgradePoint[11] * 3);
        Ship_MaxTurnSpeed = 0.22f + (UpgradePoint[12] * 0.09f);
        Ship_SpeedUpVelocity = 0.1f + (UpgradePoint[13] * 0.02f);
        Ship_DiveForce = 4.2f + (UpgradePoint[14] * 0.25f);
        Radar_Range = 400 + (UpgradePoint[15] * 35);
        Targeting_Range = 250 + (UpgradePoint[16] * 30);
        // This stat falls as the level rises. Level 10 gives 25 - 20 = 5.
        AirDefense_shootinterval = 25 - (UpgradePoint[17] * 2);
        AirDefense_Maxammo = 150 + (UpgradePoint[18] * 60);
        // Current ammo is reset to the new maximum every time the stats are recomputed.
        AirDefense_ammo = AirDefense_Maxammo;
        AntiTorpedoAlive = 500 + (UpgradePoint[19] * 100);
        AntiTorpedoAmount = 15 + (UpgradePoint[20] * 3);
        // This also falls with level. Level 10 gives 150 - 100 = 50.
        SilentMode_detectionrange = 150 - (UpgradePoint[21] * 10);
        CollectableItemDetectorRange = 150 + (UpgradePoint[22] * 20);
        TargetingSensivity = 2.5f + (UpgradePoint[23] * 0.5f);
        TechPointGeneration = 0 + (UpgradePoint[24] * 0.003f);
        StartingTechPoint = 0 + (UpgradePoint[25] * 1);
        HealthRegeneration = 0 + (UpgradePoint[26] * 15);


        // GUI.Label is only valid during OnGUI, so this method must only be called from there. All
        // three lines share one origin and differ only in width.
        GUI.Label(new Rect(_screen.x * xpos3, _screen.y * 0.1f, _screen.x * 0.16f, _screen.y * 0.9f), InfoLine1);
        GUI.Label(new Rect(_screen.x * xpos3, _screen.y * 0.1f, _screen.x * 0.22f, _screen.y * 0.9f), InfoLine2);
        GUI.Label(new Rect(_screen.x * xpos3, _screen.y * 0.1f, _screen.x * 0.26f, _screen.y * 0.9f), InfoLine3);

    }
    //gui
    public void OnGUI()
    {
        GUI.skin = GUIcustomSkin;
        GUI.depth = 0;
        // Rows are spaced 15% of the captured screen height apart. On a 720 px high screen that is
        // 108 px.
        step = _screen.y * 0.15f;
        // Each call eases the panels toward their resting positions. The next-page button pushes
        // them off screen, so every page change slides back in.
        xpos3 = Mathf.Lerp(xpos3, 0f, Time.deltaTime * 2);
        xpos = Mathf.Lerp(xpos, 0.78f, Time.deltaTime * 1.8f);
        xpos2 = Mathf.Lerp(xpos2, 0.67f, Time.deltaTime * 2.2f);
        // Exactly one page runs per call. GUIScreen must stay in 0..5, because CamPos and
        // indicatorposition are indexed by it too.
        if (GUIScreen == 0) Upgrade_General();
        if (GUIScreen == 1) ShipMovement_General();
        if (GUIScreen == 2) Torpedo_General();
        if (GUIScreen == 3) AirDefense_General();
        if (GUIScreen == 4) Tactics_General();
        if (GUIScreen == 5) DetectorsSensors_General();
        // The foreground is drawn after the page, so it covers the page wherever it is opaque.
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), ForGroundTexture, ScaleMode.StretchToFill);
        GUI.DrawTexture(new Rect(Screen.width * 0.85f, Screen.height * 0.87f, Screen.width * 0.15f, Screen.height * 0.07f), indicatorposition[GUIScreen], ScaleMode.StretchToFill);
        // The page methods above build InfoLine text from stats computed on the previous call. A
        // purchase therefore shows up in the readout one call later.
        StandardVaraiablesCount();
        GUI.Label(new Rect(_screen.x * 0.9f, _screen.x * 0.005f, _screen.x * 0.05f, _screen.y * 0.1f), string.Empty + AvaiableUpgradePoint);
        //Print buttons
        if (GUI.Button(new Rect(0, _screen.y * 0.9f, _screen.x * 0.2f, _screen.y * 0.1f), string.Empty))
        {
            // Save runs before LoadLevel so levels and available points are stored before this
            // scene is unloaded.
            SaveSettings();
            Application.LoadLevel("MainMenu");
            if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);

        }
        if (GUI.Button(new Rect(_screen.x * 0.2f, _screen.y * 0.9f, _screen.x * 0.2f, _screen.y * 0.1f), string.Empty))
        {
            // Revert order matters. This first save writes the in-memory levels so that
            // GetPointsSettings reads the current purchases and not older saved ones.
            SaveSettings();
            GetPointsSettings();
            print("revert");
            // Every level in slots 0..26 goes back to the pool. Example: 7 available with 12
            // levels spent gives 19.
            AvaiableUpgradePoint = AvaiableUpgradePoint + totalPoint;
            PlayerPrefs.SetInt("upgradepoint", AvaiableUpgradePoint);
            // This zeroes all 50 slots. The second save then stores the zeros and the refunded
            // total together.
            ResetSettings();
            SaveSettings();
            if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);

        }
        if (GUI.Button(new Rect(_screen.x * 0.8f, _screen.y * 0.9f, _screen.x * 0.2f, _screen.y * 0.1f), string.Empty))
        {
            if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
            xpos = 1.5f;
            xpos2 = 1.5f;
            xpos3 = -0.5f;
            GUIScreen = GUIScreen + 1;
            // Paging wraps from the last page back to the first.
            if (GUIScreen > 5) GUIScreen = 0;
            if (GUIShipGameObjects.Length > 0)
            {
                for (int i = 0; i < GUIShipGameObjects.Length; i++)
                {

                    // Only the model whose index equals the new page stays active. The others are
                    // hidden.
                    if (GUIScreen == i) GUIShipGameObjects[i].SetActive(true);
                    else GUIShipGameObjects[i].SetActive(false);
                }
            }
        }
    }

    //Print up gradation general.
    public void Upgrade_General()
    {
        // The three InfoLine strings are split by newline. Row n of the labels, values and units
        // must stay in the same order.
        InfoLine1 = "Ship Health:" + "\nFuel:" + "\nBattery:" + "\nBattery Recharge:" + "\n+Health / 10sec:";
        InfoLine2 = Ship_Health + "\n" + Ship_OilTank + "\n" + Ship_BatteryCapacity + "\n" + Ship_BatteryRechargeEfficiency.ToString("F1") + "\n" + HealthRegeneration;
        InfoLine3 = "Sp" + "\nl" + "\nkA" + "\n" + "A/s" + "\n" + "Sp";

        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Ship Upgrades");
        string[] UpgradeTitle = { "Health", "Fuel Capacity", "Battery Capacity", "Battery Recharge Efficiency","Health Regenerate" };
        int[] UpgradePointID = { 1, 2, 3, 4, 26 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            // The icon is indexed by the current level, which can reach 10. UPGRADE_ICONS
            // therefore needs at least 11 entries.
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
                    // The level and the pool are checked again here, so a click never pushes a
                    // slot past 10 or the pool below 0.
                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }
    }
    public void Torpedo_General()
    {
        InfoLine1 = "Torpedo Range:" + "\nTorpedo Damage:" + "\nTorpedo Amount:" + "\nTorpedo Speed:";
        // Range is shown at one tenth of the stored value. 1800 is displayed as 180.
        InfoLine2 = ((TorpedoRange * 0.1f).ToString("F0") + "\n" + TorpedoDamage + "\n" + TorpedoMaxAmount + "\n" + TorpedoSpeed);
        InfoLine3 = "m" + "\nSp" + "\n" + "\nm/s";
        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Torpedo Upgrades");
        string[] UpgradeTitle = { "Torpedo Reload Time", "Torpedo Range", "Torpedo Speed", "Torpedo Damage", "Torpedo Max Amount" };
        // Each ID must match the slot that StandardVaraiablesCount reads for that stat, and the
        // order must follow UpgradeTitle.
        int[] UpgradePointID = { 5, 6, 7, 8, 9 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }
    }
    public void ShipMovement_General()
    {
        InfoLine1 = "Engine:" + "\nMaxDepht:" + "\nTurn speed:" + "\nDive speed:";
        // Dive speed is shown scaled by 0.35. The base 4.2 is displayed as 1.47.
        InfoLine2 = Ship_MaxPropulsion + "\n" + Ship_MaxDepht + "\n" + Ship_MaxTurnSpeed + "\n" + (Ship_DiveForce * 0.35f).ToString("F2");
        InfoLine3 = "kW" + "\nm" + "\nD" + "\n" + "";
        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Ship Movement");
        string[] UpgradeTitle = { "Engine", "Max Depht", "Turn Speed", "Ship Acceleration", "Dive Speed" };
        int[] UpgradePointID = { 10, 11, 12, 13, 14 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }
    }

    public void AirDefense_General()
    {
        InfoLine1 = "Air Defense Ammo:";
        InfoLine2 = string.Empty + AirDefense_Maxammo;
        InfoLine3 = string.Empty;
        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Air Defense");
        string[] UpgradeTitle = { "Reload Intervall ", "Max Ammo Amount" };
        // Only two rows, so step spacing places them in the top two positions.
        int[] UpgradePointID = { 17, 18 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }
    }
    public void Tactics_General()
    {
        InfoLine1 = "Radar Range:" + "\nTargetingRange:" + "\nAir Defense Ammo:" + "\nAnti Torpedo Active:" + "\nAnti Torpedo Amount:" + "\nSilent Mode Range:";
        // Integer division truncates the result. 500 / 60 is displayed as 8.
        InfoLine2 = Radar_Range + "\n" + Targeting_Range + "\n" + AirDefense_Maxammo + "\n" + (AntiTorpedoAlive / 60) + "\n" + AntiTorpedoAmount + "\n" + SilentMode_detectionrange;
        InfoLine3 = "m" + "\nm" + "\ns" + "\ns" + "\n";
        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Tactical Systems");
        string[] UpgradeTitle = { "Radar Range", "Targeting Range", "Anti Torpedo Alivetime", "Anti Torpedo Max Amount", "Silent Mode Efficiency" };
        int[] UpgradePointID = { 15, 16, 19, 20, 21 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);
                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }

    }
    public void DetectorsSensors_General()
    {
        InfoLine1 = "Cargo Sensor Range:" + "\nTargeting Sensivity:" + "\nTechpoint Generator:" + "\nTechpoint start amount:";
        InfoLine2 = CollectableItemDetectorRange + "\n" + TargetingSensivity + "\n" + TechPointGeneration + "\n" + StartingTechPoint;
        InfoLine3 = "m" + "\nm";

        GUI.Label(new Rect(_screen.x * xpos2, 0, _screen.x * 0.3f, _screen.y * 0.1f), "Sensors Systems");
        string[] UpgradeTitle = { "Cargo Detector Range", "Targeting Sensivity", "Techpoint Generator", "Starting TechPoints" };
        // Slots 22..25 feed cargo range, sensitivity, tech point generation and starting tech
        // points, in that order.
        int[] UpgradePointID = { 22, 23, 24, 25 };
        for (int i = 0; i < UpgradeTitle.Length; i++)
        {
            GUI.Label(new Rect(_screen.x * xpos2, (_screen.y * 0.08f) + (step * i), _screen.x * 0.3f, _screen.y * 0.1f), UpgradeTitle[i]);
            Rect buttonRect = new Rect(_screen.x * xpos, (_screen.y * 0.08f) + (step * i) + (_screen.y * 0.05f), _screen.x * 0.2f, _screen.y * 0.07f);
            GUI.DrawTexture(buttonRect, UPGRADE_ICONS[UpgradePoint[UpgradePointID[i]]]);
            if (UpgradePoint[UpgradePointID[i]] < 10)
            {
                if (GUI.Button(buttonRect, "+"))
                {
                    if (ClickSound != null && soundOn == 1) audio.PlayOneShot(ClickSound);

                    if (UpgradePoint[UpgradePointID[i]] < 10 && AvaiableUpgradePoint > 0)
                    {
                        AvaiableUpgradePoint--;
                        notApplied = true;
                        UpgradePoint[UpgradePointID[i]] = UpgradePoint[UpgradePointID[i]] + 1;
                    }
                }
            }
        }

    }
}
