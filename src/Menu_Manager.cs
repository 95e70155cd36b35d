/*
 * Runs the main menu scene. It shows a home screen with a looping typewriter message, a store
 * where guns are previewed and bought with saved cash, and a six-mission carousel moved by swipes
 * or arrow buttons. Saved progress lives in PlayerPrefs: cash, gun unlocks, mission locks and the
 * sound and music volumes. Static flags survive scene reloads and tell Start which screen to
 * rebuild. Button handlers flip those flags and toggle UI objects; LateUpdate then grows the
 * background fill and, once it is full, reveals the store or the mission cards, and it also reads
 * swipes while missions are open. The chosen gun goes to GunHanddle.gunnumber, and the
 * UserInterface level-complete flags decide which mission is shown first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One component owns the home, store and mission screens; screen switches are done by toggling
/// scene objects, not by loading scenes.
/// </summary>
public class Menu_Manager : MonoBehaviour
{
	/// <summary>
	/// Swipe angle tolerance in degrees; a swipe within 30 degrees of an axis counts as that
	/// direction.
	/// </summary>
	private const float mAngleRange = 30;
	/// <summary>
	/// Minimum swipe length in screen pixels, so a tap or small drag is ignored.
	/// </summary>
	private const float mMinSwipeDist = 50.0f;
	/// <summary>
	/// Minimum swipe speed in pixels per second; for example a 200 px drag in 0.1 s gives 2000 px/s
	/// and passes.
	/// </summary>
	private const float mMinVelocity = 1600.0f;
	/// <summary>
	/// Highlighted versions of the home, store and mission tabs; each screen switch shows one of
	/// them and hides the other two.
	/// </summary>
	public Button home_Btn_Sel;
	public Button store_Btn_Sel;
	public Button mission_Btn_Sel;
	public GameObject bG_GO;
	public GameObject boss_GO;
	public GameObject msg_GO;
	public GameObject quit_GO;
	/// <summary>
	/// Parent of the six mission cards; it is shown only once the mission fill animation completes.
	/// </summary>
	public GameObject lvls_Detail;
	public GameObject lvl_1_Detail;
	public GameObject lvl_2_Detail;
	public GameObject lvl_3_Detail;
	public GameObject lvl_4_Detail;
	public GameObject lvl_5_Detail;
	public GameObject lvl_6_Detail;
	/// <summary>
	/// Store-only objects that LateUpdate reveals when the store fill reaches 1 and that the home
	/// switches hide again.
	/// </summary>
	public GameObject guns_Btn;
	public GameObject guns_Model_All;
	public GameObject gun1_Img_GO;
	public GameObject gun2_Img_GO;
	public GameObject gun3_Img_GO;
	public GameObject gun4_Img_GO;
	public GameObject gun5_Img_GO;
	public GameObject gun6_Img_GO;
	public GameObject panel_Go;
	/// <summary>
	/// The buy and select buttons are shown in pairs, one on and one off, according to whether the
	/// previewed gun is unlocked.
	/// </summary>
	public GameObject gun_Status_Buy;
	public GameObject gun_Status_Select;
	/// <summary>
	/// Page dots for missions 1 to 6; the swipe handlers light the dot matching level_Index.
	/// </summary>
	public GameObject dot1;
	public GameObject dot2;
	public GameObject dot3;
	public GameObject dot4;
	public GameObject dot5;
	public GameObject dot6;
	/// <summary>
	/// Hint hand on the mission screen; it is hidden once mission 2 has been reached, through the
	/// static handShow.
	/// </summary>
	public GameObject hand_Show;
	public Image bG_Image;
	public Image title_txt_Image;
	public Image mission_txt_Image;
	public Image store_txt;
	/// <summary>
	/// Price tags for guns 2 to 6, hidden when the matching unlockgun key is 1.
	/// </summary>
	public Image cash2;
	public Image cash5;
	public Image cash7;
	public Image cash10;
	public Image cash20;
	/// <summary>
	/// These statics are not tied to the scene object, so they keep their values when this menu is
	/// loaded again after a level; Start reads them to choose a screen.
	/// </summary>
	public static bool quit_Bool; 
	public static bool home_ScreenBool = true; 
	public static bool handShow = true;
	/// <summary>
	/// Start uses this flag to open the mission carousel directly instead of the home screen.
	/// </summary>
	public static bool mission_After; 
	public static bool missionSelectionBool; 
	public static bool gun_SelectionBool; 
	/// <summary>
	/// Set when the store or mission screen is requested and cleared by LateUpdate once the
	/// background fill reaches 1 and the screen is revealed.
	/// </summary>
	public static bool gun_bool_Msn; 
	public static bool mission_bool_Msn;
	/// <summary>
	/// The mission currently shown, 1 to 6, or 0 before the carousel has advanced for the first
	/// time.
	/// </summary>
	public static int level_Index;
	public Text AllText;
	public Text totalCAsh; 
	public Text unLockMsg;
	public AudioClip typingSound;
	public AudioClip swipeSound;
	public AudioClip buysuccessful;
	public AudioClip erroesound;
	public float letterPause; 						//Text writing speed.
	/// <summary>
	/// Cached from the mission card objects in Start; LateUpdate fades the current one in and the
	/// swipe handlers dim a neighbour.
	/// </summary>
	Image level_1_Image;
	Image level_2_Image;
	Image level_3_Image;
	Image level_4_Image;
	Image level_5_Image;
	Image level_6_Image;
	/// <summary>
	/// Stat bars in the store, set per gun as fill fractions from 0 to 1.
	/// </summary>
	Image damage_Img;
	Image fire_Rate_Image;
	Image Accuracy_Image;
	/// <summary>
	/// The swipe handlers set this to 1, 3 or 4; a swipe that matches no axis resets it to 0.
	/// </summary>
	int mMessageIndex;
	/// <summary>
	/// Index into message for the home typewriter. startwriting cycles it 1, 2, 3, 4, 5, 1, so
	/// entry 0 is not typed by that loop.
	/// </summary>
	int typemsgindex;
	/// <summary>
	/// Working copy of the saved cash during a purchase.
	/// </summary>
	int purchase;
	/// <summary>
	/// Unit axes used with the dot product to get a swipe's angle from horizontal and from
	/// vertical.
	/// </summary>
	readonly Vector2 mXAxis = new Vector2(1, 0);
	readonly Vector2 mYAxis = new Vector2(0, 1);
	/// <summary>
	/// Press position and time recorded on mouse down; they are used on release to measure swipe
	/// length and speed.
	/// </summary>
	Vector2 mStartPosition;
	float mSwipeStartTime;
	/// <summary>
	/// Labels indexed by mMessageIndex.
	/// </summary>
	readonly string[] mMessage = new string[] {
		string.Empty,
		"Swipe Left",
		"Swipe Right",
		"Swipe Top",
		"Swipe Bottom"
	};
	/// <summary>
	/// Shared scratch color: copy an image's color, change alpha, write it back, because a color is
	/// a value type.
	/// </summary>
	public static Color col;
	[HideInInspector]
	public Color zer_col;
	/// <summary>
	/// Texts typed on the home screen, chosen by typemsgindex.
	/// </summary>
	readonly string[] message = new string[] {
		string.Empty,
		"City Sniper Legend  3d . . .\n" +
				"Name: Jimmy Vegas " +
				"\nWanted For: Murder, Terrorism " +
				"\nLast Seen At: Evelyn Street",
		"City Sniper Legend  3d . . .\n" +
				"Name: John Shaw " +
				"\nWanted For: Smuggling, Human Trafficking " +
				"\nLast Seen At: Roseberry  Avenue",
		"City Sniper Legend  3d . . .\n" +
				"Name: Andre Wilson " +
				"\nWanted For: Mafia, Murders, Bomb Blast " +
				"\nLast Seen At: Cobra Tower",
		"City Sniper Legend  3d . . .\n" +
				"Name: Lorry Zane & Van Der Zyl " +
				"\nWanted For: Robbing " +
				"\nLast Seen At: Queens Avenue",
		"City Sniper Legend  3d . . .\n" +
				"Name: John Shaw " +
				"\nWanted For: Smuggling, Human Trafficking " +
				"\nLast Seen At: Roseberry  Avenue"
	};
	[HideInInspector]
	public static bool stopit = false;

	public AudioClip clickSound;
	/// <summary>
	/// Found by object name in Awake; these are the music and effects AudioSources, and the volume
	/// changes apply to them.
	/// </summary>
	GameObject camMusicAudio;
	GameObject camSoundAudio;
	[HideInInspector]
	public Image soundImage;
	[HideInInspector]
	public Image musicImage;
	[HideInInspector]
	public Sprite soundOnSprite;
	[HideInInspector]
	public Sprite soundOFfSprite;
	[HideInInspector]
	public Sprite musicOnSprite;
	[HideInInspector]
	public Sprite musicOffSprite;
    /// <summary>
    /// These mirror whether the saved volume is 0; the toggle handlers flip them and then save 0 or
    /// 1.
    /// </summary>
    private bool soundMuted ; 
    private bool musicMuted ;
	/// <summary>
	/// Start buttons and lock overlays for missions 2 to 6; mission 1 has no lock check in this
	/// class.
	/// </summary>
	public GameObject startM2;
	public GameObject startM3;
	public GameObject startM4;
	public GameObject startM5;
	public GameObject startM6;

	public GameObject lockM2;
	public GameObject lockM3;
	public GameObject lockM4;
	public GameObject lockM5;
	public GameObject lockM6;

	public GameObject leftArrow;
	public GameObject rightArrow;
	public int i;

	/// <summary>
	/// Awake runs before Start, so the volumes and sprites are in place before any screen logic
	/// runs. The objects named BG and BG_Sound must exist, or GetComponent is called on a null
	/// reference.
	/// </summary>
	void Awake(){
		camMusicAudio = GameObject.Find ("BG");
		camSoundAudio = GameObject.Find ("BG_Sound");

		// GetFloat returns 0 for a missing key, so "once" acts as a first-launch marker. On first
		// launch music is set to 0.3 and the marker to 0.5, and later launches keep whatever
		// volume the player chose.
		if (PlayerPrefs.GetFloat ("once") == 0) {
						PlayerPrefs.SetFloat ("music", 0.3f);
						PlayerPrefs.SetFloat ("once", 0.5f);
				}
		// Same first-launch pattern for the effects volume, with a default of 0.5.
		if (PlayerPrefs.GetFloat ("oncesound") == 0) {
			PlayerPrefs.SetFloat ("sound", 0.5f);
			PlayerPrefs.SetFloat ("oncesound", 0.5f);
		}
		camMusicAudio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		camSoundAudio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("sound");
		// A saved volume of 0 is muted. The toggle buttons flip these flags before applying the
		// change.
		if (PlayerPrefs.GetFloat ("music") == 0) {
						musicMuted = true;
				} else {
						musicMuted = false;
				}
		if (PlayerPrefs.GetFloat ("sound") == 0) {
			soundMuted = true;
		} else {
			soundMuted = false;
		}
		// The button sprites follow the applied volumes, so a saved 0 shows the off icon.
		if (camSoundAudio.GetComponent<AudioSource>().volume ==0) {
			soundImage.sprite = soundOFfSprite;
		} else {
			soundImage.sprite =soundOnSprite;
		}
		if(camMusicAudio.GetComponent<AudioSource>().volume==0) {
			musicImage.sprite =musicOffSprite;
		} else {
			musicImage.sprite =musicOnSprite;
		}

		}

	/// <summary>
	/// Rebuilds the screen that the static flags describe, which lets a level send the player back
	/// to home or straight to the mission list.
	/// </summary>
	void Start () 
	{
		// Restores normal time; with a time scale of 0, the WaitForSeconds calls in the typewriter
		// coroutines would never finish.
		Time.timeScale = 1;
		print ("Hoem_Screenvool" + home_ScreenBool);
		print ("mission_After" + mission_After);
		print ("missionSelectionBool" + missionSelectionBool);

		totalCAsh.text = PlayerPrefs.GetInt ("totalcash").ToString ();
		// The store stat bars are located by object name only when they were not assigned.
		if(damage_Img== null)
			damage_Img = GameObject.Find ("Dmg_BG").GetComponent <Image>();
		if(fire_Rate_Image == null)
			fire_Rate_Image = GameObject.Find ("Fire_BG").GetComponent<Image>();
		if(Accuracy_Image == null)
			Accuracy_Image = GameObject.Find ("Acurcy_BG").GetComponent<Image>();
		// First branch: plain home screen. Of the combinations tested here, home true with both
		// other flags false gives home, all three false gives only the title, and mission_After
		// alone opens the missions. Other combinations only cache images.
		if (home_ScreenBool && !mission_After && !missionSelectionBool)
		{
			print ("zxc");
			unLockMsg.gameObject.SetActive(false);
			gun_bool_Msn= false;
			mission_bool_Msn = false;
			bG_GO.SetActive(true);
			boss_GO.SetActive(true);
			msg_GO.SetActive(true);
			// Empties the background fill so the store or mission reveal in LateUpdate grows it
			// from 0.
			bG_Image.fillAmount = 0;
			store_txt.gameObject.SetActive(false);
			guns_Model_All.SetActive(false);
			panel_Go.SetActive(false);
			StartCoroutine(startwriting());
			guns_Btn.SetActive(false);
			panel_Go.SetActive(false);
			home_Btn_Sel.gameObject.SetActive(true);
			store_Btn_Sel.gameObject.SetActive(false);
			mission_Btn_Sel.gameObject.SetActive(false);
			dot1.SetActive(false);
			dot2.SetActive(false);
			dot3.SetActive(false);
			dot4.SetActive(false);
			dot5.SetActive(false);
			dot6.SetActive(false);
			mission_txt_Image.gameObject.SetActive(false);

			AdsManager.SharedObject ().ShowBanner ();
		}
		if (!missionSelectionBool && !mission_After && !home_ScreenBool) {
			print("asd");
			
			title_txt_Image.gameObject.SetActive(true);
			mission_txt_Image.gameObject.SetActive(false);
			lvl_1_Detail.SetActive(false);
			AdsManager.SharedObject().HideBanner();
			
		}
		// Cached before the mission branch below: that path sets mission_bool_Msn, and the first
		// LateUpdate then calls OnSwipeLeft, which writes to these images.
		level_1_Image = lvl_1_Detail.GetComponent<Image>();
		level_2_Image = lvl_2_Detail.GetComponent<Image>();
		level_3_Image = lvl_3_Detail.GetComponent<Image>();
		level_4_Image = lvl_4_Detail.GetComponent<Image>();
		level_5_Image = lvl_5_Detail.GetComponent<Image>();
		level_6_Image = lvl_6_Detail.GetComponent<Image>();

		// Returning from a level with mission_After set: missionBtnClick picks the mission from
		// the UserInterface flags, then the tab highlight and store objects are adjusted here.
		if (!missionSelectionBool && mission_After && !home_ScreenBool)
		{
			AdsManager.SharedObject().HideBanner();
			print ("qwe");
			missionBtnClick();
			home_Btn_Sel.gameObject.SetActive(false);
			store_Btn_Sel.gameObject.SetActive(false);
			mission_Btn_Sel.gameObject.SetActive(true);
			home_ScreenBool = false;
			gun_SelectionBool = false;
			guns_Model_All.SetActive(false);
			guns_Btn.SetActive(false);
			gun_Status_Buy.SetActive(false);
			gun_Status_Select.SetActive(false);
			panel_Go.SetActive(false);
			unLockMsg.gameObject.SetActive(true);
		}
		print ("q");
	}
	
	/// <summary>
	/// Clears the listeners added at runtime to the buy button. Each gun detail handler calls this
	/// before adding its own listener, so one tap buys only the gun currently previewed, not every
	/// gun viewed earlier.
	/// </summary>
	public void DestroyMe(){
		gun_Status_Buy.GetComponent<Button>().onClick.RemoveAllListeners ();
	}

	/// <summary>
	/// Codes b to f match unlockgun1 to unlockgun5 at prices 2000, 5000, 7000, 10000 and 20000. A
	/// code whose gun is already unlocked, or an unknown code, does nothing. For example, cash 6500
	/// and code "c" leaves 1500 saved, sets unlockgun2 to 1 and selects gun 2; with code "d" the
	/// same cash plays the error sound and the buy button stays.
	/// </summary>
	public void buyBTnclick(string gunCode){
		purchase = PlayerPrefs.GetInt ("totalcash");
		print ("gunCode : " + gunCode);
		if (gunCode == "b" && PlayerPrefs.GetInt ("unlockgun1") == 0) {
			if(purchase >= 2000)
			{
				purchase = purchase- 2000;
				// Cash and the unlock flag are saved together before the UI updates, so the
				// purchase persists across scenes.
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt ("unlockgun1",1);
				AllText.text = purchase.ToString();
				totalCAsh.text = purchase.ToString();
				gun_Status_Buy.SetActive(false);
				gun_Status_Select.SetActive(true);
				
				// Gun numbers run 0 to 5, where 0 is the starting gun; buying selects the gun
				// right away.
				GunHanddle.gunnumber = 1;
				print ("Gun 2 purchased");
				cash2.gameObject.SetActive(false);
				// Plays at the saved effects volume, so with sound off (0) it is silent.
				AudioSource.PlayClipAtPoint(buysuccessful , Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			} 
			else
			{
				print ("error");	
				errorbtnclick ();
				gun_Status_Buy.SetActive(true);
				gun_Status_Select.SetActive(false);
			}
		}
		if (gunCode == "c" && PlayerPrefs.GetInt ("unlockgun2") == 0) {
			
			if(purchase >= 5000)
			{
				purchase = purchase - 5000;
				PlayerPrefs.SetInt("totalcash", purchase);
				PlayerPrefs.SetInt ("unlockgun2",1);
				AllText.text = purchase.ToString();
				totalCAsh.text = purchase.ToString();
				gun_Status_Buy.SetActive(false);
				gun_Status_Select.SetActive(true);
				GunHanddle.gunnumber = 2;
				cash5.gameObject.SetActive(false);
				print ("Gun 1 purchased");
				AudioSource.PlayClipAtPoint(buysuccessful , Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			}  
			else
			{
				print ("error");	
				errorbtnclick ();
				gun_Status_Buy.SetActive(true);
				gun_Status_Select.SetActive(false);
			}
		}
		if (gunCode == "d" && PlayerPrefs.GetInt ("unlockgun3") == 0) {
			if(purchase >= 7000)
				
			{
				purchase = purchase - 7000;
				PlayerPrefs.SetInt("totalcash", purchase);
				PlayerPrefs.SetInt ("unlockgun3",1);
				AllText.text = purchase.ToString();
				totalCAsh.text = purchase.ToString();
				gun_Status_Buy.SetActive(false);
				gun_Status_Select.SetActive(true);
				GunHanddle.gunnumber = 3;
				print ("Gun 1 purchased");
				cash7.gameObject.SetActive(false);
				AudioSource.PlayClipAtPoint(buysuccessful , Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			}  
			else
			{
				print ("error");	
				errorbtnclick ();
				gun_Status_Buy.SetActive(true);
				gun_Status_Select.SetActive(false);
			}
		}
		
		
		if (gunCode == "e" && PlayerPrefs.GetInt ("unlockgun4") == 0) {
			
			if(purchase >= 10000)
				
			{
				purchase = purchase - 10000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt ("unlockgun4",1);
				AllText.text = purchase.ToString();
				totalCAsh.text = purchase.ToString();
				gun_Status_Buy.SetActive(false);
				gun_Status_Select.SetActive(true);
				GunHanddle.gunnumber = 4;
				cash10.gameObject.SetActive(false);
				AudioSource.PlayClipAtPoint(buysuccessful , Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
				print ("Gun 1 purchased");
			}  
			else
			{
				print ("error");	
				errorbtnclick ();
				gun_Status_Buy.SetActive(true);
				gun_Status_Select.SetActive(false);
			}
		}
		if (gunCode == "f" && PlayerPrefs.GetInt ("unlockgun5") == 0) {

			
			if(purchase >= 20000)
				
			{
				purchase = purchase- 20000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt ("unlockgun5",1);
				AllText.text = purchase.ToString();
				totalCAsh.text = purchase.ToString();
				gun_Status_Buy.SetActive(false);
				gun_Status_Select.SetActive(true);
				GunHanddle.gunnumber = 5;
				cash20.gameObject.SetActive(false);
				AudioSource.PlayClipAtPoint(buysuccessful , Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
				print ("Gun 1 purchased");
			}  
			else
			{
				print ("error");	
				errorbtnclick ();
				gun_Status_Buy.SetActive(true);
				gun_Status_Select.SetActive(false);
			}
		}
	}


	
	/// <summary>
	/// Shared failure feedback for purchases with too little cash.
	/// </summary>
	public void errorbtnclick()
	{
		AudioSource.PlayClipAtPoint (erroesound, Camera.main.transform.position ,PlayerPrefs.GetFloat("sound"));
	}
	/// <summary>
	/// Flips the music flag and saves 0 or 1; a first-run volume of 0.3 becomes 0 and then 1, never
	/// 0.3 again. The new value is applied to the music AudioSource at the end.
	/// </summary>
	public void musicbtnclick()
	{
		musicMuted=!musicMuted;

		AudioSource.PlayClipAtPoint (clickSound, camSoundAudio.transform.position, PlayerPrefs.GetFloat("sound"));
		if (musicMuted) {
			PlayerPrefs.SetFloat("music",0);
			if(PlayerPrefs.GetFloat("music")==0)
			{	
				musicImage.sprite = musicOffSprite;
			}

		} else if (!musicMuted) {
			PlayerPrefs.SetFloat("music",1);
			if(PlayerPrefs.GetFloat("music")==1)
			{	
				musicImage.sprite = musicOnSprite;
				
			}
			AudioSource.PlayClipAtPoint (clickSound, camSoundAudio.transform.position, PlayerPrefs.GetFloat("sound"));
		}
		// Applies the saved value to the playing music source so the change is heard immediately.
		camMusicAudio.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
					
	}
	/// <summary>
	/// Called through Invoke from sound_on_btn_click after soundMuted has already been flipped.
	/// The click sound plays only when turning sound on, at the new volume of 1.
	/// </summary>
	public void sounddel(){
		// Only 0 or 1 is saved, so a first-run 0.5 is not restored when sound is turned back on.
		if (soundMuted ) {
			PlayerPrefs.SetFloat("sound",0);
			if(PlayerPrefs.GetFloat("sound")==0)
			{	
				
				soundImage.sprite = soundOFfSprite;
			}
		} else if (!soundMuted) {
			PlayerPrefs.SetFloat("sound",1);
			if(PlayerPrefs.GetFloat("sound")==1)
			{	
				
				soundImage.sprite = soundOnSprite;
				
			}
			AudioSource.PlayClipAtPoint (clickSound, camSoundAudio.transform.position, PlayerPrefs.GetFloat("sound"));
		}
	}
	/// <summary>
	/// Flips now and applies after 0.1 s through Invoke; the call uses the method name as a string,
	/// so renaming sounddel breaks it without a compile error.
	/// </summary>
	public void sound_on_btn_click(){
		soundMuted=!soundMuted;
		Invoke("sounddel",0.1f);
	}
	
	/// <summary>
	/// Maps "1" to "6" to the scene names Level1 to Level6; any other string loads nothing.
	/// </summary>
	public void load_Level(string level)
	{
		if (level == "1") {
			
			Application.LoadLevel ("Level1");
			
		}
		if (level == "2") {
			
			Application.LoadLevel ("Level2");
			
		}
		
		if (level == "3") {
			
			Application.LoadLevel ("Level3");
			
		}
		if (level == "4") {
			Application.LoadLevel ("Level4");
			
		}
		if (level == "5") {
			
			Application.LoadLevel ("Level5");
			
		}
		if (level == "6") {
			
			Application.LoadLevel ("Level6");
			
		}
		
	}
	
	/// <summary>
	/// Toggles the quit confirmation panel. While quit_Bool is true, the home button and Escape do
	/// not switch screens.
	/// </summary>
	public void quitFunction()
	{
		AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		quit_Bool = !quit_Bool;
		
		if (quit_Bool)
		{

			quit_GO.SetActive(true);
		}
		else
		{

			quit_GO.SetActive(false);
		}
	}
	
	
	
	/// <summary>
	/// Returns to the home screen from the missions (first branch) or from the store (second
	/// branch, which also hides the store objects). When already home, or while the quit panel is
	/// open, it only hides the arrows, clears the unlock message and resets the title images.
	/// </summary>
	public void home_BtnClick()
	{
		AdsManager.SharedObject().ShowBanner();
		rightArrow.SetActive (false);
		leftArrow.SetActive (false);
		unLockMsg.text = string.Empty;
		
		if (!home_ScreenBool & !quit_Bool & !gun_SelectionBool)
		{
			AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			home_ScreenBool = true;
			missionSelectionBool = false;
			bG_GO.SetActive(true);
			boss_GO.SetActive(true);
			msg_GO.SetActive(true);
			bG_Image.fillAmount = 0;
			lvls_Detail.SetActive(false);
			// Stops the old typewriter loop first; startwriting restarts itself, so without this
			// two loops would type letters into the same text.
			StopAllCoroutines();
			StartCoroutine(startwriting());
			home_Btn_Sel.gameObject.SetActive(true);
			store_Btn_Sel.gameObject.SetActive(false);
			mission_Btn_Sel.gameObject.SetActive(false);
			dot1.SetActive(false);
			dot2.SetActive(false);
			dot3.SetActive(false);
			dot4.SetActive(false);
			dot5.SetActive(false);
			dot6.SetActive(false);
			
		} else if (!home_ScreenBool & !quit_Bool & gun_SelectionBool)
		{
			
			
			AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
			home_ScreenBool = true;
			missionSelectionBool = false;
			gun_SelectionBool = false;
			bG_GO.SetActive(true);
			boss_GO.SetActive(true);
			msg_GO.SetActive(true);
			guns_Model_All.SetActive(false);
			guns_Btn.SetActive(false);
			panel_Go.SetActive(false);
			bG_Image.fillAmount = 0;
			lvls_Detail.SetActive(false);
			StopAllCoroutines();
			StartCoroutine(startwriting());
			home_Btn_Sel.gameObject.SetActive(true);
			store_Btn_Sel.gameObject.SetActive(false);
			mission_Btn_Sel.gameObject.SetActive(false);
			dot1.SetActive(false);
			dot2.SetActive(false);
			dot3.SetActive(false);
			dot4.SetActive(false);
			dot5.SetActive(false);
			dot6.SetActive(false);
		}
		mission_txt_Image.gameObject.SetActive(false);
		title_txt_Image.gameObject.SetActive(true);
		store_txt.gameObject.SetActive(false);
		
		
		
		print ("home");
	}
	
	/// <summary>
	/// Plays the click sound, then shares a fixed title and page through SocialNetworks.ShareURL.
	/// </summary>
	public void shareBtnClick()
	{
		AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		SocialNetworks.ShareURL ("City Sniper Legend 3d:", "https://play.google.com/store/apps/details?id=com.example.city.sniper");
	}
	
	
	/// <summary>
	/// Opens a fixed page with Application.OpenURL after the click sound.
	/// </summary>
	public void more_BtnClick()
	{
		AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	/// <summary>
	/// Starting gun: it is always selectable, so the select button is shown and gun number 0 is
	/// set. No buy listener is added after DestroyMe, so the buy button does nothing for this gun.
	/// </summary>
	public void gun1detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		
		gun_Status_Buy.SetActive (false);
		gun_Status_Select.SetActive (true);
		gun1_Img_GO.SetActive (true);
		gun2_Img_GO.SetActive (false);
		gun3_Img_GO.SetActive (false);
		gun4_Img_GO.SetActive (false);
		gun5_Img_GO.SetActive (false);
		gun6_Img_GO.SetActive (false);
		GunHanddle.gunnumber = 0;
		damage_Img.fillAmount = 0.4f;
		fire_Rate_Image.fillAmount = 0.52f;
		Accuracy_Image.fillAmount = 0.4f;
		DestroyMe ();
		
	}
	/// <summary>
	/// Previews gun 2, which is unlocked by unlockgun1 and bought with code "b". If it is owned it
	/// becomes the selected gun; otherwise the buy button is shown.
	/// </summary>
	public void gun2detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		print ("gun2detailbtnclick");
		gun1_Img_GO.SetActive (false);
		gun2_Img_GO.SetActive (true);
		gun3_Img_GO.SetActive (false);
		gun4_Img_GO.SetActive (false);
		gun5_Img_GO.SetActive (false);
		gun6_Img_GO.SetActive (false);
		if (PlayerPrefs.GetInt ("unlockgun1") == 1) {
			GunHanddle.gunnumber = 1;     
			gun_Status_Buy.SetActive (false);
			gun_Status_Select.SetActive (true);
		} if (PlayerPrefs.GetInt ("unlockgun1") == 0) {
			gun_Status_Buy.SetActive (true);
			gun_Status_Select.SetActive (false);
		}
		damage_Img.fillAmount = 0.6f;
		fire_Rate_Image.fillAmount = 0.62f;
		Accuracy_Image.fillAmount = 0.58f;
		// Clearing before adding keeps exactly one runtime listener on the buy button.
		DestroyMe ();
		gun_Status_Buy.GetComponent<Button>().onClick.AddListener(
			() => 
			{// this is anonymous delegate
				buyBTnclick("b");
				
			});
		
		
	}

	/// <summary>
	/// Previews gun 3 (unlockgun2, code "c"), with the same own-or-buy pattern as gun 2.
	/// </summary>
	public void gun3detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		print ("gun3btnclick");
		
		gun1_Img_GO.SetActive (false);
		gun2_Img_GO.SetActive (false);
		gun3_Img_GO.SetActive (true);
		gun4_Img_GO.SetActive (false);
		gun5_Img_GO.SetActive (false);
		gun6_Img_GO.SetActive (false);
		damage_Img.fillAmount = 0.7f;
		fire_Rate_Image.fillAmount = 0.72f;
		Accuracy_Image.fillAmount = 0.65f;
		if (PlayerPrefs.GetInt ("unlockgun2") == 1) {
			GunHanddle.gunnumber = 2;
			gun_Status_Buy.SetActive (false);
			gun_Status_Select.SetActive (true);
		} if (PlayerPrefs.GetInt ("unlockgun2") == 0) {
			gun_Status_Buy.SetActive (true);
			gun_Status_Select.SetActive (false);
		}
		DestroyMe ();
		
		gun_Status_Buy.GetComponent<Button>().onClick.AddListener(
			() => 
			{// this is anonymous delegate
				
				buyBTnclick("c");
				
			});
		
		
	}

	/// <summary>
	/// Previews gun 4 (unlockgun3, code "d").
	/// </summary>
	public void gun4detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		gun1_Img_GO.SetActive (false);
		gun2_Img_GO.SetActive (false);
		gun3_Img_GO.SetActive (false);
		gun4_Img_GO.SetActive (true);
		gun5_Img_GO.SetActive (false);
		gun6_Img_GO.SetActive (false);
		damage_Img.fillAmount = 0.8f;
		fire_Rate_Image.fillAmount = 0.82f;
		Accuracy_Image.fillAmount = 0.7f;
		if (PlayerPrefs.GetInt ("unlockgun3") == 1) {
			GunHanddle.gunnumber = 3;
			gun_Status_Buy.SetActive (false);
			gun_Status_Select.SetActive (true);
		} if (PlayerPrefs.GetInt ("unlockgun3") == 0) {
			gun_Status_Buy.SetActive (true);
			gun_Status_Select.SetActive (false);
		}
		DestroyMe ();
		gun_Status_Buy.GetComponent<Button>().onClick.AddListener(
			() => 
			{// this is anonymous delegate
				
				buyBTnclick("d");
				
			});
		
	}

	/// <summary>
	/// Previews gun 5 (unlockgun4, code "e").
	/// </summary>
	public void gun5detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		gun1_Img_GO.SetActive (false);
		gun2_Img_GO.SetActive (false);
		gun3_Img_GO.SetActive (false);
		gun4_Img_GO.SetActive (false);
		gun5_Img_GO.SetActive (true);
		gun6_Img_GO.SetActive (false);
		damage_Img.fillAmount = 0.9f;
		fire_Rate_Image.fillAmount = 0.85f;
		Accuracy_Image.fillAmount = 0.89f;
		if (PlayerPrefs.GetInt ("unlockgun4") == 1) {
			GunHanddle.gunnumber = 4;
			gun_Status_Buy.SetActive (false);
			gun_Status_Select.SetActive (true);
		} if (PlayerPrefs.GetInt ("unlockgun4") == 0) {
			gun_Status_Buy.SetActive (true);
			gun_Status_Select.SetActive (false);
		}
		DestroyMe ();
		gun_Status_Buy.GetComponent<Button>().onClick.AddListener(
			() => 
			{// this is anonymous delegate
				
				buyBTnclick("e");
				
			});
		
	}

	/// <summary>
	/// Previews gun 6 (unlockgun5, code "f"), the highest stat bars.
	/// </summary>
	public void gun6detailbtnclick()
	{
		AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position,PlayerPrefs.GetFloat("sound"));
		
		gun1_Img_GO.SetActive (false);
		gun2_Img_GO.SetActive (false);
		gun3_Img_GO.SetActive (false);
		gun4_Img_GO.SetActive (false);
		gun5_Img_GO.SetActive (false);
		gun6_Img_GO.SetActive (true);
		damage_Img.fillAmount = 1;
		fire_Rate_Image.fillAmount = 0.85f;
		Accuracy_Image.fillAmount = 1;
		if (PlayerPrefs.GetInt ("unlockgun5") == 1) {
			GunHanddle.gunnumber = 5;
			gun_Status_Buy.SetActive (false);
			gun_Status_Select.SetActive (true);
		} if (PlayerPrefs.GetInt ("unlockgun5") == 0) {
			gun_Status_Buy.SetActive (true);
			gun_Status_Select.SetActive (false);
		}
		DestroyMe ();
		gun_Status_Buy.GetComponent<Button>().onClick.AddListener(
			() => 
			{// this is anonymous delegate
				
				buyBTnclick("f");
				
			});
		
	}
	
	/// <summary>
	/// Confirm button of the quit panel; Application.Quit has no effect inside the editor.
	/// </summary>
	public void Yes_Btn_Click()
	{
		Application.Quit();
	}
	
	/// <summary>
	/// Home typewriter loop: it clears the text, moves typemsgindex to the next entry (5 wraps to
	/// 1), types it, waits 10 s and starts a fresh copy of itself. The chain ends when
	/// home_ScreenBool is false on entry, or when StopAllCoroutines is called.
	/// </summary>
	IEnumerator startwriting()
	{
	

		print("startwriting");
		AllText.text = string.Empty;
		if (home_ScreenBool)
		{
			if (typemsgindex < 5)
				typemsgindex++;
			else
				typemsgindex = 1;
			StartCoroutine(TypeText());
			yield return new WaitForSeconds(10);
			StartCoroutine(startwriting());
			print("StartCoroutine(startwriting())");
		}
		yield return 0;
	}
	/// <summary>
	/// Appends one character every letterPause seconds. If home_ScreenBool turns false partway, the
	/// remaining letters are skipped without waiting, so the coroutine ends at once.
	/// </summary>
	IEnumerator TypeText()
	{
		foreach (char letter in message[typemsgindex].ToCharArray())
		{
			if (home_ScreenBool)
			{
				AllText.text += letter;
				yield return new WaitForSeconds(letterPause);
			}
		}
	}


	/// <summary>
	/// Escape (the Android back key) mirrors the home button when on the missions or the store, and
	/// toggles the quit panel when on the home screen. With the quit panel open away from home, it
	/// does nothing.
	/// </summary>
	void Update()	
	{
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!home_ScreenBool & !quit_Bool & !gun_SelectionBool) {
				rightArrow.SetActive (false);
				leftArrow.SetActive (false);
				AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position ,PlayerPrefs.GetFloat("sound"));
				home_ScreenBool = true;
				missionSelectionBool = false;
				bG_GO.SetActive (true);
				boss_GO.SetActive (true);
				msg_GO.SetActive (true);
				bG_Image.fillAmount = 0;
				lvls_Detail.SetActive (false);
				StopAllCoroutines ();
				StartCoroutine (startwriting ());
				mission_txt_Image.gameObject.SetActive (false);
				title_txt_Image.gameObject.SetActive (true);
				store_txt.gameObject.SetActive (false);
				home_Btn_Sel.gameObject.SetActive (true);
				store_Btn_Sel.gameObject.SetActive (false);
				mission_Btn_Sel.gameObject.SetActive (false);
				unLockMsg.gameObject.SetActive(false);
				dot1.SetActive (false);
				dot1.SetActive (false);
				dot2.SetActive (false);
				dot3.SetActive (false);
				dot4.SetActive (false);
				dot5.SetActive (false);
				dot6.SetActive (false);
				AdsManager.SharedObject ().ShowBanner ();
			} else if (!home_ScreenBool & !quit_Bool & gun_SelectionBool) {
				AdsManager.SharedObject ().ShowBanner ();
				rightArrow.SetActive (false);
				leftArrow.SetActive (false);
				AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position ,PlayerPrefs.GetFloat("sound"));
				mission_txt_Image.gameObject.SetActive (false);
				title_txt_Image.gameObject.SetActive (true);
				store_txt.gameObject.SetActive (false);
				home_ScreenBool = true;
				missionSelectionBool = false;
				gun_SelectionBool = false;
				bG_GO.SetActive (true);
				boss_GO.SetActive (true);
				msg_GO.SetActive (true);
				guns_Model_All.SetActive (false);
				guns_Btn.SetActive (false);
				panel_Go.SetActive (false);
				bG_Image.fillAmount = 0;
				lvls_Detail.SetActive (false);
				StopAllCoroutines ();
				StartCoroutine (startwriting ());
				home_Btn_Sel.gameObject.SetActive (true);
				store_Btn_Sel.gameObject.SetActive (false);
				mission_Btn_Sel.gameObject.SetActive (false);
				unLockMsg.gameObject.SetActive(false);
			} else if(home_ScreenBool & !quit_Bool)
			{
				rightArrow.SetActive (false);
				leftArrow.SetActive (false);
				
				quitFunction ();
				
			} else if(home_ScreenBool & quit_Bool)
			{
				rightArrow.SetActive (false);
				leftArrow.SetActive (false);
				quitFunction ();
			}
		}
	}
	
	/// <summary>
	/// Runs after Update each frame and does three jobs: it fades in the current mission card,
	/// recognizes swipes on the mission screen, and grows the background fill that reveals the
	/// store or the missions.
	/// </summary>
	void LateUpdate()
	{
		if (missionSelectionBool)
		{
			// Raises the shown card's alpha by 0.008 per frame while it is at most 1; starting
			// from 0.35 this takes 82 frames, about 1.4 s at 60 fps.
			if (level_Index == 1)
			{
				if (level_1_Image.color.a <= 1)
				{
					col = level_1_Image.color;
					col.a += 0.008f;
					
					level_1_Image.color = col;
				}
			}
			if (level_Index == 2)
			{
				if (level_2_Image.color.a <= 1)
				{
					col = level_2_Image.color;
					col.a += 0.008f;
					
					level_2_Image.color = col;
				}
			}
			if (level_Index == 3)
			{
				if (level_3_Image.color.a <= 1)
				{
					col = level_3_Image.color;
					col.a += 0.008f;
					level_3_Image.color = col;
				}
			}
			if (level_Index == 4)
			{
				if (level_4_Image.color.a <= 1)
				{
					col = level_4_Image.color;
					col.a += 0.008f;
					
					level_4_Image.color = col;
				}
			}
			if (level_Index == 5)
			{
				if (level_5_Image.color.a <= 1)
				{
					col = level_5_Image.color;
					col.a += 0.008f;
					
					level_5_Image.color = col;
				}
			}
			if (level_Index == 6)
			{
				if (level_6_Image.color.a <= 1)
				{
					col = level_6_Image.color;
					col.a += 0.008f;
					
					level_6_Image.color = col;
				}
			}
		}
		
		if (missionSelectionBool)
		{
			
			// On platforms that simulate the mouse from touches, a finger press also reaches these
			// mouse calls.
			if (Input.GetMouseButtonDown(0))
			{
				mStartPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				mSwipeStartTime = Time.time;
			}
			
			if (Input.GetMouseButtonUp(0))
			{
				float duration = Time.time - mSwipeStartTime;
				Vector2 endPosition = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
				Vector2 swipe = endPosition - mStartPosition;
				// Speed is length over time. If press and release fall in the same frame, the
				// duration is 0 and the speed is infinite, so only the distance check filters the
				// swipe.
				float velocity = swipe.magnitude / duration;
				if (velocity > mMinVelocity && swipe.magnitude > mMinSwipeDist)
					
				{
					// After normalizing, the dot product with a unit axis is the cosine of the
					// angle, and Acos gives 0 to 180 degrees. For example, a drag of (100, 20)
					// gives about 11.3 degrees from +X, which counts as a right swipe.
					swipe.Normalize();
					float angleOfSwipe = Vector2.Dot(swipe, mXAxis);
					angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
					if (angleOfSwipe < mAngleRange)
					{
						
						// A rightward swipe moves back to the previous mission, and a leftward
						// swipe moves on to the next.
						OnSwipeRight();
					}
					else if (180.0f - angleOfSwipe < mAngleRange)
					{
						
						OnSwipeLeft();
					}
					else
					{
						// The swipe is not horizontal enough, so it is tested against the vertical
						// axis; a diagonal that fits neither axis only resets mMessageIndex.
						angleOfSwipe = Vector2.Dot(swipe, mYAxis);
						angleOfSwipe = Mathf.Acos(angleOfSwipe) * Mathf.Rad2Deg;
						if (angleOfSwipe < mAngleRange)
						{
							OnSwipeTop();
						}
						else if (180.0f - angleOfSwipe < mAngleRange)
						{
							OnSwipeBottom();
						}
						else
						{
							mMessageIndex = 0;
						}
					}
				}
			}
		}
		
		// Each frame adds 0.04, so growing from 0 takes about 25 frames. Image.fillAmount is
		// clamped to 0 to 1, so repeated adds settle on exactly 1 and the equality checks below
		// fire.
		if (bG_Image.fillAmount != 1 || bG_Image.fillAmount != 0)
		{
			
			// Store reveal: once the fill is full, the flag is cleared and the store panel, gun
			// buttons and models appear.
			if (gun_bool_Msn && gun_SelectionBool)
			{
				bG_Image.fillAmount += 0.04f;
				
				if (bG_Image.fillAmount == 1)
				{
					gun_bool_Msn = false;
					panel_Go.SetActive(true);
					title_txt_Image.gameObject.SetActive(false);
					mission_txt_Image.gameObject.SetActive(false);
					store_txt.gameObject.SetActive(true);
					lvls_Detail.SetActive(false);
					guns_Btn.SetActive(true);
					guns_Model_All.SetActive(true);
					print ("HEre");
				}
			}
			// Mission reveal: OnSwipeLeft advances level_Index by one, so the default path goes
			// from 0 to mission 1, and after a level N completion it goes from N to mission N+1.
			if (mission_bool_Msn && missionSelectionBool)
			{
				bG_Image.fillAmount += 0.04f;
				
				if (bG_Image.fillAmount == 1)
				{
					mission_bool_Msn = false;
					title_txt_Image.gameObject.SetActive(false);
					mission_txt_Image.gameObject.SetActive(true);
					store_txt.gameObject.SetActive(false);
					OnSwipeLeft();
					lvls_Detail.SetActive(true);
				}
			}   
		}
		
	}
	
	/// <summary>
	/// Advances to the next mission, up to 6. It clears the UserInterface completion flags so that
	/// a later missionBtnClick takes the default path. For the new index it shows one card and one
	/// dot, checks the mission lock, sets the arrows (left hidden at 1, right hidden at 6) and dims
	/// the next card to 0.35 so it fades in when reached.
	/// </summary>
	public void OnSwipeLeft()
	{
		UserInterface.level1complete = false;
		UserInterface.level2complete = false;
		UserInterface.level3complete = false;
		UserInterface.level4complete = false;
		UserInterface.level5complete = false;
		UserInterface.level6complete = false;
		
		print("level_Index" + level_Index);
		if (level_Index < 6)
		{
			AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position  ,PlayerPrefs.GetFloat("sound"));

			level_Index += 1;
			if (level_Index == 1)
			{
				lvl_1_Detail.SetActive(true);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(true);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_2_Image.color;
				zer_col.a = 0.35f;
				level_2_Image.color = zer_col;
				col = level_4_Image.color;
				col.a += 0.005f;
				level_4_Image.color = col;
				unLockMsg.text = string.Empty;
				leftArrow.SetActive (false);
				rightArrow.SetActive (true);
			}
			if (level_Index == 2)
			{
				// handShow is static, so once mission 2 has been reached the hint hand stays
				// hidden for the rest of the session; missionBtnClick also checks it.
				handShow = false;
				if(!handShow){
					hand_Show.SetActive (false);
				}
				// A missing key reads as 0, so a mission counts as locked until its LevelNLock key
				// is saved as nonzero; locked missions hide the start button, show the lock and
				// show a message.
				if(PlayerPrefs.GetInt("Level2Lock")== 0)
				{
					startM2.SetActive(false);
					lockM2.SetActive(true);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM2.SetActive(true);
					lockM2.SetActive(false);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(true);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(true);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_3_Image.color;
				zer_col.a = 0.35f;
				level_3_Image.color = zer_col;
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
				
			}
			if (level_Index == 3)
			{
				if(PlayerPrefs.GetInt("Level3Lock")== 0)
				{
					startM3.SetActive(false);
					lockM3.SetActive(true);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM3.SetActive(true);
					lockM3.SetActive(false);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(true);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(true);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_4_Image.color;
				zer_col.a = 0.35f;
				level_4_Image.color = zer_col;
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
			}
			if (level_Index == 4)
			{
				if(PlayerPrefs.GetInt("Level4Lock")== 0)
				{
					startM4.SetActive(false);
					lockM4.SetActive(true);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM4.SetActive(true);
					lockM4.SetActive(false);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(true);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(true);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_5_Image.color;
				zer_col.a = 0.35f;
				level_5_Image.color = zer_col;
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
				
			}
			if (level_Index == 5)
			{
				if(PlayerPrefs.GetInt("Level5Lock")== 0)
				{
					startM5.SetActive(false);
					lockM5.SetActive(true);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM5.SetActive(true);
					lockM5.SetActive(false);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(true);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(true);
				dot6.SetActive(false);
				zer_col = level_6_Image.color;
				zer_col.a = 0.35f;
				level_6_Image.color = zer_col;
				rightArrow.SetActive (true);
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
				
			}
			if (level_Index == 6)
			{
				if(PlayerPrefs.GetInt("Level6Lock")== 0)
				{
					startM6.SetActive(false);
					lockM6.SetActive(true);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM6.SetActive(true);
					lockM6.SetActive(false);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(true);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(true);
				zer_col = level_5_Image.color;
				zer_col.a = 0.35f;
				level_5_Image.color = zer_col;
				rightArrow.SetActive (false);
				leftArrow.SetActive (true);

				
			}
		}
	}
	/// <summary>
	/// Moves to the previous mission (index - 1), stopping at mission 1.
	/// </summary>
	public void OnSwipeRight()
	{
		UserInterface.level1complete = false;
		UserInterface.level2complete = false;
		UserInterface.level3complete = false;
		UserInterface.level4complete = false;
		UserInterface.level5complete = false;
		UserInterface.level6complete = false;
		// At index 1 nothing changes apart from the cleared flags and this index, so right swipes
		// stop at the first mission.
		mMessageIndex = 1;
		print("level_Index" + level_Index);
		if (level_Index > 1)
		{
			AudioSource.PlayClipAtPoint (swipeSound, Camera.main.transform.position  ,PlayerPrefs.GetFloat("sound"));
			level_Index -= 1;
			if (level_Index == 1)
			{
				
				lvl_1_Detail.SetActive(true);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(true);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				unLockMsg.text = string.Empty;
				leftArrow.SetActive (false);
				rightArrow.SetActive (true);
			}
			if (level_Index == 2)
			{
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(true);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(true);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				// Dims the card to the left to 0.35, so it fades in again if the player keeps
				// moving back.
				zer_col = level_1_Image.color;
				zer_col.a = 0.35f;
				level_1_Image.color = zer_col;
				// Same saved lock check as in OnSwipeLeft; this path toggles only the start button
				// and the message.
				if(PlayerPrefs.GetInt("Level2Lock")== 0)
				{
					startM2.SetActive(false);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM2.SetActive(true);
					unLockMsg.text = string.Empty;
				}
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
			}
			if (level_Index == 3)
			{
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(true);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(true);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_2_Image.color;
				zer_col.a = 0.35f;
				level_2_Image.color = zer_col;
				if(PlayerPrefs.GetInt("Level3Lock")== 0)
				{
					startM3.SetActive(false);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM3.SetActive(true);
					unLockMsg.text = string.Empty;
				}
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
			}
			if (level_Index == 4)
			{
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(true);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(true);
				dot5.SetActive(false);
				dot6.SetActive(false);
				zer_col = level_3_Image.color;
				zer_col.a = 0.35f;
				level_3_Image.color = zer_col;
				if(PlayerPrefs.GetInt("Level4Lock")== 0)
				{
					startM4.SetActive(false);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM4.SetActive(true);
					unLockMsg.text = string.Empty;
				}
				leftArrow.SetActive (true);
				rightArrow.SetActive (true);
			}
			if (level_Index == 5)
			{
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(true);
				lvl_6_Detail.SetActive(false);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(true);
				dot6.SetActive(false);
				zer_col = level_4_Image.color;
				zer_col.a = 0.35f;
				level_4_Image.color = zer_col;
				if(PlayerPrefs.GetInt("Level5Lock")== 0)
				{
					startM5.SetActive(false);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM5.SetActive(true);
					unLockMsg.text = string.Empty;
				}
				rightArrow.SetActive (true);
				leftArrow.SetActive (true);
			}
			if (level_Index == 6)
			{
				if(PlayerPrefs.GetInt("Level6Lock")== 0)
				{
					startM6.SetActive(false);
					unLockMsg.text = "Complete previous mission to play this.";
				}
				else
				{
					startM6.SetActive(true);
					unLockMsg.text = string.Empty;
				}
				lvl_1_Detail.SetActive(false);
				lvl_2_Detail.SetActive(false);
				lvl_3_Detail.SetActive(false);
				lvl_4_Detail.SetActive(false);
				lvl_5_Detail.SetActive(false);
				lvl_6_Detail.SetActive(true);
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(true);
				rightArrow.SetActive (false);
				leftArrow.SetActive (true);
				
			}
		}
	}
	/// <summary>
	/// Vertical swipes only record mMessageIndex and do not change the mission.
	/// </summary>
	void OnSwipeTop()
	{
		
		mMessageIndex = 3;
	}
	void OnSwipeBottom()
	{
		mMessageIndex = 4;
	}
	
	/// <summary>
	/// Opens the store. It leaves the missions, hides the price tags of owned guns and sets
	/// gun_bool_Msn, so LateUpdate grows the background and then reveals the store panel. The buy
	/// or select button is set for the gun that is currently selected. When the store is already
	/// open, only the flags, message and arrows are reset.
	/// </summary>
	public void storeBtnClick()
	{
		mission_bool_Msn = false;
		missionSelectionBool = false;
		unLockMsg.text = string.Empty;
		leftArrow.SetActive (false);
		rightArrow.SetActive (false);

		if (!gun_SelectionBool) {
			AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position ,PlayerPrefs.GetFloat("sound"));
			if (PlayerPrefs.GetInt ("unlockgun1") == 1) {
				cash2.gameObject.SetActive (false);
			} if (PlayerPrefs.GetInt ("unlockgun2") == 1) {
				cash5.gameObject.SetActive (false);
			} if (PlayerPrefs.GetInt ("unlockgun3") == 1) {
				cash7.gameObject.SetActive (false);
			} if (PlayerPrefs.GetInt ("unlockgun4") == 1) {
				cash10.gameObject.SetActive (false);
			} if (PlayerPrefs.GetInt ("unlockgun5") == 1) {
				cash20.gameObject.SetActive (false);
			}
			
			
			// This starts the fill reveal; the store objects appear only in LateUpdate when the
			// fill reaches 1.
			gun_bool_Msn = true;
			
			
			lvls_Detail.SetActive(false);
			msg_GO.SetActive(false);
			home_ScreenBool = false;
			missionSelectionBool = false;
			gun_SelectionBool = true;
			// Gun 0 needs no unlock check, so the select button is always shown for it.
			if (GunHanddle.gunnumber == 0) {
				gun_Status_Buy.SetActive (false);
				gun_Status_Select.SetActive (true);
			}
			if (GunHanddle.gunnumber == 1) {
				if (PlayerPrefs.GetInt ("unlockgun1") == 1) {
					gun_Status_Buy.SetActive (false);
					gun_Status_Select.SetActive (true);
				} if (PlayerPrefs.GetInt ("unlockgun1") == 0) {
					gun_Status_Buy.SetActive (true);
					gun_Status_Select.SetActive (false);
				}
			}
			if (GunHanddle.gunnumber == 2) {
				if (PlayerPrefs.GetInt ("unlockgun2") == 1) {
					gun_Status_Buy.SetActive (false);
					gun_Status_Select.SetActive (true);
				} if (PlayerPrefs.GetInt ("unlockgun2") == 0) {
					gun_Status_Buy.SetActive (true);
					gun_Status_Select.SetActive (false);
				}
			}
			if (GunHanddle.gunnumber == 3) {
				if (PlayerPrefs.GetInt ("unlockgun3") == 1) {
					gun_Status_Buy.SetActive (false);
					gun_Status_Select.SetActive (true);
				} if (PlayerPrefs.GetInt ("unlockgun3") == 0) {
					gun_Status_Buy.SetActive (true);
					gun_Status_Select.SetActive (false);
				}
			}
			if (GunHanddle.gunnumber == 4) {
				if (PlayerPrefs.GetInt ("unlockgun4") == 1) {
					gun_Status_Buy.SetActive (false);
					gun_Status_Select.SetActive (true);
				} if (PlayerPrefs.GetInt ("unlockgun4") == 0) {
					gun_Status_Buy.SetActive (true);
					gun_Status_Select.SetActive (false);
				}
			}
			home_Btn_Sel.gameObject.SetActive(false);
			store_Btn_Sel.gameObject.SetActive(true);
			mission_Btn_Sel.gameObject.SetActive(false);
			dot1.SetActive(false);
			dot2.SetActive(false);
			dot3.SetActive(false);
			dot4.SetActive(false);
			dot5.SetActive(false);
			dot6.SetActive(false);
		}



		if (GunHanddle.gunnumber == 5) {
			if (PlayerPrefs.GetInt ("unlockgun5") == 1) {
				gun_Status_Buy.SetActive (false);
				gun_Status_Select.SetActive (true);
			} if (PlayerPrefs.GetInt ("unlockgun5") == 0) {
				gun_Status_Buy.SetActive (true);
				gun_Status_Select.SetActive (false);
			}
		}

	}
	
	/// <summary>
	/// Opens the mission carousel unless it is already open; in that case it only hides the banner,
	/// the home message and, if set, the hint hand. The first true UserInterface flag, checked from
	/// level 1 to 5, sets level_Index to that level, and the reveal's OnSwipeLeft then lands on the
	/// next mission, whose dot is lit here ahead of time.
	/// </summary>
	public void missionBtnClick()
	{
		AdsManager.SharedObject ().HideBanner ();
		msg_GO.SetActive (false);
		
		if(!handShow){
			hand_Show.SetActive (false);
		}
		// Only reacts when the carousel is not already active, so a repeated tap does not restart
		// the reveal.
		if (!missionSelectionBool)
		{
			missionSelectionBool = true;
			if (UserInterface.level1complete)
			{
				print("here 2");
				level_Index = 1;
				mission_bool_Msn = true;
				
				dot1.SetActive(false);
				dot2.SetActive(true);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				
			}
			else if (UserInterface.level2complete)
			{
				print("here level 2");
				level_Index = 2;
				mission_bool_Msn = true;
				
				
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(true);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				
			}

			else if (UserInterface.level3complete)
			{
				print("here level 2");
				level_Index = 3;
				mission_bool_Msn = true;
				
				
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(true);
				dot5.SetActive(false);
				dot6.SetActive(false);
				
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				
			}

			else if (UserInterface.level4complete)
			{
				print("here level 2");
				level_Index = 4;
				mission_bool_Msn = true;
				
				
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(true);
				dot6.SetActive(false);
				
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				
			}
			else if (UserInterface.level5complete)
			{
				print("here level 2");
				level_Index = 5;
				mission_bool_Msn = true;
				
				
				dot1.SetActive(false);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(true);
				
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				
			}
			
			else
			{
				
				// Default path with no completed level: a full reset to index 0, so the reveal
				// shows mission 1, and the home typewriter is stopped.
				dot1.SetActive(true);
				dot2.SetActive(false);
				dot3.SetActive(false);
				dot4.SetActive(false);
				dot5.SetActive(false);
				dot6.SetActive(false);
				
				unLockMsg.text = string.Empty;
				
				unLockMsg.gameObject.SetActive (true);
				
				
				
				AudioSource.PlayClipAtPoint (clickSound, Camera.main.transform.position, PlayerPrefs.GetFloat("sound"));
				
				
				mission_bool_Msn = true;
				panel_Go.SetActive (false);
				guns_Model_All.SetActive (false);
				guns_Btn.SetActive (false);
				
				msg_GO.SetActive (false);
				home_ScreenBool = false;
				missionSelectionBool = true;
				gun_SelectionBool = false;
				AllText.text = string.Empty;
				StopAllCoroutines();
				// Set to 1 so the next home-screen loop increments it and starts typing from entry
				// 2.
				typemsgindex = 1;
				level_Index = 0;
				home_Btn_Sel.gameObject.SetActive(false);
				store_Btn_Sel.gameObject.SetActive(false);
				mission_Btn_Sel.gameObject.SetActive(true);
				print("here");
			}
		}
	}
	

}
