/*
 * Runs the in-level HUD and mission flow for a level scene. It resets shared static flags when the
 * scene starts, then reacts to calls from other scripts that report score, failure or the target
 * starting to run. scorefun adds points and, once a level's target is hit, calls LevelComDelayFun,
 * which flags completion at once and schedules LevelComFun. The fail path goes through
 * LevelFailDelayFun or LevelFailDelayFuntwo to LevelFailfun. levelFailBool and levelCompBool keep
 * the two outcomes apart and block pausing, and after completion Update counts the shown cash up
 * frame by frame while the button handlers restart, advance or leave the scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class UserInterface : MonoBehaviour
{
    [Tooltip("For any Query")]
    public GameObject aditionalCamera;

    [Tooltip("For any Query")]
    public GameObject isoldier;
    [Tooltip("For any Query")]
    public GameObject LevelFailGM;
    [Tooltip("For any Query")]
    public GameObject LevelCompleteGM;
    [Tooltip("For any Query")]
    public GameObject Player;
    [Tooltip("For any Query")]
    public GameObject Fire;
    [Tooltip("For any Query")]
    public GameObject Zoom;
    [Tooltip("For any Query")]
    public GameObject pauseGM;
    [Tooltip("For any Query")]
    public GameObject solider2;
    [Tooltip("For any Query")]
    public GameObject pausebtn;
    [Tooltip("For any Query")]
    public GameObject canvas;
    [Tooltip("For any Query")]
    public GameObject canvas2;
    [Tooltip("For any Query")]
    public GameObject targetEscape;
    [Tooltip("For any Query")]
    public GameObject civiliankilled;
    [Tooltip("For any Query")]
    public GameObject attackoncarGO;
    [Tooltip("For any Query")]
    public GameObject tip1;
    [Tooltip("For any Query")]
    public GameObject tip2;

    /// <summary>
    /// GetCivilian fills this array half a second after Start, matching femaleCivilianobj index for
    /// index, and run reads both arrays.
    /// </summary>
    public GameObject[] femaleCiviliaans;

    public GameObject[] maleCiviliansGO;

    /// <summary>
    /// These hold the raw tag search results. run loops over their lengths while indexing the
    /// matching GO arrays, so each pair must keep equal lengths.
    /// </summary>
    public GameObject[] maleCivilianObj;
    public GameObject[] femaleCivilianobj;
    /// <summary>
    /// These statics outlive a scene load, which is why Start resets them, and other scripts can
    /// read them by class name. i and j also serve as the loop counters in GetCivilian and run.
    /// </summary>
    public static int score;
    public static int i;
    public static int j;
    public static int totalscore;
    public static bool pauseBool;
    public static bool levelFailBool;
    public static bool levelCompBool;
    public static bool runanimbool;
    [Tooltip("For any Query")]
    public GameObject Loading;
    [Tooltip("For any Query")]
    public GameObject actioncam;
    /// <summary>
    /// This starts at 100 and is reset to 100 in Start; LevelFailfun shows the blood overlay when
    /// it is below 2.
    /// </summary>
    public static int healthOfPlayer = 100;
    public iMove h1;
    public GameObject[] lvl6Guard;
  public AudioSource bgmusic,bgmusicCity;
    public AudioSource sound;
    public AudioClip clickSound,errorsound,missionfailsound,missioncompsound,enemyescapesound,waittarget,incometarget;
    /// <summary>
    /// Start picks this as 1 or 2, and LevelFailfun uses it to choose between tip1 and tip2.
    /// </summary>
    public int tips;
    /// <summary>
    /// Start clears each of these flags, and scorefun sets the flag for levels 1 to 5 when their
    /// target is reached.
    /// </summary>
    public static bool level1complete;
    public static bool level2complete;
    public static bool level3complete;
    public static bool level4complete;
    public static bool level5complete;
    public static bool level6complete;
    public void errorbtnclick()
    {
        sound.PlayOneShot(errorsound);
    }
    /// <summary>
    /// Start calls this one second in. PlayerPrefs.GetFloat returns 0 when the key is missing, so
    /// with no saved sound setting the effects source is muted.
    /// </summary>
    public void SoundVolume()
    {
        sound.volume = PlayerPrefs.GetFloat("sound");
    }
    /////////////////////heliation
    public GameObject helisoundGO;
    public GameObject healthEmpty;
    public GameObject HeliCAmera;
    public GameObject heliGO;
    public GameObject GunViewCamera;
    public GameObject FPSCAmera;
    public GameObject blood;
    public GameObject Hummer;
    ///////////////////
    public static bool heliCanFly=false,flyforward=false;
    /// <summary>
    /// Update adds this step to counter each frame during the count-up, and scorefun sets it per
    /// level just before completion.
    /// </summary>
    public static int counterPlus=25;
    public Text textShow;
  /// <summary>
  /// Holds the cash value shown during the count-up; Start resets it to 0, and so does scorefun
  /// before each completion.
  /// </summary>
  public   int counter=0;
    /// <summary>
    /// LevelComFun sets this to start the count-up in Update; Start clears it.
    /// </summary>
    public static bool counterbool;
    /// <summary>
    /// Start schedules this one second in for Level2 and Level3. It stores the iMove on the object
    /// named Driver, if that object exists by then, into h1, which run then drives.
    /// </summary>
    public void sol1()
    {
        if (GameObject.Find("Driver"))
        {
           
                h1 = GameObject.Find("Driver").transform.GetComponent<iMove>();
           
        }
    }
    // Use this for initialization
    void Start()
	{
        // Statics keep their values across scene loads, so the flags shared with the menu, hit,
        // end-point and action scripts are reset here before the level begins. A flag left out
        // would carry a fail or completion state from the previous play into this one.
        Menu_Manager.mission_After =true;
        Menu_Manager.missionSelectionBool = false ;
        Time.fixedDeltaTime = 0.3f;
        // The Invoke calls below run on scaled time and would never fire at a time scale of 0, so
        // the scale is set to 1 first.
        Time.timeScale = 1;
        counter = 0;
        counterbool = false;
        heliCanFly = false ;
        flyforward = false;
        level1complete = false;
        level2complete = false;
        level3complete = false;
        level4complete = false;
        level5complete = false;
        level6complete = false;
        Hit_Body.civiliankillsound = false;
        Hit_Head.civiliankillsound = false;
        Hit_Normal.attackoncar = false;
        pauseBool = false;
        levelFailBool = false;
        levelCompBool = false;
        runanimbool = false;
        targetEscape.SetActive(false);
        civiliankilled.SetActive(false);
        attackoncarGO.SetActive(false);
        Loading.SetActive(false);
        // Random.Range with int arguments excludes the upper bound, so tips is 1 or 2.
        tips = Random.Range(1, 3);

        // totalscore starts from the saved cash, while score counts only what this play earns,
        // which LevelComFun later adds to the saved total.
        totalscore =PlayerPrefs.GetInt("totalcash");
        score = 0;
        healthOfPlayer = 100;
        // Music sources are looked up by object name. BG is required, while BG3 is optional and,
        // when present, takes its volume from the music preference.
        bgmusic = GameObject.Find("BG").GetComponent<AudioSource>();
        if(GameObject.Find("BG3")!=null)
        {
            bgmusicCity = GameObject.Find("BG3").GetComponent<AudioSource>();
            bgmusicCity.enabled = true;
            bgmusicCity.volume = PlayerPrefs.GetFloat("music");
        }
        // Effect sounds play through the AudioSource on the object named User Interface, and
        // SoundVolume sets its volume a second later.
        sound = GameObject.Find("User Interface").GetComponent<AudioSource>();
        Invoke("SoundVolume", 1f); 
        // The target whose movement run controls is fetched per level. Level1 reads Soldier at
        // once, while Level2 and Level3 wait a second and read Driver through sol1.
        if (Application.loadedLevelName.Equals("Level1"))
        {
            if (GameObject.Find("Soldier"))
            {
                h1 = GameObject.Find("Soldier").transform.GetComponent<iMove>();
            }
        }
        if (Application.loadedLevelName.Equals("Level2"))
        {
            Invoke("sol1", 1f);
        }
        if (Application.loadedLevelName.Equals("Level3"))
        {
            Invoke("sol1", 1f);
        }
        // Civilians are gathered half a second after Start, and run relies on these arrays to
        // reach them.
        Invoke("GetCivilian", 0.5f);
    }
    public void GetCivilian()
    {
        // Each search result is copied into a second array through its iMove component, which
        // gives back the same object, so both arrays of a pair end with equal length.
        femaleCivilianobj = GameObject.FindGameObjectsWithTag("FemaleCivilian");
        femaleCiviliaans = new GameObject[femaleCivilianobj.Length];
        for (i = 0; i < femaleCivilianobj.Length; i++)
        {
          femaleCiviliaans[i] = femaleCivilianobj[i].GetComponent<iMove>().gameObject; 
        }
        maleCivilianObj = GameObject.FindGameObjectsWithTag("MaleCivilian");
        maleCiviliansGO = new GameObject[maleCivilianObj.Length];
        for (j = 0; j < maleCivilianObj.Length; j++)
        {
            maleCiviliansGO[j] = maleCivilianObj[j].GetComponent<iMove>().gameObject; 
        }
        if (Application.loadedLevelName.Equals("Level6"))
        {
     
        }
      
       
    }
    /// <summary>
    /// For Heli Fly
    /// </summary>
    public void stopflyup()
    {
        // Ends the climb phase and starts forward flight by swapping the two static flags.
        heliCanFly = false ;
        flyforward = true;
    }
    // Update is called once per frame
    void Update()
    {
        // After completion, the shown value climbs by counterPlus each frame until it reaches its
        // cap. For Level1, with score 1000 and step 25, this takes 40 frames and ends exactly on
        // 1000, because 1000 is a multiple of 25.
        if(counterbool)
        {
          
            if(!Application.loadedLevelName.Equals("Level6"))
            {
                // All levels except Level6 cap at the score added to the cash (2000 in Level4,
                // 1000 elsewhere). Level6 caps at 5000, which matches its 5000 score target.
                if (counter < score)
                {
                    counter = counter + counterPlus;
                    textShow.text = counter.ToString();
                }
            }
            if (Application.loadedLevelName.Equals("Level6"))
            {
                if (counter < 5000)
                {
                    counter = counter + counterPlus;
                    textShow.text = counter.ToString();
                }
            }
           

        }
    }
   
void LateUpdate()
    {
        // Update and LateUpdate still run while Time.timeScale is 0, so Escape can both pause and
        // unpause through PauseFun.
        if (Input.GetKeyDown("escape"))
        {
            PauseFun();
        }
    }
    public void levelwait()
    {
        // restart reaches this after 0.3 s. It puts the time scale back to 1 and reloads the
        // current scene by its index.
        AdsManager.SharedObject().HideBanner();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void restart()
    {
        // restart can be pressed from the pause panel, where the time scale is 0, and the delayed
        // levelwait call would never fire there, so the scale is restored first.
        Time.timeScale = 1;
        if (GameObject.Find("AS_ActionCamera"))
        {
            GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().ClearTarget();
            GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().TimeSet(1);
        }
        // The reload waits 0.3 s, starting after the canvas is hidden, the loading screen is shown
        // and the click sound starts.
        canvas.SetActive(false);
        Loading.SetActive(true);
        sound.PlayOneShot(clickSound);
        Invoke("levelwait", 0.3f);
    }
    public void nextbtnclick()
    {
        canvas.SetActive(false);
        Loading.SetActive(true);
        sound.PlayOneShot(clickSound);
        // The current scene name picks the next scene: for example, Level3 loads Level4 and Level6
        // loads Level7. A name outside Level1 to Level6 loads nothing and leaves the loading
        // screen up.
        if (Application.loadedLevelName.Equals("Level1"))
        {
            Application.LoadLevel("Level2");
        }
        if (Application.loadedLevelName.Equals("Level2"))
        {
            Application.LoadLevel("Level3");
        }
        if (Application.loadedLevelName.Equals("Level3"))
        {
            Application.LoadLevel("Level4");
        }
        if (Application.loadedLevelName.Equals("Level4"))
        {
            Application.LoadLevel("Level5");
        }
        if (Application.loadedLevelName.Equals("Level5"))
        {
            Application.LoadLevel("Level6");
        }
        if (Application.loadedLevelName.Equals("Level6"))
        {
            Application.LoadLevel("Level7");
        }



    }
    /// <summary>
    /// Proceeds only when no object tagged myActionCam exists and Gun.enemyDeathConform is false.
    /// The inner test passes unless levelCompBool and pauseBool are both true. One object tagged
    /// Bullet, if there is one, is destroyed a second later, and LevelFailfun follows after 1.5 s;
    /// LevelFailDelayFun is the same except for its 0.1 s delay.
    /// </summary>
    public void LevelFailDelayFuntwo()
    {
        if (GameObject.FindGameObjectWithTag("myActionCam") == null && !Gun.enemyDeathConform)
        {
            // Invoke counts scaled time, so the scale goes back to 1 before LevelFailfun is
            // scheduled.
            Time.timeScale = 1;
            if (!levelCompBool ||!pauseBool)
            {
                if (GameObject.FindGameObjectWithTag("Bullet"))
                {
                    Destroy(GameObject.FindGameObjectWithTag("Bullet"), 1f);
                }
                Invoke("LevelFailfun", 1.5f);
                
            }
        }
    }
    public void LevelFailDelayFun()
    {
        if (GameObject.FindGameObjectWithTag("myActionCam") == null && !Gun.enemyDeathConform)
        {
            Time.timeScale = 1;
            if (!levelCompBool || !pauseBool)
            {
                if (GameObject.FindGameObjectWithTag("Bullet"))
                {
                    Destroy(GameObject.FindGameObjectWithTag("Bullet"), 1f);
                }
                Invoke("LevelFailfun", 0.1f);
                
            }
        }
        
    }

	public void LevelFailfun()
	{
       
        // Runs once per play: the first call sets levelFailBool, and after that, or once
        // LevelComDelayFun has set levelCompBool, it does nothing.
        if (!levelFailBool && !levelCompBool)
        {
            if (aditionalCamera)
            {
                aditionalCamera.SetActive(false);
            }
            // A healthOfPlayer below 2, such as 1, 0 or a negative value, adds the blood overlay.
            if (healthOfPlayer < 2)
            {
                blood.SetActive(true);
            }
                levelFailBool = true;
            sound.PlayOneShot(missionfailsound);
            // Each cause of failure, read from static flags of other scripts, shows its own panel.
            // Each flag is reset after use so it does not carry into the next play, and an attack
            // on the car plays the fail sound a second time.
            if (EndPoint.enemyescape)
            {
                targetEscape.SetActive(true);
                if (Hummer)
                {
                    Hummer.GetComponent<iMove>().enabled = true;
                }
            }
             
            pausebtn.SetActive(false);
            if (Hit_Head.civiliankillsound || Hit_Body.civiliankillsound)
            {
                Hit_Head.civiliankillsound = false;
                Hit_Body.civiliankillsound = false;
                civiliankilled.SetActive(true);
            }

            // healthEmpty appears only when a drone bullet killed the player and no car attack is
            // flagged, and this test must come before the attackoncar block clears that flag.
            if (!Hit_Normal.attackoncar&&dronebulletmanage.dronebulletkilled)
            {
                healthEmpty.SetActive(true);
            }
            if (Hit_Normal.attackoncar)
            {
                Hit_Normal.attackoncar = false;
                attackoncarGO.SetActive(true);
                sound.PlayOneShot(missionfailsound);
            }
            // enemyescape is cleared here rather than in the first check, so it stays set until
            // both the panel and this sound have used it.
            if (EndPoint.enemyescape)
            {
                EndPoint.enemyescape = false;
                sound.PlayOneShot(enemyescapesound);
            }
            if (GameObject.Find("AS_ActionCamera"))
            {
                GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().ClearTarget();
            }
            LevelFailGM.SetActive(true);
            Player.SetActive(false);
            // FPSCAmera is moved to the scene root, so it is no longer a child of any object whose
            // state or motion it would follow.
            FPSCAmera.transform.parent = null;
          Fire.SetActive(false);
                   Zoom.SetActive(false);
            if(tips==1)
            {
                tip1.SetActive(true);
            }
            if (tips == 2)
            {
                tip2.SetActive(true);
            }
            // When the adfree preference is missing or 0, a banner shows now, and ShowHezApp runs
            // a second later, checking the preference again before the interstitial.
            if(PlayerPrefs.GetInt("adfree",0)==0)
            {
                Invoke("ShowHezApp", 1);
                AdsManager.SharedObject().ShowBanner();
            }
        }
        
	}
    public void LevelComDelayFun()
    {
        // levelCompBool is set at once, before the delay, so LevelFailfun ignores a fail during
        // the wait and PauseFun does nothing. The block is skipped only when levelFailBool and
        // pauseBool are both true.
        levelCompBool = true;
        if (!levelFailBool || !pauseBool)
        {
            // The delay is 1 s for Level1, 3 s for Level2 and 2 s for the rest. Added to the 3 s
            // Invoke in scorefun, Level1 shows its panel about 4 s after the final score.
            if (Application.loadedLevelName.Equals("Level1"))
            {
                Invoke("LevelComFun", 1.0f);
            }
            if (Application.loadedLevelName.Equals("Level2"))
            {
                Invoke("LevelComFun", 3.0f);
            }
            if (Application.loadedLevelName.Equals("Level3"))
            {
                Invoke("LevelComFun", 2.0f);
            }
            if (Application.loadedLevelName.Equals("Level4"))
            {
                Invoke("LevelComFun", 2.0f);
            }
            if (Application.loadedLevelName.Equals("Level5"))
            {
                Invoke("LevelComFun", 2.0f);
            }
            if (Application.loadedLevelName.Equals("Level6"))
            {
                Invoke("LevelComFun", 2.0f);
            }
           
        }
    }
    public void ShowHezApp()
    {
        if ( PlayerPrefs.GetInt("adfree", 0) == 0)
        {
            AdsManager.SharedObject().ShowAdmobInterstitial();
        }
    }
	public void LevelComFun()
	{
        
        // A fail recorded before the delay ended keeps the completion panel from showing, though
        // levelCompBool stays set.
        if (!levelFailBool)
        {
            // Setting counterbool starts the count-up in Update. The cash is saved here: with a
            // saved 3000 and a score of 1000, totalcash becomes 4000.
            counterbool = true;
            totalscore = PlayerPrefs.GetInt("totalcash") + score;
            PlayerPrefs.SetInt("totalcash", totalscore);
            sound.PlayOneShot(missioncompsound);
            pausebtn.SetActive(false);
            LevelCompleteGM.SetActive(true);
            AdsManager.SharedObject().ShowAdmobInterstitial();
            if (GameObject.Find("AS_ActionCamera"))
            {
                GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().ClearTarget();
            }
          
            // FPSCAmera is detached only when no object named Camera exists.
            if (GameObject.Find("Camera") == null)
            {
                FPSCAmera.transform.parent = null;
            }
            Player.SetActive(false);
            Fire.SetActive(false);
                    Zoom.SetActive(false);
            // The video ad and banner follow only when adfree is missing or 0.
            if (PlayerPrefs.GetInt("adfree", 0) == 0)
            {
                AdsManager.SharedObject().ShowUnityADS();
                AdsManager.SharedObject().ShowBanner();
            }
        }
		
	}
public void iSoldierMethod()
	{
		isoldier.SetActive(true) ;
	}
    /// <summary>
    /// Each call adds 1000, and completion fires only when score equals the level's target exactly.
    /// Levels 1, 2, 3 and 5 complete on the first call, Level4 on the second (2000) and Level6 on
    /// the fifth (5000). Calls past the target fail the equality test, so completion does not
    /// repeat, and each branch also writes the next level's unlock key to PlayerPrefs and sets the
    /// count-up step.
    /// </summary>
    public void scorefun()
    {
        score = score + 1000;
        print("score" + score);
        // Only Level1 hides Player at once and waits 3 s before LevelComDelayFun; the other levels
        // call it directly.
        if((Application.loadedLevelName.Equals("Level1"))&&score==1000)
        {
            Invoke("LevelComDelayFun",3f);
            Player.SetActive(false);
            PlayerPrefs.SetInt("Level2Lock", 1);
            level1complete = true;
            Menu_Manager.missionSelectionBool = false;
            counter = 0;
            counterPlus = 25;
        }
        if ((Application.loadedLevelName.Equals("Level2")) && score == 1000)
        {
            LevelComDelayFun();
            PlayerPrefs.SetInt("Level3Lock", 1);
            level2complete = true;
            counter = 0;
            counterPlus = 25;
            Menu_Manager.missionSelectionBool = false;
        }
        if ((Application.loadedLevelName.Equals("Level3")) && score == 1000)
        {
            LevelComDelayFun();
            PlayerPrefs.SetInt("Level4Lock", 1);
            level3complete = true;
            counter = 0;
            counterPlus = 25;
            Menu_Manager.missionSelectionBool = false;
        }
        if ((Application.loadedLevelName.Equals("Level4")) && score == 2000)
        {
            LevelComDelayFun();
            PlayerPrefs.SetInt("Level5Lock", 1);
            level4complete = true;
            counter = 0;
            // The counter step matches the target. Level4 counts to a cap of 2000 in 40 frames of
            // 50, and Level6 counts to a cap of 5000 in 50 frames of 100.
            counterPlus = 50;
            Menu_Manager.missionSelectionBool = false;
        }
        if ((Application.loadedLevelName.Equals("Level5")) && score == 1000)
        {
            PlayerPrefs.SetInt("Level6Lock", 1);
            LevelComDelayFun();
	counter = 0;
            counterPlus = 25;
            Menu_Manager.missionSelectionBool = false;
            level5complete = true;
        }
        if ((Application.loadedLevelName.Equals("Level6")) && score == 5000)
        {
            LevelComDelayFun();
            PlayerPrefs.SetInt("Level7Lock", 1);
            counter = 0;
            counterPlus = 100;
            Menu_Manager.missionSelectionBool = false;
        }

    }

    /// <summary>
    /// The time scale is restored because this may be pressed while paused, and each panel is
    /// hidden. The object named Environment, if found, is destroyed before the Menu scene loads.
    /// </summary>
    public void menubtnclick()
    {
        Time.timeScale = 1;
        Loading.SetActive(true);
        canvas.SetActive(false);
        pauseGM.SetActive(false);
        LevelFailGM.SetActive(false);
        LevelCompleteGM.SetActive(false);
        sound.PlayOneShot(clickSound);
        if (GameObject.Find("Environment"))
        {
            Destroy(GameObject.Find("Environment"), 0f);
        }
        Application.LoadLevel("Menu");
        AdsManager.SharedObject().ShowAdmobInterstitial();
    }
	public void PauseFun()
    {
        // Ignored once the level has failed or completed, so the pause panel cannot cover the
        // result panels.
        if (!levelFailBool && !levelCompBool)
        {
           
            // Each call flips the state. Pausing stops the music, hides the gun camera, canvas,
            // pause button and heli sound, and freezes time; resuming reverses each step.
            pauseBool = !pauseBool;
            sound.PlayOneShot(clickSound);
            if (pauseBool)
            {
                if (bgmusic)
                {
                    bgmusic.Pause();
                }
                if (GameObject.Find("BG3") != null)
                {
                    if (bgmusicCity)
                    {
                        bgmusicCity.Pause();
                    }
                }
                
                GunViewCamera.SetActive(false);
                Time.timeScale = 0f;
                pauseGM.SetActive(true);
                if (helisoundGO!=null)
                {
                    helisoundGO.SetActive(false);
                }
                canvas.SetActive(false);
                pausebtn.SetActive(false);
                if (aditionalCamera)
                {
                    aditionalCamera.SetActive(false);

                }
                // When paused with ads on, a banner and a Heyzap interstitial are shown, and
                // resuming hides the banner.
                if (PlayerPrefs.GetInt("adfree", 0) == 0)
                {
                    AdsManager.SharedObject().ShowBanner();
                    HZInterstitialAd.show();
                }
                
            }
            else if (!pauseBool)
            {
                if (bgmusic)
                {
                    bgmusic.Play();
                }
                if (GameObject.Find("BG3") != null)
                {
                    if (bgmusicCity)
                    {
                        bgmusicCity.Play();
                    }
                }
                Time.timeScale = 1f;
                GunViewCamera.SetActive(true);
                if (helisoundGO!=null)
                {
                    helisoundGO.SetActive(true);
                }

                pauseGM.SetActive(false);
                pausebtn.SetActive(true);
                // Resuming also reactivates Player and enables the Gun component found in its
                // children.
                Player.SetActive(true);
                Player.GetComponentInChildren<Gun>().enabled = true;
                canvas.SetActive(true);
                if (aditionalCamera)
                {
                    aditionalCamera.SetActive(true);
                }
                if (PlayerPrefs.GetInt("adfree", 0) == 0)
                {
                    AdsManager.SharedObject().HideBanner();

                }
            }
        }
        
    }
    /// <summary>
    /// Switches the scene into its flee phase. It sets runanimbool, then, per level, speeds up the
    /// target, clears its first two StopAtPoint entries so it keeps moving, and speeds up the
    /// tagged civilians. Level1 does both; Level2 and Level3 move only the Driver; Level4 and
    /// Level5 move only civilians; Level6 moves civilians plus Soldier1 and also switches on
    /// EnemyAttack for Soldier2 and Soldier3. It uses h1 from Start or sol1 and the arrays from
    /// GetCivilian, so those must have run first.
    /// </summary>
    public void run()
    {
        if (Application.loadedLevelName.Equals("Level1"))
        {
            runanimbool = true;
             // The target is hurried along only while its Hit_Body says it is alive: its Walk
             // animation plays at 1.5 times speed and its movement speed becomes 2.
             if (!GameObject.Find("Soldier").GetComponent<Hit_Body>().isEnemyDead)
                {
                            Animation anim = GameObject.Find("Soldier").GetComponent<Animation>();
                            anim["Walk"].speed = 1.5f;
                    runanimbool = true;
                    h1.StartMove();
                            h1.StopAtPoint[0] = 0f;
                            h1.StopAtPoint[1] = 0f;
                    h1.ChangeSpeed(2f);
                    h1.NextWaypoint();
                            h1.PlayWalk();
                }
            // Male civilians get their first two stop points cleared and speed 3.35, while female
            // civilians get only the new speed.
            if (maleCivilianObj!=null)
            {
                
                for (j = 0; j < maleCivilianObj.Length; j++)
                {
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[0] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[1] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
            if (femaleCivilianobj!=null)
            {

                for (i = 0; i < femaleCivilianobj.Length; i++)
                {
                    femaleCiviliaans[i].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
          
            
        }
        else if (Application.loadedLevelName.Equals("Level2"))
        {
            runanimbool = true;
            // Level2 and Level3 differ in clip and pace: here the Driver uses its walk clip at
            // speed 2, and in Level3 its run clip at speed 3. In both, h1 is the Driver's iMove
            // set by sol1.
            if (!GameObject.Find("Driver").GetComponent<Hit_Body>().isEnemyDead)
            { 
                Animation anim = GameObject.Find("Driver").GetComponent<Animation>();
                anim["walk"].speed = 1.5f;
                h1.ChangeSpeed(2f);
                runanimbool = true;
                h1.StartMove();
                h1.StopAtPoint[0] = 0f;
                h1.StopAtPoint[1] = 0f;
                h1.NextWaypoint();
                h1.PlayWalk();


            }
        }
        else if (Application.loadedLevelName.Equals("Level3"))
        {
            runanimbool = true;
            if (!GameObject.Find("Driver").GetComponent<Hit_Body>().isEnemyDead)
            {
                Animation anim = GameObject.Find("Driver").GetComponent<Animation>();
                anim["run"].speed = 1.5f;
                h1.ChangeSpeed(3f);
                runanimbool = true;
                h1.StartMove();
                h1.StopAtPoint[0] = 0f;
                h1.StopAtPoint[1] = 0f;
                h1.NextWaypoint();
                h1.PlayWalk();


            }
        }


        else if (Application.loadedLevelName.Equals("Level4"))
        {
            // Level4 and Level5 move only civilians, with the same stop-point clearing and 3.35
            // speed as Level1.
            runanimbool = true;
          
            if (maleCivilianObj != null)
            {

                for (j = 0; j < maleCivilianObj.Length; j++)
                {
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[0] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[1] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
            if (femaleCivilianobj != null)
            {
                for (i = 0; i < femaleCivilianobj.Length; i++)
                {
                    femaleCiviliaans[i].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
        }
        else if (Application.loadedLevelName.Equals("Level5"))
        {
            runanimbool = true;
         
            if (maleCivilianObj != null)
            {

                for (j = 0; j < maleCivilianObj.Length; j++)
                {
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[0] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[1] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
            if (femaleCivilianobj != null)
            {
                for (i = 0; i < femaleCivilianobj.Length; i++)
                {
                    femaleCiviliaans[i].GetComponent<iMove>().ChangeSpeed(3.35f);
                }
            }
        }
        else if (Application.loadedLevelName.Equals("Level6"))
        {
            runanimbool = true;
            // Level6 uses a slightly higher civilian speed of 3.4, and Soldier1 speeds up to 3.5
            // only while alive; Soldier2 and Soldier3 get EnemyAttack enabled whatever their
            // state.
            if (maleCivilianObj != null)
            {

                for (j = 0; j < maleCivilianObj.Length; j++)
                {
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[0] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().StopAtPoint[1] = 0f;
                    maleCiviliansGO[j].GetComponent<iMove>().ChangeSpeed(3.4f);
                }
            }
            if (!GameObject.Find("Soldier1").GetComponent<Hit_Body>().isEnemyDead)
            {
                GameObject.Find("Soldier1").GetComponent<iMove>().ChangeSpeed(3.5f);
            }

            GameObject.Find("Soldier2").GetComponent<EnemyAttack>().enabled = true;
            GameObject.Find("Soldier3").GetComponent<EnemyAttack>().enabled = true;

        }
    }

}
