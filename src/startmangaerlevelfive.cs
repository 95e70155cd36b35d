/*
 * Starts level five in one of two ways. If the static help flag is set, Start clears it, hides
 * play, pause and the panel, then shows the panel and types message one letter at a time with a
 * typing sound. Once the text is complete it shows playBtn and plays the music. Otherwise
 * GamePlayActive starts play at once, and avd enables the six guns' Gun scripts and canvas2 one
 * second later. Awake finds the AudioSource named soundController and sets its volume from the
 * saved "sound" value.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class startmangaerlevelfive : MonoBehaviour {

	public GameObject gamePlay;
	public GameObject player;
	public GameObject playBtn;
	public GameObject gun1;
	public GameObject gun2;
	public GameObject gun3;
	public GameObject gun4;
	public GameObject gun5;
	public GameObject gun6;
	public GameObject pause;
	public GameObject cam;
	public GameObject canvas2;
	public GameObject panel;
	public static bool help=false;


	public Text AllText;

	public string message;
	public float letterPause = 2f;
	public AudioClip typingSound;
	public AudioSource soundController;	

	public void Awake()
	{


		soundController = GameObject.Find("soundController").GetComponent<AudioSource> ();
		soundController.volume = PlayerPrefs.GetFloat ("sound");

	}
	void Start () {

	
		if(help==true)

		{
			help=false;
			playBtn.SetActive(false);
			Invoke("timecall",0.0f);
			pause.SetActive(false);
			panel.SetActive(false);

		}
		else{

			GamePlayActive();
			
		}


	}
	
	IEnumerator TypeText () 
	{
		foreach (char letter in message.ToCharArray()) 
		{
			AllText.text += letter;
   			AudioSource.PlayClipAtPoint(typingSound,cam.transform.position,PlayerPrefs.GetFloat ("sound"));
   			
   			// The full-text check matches only if AllText started empty, since letters are
   			// appended to it.
   			if (AllText.text == message) 
   			{
    	
    			playBtn.SetActive(true);
    			soundController.Play();
    		}

			// With the default letterPause of 2 s, a 10-letter message takes about 20 s to type.
			yield return new WaitForSeconds (letterPause);
		}
	}
	public void typingstart()
	{
		StartCoroutine (TypeText ());

	}
	public void timecall()
	{
		
		panel.SetActive(true);
		Invoke("typingstart",0.5f);
	}

	void Update () {
	
	}

	public void GamePlayActive()
	{
		soundController.Pause();
		panel.SetActive(false);
		Invoke("avd",1.0f);
		pause.SetActive(true);
		gamePlay.SetActive(true);
		player.SetActive(true);

	}
	public void avd()
	{
		gun1.GetComponent<Gun>().enabled = true;
		gun2.GetComponent<Gun>().enabled = true;
		gun3.GetComponent<Gun>().enabled = true;
		gun4.GetComponent<Gun>().enabled = true;
		gun5.GetComponent<Gun>().enabled = true;
		gun6.GetComponent<Gun>().enabled = true;
		canvas2.SetActive(true);

	}

}
