/*
 * Runs the main menu scene, where a main menu, a gun shop and a mission map are three views of one
 * MonoBehaviour. The static flags gunselection and levelSelection pick the view: Start reads them
 * to decide what to show, and because they outlive scene loads, a return from a level lands on the
 * right view. Button handlers flip those flags and toggle scene objects, while Update maps Escape
 * to the step back for the current view and animates the map marker of the furthest unlocked
 * level. Cash, level locks, gun unlocks and volumes live in PlayerPrefs: a purchase subtracts from
 * "totalcash" and sets an "unlockgunN" key, which Start and the gun detail buttons read back. A
 * mission button flies the map camera along a path to a target and shows a briefing that TypeText
 * types letter by letter, and the play button then loads that mission's scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


/// <summary>
/// Each public object, image and clip is used without a null check, so all must be assigned in the
/// scene. obj1 is taken from firstCamera's iMove in Start, so the mission buttons depend on Start
/// having run first.
/// </summary>
public class menu : MonoBehaviour
{

	 
	   
	
	 
		/// <summary>
		/// Copy of the "totalcash" preference, refreshed only in Start and shown in highscroe.
		/// Purchasebtnclick writes the preference and the label directly, so this keeps the amount
		/// from the last Start.
		/// </summary>
		public static int totalMcash = 0;
	/// <summary>
	/// Shown only by mission6btnclick; the other mission handlers, the back handler and
	/// startbtnclick2 hide it again.
	/// </summary>
	public GameObject comingsoon;

		/// <summary>
		/// Hidden on the map and while the quit dialog is open; shown again by startbtnclick2 and
		/// when the quit dialog closes.
		/// </summary>
		public GameObject shopbtn;
	/// <summary>
	/// Picks the briefing text from missionNumber and starts the typewriter; any value outside 1 to
	/// 5 leaves the message empty, so nothing is typed.
	/// </summary>
	public void startwriting()
	{
		message = "";
		
		if (missionNumber == 1) 
		{
			message = message1;
			
		} 
		else if(missionNumber == 2)
		{
			message = message2;

		}
		else if(missionNumber == 3)
		{
			message = message3;
			
		}
		else if(missionNumber == 4)
		{
			message = message4;
			
		}
		else if(missionNumber == 5)
		{
			message = message5;
			
		}
		// The coroutine appends to AllText without clearing it, so AllText should be empty here.
		// If it is not, the typed text never equals message and the play button never appears.
		StartCoroutine (TypeText ());
		
	}

	/// <summary>
	/// Appends one letter of message every letterPause seconds. Letters are added only while
	/// missionDetailDialog is true, so closing the briefing mid-typing stops the output while the
	/// loop runs on to its end. The equality check after each letter is what clears animationRun,
	/// and Update needs that before Escape may leave the briefing.
	/// </summary>
	IEnumerator TypeText()
	{
		// ToCharArray takes a copy of the current message, so reassigning message later does not
		// change this run. An empty message gives no iterations at all.
		foreach (char letter in message.ToCharArray ()) 
		{
			if(missionDetailDialog)
			{
				
			AllText.text += letter;
			AudioSource.PlayClipAtPoint(typingSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));

				}
				// With message "GO", the text becomes "G" and then "GO". On the second step the
				// two match, so the play button shows and Escape works again.
				if(AllText.text == message)
			{
				animationRun = false;
				playbtn1.SetActive(true);
				}
			
			// Waits in scaled time. With letterPause 0.05, a 40-letter briefing takes about two
			// seconds, and the typing clip plays once per letter at the "sound" volume.
			yield return new WaitForSeconds (letterPause);
		}

	}

	/// <summary>
	/// Closes the in-app panel and hides the not-enough-cash text that Purchasebtnclick may have
	/// shown. Clearing inAppBool hands Escape back to the view handlers in Update.
	/// </summary>
	public void PlusBtnClickClose()
	{
		inAppGO.SetActive (false);
		inAppBool = false;
		
		HideCashMessage();
	}
	/// <summary>
	/// While inAppBool is set, Update sends Escape only to PlusBtnClickClose.
	/// </summary>
	public void PlusBtnClick()
	{
		inAppGO.SetActive (true);
		inAppBool = true;
	}
	/// <summary>
	/// Loads Level6 by name, independent of missionNumber.
	/// </summary>
	public void level6btnclick()
	{
		Application.LoadLevel ("Level6");
	}
	/// <summary>
	/// Uses the "sound" preference as volume, like every clip in this class; Purchasebtnclick calls
	/// it on each refused purchase.
	/// </summary>
	public void errorbtnclick()
	{
		AudioSource.PlayClipAtPoint(errorsound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
	}
	/// <summary>
	/// Hides the warning by making it fully transparent rather than deactivating it. Color is a
	/// struct, so it is copied, changed and assigned back.
	/// </summary>
	public void HideCashMessage()
	{
		var tempColor = notenoughmoney.color;
		tempColor.a = 0f;
		notenoughmoney.color = tempColor;
	}
	/// <summary>
	/// Same copy-and-assign step with alpha 1, making the warning visible.
	/// </summary>
	public void ShowCashMessage()
	{
		var tempColor = notenoughmoney.color;
		tempColor.a = 1f;
		notenoughmoney.color = tempColor;
	}
	/// <summary>
	/// Buys the gun chosen by the last gun detail button, keyed by GunHanddle.gunnumber 1 to 5 with
	/// prices 3000, 7000, 12000, 22000 and 35000. A gunnumber of 0, or any other value, matches no
	/// branch and does nothing. The branches are separate ifs, but none changes gunnumber, so at
	/// most one runs.
	/// </summary>
	public void Purchasebtnclick()
	{
		// The balance is read fresh from the preference, not from totalMcash, so an earlier
		// purchase in this session is already counted.
		purchase = PlayerPrefs.GetInt ("totalcash");
		if (GunHanddle.gunnumber == 1) 
		{
			// With 5000 saved and gunnumber 1, 5000 >= 3000, so 2000 is stored, unlockgun1 becomes
			// 1 and the label shows 2000. With 2500 saved, the else branch runs and nothing is
			// written.
			if (purchase >=3000) {

				purchase = purchase - 3000; 
				PlayerPrefs.SetInt ("totalcash",purchase);
				// The unlock key's index equals gunnumber. Start and gun2detailbtnclick read it
				// back to show the next button in place of the purchase button.
				PlayerPrefs.SetInt("unlockgun1",1);
				purchasebtn1.SetActive (false);
				nextbtn1.SetActive(true);
				highscroe.text = purchase.ToString ();
			// purchased follows the static store flag: it is shown when the shop was opened by
			// startbtnclickStore and hidden otherwise.
			if (store) 
			{
				purchased.SetActive (true);
			}
			else
			{
				purchased.SetActive (false);
			}
					
		    }
			else
			{
				// When the cash is too low, this plays the error clip, then opens the in-app panel
				// and shows the warning; PlusBtnClickClose hides both again.
				errorbtnclick();
				PlusBtnClick();
				ShowCashMessage();
			}
			
		}
		if (GunHanddle.gunnumber == 2)
		{

			// Same steps as the first branch, with price 7000 and key unlockgun2.
			if (purchase >= 7000) 
			{
				purchase = purchase - 7000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt("unlockgun2",1);
				
				purchasebtn2.SetActive (false);
				nextbtn2.SetActive(true);
				highscroe.text = purchase.ToString ();
				if (store) 
				{
					purchased.SetActive (true);
				}
				else
				{
					purchased.SetActive (false);
				}
			}
			else
			{
				errorbtnclick();
				PlusBtnClick();
				ShowCashMessage();
			}
			

		}
		if (GunHanddle.gunnumber == 3) 
		{

			// Price 12000, key unlockgun3.
			if (purchase >= 12000) {

				purchase = purchase - 12000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt("unlockgun3",1);
				
				purchasebtn3.SetActive (false);
				nextbtn3.SetActive(true);
				highscroe.text = purchase.ToString ();
			if (store) 
			{
				purchased.SetActive (true);
			}
			else
			{
				purchased.SetActive (false);
			}
			}
				else
			{
					errorbtnclick();
					PlusBtnClick();
					ShowCashMessage();
				}
			

			
		}
		if (GunHanddle.gunnumber == 4) 
		{

			// Price 22000, key unlockgun4.
			if (purchase >= 22000) 
			{
				purchase = purchase - 22000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt("unlockgun4",1);
				
				purchasebtn4.SetActive (false);
				nextbtn4.SetActive(true);
				highscroe.text = purchase.ToString ();
			}
			else
			{
				errorbtnclick();
				PlusBtnClick();
				ShowCashMessage();
			}
			

		}
		if (GunHanddle.gunnumber == 5) 
		{

			// Price 35000, key unlockgun5.
			if (purchase >= 35000) 
			{
				purchase = purchase - 35000;
				PlayerPrefs.SetInt("totalcash",purchase);
				PlayerPrefs.SetInt("unlockgun5",1);
				
				purchasebtn5.SetActive (false);
				nextbtn5.SetActive(true);
				highscroe.text = purchase.ToString ();
					if (store) 
				{
					purchased.SetActive (true);
				}
				else
				{
					purchased.SetActive (false);
					
				}
			}
			else
		{
				errorbtnclick();
				PlusBtnClick();
				ShowCashMessage();

		}

		
		}

	}



	// Use this for initialization
	void Start ()
	{


		// backtomenu calls Start again, so each step here rebuilds the whole view from the static
		// flags rather than assuming a fresh scene. timeScale is set to 1 so that the Invoke
		// delays and TypeText's WaitForSeconds, which run on scaled time, advance.
		Time.timeScale = 1;
		HideCashMessage ();
		inAppGO.SetActive (false);
		Loading.SetActive (false);
		// The map camera's Camera component starts disabled; only the level-selection paths below
		// enable it again.
		firstCamera.GetComponent<Camera>().enabled = (false);
			


		// True when the map is being re-entered, for example after a level scene loads this one
		// with levelSelection still set. Then the dialog flags are cleared, but the levelNcomplete
		// flags are kept so Update can open the next briefing; every other entry clears them.
		if (levelSelection && !gunselection) 
		{
			gunselection = false;
			settingDialog = false;
			missionDetailDialog = false;
			firstCamera.GetComponent<Camera>().enabled = (true);
		
		} else 
		{
			UserInterface.level1complete = false;
			UserInterface.level2complete = false;
			UserInterface.level3complete = false;
			UserInterface.level4complete = false;
			UserInterface.level5complete = false;
			UserInterface.level6complete = false;
		}
		// Marks the first gun as selected and, below, hides every purchase and next button. The
		// unlock checks further down turn the next buttons of owned guns back on.
		y1.SetActive (true);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		

		
		purchasebtn1.SetActive (false);
		purchasebtn2.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn4.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn4.SetActive (false);
		nextbtn5.SetActive (false);
		// Three views. The main menu shows when neither flag is set. The second test can pass only
		// when gunselection is set, giving the gun shop. The third branch takes the remaining
		// case, levelSelection alone, giving the map.
		if (!gunselection && !levelSelection) 
		{
			secondcamera.SetActive (false);
			// obj1 is cached on every path; the mission buttons move the camera through it.
			obj1 = firstCamera.GetComponent<iMove> ();
			// 65 is the map's normal field of view. Briefings narrow it to between 40 and 50, and
			// mission1Backbtnclick restores 65.
			firstCamera.GetComponent<Camera>().fieldOfView = 65;
			menuCamera.SetActive (true);
			menuButtonGm.SetActive (true);
			levelButtonGm.SetActive (false);
			firstCamera.SetActive (true);
			L1.SetActive (false);
			L2.SetActive (false);
			L3.SetActive (false);
			L4.SetActive (false);
			L5.SetActive (false);
			L6.SetActive (false);
			L7.SetActive (false);
			L8.SetActive (false);
			L9.SetActive (false);
			L10.SetActive (false);
			
				backToMenu.SetActive (false);
			shopManagerGm.SetActive (false);

			// GunHide reads gunselection, which is false on this path, so all six gun details are
			// hidden.
			GunHide ();
			
			title.SetActive (true);
			HideTargetGM ();
		}  
		else if(gunselection  || !levelSelection)   
		{
			secondcamera.SetActive (true);
		
			obj1 = firstCamera.GetComponent<iMove> ();
			
			
			
			firstCamera.GetComponent<Camera>().fieldOfView = 65;
			menuCamera.SetActive (false);
			menuButtonGm.SetActive (false);
			shopManagerGm.SetActive (true);
			title.SetActive (false);
			backToMenu.SetActive (true);
			
			// With gunselection set, GunHide leaves the first gun detail visible.
			GunHide ();
			
		}
		else if(!gunselection || levelSelection)
		{
			firstCamera.SetActive (true);
			obj1 = firstCamera.GetComponent<iMove> ();
			
			firstCamera.GetComponent<Camera>().fieldOfView = 65;
			menuCamera.SetActive (false);
			menuButtonGm.SetActive (false);
			title.SetActive (false);
			backToMenu.SetActive (true);
			
			GunHide ();
			// menustartbtn sets the same flags again and also plays the click clip and starts bg3.
			menustartbtn ();
			shopManagerGm.SetActive (false);
			ShowTargetGm ();
			secondcamera.SetActive (false);
			levelButtonGm.SetActive (true);
		}
		
		// All six markers are cleared before the lock checks pick one.
		level1rotatbool = false;
		level2rotatbool = false;
		level3rotatbool = false;
		level4rotatbool = false;
		level5rotatbool = false;
		level6rotatbool = false;
		
		
		// A gun whose unlock key is 1 shows its next button. A missing key reads as 0 and leaves
		// both of that gun's buttons hidden here.
		if(PlayerPrefs.GetInt ("unlockgun1") == 1)
		{
			purchasebtn1.SetActive (false);
			nextbtn1.SetActive(true);
			
		}
		if(PlayerPrefs.GetInt ("unlockgun2") == 1)
		{
			purchasebtn2.SetActive (false);
			nextbtn2.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("unlockgun3") == 1)
		{
			purchasebtn3.SetActive (false);
			nextbtn3.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("unlockgun4") == 1)
		{
			purchasebtn4.SetActive (false);
			nextbtn4.SetActive(true);
		}
		if(PlayerPrefs.GetInt ("unlockgun5") == 1)
		{
			purchasebtn5.SetActive (false);
			nextbtn5.SetActive(true);
		}
		purchase = 0;
		// The stat bars start at the first gun's values, the same ones gun1detailbtnclick sets.
		damagePower.fillAmount = 0.4f; 
		rofPower.fillAmount = 0.52f;
		aPower.fillAmount = 0.4f;
		totalMcash = PlayerPrefs.GetInt ("totalcash");
		highscroe.text = totalMcash.ToString();
		// The lock checks run in order, and each later match overrides the marker and indicators,
		// so the highest LevelNLock equal to 1 wins. For example, Level2Lock 1, Level3Lock 1 and
		// Level4Lock 0 end with level3rotatbool true, p2 and p3 active, and lock4 to lock6 active.
		// A missing Level2Lock reads as 0, which gives level 1.
		if(PlayerPrefs.GetInt ("Level2Lock") == 0)
		{
			level1rotatbool = true;
			level2rotatbool = false;
			level3rotatbool = false;
			level4rotatbool = false;
			level5rotatbool = false;
			level6rotatbool = false;
			p2.SetActive (false);
			lock2.SetActive (true);
			
			p3.SetActive (false);
			lock3.SetActive (true);
			
			p4.SetActive (false);
			lock4.SetActive (true);
			
			p5.SetActive (false);
			lock5.SetActive (true);
			
			p6.SetActive (false);
			lock6.SetActive (true);
			
		}
		if(PlayerPrefs.GetInt ("Level2Lock") == 1)
		{
			level1rotatbool = false;
			level2rotatbool = true;
			level3rotatbool = false;
			level4rotatbool = false;
			level5rotatbool = false;
			level6rotatbool = false;
			
			p2.SetActive (true);
			lock2.SetActive (false);
			
			p3.SetActive (false);
			lock3.SetActive (true);
			
			p4.SetActive (false);
			lock4.SetActive (true);
			
			p5.SetActive (false);
			lock5.SetActive (true);
			
			p6.SetActive (false);
			lock6.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("Level3Lock") == 1)
		{
			level1rotatbool = false;
			level2rotatbool = false;
			level3rotatbool = true;
			level4rotatbool = false;
			level5rotatbool = false;
			level6rotatbool = false;
			
			p2.SetActive (true);
			lock2.SetActive (false);
			
			p3.SetActive (true);
			lock3.SetActive (false);
			
			p4.SetActive (false);
			lock4.SetActive (true);
			
			p5.SetActive (false);
			lock5.SetActive (true);
			
			p6.SetActive (false);
			lock6.SetActive (true);
		}
		if(PlayerPrefs.GetInt ("Level4Lock") == 1)
		{
			level1rotatbool = false;
			level2rotatbool = false;
			level3rotatbool = false;
			level4rotatbool = true;
			level5rotatbool = false;
			level6rotatbool = false;
			
			p2.SetActive (true);
			lock2.SetActive (false);
			
			p3.SetActive (true);
			lock3.SetActive (false);
			
			p4.SetActive (true);
			lock4.SetActive (false);
			
			p5.SetActive (false);
			lock5.SetActive (true);
			
			p6.SetActive (false);
			lock6.SetActive (true);
			
			
		}
		if(PlayerPrefs.GetInt ("Level5Lock") == 1)
		{
			level1rotatbool = false;
			level2rotatbool = false;
			level3rotatbool = false;
			level4rotatbool = false;
			level5rotatbool = true;
			level6rotatbool = false;
			
			p2.SetActive (true);
			lock2.SetActive (false);
			
			p3.SetActive (true);
			lock3.SetActive (false);

			p4.SetActive (true);
			lock4.SetActive (false);
			
			p5.SetActive (true);
			lock5.SetActive (false);
			
			p6.SetActive (false);
			lock6.SetActive (true);
		}
		// Level6Lock 1 activates every p object, hides every lock and marks level 6.
		if(PlayerPrefs.GetInt ("Level6Lock") == 1)
		{
			level1rotatbool = false;
			level2rotatbool = false;
			level3rotatbool = false;
			level4rotatbool = false;
			level5rotatbool = false;
			level6rotatbool = true;
			
			p2.SetActive (true);
			lock2.SetActive (false);
			
			p3.SetActive (true);
			lock3.SetActive (false);
			
			p4.SetActive (true);
			lock4.SetActive (false);
			
			p5.SetActive (true);
			lock5.SetActive (false);
			
			p6.SetActive (true);
			lock6.SetActive (false);
		}
	}
	/// <summary>
	/// Hides all six briefing panels; Update schedules it two seconds after Escape leaves a
	/// briefing.
	/// </summary>
	public void AllDetailHide()
	{
		Mission1DetailGM.SetActive (false);
		Mission2DetailGM.SetActive (false);
		Mission3DetailGM.SetActive (false);
		Mission4DetailGM.SetActive (false);
		Mission5DetailGM.SetActive (false);
		Mission6DetailGM.SetActive (false);
	}
	
	/// <summary>
	/// Runs after every Update, so on the main menu any map entry or briefing panel shown during
	/// the frame is hidden again before rendering.
	/// </summary>
	public void LateUpdate()
	{
		if (!gunselection && !levelSelection) 
		{
			
			HideTargetGM ();
		}
	}
	/// <summary>
	/// A parameterless wrapper, so Invoke can call it by name after a delay; Update schedules it
	/// one second after Escape on the map.
	/// </summary>
	public void gunDelay()
	{
		
		startbtnclick2 ();
	}
	// Update is called once per frame
	void Update () 
	{

		// A finished level sets UserInterface.levelNcomplete; once back on the map, this opens the
		// next mission's briefing. The flag is cleared first so the briefing opens once, and the
		// 0.01 s Invoke moves the call to a later frame.
		if ( UserInterface.level1complete && levelSelection) 
		{
				HideTargetGM ();
			UserInterface.level1complete = false;
			Invoke("mission2btnclick",0.01f);
		}
		if ( UserInterface.level2complete && levelSelection)
		{
				HideTargetGM ();
			UserInterface.level2complete = false;
				
			Invoke("mission3btnclick",0.01f);
		}
		if ( UserInterface.level3complete && levelSelection) 
		{
				HideTargetGM ();
			UserInterface.level3complete = false;
			Invoke("mission4btnclick",0.01f);
		}
		if ( UserInterface.level4complete && levelSelection)
		{
				HideTargetGM ();
			UserInterface.level4complete = false;
			Invoke("mission5btnclick",0.01f);
		}
		if ( UserInterface.level5complete && levelSelection) 
		{
				HideTargetGM ();
			UserInterface.level5complete = false;
			// level5complete leads to mission6btnclick, which only shows comingsoon.
			Invoke("mission6btnclick",0.01f);
		}
		
		// The in-app panel takes Escape first when it is open. Otherwise the flag combination
		// picks one action: the main menu toggles the quit dialog, settings close, the gun shop
		// returns to the menu, the map opens the gun shop after one second, and an open briefing
		// closes only once typing is done.
		if (!inAppBool) 
		{
			
			if (!gunselection && !levelSelection && !settingDialog && !missionDetailDialog &&  Input.GetKeyDown (KeyCode.Escape))
			{
				ExitBtnClick ();
			}
			if (!gunselection && !levelSelection && settingDialog && !missionDetailDialog &&  Input.GetKeyDown (KeyCode.Escape))
			{
				settingclosebtnclick();
			}
			// KeyCode.Escape and the "escape" key name refer to the same key.
			if (gunselection && !levelSelection && !settingDialog && !missionDetailDialog &&  Input.GetKeyDown ("escape"))
			{
				backtomenu ();
				HideTargetGM();
			}
			if (!gunselection && levelSelection && !settingDialog && !missionDetailDialog &&  Input.GetKeyDown ("escape"))
			{
				Invoke("gunDelay",1f);
				
			}
			// animationRun stays true until TypeText has typed the whole message, so Escape cannot
			// leave a briefing mid-typing.
			if(!gunselection && levelSelection && !settingDialog && missionDetailDialog && !animationRun &&  Input.GetKeyDown(KeyCode.Escape))
			{
			
				// mission1Backbtnclick hides the panels and flies the camera back, and
				// AllDetailHide hides them once more two seconds later.
				mission1Backbtnclick();
				Invoke("AllDetailHide",2f);
			}
			
			
		}
		else
		{
			if(inAppBool && Input.GetKeyDown(KeyCode.Escape))
			{
				PlusBtnClickClose();
			}
		}

	

		// The flag that Start chose colors the map entries up to that level green and spins its
		// marker at 25 degrees per second; Time.deltaTime makes the speed independent of frame
		// rate. At 60 frames per second, each frame turns the marker about 0.42 degrees.
		if (level1rotatbool == true) {
			
			
			
			
			L1.GetComponent<Image>().color = Color.green ;
			L11.GetComponent<Image>().color = Color.green;
			
			level1rotat.GetComponent<Image>().color = Color.green;
			
			level1rotat.transform.Rotate(0,0,25*Time.deltaTime);
		}
		if (level2rotatbool == true) {
			
			L2.GetComponent<Image>().color = Color.green;
			L22.GetComponent<Image>().color = Color.green;
			
			level2rotat.GetComponent<Image>().color = Color.green;
			level1rotat.transform.Rotate(0,0,0);
			level2rotat.transform.Rotate(0,0,25*Time.deltaTime);
		}
		// Higher levels also recolor the earlier entries from level 2 upward; level 1's entries
		// are colored only by its own flag.
		if (level3rotatbool == true) {
			
			L2.GetComponent<Image>().color = Color.green;
			L22.GetComponent<Image>().color = Color.green;
			
			level2rotat.GetComponent<Image>().color = Color.green;
			
			L3.GetComponent<Image>().color = Color.green;
			L33.GetComponent<Image>().color = Color.green;
			
			level3rotat.GetComponent<Image>().color = Color.green;
			level1rotat.transform.Rotate(0,0,0);
			level2rotat.transform.Rotate(0,0,0);
			level3rotat.transform.Rotate(0,0,25*Time.deltaTime);
			
		}
		if (level4rotatbool == true) {
			
			L2.GetComponent<Image>().color = Color.green;
			L22.GetComponent<Image>().color = Color.green;
			
			level2rotat.GetComponent<Image>().color = Color.green;
			
			L3.GetComponent<Image>().color = Color.green;
			L33.GetComponent<Image>().color = Color.green;
			
			level3rotat.GetComponent<Image>().color = Color.green;
			
			L4.GetComponent<Image>().color = Color.green;
			L44.GetComponent<Image>().color = Color.green;
			
			level4rotat.GetComponent<Image>().color = Color.green;
			level1rotat.transform.Rotate(0,0,0);
			level2rotat.transform.Rotate(0,0,0);
			level3rotat.transform.Rotate(0,0,0);
			level4rotat.transform.Rotate(0,0,25*Time.deltaTime);
			
		}
		if (level5rotatbool == true) {
			
			L2.GetComponent<Image>().color = Color.green;
			L22.GetComponent<Image>().color = Color.green;
			
			level2rotat.GetComponent<Image>().color = Color.green;
			
			L3.GetComponent<Image>().color = Color.green;
			L33.GetComponent<Image>().color = Color.green;
			
			level3rotat.GetComponent<Image>().color = Color.green;
			
			L4.GetComponent<Image>().color = Color.green;
			L44.GetComponent<Image>().color = Color.green;
			
			level4rotat.GetComponent<Image>().color = Color.green;
			
			L5.GetComponent<Image>().color = Color.green;
			L55.GetComponent<Image>().color = Color.green;
			
			level5rotat.GetComponent<Image>().color = Color.green;
			level1rotat.transform.Rotate(0,0,0);
			level2rotat.transform.Rotate(0,0,0);
			level3rotat.transform.Rotate(0,0,0);
			level4rotat.transform.Rotate(0,0,0);
			level5rotat.transform.Rotate(0,0,25*Time.deltaTime);
			
			
		}
		if (level6rotatbool == true) {
			
			L2.GetComponent<Image>().color = Color.green;
			L22.GetComponent<Image>().color = Color.green;
			
			level2rotat.GetComponent<Image>().color = Color.green;
			
			L3.GetComponent<Image>().color = Color.green;
			L33.GetComponent<Image>().color = Color.green;
			
			level3rotat.GetComponent<Image>().color = Color.green;
			
			L4.GetComponent<Image>().color = Color.green;
			L44.GetComponent<Image>().color = Color.green;
			
			level4rotat.GetComponent<Image>().color = Color.green;
			
			L5.GetComponent<Image>().color = Color.green;
			L55.GetComponent<Image>().color = Color.green;
			
			level5rotat.GetComponent<Image>().color = Color.green;
			
			L6.GetComponent<Image>().color = Color.green;
			L66.GetComponent<Image>().color = Color.green;
			
			level6rotat.GetComponent<Image>().color = Color.green;
			level1rotat.transform.Rotate(0,0,0);
			level2rotat.transform.Rotate(0,0,0);
			level3rotat.transform.Rotate(0,0,0);
			level4rotat.transform.Rotate(0,0,0);
			level5rotat.transform.Rotate(0,0,0);
			level6rotat.transform.Rotate(0,0,25*Time.deltaTime);
			
		}
	}
	/// <summary>
	/// Start's lock checks leave at most one of these set; Update reads them every frame.
	/// </summary>
	public bool level1rotatbool;
	public bool level2rotatbool;
	public bool level3rotatbool;
	public bool level4rotatbool;
	public bool level5rotatbool;
	public bool level6rotatbool;
	/// <summary>
	/// Markers recolored and rotated by Update for the level whose flag is set.
	/// </summary>
	public GameObject level1rotat;
	public GameObject level2rotat;
	public GameObject level3rotat;
	public GameObject level4rotat;
	public GameObject level5rotat;
	public GameObject level6rotat;
	/// <summary>
	/// A second image per level, colored green together with L1 to L6 in Update.
	/// </summary>
	public GameObject L11;
	public GameObject L22;
	public GameObject L33;
	public GameObject L44;
	public GameObject L55;
	public GameObject L66;
	/// <summary>
	/// Start toggles p2 to p6 and lock2 to lock6 in pairs, so for each level exactly one of the
	/// pair is active.
	/// </summary>
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;
	public GameObject p5;
	public GameObject p6;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	/// <summary>
	/// Active in the gun shop and inactive on the menu and the map.
	/// </summary>
	public GameObject secondcamera;
	/// <summary>
	/// purchasebtnN and nextbtnN belong to gunnumber N. For each N, at most one of the two is
	/// shown, chosen from unlockgunN.
	/// </summary>
	public GameObject purchasebtn1;
	public GameObject purchasebtn2;
	public GameObject purchasebtn3;
	/// <summary>
	/// Shown or hidden according to store by startbtnclickStore, startbtnclick and the purchase
	/// branches.
	/// </summary>
	public GameObject purchased;
	public GameObject purchasebtn4;
	public GameObject purchasebtn5;
	/// <summary>
	/// Next button for gunnumber 0, which has no price and no unlock key.
	/// </summary>
	public GameObject nextbtn0;
	public GameObject nextbtn1;
	public GameObject nextbtn2;
	public GameObject nextbtn3;
	public GameObject nextbtn4;
	public GameObject nextbtn5;
	/// <summary>
	/// Shown by the play buttons just before a scene load; Start hides it.
	/// </summary>
	public GameObject Loading;
	/// <summary>
	/// Opens the gun shop in store mode. store is set before the two store tests, so only the
	/// second applies and purchased is shown.
	/// </summary>
	public void startbtnclickStore()
	{
		gunselection = true;
		store = true;
		title.SetActive (false);
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		menuButtonGm.SetActive (false);
		secondcamera.SetActive (true);
		shopManagerGm.SetActive (true);
		gun1Detail.SetActive (true);
		if (!store) 
		{
		nextbtn0.SetActive (true);
			purchased.SetActive (false);
		}
		if (store) 
		{
			purchased.SetActive (true);
		}
		
		y1.SetActive (true);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		menuCamera.SetActive (false);
		HideTargetGM ();	
	}
	
	/// <summary>
	/// Opens the gun shop in normal mode and pauses bg3. With store false, purchased is hidden here
	/// and after each purchase.
	/// </summary>
	public void startbtnclick()
	{


		gunselection = true;
		store = false;
		title.SetActive (false);
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		menuButtonGm.SetActive (false);
		secondcamera.SetActive (true);
		shopManagerGm.SetActive (true);
		gun1Detail.SetActive (true);
		if (!store) 
		{
			nextbtn0.SetActive (true);
			purchased.SetActive (false);
		}
		if (store) 
		{
			purchased.SetActive (true);
		}
		
		// y1 is not touched here, so it keeps whatever state Start or the last gun detail button
		// left.
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		menuCamera.SetActive (false);
		HideTargetGM ();
		bg3.Pause ();
	}
	/// <summary>
	/// Switches from the map to the gun shop; Escape on the map reaches it through gunDelay. It
	/// resets the selection to gunnumber 0 and hides the other gun details and every purchase and
	/// next button except nextbtn0, so Purchasebtnclick does nothing until another gun is chosen.
	/// </summary>
	public void startbtnclick2()
	{
		comingsoon.SetActive (false);
		bg3.Pause ();
		shopbtn.SetActive (true);
		GunHanddle.gunnumber = 0;
		nextbtn0.SetActive (true);
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		firstCamera.GetComponent<Camera>().enabled = (false);
		gunselection = true;
		levelSelection = false;
		menuButtonGm.SetActive (false);
		secondcamera.SetActive (true);
		shopManagerGm.SetActive (true);
		menuCamera.SetActive (false);
		// gunselection and levelSelection were just assigned, so both of these tests always pass.
		if (gunselection) {
			gun1Detail.SetActive (true);
			y1.SetActive (true);
		} 
		if (!levelSelection)
		{
			gun2Detail.SetActive (false);
			gun3Detail.SetActive (false);
			gun4Detail.SetActive (false);
			gun5Detail.SetActive (false);
			gun6Detail.SetActive (false);
			y2.SetActive (false);
			y3.SetActive (false);
			y4.SetActive (false);
			y5.SetActive (false);
			y6.SetActive (false);
			purchasebtn1.SetActive (false);
			purchasebtn2.SetActive (false);
			purchasebtn3.SetActive (false);
			purchasebtn4.SetActive (false);
			purchasebtn5.SetActive (false);
			nextbtn1.SetActive (false);
			nextbtn2.SetActive (false);
			nextbtn3.SetActive (false);
			nextbtn4.SetActive (false);
			nextbtn5.SetActive (false);
		}
		HideTargetGM ();
	}
	/// <summary>
	/// Selects gunnumber 0, which needs no purchase: only nextbtn0 is shown, and the bars read 0.4,
	/// 0.52 and 0.4.
	/// </summary>
	public void gun1detailbtnclick()
	{
		y1.SetActive (true);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		
		damagePower.fillAmount = 0.4f; 
		rofPower.fillAmount = 0.52f;
		aPower.fillAmount = 0.4f;
		GunHanddle.gunnumber = 0;
		gun1Detail.SetActive (true);
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (false);

		nextbtn0.SetActive (true);
		purchasebtn1.SetActive (false);
		purchasebtn2.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn4.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn4.SetActive (false);
		nextbtn5.SetActive (false);

	
	}
	/// <summary>
	/// The detail buttons sit one step ahead of gunnumber: the second button selects gunnumber 1
	/// and reads unlockgun1. A stored 1 shows nextbtn1, and a 0 or missing key shows purchasebtn1.
	/// Any other value leaves both as they were, while all the other buttons are hidden.
	/// </summary>
	public void gun2detailbtnclick()
	{
		y1.SetActive (false);
		y2.SetActive (true);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		if (PlayerPrefs.GetInt ("unlockgun1") == 1) 
		{
			purchasebtn1.SetActive (false);
			nextbtn1.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("unlockgun1") == 0)
		{
			
			purchasebtn1.SetActive (true);
			nextbtn1.SetActive(false);
		}
		nextbtn0.SetActive (false);

		purchasebtn2.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn4.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn4.SetActive (false);
		nextbtn5.SetActive (false);

		// The bars are image fill amounts between 0 and 1; this gun shows 0.6, 0.62 and 0.5.
		damagePower.fillAmount = 0.6f; 
		rofPower.fillAmount = 0.62f;
		aPower.fillAmount = 0.5f;
		// Purchasebtnclick reads this value to choose the price, 3000 here.
		GunHanddle.gunnumber = 1;
		gun1Detail.SetActive (false);
		gun2Detail.SetActive (true);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (false);
		
	}
	/// <summary>
	/// Third button: gunnumber 2, key unlockgun2, price 7000, bars 0.7, 0.7 and 0.6.
	/// </summary>
	public void gun3detailbtnclick()
	{
		y1.SetActive (false);
		y2.SetActive (false);
		y3.SetActive (true);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (false);
		
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		if (PlayerPrefs.GetInt ("unlockgun2") == 1) 
		{
			purchasebtn2.SetActive (false);
			nextbtn2.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("unlockgun2") == 0)
		{
			
			purchasebtn2.SetActive (true);
			nextbtn2.SetActive(false);
		}
		nextbtn0.SetActive (false);
		purchasebtn1.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn4.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn4.SetActive (false);
		nextbtn5.SetActive (false);

		damagePower.fillAmount = 0.7f; 
		rofPower.fillAmount = 0.7f;
		aPower.fillAmount = 0.6f;
		GunHanddle.gunnumber = 2;
		gun1Detail.SetActive (false);
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (true);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (false);
	}
	/// <summary>
	/// Fourth button: gunnumber 3, key unlockgun3, price 12000.
	/// </summary>
	public void gun4detailbtnclick()
	{
		y1.SetActive (false);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (true);
		y5.SetActive (false);
		y6.SetActive (false);
		
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		if (PlayerPrefs.GetInt ("unlockgun3") == 1) 
		{
			purchasebtn3.SetActive (false);
			nextbtn3.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("unlockgun3") == 0)
		{
			
			purchasebtn3.SetActive (true);
			nextbtn3.SetActive (false);
		}
		nextbtn0.SetActive (false);
		purchasebtn1.SetActive (false);
		purchasebtn2.SetActive (false);
		purchasebtn4.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn4.SetActive (false);
		nextbtn5.SetActive (false);

		damagePower.fillAmount = 0.8f; 
		rofPower.fillAmount = 0.85f;
		aPower.fillAmount = 0.66f;
		GunHanddle.gunnumber = 3;
		gun1Detail.SetActive (false);
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (true);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (false);
		
	}
	/// <summary>
	/// Fifth button: gunnumber 4, key unlockgun4, price 22000.
	/// </summary>
	public void gun5detailbtnclick()
	{
		y1.SetActive (false);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (true);
		y6.SetActive (false);
		
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		if (PlayerPrefs.GetInt ("unlockgun4") == 1) 
		{
			purchasebtn4.SetActive (false);
			nextbtn4.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("unlockgun4") == 0)
		{
			
			purchasebtn4.SetActive (true);
			nextbtn4.SetActive (false);
		}
		nextbtn0.SetActive (false);
		purchasebtn1.SetActive (false);
		purchasebtn2.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn5.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn5.SetActive (false);

		damagePower.fillAmount = 0.9f; 
		rofPower.fillAmount = 0.9f;
		
		aPower.fillAmount = 0.86f;
		GunHanddle.gunnumber = 4;

		gun1Detail.SetActive (false);
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (true);
		gun6Detail.SetActive (false);

	}
	/// <summary>
	/// Sixth button: gunnumber 5, key unlockgun5, price 35000, with the highest bar values.
	/// </summary>
	public void gun6detailbtnclick()
	{
		y1.SetActive (false);
		y2.SetActive (false);
		y3.SetActive (false);
		y4.SetActive (false);
		y5.SetActive (false);
		y6.SetActive (true);
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		if (PlayerPrefs.GetInt ("unlockgun5") == 1) 
		{
			purchasebtn5.SetActive (false);
			nextbtn5.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("unlockgun5") == 0)
		{
			
			purchasebtn5.SetActive (true);
			nextbtn5.SetActive (false);
		}
		nextbtn0.SetActive (false);
		purchasebtn1.SetActive (false);
		purchasebtn2.SetActive (false);
		purchasebtn3.SetActive (false);
		purchasebtn4.SetActive (false);
		nextbtn1.SetActive (false);
		nextbtn2.SetActive (false);
		nextbtn3.SetActive (false);
		nextbtn4.SetActive (false);

		
		
		damagePower.fillAmount = 0.92f; 
		rofPower.fillAmount = 0.89f;
		aPower.fillAmount = 0.95f;
		GunHanddle.gunnumber = 5;

		
		gun1Detail.SetActive (false);
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (true);

	}
	
	public GameObject L1;
	public GameObject L2;
	public GameObject L3;
	public GameObject L4;
	public GameObject L5;
	public GameObject L6;
	public GameObject L7;
	public GameObject L8;
	public GameObject L9;
	public GameObject L10;
	public GameObject backToMenu;
	public GameObject quitGO;
	public GameObject yesGO;
	public GameObject noGO;
	public GameObject settingGO;
	/// <summary>
	/// The mission buttons assign these to the camera's iMove; mission1Backbtnclick uses
	/// Target1PathBack for every return.
	/// </summary>
	public PathManager Target1Path;
	public PathManager Target1PathBack;
	public PathManager Target2Path;
	public PathManager Target3Path;
	public PathManager Target4Path;
	public PathManager Target5Path;
	public PathManager Target6Path;
	/// <summary>
	/// The same component as firstCamera's iMove, cached in Start.
	/// </summary>
	public iMove obj1;
	/// <summary>
	/// Looked up by name on each mission button and handed to SmoothCameraFollow as its target.
	/// </summary>
	public Transform enemyTransform;
	private RaycastHit hit;
	/// <summary>
	/// musicBar and soundBar mirror the "music" and "sound" preferences; the volume buttons step
	/// them.
	/// </summary>
	public Image musicBar;
	public Image soundBar;
	public Image damagePower;
	public Image rofPower;
	public Image aPower; 
	
	public AudioClip click;
	public AudioClip errorsound;
	public AudioClip whooshSound;
	/// <summary>
	/// cam and cam3 carry the music sources and cam2 the sound source; cam's position is also where
	/// most clips are played.
	/// </summary>
	public GameObject cam;
	public GameObject cam2;
	public GameObject cam3;
	public int i;
	/// <summary>
	/// Working balance for Purchasebtnclick; Start resets it to 0.
	/// </summary>
	public int purchase;
	/// <summary>
	/// Cash label, set from the preference in Start and after each purchase.
	/// </summary>
	public Text highscroe;
	/// <summary>
	/// Applies the stored volumes before Start runs. PlayerPrefs.GetFloat returns 0 for a missing
	/// key, so on a first run music and sound start at zero with the off icons shown. It also keeps
	/// the screen awake and caches BG3's audio source as bg3 for the later pause and play calls.
	/// </summary>
	private void Awake ()
	{
		
		
		cam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		cam3.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		musicBar.fillAmount = PlayerPrefs.GetFloat ("music");
		cam2.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("sound");
		soundBar.fillAmount = PlayerPrefs.GetFloat ("sound");
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		// The icon pair is chosen from the volume just applied, so exactly one of musicon and
		// musicoff is active.
		if (cam.GetComponent<AudioSource>().volume == 0) {
			musicon.SetActive (false);
			musicoff.SetActive (true);
		} else {
			musicon.SetActive (true);
			musicoff.SetActive (false);
		}
		if (cam2.GetComponent<AudioSource>().volume == 0) {
			soundon.SetActive (false);
			soundoff.SetActive (true);
		} else {
			soundon.SetActive (true);
			soundoff.SetActive (false);
		}
		// GameObject.Find returns only active objects, so BG and BG3 must be active in the scene
		// when Awake runs.
		GameObject.Find ("BG").GetComponent<AudioSource> ().enabled = true;
		bg3 = GameObject.Find ("BG3").GetComponent<AudioSource> ();
		bg3.enabled = true;
		
	}
	
	public GameObject gun1Detail;
	public GameObject gun2Detail;
	public GameObject gun3Detail;
	public GameObject gun4Detail;
	public GameObject gun5Detail;
	public GameObject gun6Detail;
	
	/// <summary>
	/// Always hides gun details two to six, and hides the first unless gunselection is set, so the
	/// shop opens on the first gun.
	/// </summary>
	public void GunHide()
	{
		if (!gunselection) 
		{
			gun1Detail.SetActive (false);
		}
		else
		{
			gun1Detail.SetActive(true);
		}
		gun2Detail.SetActive (false);
		gun3Detail.SetActive (false);
		gun4Detail.SetActive (false);
		gun5Detail.SetActive (false);
		gun6Detail.SetActive (false);
	}
	/// <summary>
	/// Enters the map view. It sets levelSelection and clears gunselection, so a later Start
	/// rebuilds the map; it also enables the map camera, shows the map entries and starts bg3.
	/// </summary>
	public void menustartbtn()
	{
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		shopbtn.SetActive (false);
		bg3.Play ();
		firstCamera.GetComponent<Camera>().enabled = (true);
		gunselection = false;
		levelSelection = true;
		menuCamera.SetActive (false);
		shopManagerGm.SetActive (false);
		ShowTargetGm ();
		secondcamera.SetActive (false);
		menuButtonGm.SetActive (false);
		levelButtonGm.SetActive (true);
		firstCamera.SetActive (true);
	}
	/// <summary>
	/// Steps the bar by 0.071, about one fourteenth, but only while the fill is at most 0.929. From
	/// 0, fourteen presses reach about 0.994 and the next press adds nothing. The bar value is
	/// stored as "music" and read back as the volume of cam and cam3.
	/// </summary>
	public void MusicIncrease(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));      
		if (bar.fillAmount <= 0.929f) 
		{
			
			bar.fillAmount = bar.fillAmount + .071f;
		}
		
		PlayerPrefs.SetFloat ("music", bar.fillAmount);
		cam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		cam3.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		
		if (cam.GetComponent<AudioSource>().volume == 0) {
			musicon.SetActive (false);
			musicoff.SetActive (true);
		} else {
			musicon.SetActive (true);
			musicoff.SetActive (false);
		}
		
		
	}	
	/// <summary>
	/// Clicking the music-on icon mutes: the bar, both music sources and the "music" preference go
	/// to 0, and the off icon replaces the on icon.
	/// </summary>
	public void music_on_btn_click(Image bar)
	{
		
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));  
		
		bar.fillAmount = 0.0f;
		cam.GetComponent<AudioSource>().volume = 0.0f;
		cam3.GetComponent<AudioSource>().volume = 0.0f;
		PlayerPrefs.SetFloat ("music", bar.fillAmount);
		cam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		cam3.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		
		
		// Always true right after storing 0, so the icons always swap.
		if (PlayerPrefs.GetFloat ("music") == 0) {
			musicon.SetActive (false);
			musicoff.SetActive (true);
		}
		
		
		
		
	}
	/// <summary>
	/// Clicking the music-off icon restores full volume, 1, on the bar, both sources and the
	/// preference, and swaps the icons back.
	/// </summary>
	public void music_off_btn_click(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));      
		
		bar.fillAmount = 1.0f;
		cam.GetComponent<AudioSource>().volume = 1.0f;
		cam3.GetComponent<AudioSource>().volume = 1.0f;
		PlayerPrefs.SetFloat ("music", bar.fillAmount);
		cam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		cam3.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		
		if (PlayerPrefs.GetFloat ("music") == 1) {
			musicon.SetActive (true);
			musicoff.SetActive (false);
		}
		
		
		
		
	}
	/// <summary>
	/// Mirror of MusicIncrease: it subtracts 0.071 only while the fill is at least 0.071, so it
	/// stops near 0.
	/// </summary>
	public void MusicDecrease(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));      
		if (bar.fillAmount >= 0.071f) 
		{
			
			bar.fillAmount = bar.fillAmount - .071f;
		}
		PlayerPrefs.SetFloat ("music", bar.fillAmount);
		cam.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		cam3.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("music");
		
	}
	
	/// <summary>
	/// Clicking the sound-on icon mutes effects by storing 0 as "sound". Every clip reads that
	/// preference as its volume when played, so later clicks are silent.
	/// </summary>
	public void sound_on_btn_click(Image bar)
	{
		
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));    
		
		bar.fillAmount = 0.0f;
		PlayerPrefs.SetFloat ("sound", bar.fillAmount);
		
		if (PlayerPrefs.GetFloat ("sound") == 0) {
			soundon.SetActive (false);
			soundoff.SetActive (true);
		}
		
		
		
	}
	/// <summary>
	/// Restores effects to full volume on the bar, the preference and cam2's source, and shows the
	/// on icon.
	/// </summary>
	public void sound_off_btn_click(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));      
		
		bar.fillAmount = 1.0f;
		cam2.GetComponent<AudioSource>().volume = 1.0f;
		
		PlayerPrefs.SetFloat ("sound", bar.fillAmount);
		cam2.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat ("sound");
		
		
		
		
		if (PlayerPrefs.GetFloat ("sound") == 1) {
			soundon.SetActive (true);
			soundoff.SetActive (false);
			
		}
		
		
	}
	
	
	
	/// <summary>
	/// Same 0.071 step as the music bar, stored as "sound". The on icon is shown after every press,
	/// even when the bar is already full.
	/// </summary>
	public void soundIncrease(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam2.transform.position, PlayerPrefs.GetFloat("sound"));      
		if (bar.fillAmount <= 0.929f) {
			
			bar.fillAmount = bar.fillAmount + .071f;
		}
		PlayerPrefs.SetFloat ("sound", bar.fillAmount);
		soundon.SetActive (true);
		soundoff.SetActive (false);
		
		
		
	}
	/// <summary>
	/// Same step downward; the stored value stops near 0.
	/// </summary>
	public void soundDecrease(Image bar)
	{
		AudioSource.PlayClipAtPoint (click, cam2.transform.position, PlayerPrefs.GetFloat("sound"));      
		if (bar.fillAmount >= 0.071f) {
			
			bar.fillAmount = bar.fillAmount - .071f;
		}
		PlayerPrefs.SetFloat ("sound", bar.fillAmount);
		
	}
	/// <summary>
	/// settingDialog set here makes Update send Escape to settingclosebtnclick.
	/// </summary>
	public void SettingBtnClick()
	{
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		settingDialog = true;
		menuButtonGm.SetActive (false);
		title.SetActive (false);
		settingGO.SetActive (true);
	}
	public void settingclosebtnclick()
	{
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		settingGO.SetActive (false);
		menuButtonGm.SetActive (true);
		title.SetActive (true);
		settingDialog = false;
	}
	/// <summary>
	/// Leaves the gun shop: it clears gunselection, gunnumber and store, restarts bg3 and reruns
	/// Start, which builds the main menu, or the map if levelSelection is still set.
	/// </summary>
	public void backtomenu ()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
	
		gunselection = false;
		GunHanddle.gunnumber = 0;
		bg3.Play ();
		store = false;
		Start ();
		
	}
	/// <summary>
	/// Toggles the quit dialog. Update calls it on Escape from the main menu, so a second Escape
	/// closes the dialog. Opening hides the menu, title, cash and shop button, and closing shows
	/// them again.
	/// </summary>
	public void ExitBtnClick()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		quitDialog = !quitDialog;
		if (quitDialog) 
		{
			quitGO.SetActive (true);
			menuButtonGm.SetActive (false);
			title.SetActive (false);
			cash.SetActive (false);
			shopbtn.SetActive (false);
		}
		else
		{
			quitGO.SetActive (false);
			menuButtonGm.SetActive (true);
			title.SetActive (true);
			cash.SetActive (true);
			shopbtn.SetActive (true);
		}
		
		
		
		
	}
	
	/// <summary>
	/// Application.Quit ends the player application.
	/// </summary>
	public void yesbtnclick()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Application.Quit ();
	}
	/// <summary>
	/// Closes the dialog as the closing branch of ExitBtnClick does, so the next ExitBtnClick opens
	/// it again.
	/// </summary>
	public void nobtnclick()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		quitDialog = false;
		quitGO.SetActive (false);
		menuButtonGm.SetActive (true);
		title.SetActive (true);
		cash.SetActive (true);
		shopbtn.SetActive (true);
	}
	/// <summary>
	/// Opens an external store page in the system browser.
	/// </summary>
	public void morebtnclick()
	{
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Application.OpenURL ("https://store.example/dev/studio");
	}
	public GameObject inAppGO;
	
	
	public GameObject cash;
	public GameObject title;
	public GameObject shopManagerGm;
	
	public GameObject firstCamera;
	
	public GameObject musicon;
	public GameObject soundon;
	public GameObject soundoff;
	public GameObject musicoff;
	
	public GameObject menuCamera;
	public GameObject menuButtonGm;
	public GameObject levelButtonGm;
	public GameObject Mission1DetailGM;
	public GameObject Mission2DetailGM;
	public GameObject Mission3DetailGM;
	public GameObject Mission4DetailGM;
	public GameObject Mission5DetailGM;
	public GameObject Mission6DetailGM;
	public GameObject y1;
	public GameObject y2;
	public GameObject y3;
	public GameObject y4;
	public GameObject y5;
	public GameObject y6;
	/// <summary>
	/// Shares a fixed title and link through SocialNetworks.ShareURL.
	/// </summary>
	public void sharebtnclick()
	{
		
		AudioSource.PlayClipAtPoint (click, cam.transform.position,PlayerPrefs.GetFloat("sound"));
		SocialNetworks.ShareURL ("Target City Sniper 2016:", "https://store.example/apps/citysniper");
	}
	
	
	public void RateUs()
	{
		Application.OpenURL ("https://store.example/apps/citysniper");
	}
	
	
	/// <summary>
	/// Shows the ten map entries and the back button. It reads no unlock state; locking is shown by
	/// the indicators that Start sets.
	/// </summary>
	public void ShowTargetGm()
	{
		L1.SetActive (true);
		L2.SetActive (true);
		L3.SetActive (true);
		L4.SetActive (true);
		L5.SetActive (true);
		L6.SetActive( true);
		L7.SetActive (true);
		L8.SetActive (true);
		L9.SetActive (true);
		L10.SetActive (true);
		
		
		backToMenu.SetActive (true);
		
	}
	
	
	
	/// <summary>
	/// Hides the briefing panels, the map entries and the back button. It runs on each move away
	/// from the map, and LateUpdate calls it every frame on the main menu.
	/// </summary>
	public void HideTargetGM()
	{
		Mission1DetailGM.SetActive (false);
		Mission2DetailGM.SetActive (false);
		Mission3DetailGM.SetActive (false);
		Mission4DetailGM.SetActive (false);
		Mission5DetailGM.SetActive (false);
		Mission6DetailGM.SetActive (false);
		
		L1.SetActive (false);
		L2.SetActive (false);
		L3.SetActive (false);
		L4.SetActive (false);
		L5.SetActive (false);
		L6.SetActive( false);
		L7.SetActive (false);
		L8.SetActive (false);
		L9.SetActive (false);
		L10.SetActive (false);
		
		backToMenu.SetActive (false);
	}
	/// <summary>
	/// Hidden at each briefing's start and end; TypeText shows it once the briefing is fully typed.
	/// </summary>
	public GameObject playbtn1;
	/// <summary>
	/// Loads the scene for missionNumber; any other value only shows the loading overlay.
	/// </summary>
	public void PlaybtnClick()
	{
		AdsManager.SharedObject().HideBanner();
		AdsManager.SharedObject().HideAdmobInterstitial();
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		
		Loading.SetActive (true);
		if(missionNumber == 1)
		{
			
			Application.LoadLevel ("Level1");
		}
		if(missionNumber == 2)
		{
			Application.LoadLevel ("Level2");
		}
		if(missionNumber == 3)
		{
			Application.LoadLevel ("Level3");
		}
		if(missionNumber == 4)
		{
			Application.LoadLevel ("Level4");
		}
		if(missionNumber == 5)
		{
			Application.LoadLevel ("Level5");
		}
	}
	/// <summary>
	/// These variants load a fixed scene and ignore missionNumber.
	/// </summary>
	public void PlaybtnClicktwo()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Loading.SetActive (true);
		Application.LoadLevel ("Level2");
		
	}
	public void PlaybtnClickthree()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Loading.SetActive (true);
		Application.LoadLevel ("Level3");
		
	}
	public void PlaybtnClickfour()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Loading.SetActive (true);
		Application.LoadLevel ("Level4");
		
	}
	
	public void PlaybtnClickfive()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Loading.SetActive (true);
		
		Application.LoadLevel ("Level5");
		
		
		
	}
	public void PlaybtnClicksix()
	{
		
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Loading.SetActive (true);
		Application.LoadLevel ("Level6");
		
	}
	/// <summary>
	/// Parameterless so that Invoke can show the panel by name; the mission buttons schedule these
	/// two or three seconds after the camera starts moving.
	/// </summary>
	public void Mission1DetailFun()
	{
		Mission1DetailGM.SetActive (true);
	}
	public void Mission2DetailFun()
	{
		Mission2DetailGM.SetActive (true);
	}
	public void Mission3DetailFun()
	{
		Mission3DetailGM.SetActive (true);
	}
	public void Mission4DetailFun()
	{
		Mission4DetailGM.SetActive (true);
	}
	public void Mission5DetailFun()
	{
		Mission5DetailGM.SetActive (true);
	}
	public void Mission6DetailFun()
	{
		Mission6DetailGM.SetActive (true);
	}
	
	public void faceBookBtnClick()
	{
		Application.OpenURL ("https://social.example/studio");
	}
	/// <summary>
	/// Static, so these outlive a scene load and are shared by every menu instance. Start reads
	/// gunselection and levelSelection to choose the view when the scene loads again.
	/// </summary>
	public static bool store = false;
	public static bool gunselection = false;
	public static bool levelSelection = false;
	public static bool soundSelection = false;
	public static bool quitDialog = false;
	public static bool settingDialog = false;
	/// <summary>
	/// missionDetailDialog gates TypeText's output and Escape handling, and animationRun blocks
	/// Escape until typing ends.
	/// </summary>
	public static bool missionDetailDialog = false;
	public static bool animationRun = false;
	/// <summary>
	/// Set while the in-app panel is open; Update then gives Escape to that panel only.
	/// </summary>
	public static bool  inAppBool=false;
	/// <summary>
	/// Set by the mission buttons and reset to 0 when leaving a briefing; startwriting and
	/// PlaybtnClick act only on 1 to 5.
	/// </summary>
	public static int missionNumber;
	public Text notenoughmoney;
	public AudioSource bg3;
	
	
	public Text AllText;
	/// <summary>
	/// message holds the current briefing, copied from message1 to message5 by startwriting.
	/// </summary>
	public string message;
	public string message1;
	public string message2;
	public string message3;
	public string message4;
	public string message5;
	/// <summary>
	/// Delay between typed letters, in seconds of scaled time.
	/// </summary>
	public float letterPause;
	public AudioClip typingSound;
	public bool activateScenes;
	AsyncOperation async;
	
	/// <summary>
	/// Starts a briefing. It sets missionNumber from the argument, restarts the iMove at point 0 on
	/// Target1Path, and has SmoothCameraFollow track the object named SoldierTarget1. The flags set
	/// here block Escape until TypeText finishes, and the panel appears after three seconds.
	/// </summary>
	public void mission1btnclick(int mission)
	{
		comingsoon.SetActive (false);
		
		shopbtn.SetActive (false);
		missionNumber = mission;
		firstCamera.GetComponent<iMove>().currentPoint = 0;
		AudioSource.PlayClipAtPoint(whooshSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		missionDetailDialog = true;
		animationRun =  true;
		firstCamera.GetComponent<Camera> ().fieldOfView = 50;
		HideTargetGM ();
		
		Invoke("Mission1DetailFun",3f);
		obj1.moveToPath = true;
		// The path is assigned before StartMove, so the flight uses this path and not the previous
		// one.
		firstCamera.GetComponent<iMove> ().pathContainer = Target1Path;
		firstCamera.GetComponent<SmoothCameraFollow>().enabled = (true);
		
		
		obj1.StartMove ();
		// Requires an active object named SoldierTarget1, because GameObject.Find returns only
		// active objects.
		enemyTransform = GameObject.Find ("SoldierTarget1").transform;
		firstCamera.GetComponent<SmoothCameraFollow> ().target = enemyTransform;
	}
	/// <summary>
	/// Clears LoadLevel.levelbool and the briefing text; mission1Backbtnclick invokes it after two
	/// seconds.
	/// </summary>
	public void le()
	{
		LoadLevel.levelbool = false;
		AllText.text = string.Empty;
	}
	/// <summary>
	/// Leaves a briefing: clears missionNumber and the message so the play button cannot start a
	/// mission, flies back along Target1PathBack from point 1, and restores the map targets after
	/// three seconds.
	/// </summary>
	public void mission1Backbtnclick()
	{
		comingsoon.SetActive (false);
		
		playbtn1.SetActive (false);
		// A TypeText started earlier may still be running. missionDetailDialog, cleared later in
		// this same call, stops it from adding letters, and the new coroutine with an empty
		// message runs no steps.
		missionNumber = 0;
		AllText.text = string.Empty;
		message = string.Empty;
		StartCoroutine (TypeText ());
		playbtn1.SetActive (false);
		
		Invoke("le",2f);
		AudioSource.PlayClipAtPoint(click,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		missionDetailDialog = false;
		firstCamera.GetComponent<Camera> ().fieldOfView = 65;
		// The return flight starts at point 1 of Target1PathBack, whichever mission was open.
		firstCamera.GetComponent<iMove> ().currentPoint = 1;
		Invoke("ShowTargetGm",3f);
		firstCamera.GetComponent<SmoothCameraFollow>().target = (null);
		obj1.moveToPath = true;
		firstCamera.GetComponent<iMove> ().pathContainer  = Target1PathBack;
		obj1.StartMove ();
		
		// Set after the follow target is cleared, so the follow script no longer aims the camera.
		// A 70 degree rotation about X points the map camera steeply downward.
		firstCamera.transform.eulerAngles = new Vector3 (70, 0, 0);
		Mission1DetailGM.SetActive (false);
		Mission2DetailGM.SetActive (false);
		Mission3DetailGM.SetActive (false);
		Mission4DetailGM.SetActive (false);
		Mission5DetailGM.SetActive (false);
		Mission6DetailGM.SetActive (false);
		
	}
	/// <summary>
	/// Like mission1btnclick for mission 2, with Target2Path, SoldierTarget2 and a field of view of
	/// 45. It is parameterless so Update can Invoke it after level 1 completes, and it clears the
	/// text first so TypeText's equality check can match.
	/// </summary>
	public void mission2btnclick()
	{
		AllText.text = string.Empty;
		message = string.Empty;
		StartCoroutine (TypeText ());
		
		shopbtn.SetActive (false);
		
		comingsoon.SetActive (false);
		
		missionNumber = 2;
		firstCamera.GetComponent<iMove> ().currentPoint = 0;
		
		animationRun = true;
		missionDetailDialog = true;
		firstCamera.GetComponent<Camera> ().fieldOfView = 45;
		AudioSource.PlayClipAtPoint(whooshSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Invoke("Mission2DetailFun",3f);
		HideTargetGM ();
		obj1.moveToPath = true;
		firstCamera.GetComponent<iMove> ().pathContainer = Target2Path;
		
		obj1.StartMove ();
		enemyTransform = GameObject.Find ("SoldierTarget2").transform;
		firstCamera.GetComponent<SmoothCameraFollow> ().target = enemyTransform;
	}
	/// <summary>
	/// Mission 3: Target3Path, SoldierTarget3 and a field of view of 40; Update invokes it after
	/// level 2 completes.
	/// </summary>
	public void mission3btnclick()
	{
		shopbtn.SetActive (false);
		
		comingsoon.SetActive (false);
		missionNumber = 3;
		firstCamera.GetComponent<iMove> ().currentPoint = 0;
		
		
		animationRun = true;
		missionDetailDialog = true;
		
		firstCamera.GetComponent<Camera> ().fieldOfView = 40;
		AudioSource.PlayClipAtPoint(whooshSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Invoke("Mission3DetailFun",3f);
		HideTargetGM ();
		obj1.moveToPath = true;
		firstCamera.GetComponent<iMove> ().pathContainer = Target3Path;
		
		obj1.StartMove ();
		enemyTransform = GameObject.Find ("SoldierTarget3").transform;
		firstCamera.GetComponent<SmoothCameraFollow> ().target = enemyTransform;
	}
	/// <summary>
	/// Mission 4: Target4Path, SoldierTarget4, with the panel shown after two seconds; invoked
	/// after level 3 completes.
	/// </summary>
	public void mission4btnclick()
	{
		shopbtn.SetActive (false);
		
		comingsoon.SetActive (false);
		missionNumber = 4;
		firstCamera.GetComponent<iMove> ().currentPoint = 0;
		
		
		animationRun = true;
		missionDetailDialog = true;
		
		firstCamera.GetComponent<Camera> ().fieldOfView = 50;
		AudioSource.PlayClipAtPoint(whooshSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Invoke("Mission4DetailFun",2f);
		HideTargetGM ();
		obj1.moveToPath = true;
		firstCamera.GetComponent<iMove> ().pathContainer = Target4Path;
		
		obj1.StartMove ();
		enemyTransform = GameObject.Find ("SoldierTarget4").transform;
		firstCamera.GetComponent<SmoothCameraFollow> ().target = enemyTransform;
	}
	/// <summary>
	/// Mission 5: Target5Path and SoldierTarget5; invoked after level 4 completes.
	/// </summary>
	public void mission5btnclick()
	{
		shopbtn.SetActive (false);
		comingsoon.SetActive (false);
		missionNumber = 5;
		firstCamera.GetComponent<iMove> ().currentPoint = 0;
		
		
		animationRun = true;
		missionDetailDialog = true;
		
		firstCamera.GetComponent<Camera> ().fieldOfView = 50;
		AudioSource.PlayClipAtPoint(whooshSound,cam.transform.position,PlayerPrefs.GetFloat("sound"));
		Invoke("Mission5DetailFun",3f);
		HideTargetGM ();
		obj1.moveToPath = true;
		firstCamera.GetComponent<iMove> ().pathContainer = Target5Path;
		
		obj1.StartMove ();
		enemyTransform = GameObject.Find ("SoldierTarget5").transform;
		firstCamera.GetComponent<SmoothCameraFollow> ().target = enemyTransform;
	}
	/// <summary>
	/// Mission 6 starts no flight or briefing; it only shows comingsoon, and Update calls it after
	/// level 5 completes.
	/// </summary>
	public void mission6btnclick()
	{
		
		comingsoon.SetActive (true);
	}
	
}
