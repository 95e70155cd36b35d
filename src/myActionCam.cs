/*
 * Runs a slow-motion bullet camera. Start records and turns off the other cameras and all audio
 * listeners, then drops timeScale to 0.01 before enabling the root AS_Bullet and raising the rate
 * to 0.1. Update tracks the distance to enemy and speeds up actionCamAnim as it shrinks. At 4
 * units or less it detaches the camera and runs timescaleFunc1, timescaleFunc2, setTimeBack and
 * normalGamePlay in turn, which restores the cameras and time and destroys this object. Invoke
 * delays run in scaled time, so they last longer in real time while time is slowed.
 */
using UnityEngine;

public class myActionCam : MonoBehaviour 
{
	public GameObject enemy;
	public float distance;
	bool once;
	bool onceagain;

	bool startBool;
 	private bool[] cameraEnabledTemp;
 	private bool[] audiolistenerEnabledTemp;
	public Camera[] cams;

	void Start () 
	{
		once=false;
		onceagain=false;
		startBool=false;
		CameraActive();

		distance=50f;

		Time.timeScale=0.01f;
		Time.fixedDeltaTime=.001f;
		Invoke("bulletShow",0.01f);

		Invoke("timescaleFunc",0.01f);

	}

	void bulletShow()
	{
		startBool=true;
	}

	void timescaleFunc()
	{
		gameObject.transform.root.GetComponent<AS_Bullet>().enabled = true;
		startBool=false;

		Time.fixedDeltaTime = 0.001f;
		Time.timeScale = 0.100f;

	}
	void timescaleFunc1()
	{

		Time.timeScale=0.07f;
		Time.fixedDeltaTime = 0.001f;
		 
		// At timeScale 0.07 this 0.03 s delay takes about 0.43 s of real time.
		Invoke("timescaleFunc2",0.03f);


	}

	void timescaleFunc2()
	{

		Time.timeScale = 1.0f;
		Time.fixedDeltaTime = 0.001f;

		Invoke("setTimeBack",1.0f);
	}




	void Update () 
	{
		if (startBool==true) {

			gameObject.transform.root.Translate(Vector3.forward*Time.deltaTime*100);
		}
		
		if(enemy!=null)
		{

		distance = Vector3.Distance(transform.position, enemy.transform.position);
		}


		if(Gun.isBullet1){
		// Speed is 30 divided by distance: 0.6 at the starting 50 units and 3 at 10 units.
		GetComponent<Animation>()["actionCamAnim"].speed = 30f / (distance);
		}
		// once makes the slow-down chain start only the first time the camera comes within 4
		// units.
		if((distance<=4)&&(once==false)){

			if(gameObject.GetComponent<Animation>()!=null)
			gameObject.GetComponent<Animation>().enabled=false;


			gameObject.transform.parent = null;

			timescaleFunc1();
			once=true;

		}

	}

	void setTimeBack()
	{
		Time.fixedDeltaTime = 0.02F;
		Invoke("normalGamePlay",2.0f);
	}


	void normalGamePlay()
	{

		CameraRestore();
		Destroy(gameObject);
	}







				
				public void CameraActive()
				{


					cams = (Camera[])FindObjectsOfType(typeof(Camera));

					// Both arrays line up with cams by index; CameraRestore matches them back by
					// index and restores nothing if the camera count has changed.
					audiolistenerEnabledTemp = new bool[cams.Length];
					cameraEnabledTemp = new bool[cams.Length];

					for (int i = 0; i < cams.Length; i++)
					{
			  	
					cameraEnabledTemp[i] = cams[i].enabled;

					if (cams[i].gameObject.GetComponent<AudioListener>()) {
					audiolistenerEnabledTemp[i] = cams[i].gameObject.GetComponent<AudioListener>().enabled;
					}
			
			 // Cameras tagged myActionCam stay on, while every audio listener is switched off.
			 if(cams[i].tag!="myActionCam"){
			cams[i].enabled = false;
		     }
				
						if (cams[i].gameObject.GetComponent<AudioListener>()) {
						cams[i].gameObject.GetComponent<AudioListener>().enabled = false;
						}
					}
					
				}
				public void CameraRestore()
				{
		
					cams = (Camera[])FindObjectsOfType(typeof(Camera));
		
					if (cameraEnabledTemp != null && cams != null && cams.Length > 0 &&cameraEnabledTemp.Length>0 && cameraEnabledTemp.Length ==cams.Length)
					 {
						 for (int i = 0; i < cams.Length; i++)
						 	{
						 cams[i].enabled = cameraEnabledTemp[i];
						 if (cams[i].gameObject.GetComponent<AudioListener>()) {
						 cams[i].gameObject.GetComponent<AudioListener>().enabled = audiolistenerEnabledTemp[i];
						 }
						 }
					 }

					 Time.timeScale = 1;
					 Time.fixedDeltaTime =0.02f;
					 
				}




}
