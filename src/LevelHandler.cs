/*
 * Sets up a train level from saved player preferences and finishes the level once the player's
 * train has stayed long enough in this object's trigger. Start starts the ad networks and restores
 * normal time. It then reads "LevelMood" to choose the galaxy texture and "Level" to leave one
 * train active, show its camera button and, for most levels, move this trigger and the stop
 * barrier. While a "PlayerTrain" collider stays inside, OnTriggerStay adds up time. Past three
 * seconds it shows an ad, opens the completion panel, calls LevelManager to unlock the next level
 * and pauses time. The click handlers toggle night, snow and rain, each with its own counter that
 * goes 1 (on), then 2 (off, reset to 0).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Heyzap;


public class LevelHandler : MonoBehaviour
{

    /// <summary>
    /// Hidden until the level is completed, when OnTriggerStay activates it just before pausing
    /// time.
    /// </summary>
    public GameObject LevelCmpltPanel;
    /// <summary>
    /// Start deactivates all but one of these four trains, chosen by the saved level number.
    /// </summary>
    public GameObject Train1;
    public GameObject Train2;
    public GameObject Train3;
    public GameObject Train4;
    /// <summary>
    /// Texture sets indexed by mood: Tex1 goes with "LevelMood" 1 through Tex5 with mood 5.
    /// </summary>
    public Texture2D[] Tex1;
    public Texture2D[] Tex2;
    public Texture2D[] Tex3;
    public Texture2D[] Tex4;
    public Texture2D[] Tex5;
    public Material GalaxyMateria;
    /// <summary>
    /// Galaxy textures, one per mood value 1 to 5, written into GalaxyMateria's "_MainTex" in
    /// Start.
    /// </summary>
    public Texture Texture1;
    public Texture Texture2;
    public Texture Texture3;
    public Texture Texture4;
    public Texture Texture5;
    public Material NightSkybox;
    public GameObject Snow;
    public GameObject Rain;
    /// <summary>
    /// Start indexes this array with 0 to 3, so it needs at least four entries.
    /// </summary>
    public GameObject[] CameraButtons;

    /// <summary>
    /// Seconds the player train has spent inside the trigger. It is never reset, so separate visits
    /// add up toward the three-second limit.
    /// </summary>
    private float Timer = 0;
    /// <summary>
    /// Counts night clicks: 1 means night is on; reaching 2 turns it off and resets the counter to
    /// 0.
    /// </summary>
    private int NightCounter;
    /// <summary>
    /// The skybox that night replaced, put back when night is turned off.
    /// </summary>
    private Material DaySkybox;
    /// <summary>
    /// Same 1 = on, 2 = off-and-reset cycle as NightCounter, used for the snow object.
    /// </summary>
    private int SnowCounter;
    /// <summary>
    /// Same cycle for the rain object.
    /// </summary>
    private int RainCounter;
    /// <summary>
    /// Visible only for the first six seconds of scaled time, then hidden by GameSpeedLimit.
    /// </summary>
    public GameObject SpeedLimitText;
    public GameObject[] HeadLights;
    /// <summary>
    /// Moved and turned in Start together with this object for most levels, so the barrier sits
    /// next to the finish trigger.
    /// </summary>
    public GameObject StopBarrier1;

    void Start()
    {


        // Removes any banner named "defaultBanner" before a new one is shown under that name
        // below.
        admob.Admob.Instance().removeBanner("defaultBanner");

        admob.Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");
        admob.Admob.Instance().showBannerRelative(admob.AdSize.Banner, admob.AdPosition.TOP_LEFT, 0, "defaultBanner");

        // Loaded early so the interstitial may be ready when OnTriggerStay reaches its last ad
        // fallback.
        admob.Admob.Instance().loadInterstitial();


        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);

        // Fetched now so the Heyzap interstitial check at completion has had time to load.
        HZInterstitialAd.Fetch();

        // Time.timeScale is global and persists across scene loads. Completion sets it to 0, so
        // this restores normal speed when the scene is started again.
        Time.timeScale = 1;
        // The coroutine's WaitForSeconds runs on scaled time, so the six-second delay only counts
        // while time is not paused.
        StartCoroutine("GameSpeedLimit");

        // Only moods 1 to 5 change the material. Any other value, including 0 when the key has
        // never been saved (GetInt's default), leaves the galaxy texture unchanged. For example,
        // mood 3 sets Texture3.
        if (PlayerPrefs.GetInt("LevelMood") == 1)
        {
            GalaxyMateria.SetTexture("_MainTex", Texture1);

            SplatPrototype[] splatPrototypes = new SplatPrototype[Tex1.Length];
            for (int i = 0; i < Tex1.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = Tex1[i];
            }
        }


        if (PlayerPrefs.GetInt("LevelMood") == 2)
        {
            GalaxyMateria.SetTexture("_MainTex", Texture2);

            SplatPrototype[] splatPrototypes = new SplatPrototype[Tex2.Length];
            for (int i = 0; i < Tex2.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = Tex2[i];
            }
        }
        if (PlayerPrefs.GetInt("LevelMood") == 3)
        {
            GalaxyMateria.SetTexture("_MainTex", Texture3);

            SplatPrototype[] splatPrototypes = new SplatPrototype[Tex3.Length];
            for (int i = 0; i < Tex3.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = Tex3[i];
            }
        }
        if (PlayerPrefs.GetInt("LevelMood") == 4)
        {
            GalaxyMateria.SetTexture("_MainTex", Texture4);

            SplatPrototype[] splatPrototypes = new SplatPrototype[Tex4.Length];
            for (int i = 0; i < Tex4.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = Tex4[i];
            }
        }
        if (PlayerPrefs.GetInt("LevelMood") == 5)
        {
            GalaxyMateria.SetTexture("_MainTex", Texture5);

            SplatPrototype[] splatPrototypes = new SplatPrototype[Tex5.Length];
            for (int i = 0; i < Tex5.Length; i++)
            {
                splatPrototypes[i] = new SplatPrototype();
                splatPrototypes[i].texture = Tex5[i];
            }
        }


        // The level layouts repeat every five levels, by level mod 5. A remainder of 1 keeps
        // Train1 with CameraButtons[0] and moves nothing. Remainder 2 keeps Train2 with button 1,
        // remainder 3 keeps Train3 with button 2, and remainder 4 keeps Train4 with button 3. For
        // example, level 12 gives 12 mod 5 = 2, so Train2. A level outside 1 to 25 leaves all four
        // trains active and turns on no camera button.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }



        if (PlayerPrefs.GetInt("Level") == 2)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            // The barrier is placed first, then this object, whose BoxCollider is the finish
            // trigger, is moved to the end of Train2's route.
            this.StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);

        }


        if (PlayerPrefs.GetInt("Level") == 3)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 4)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.10f, 352.29f);
            this.StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }


        // A multiple of five reuses the remainder-3 layout: Train3, CameraButtons[2] and the same
        // trigger and barrier positions. Levels 10, 15, 20 and 25 do the same.
        if (PlayerPrefs.GetInt("Level") == 5)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 6)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 7)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            this.StopBarrier1.transform.position = new Vector3(260f, -4.47f, 829.68f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);

        }


        if (PlayerPrefs.GetInt("Level") == 8)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 9)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.10f, 352.29f);
            this.StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 10)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 11)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 12)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            this.StopBarrier1.transform.position = new Vector3(260, -4.47f, 829.68f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);

        }


        if (PlayerPrefs.GetInt("Level") == 13)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);

        }


        if (PlayerPrefs.GetInt("Level") == 14)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.10f, 352.29f);
            this.StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 15)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 16)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 17)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            this.StopBarrier1.transform.position = new Vector3(260f, -4.47f, 829.68f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);

        }


        if (PlayerPrefs.GetInt("Level") == 18)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 19)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.10f, 352.29f);
            this.StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 20)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 21)
        {
            CameraButtons[0].SetActive(true);
            Train2.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 22)
        {
            CameraButtons[1].SetActive(true);
            Train1.SetActive(false);
            Train3.SetActive(false);
            Train4.SetActive(false);
            this.StopBarrier1.transform.position = new Vector3(260f, -4.47f, 829.68f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, -90, 0);
            this.gameObject.transform.position = new Vector3(265.56f, -3.15f, 830.15f);

        }


        if (PlayerPrefs.GetInt("Level") == 23)
        {
            CameraButtons[2].SetActive(true);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
        }


        if (PlayerPrefs.GetInt("Level") == 24)
        {
            CameraButtons[3].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train3.SetActive(false);
            this.gameObject.transform.position = new Vector3(149.37f, -3.10f, 352.29f);
            this.StopBarrier1.transform.position = new Vector3(144.17f, -4.23f, 351.29f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 270, 0);
        }


        if (PlayerPrefs.GetInt("Level") == 25)
        {
            CameraButtons[2].SetActive(true);
            Train1.SetActive(false);
            Train2.SetActive(false);
            Train4.SetActive(false);
            this.gameObject.transform.position = new Vector3(80.9f, -3.14f, 322.02f);
            this.StopBarrier1.transform.position = new Vector3(81.79f, -4.35f, 316.75f);
            this.StopBarrier1.transform.rotation = Quaternion.Euler(0, 180, 0);
        }



    }

    /// <summary>
    /// Called once from OnTriggerStay when the level is completed. It writes the string "T" under
    /// "Level_unlock" plus the next level number. Within each block of five, levels 1 to 4 unlock
    /// their successor, and the fifth level writes no key here.
    /// </summary>
    public void LevelManager()
    {

        if (PlayerPrefs.GetInt("Level") == 1)
        {

            PlayerPrefs.SetString("Level_unlock2", "T");

        }
        else if (PlayerPrefs.GetInt("Level") == 2)
        {
            PlayerPrefs.SetString("Level_unlock3", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 3)
        {
            PlayerPrefs.SetString("Level_unlock4", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 4)
        {
            PlayerPrefs.SetString("Level_unlock5", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 5)
        {

        }


        // Each block of five has its own if/else chain. The level matches at most one branch
        // across all chains, so at most one key is written per call.
        if (PlayerPrefs.GetInt("Level") == 6)
        {

            PlayerPrefs.SetString("Level_unlock7", "T");

        }
        else if (PlayerPrefs.GetInt("Level") == 7)
        {
            PlayerPrefs.SetString("Level_unlock8", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 8)
        {
            PlayerPrefs.SetString("Level_unlock9", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 9)
        {
            PlayerPrefs.SetString("Level_unlock10", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 10)
        {

        }


        if (PlayerPrefs.GetInt("Level") == 11)
        {

            PlayerPrefs.SetString("Level_unlock12", "T");

        }
        else if (PlayerPrefs.GetInt("Level") == 12)
        {
            PlayerPrefs.SetString("Level_unlock13", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 13)
        {
            PlayerPrefs.SetString("Level_unlock14", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 14)
        {
            PlayerPrefs.SetString("Level_unlock15", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 15)
        {

        }


        if (PlayerPrefs.GetInt("Level") == 16)
        {

            PlayerPrefs.SetString("Level_unlock17", "T");

        }
        else if (PlayerPrefs.GetInt("Level") == 17)
        {
            PlayerPrefs.SetString("Level_unlock18", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 18)
        {
            PlayerPrefs.SetString("Level_unlock19", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 19)
        {
            PlayerPrefs.SetString("Level_unlock20", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 20)
        {

        }


        if (PlayerPrefs.GetInt("Level") == 21)
        {

            PlayerPrefs.SetString("Level_unlock22", "T");

        }
        else if (PlayerPrefs.GetInt("Level") == 22)
        {
            PlayerPrefs.SetString("Level_unlock23", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 23)
        {
            PlayerPrefs.SetString("Level_unlock24", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 24)
        {
            PlayerPrefs.SetString("Level_unlock25", "T");
        }
        else if (PlayerPrefs.GetInt("Level") == 25)
        {

        }


    }


    /// <summary>
    /// Clicks alternate night on and off. Night sets the night skybox, dims ambient light to 0.2
    /// and turns on every headlight. The next click puts the day skybox back, sets ambient back to 1
    /// and turns the headlights off.
    /// </summary>
    public void NightSkyboxClick()
    {


        // Toggles by counting: odd clicks reach 1 and switch to night, even clicks reach 2 and
        // switch back.
        NightCounter++;
        if (NightCounter == 1)
        {
            // The current skybox is captured each time night starts, so switching back restores
            // whatever was active at that moment rather than a fixed asset.
            DaySkybox = RenderSettings.skybox;
            RenderSettings.skybox = NightSkybox;
            RenderSettings.ambientIntensity = 0.2f;
            for (int i = 0; i < HeadLights.Length; i++)
            {

                HeadLights[i].SetActive(true);


            }


        }

        if (NightCounter == 2)
        {
            // Reset before restoring, so the next click counts 1 again and turns night back on.
            NightCounter = 0;

            RenderSettings.skybox = DaySkybox;
            RenderSettings.ambientIntensity = 1;
            for (int i = 0; i < HeadLights.Length; i++)
            {

                HeadLights[i].SetActive(false);


            }



        }
    }

    /// <summary>
    /// Started from Start; hides SpeedLimitText after six seconds of scaled time. If time is paused
    /// before then, the text stays visible.
    /// </summary>
    IEnumerator GameSpeedLimit()

    {
        yield return new WaitForSeconds(6f);
        SpeedLimitText.SetActive(false);
    }
    /// <summary>
    /// Toggles the snow object on odd clicks and off on even clicks, resetting its counter to 0 so
    /// the cycle repeats.
    /// </summary>
    public void OnClickSnow()
    {

        SnowCounter++;

        if (SnowCounter == 1)
        {
            Snow.SetActive(true);

        }

        if (SnowCounter == 2)
        {
            Snow.SetActive(false);

            SnowCounter = 0;
        }


    }

    /// <summary>
    /// Same toggle as OnClickSnow, applied to the rain object with its own counter.
    /// </summary>
    public void OnClickRain()
    {

        RainCounter++;

        if (RainCounter == 1)
        {
            Rain.SetActive(true);

        }

        if (RainCounter == 2)
        {
            Rain.SetActive(false);

            RainCounter = 0;
        }


    }
    void Update()
    {

    }

    /// <summary>
    /// Runs on physics steps for every collider inside this object's trigger. Only the collider
    /// tagged "PlayerTrain" advances the timer.
    /// </summary>
    void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.tag == "PlayerTrain")
        {

            // Inside physics callbacks Time.deltaTime returns the fixed step. With a 0.02 s step,
            // 150 calls reach 3.0, and the 151st makes the timer exceed 3.
            Timer += Time.deltaTime;
            print("T" + Timer);

            // Completion also requires the shared ExplosionParticleAffect.IsBarrierCollide flag to
            // be false. While it is true, the timer keeps growing but nothing fires.
            if (Timer > 3 && !ExplosionParticleAffect.IsBarrierCollide)
            {
                // Disabling the trigger stops further OnTriggerStay calls, so the ad, panel,
                // unlock and pause below run only once.
                gameObject.GetComponent<BoxCollider>().enabled = false;

                admob.Admob.Instance().removeBanner("defaultBanner");
                // Swaps the top-left standard banner from Start for a smart banner centred at the
                // top of the completion screen.
                admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");

                // At most one full-screen ad is shown, tried in order: Unity Ads, Heyzap
                // interstitial, Heyzap video, then the AdMob interstitial loaded in Start. If none
                // is ready, the level still completes without an ad.
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else if (HZInterstitialAd.isAvailable())
                {
                    HZInterstitialAd.show();
                }
                else if (HZVideoAd.isAvailable())
                {
                    HZVideoAd.show();

                }
                else if (admob.Admob.Instance().isInterstitialReady())
                {
                    admob.Admob.Instance().showInterstitial();
                }
                LevelCmpltPanel.SetActive(true);
                // Unlocking happens after the panel is shown but in the same call, so the
                // next-level key is saved before time is paused.
                LevelManager();
                // Pausing freezes physics and scaled-time coroutines until Start runs again and
                // sets the scale back to 1.
                Time.timeScale = 0;

            }
        }
    }
}
