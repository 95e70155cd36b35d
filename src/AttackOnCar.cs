/*
 * Sets up one of three random roadside ambushes on a convoy and reacts when the convoy enters the
 * ambush. Start picks a case number, enables only that case's enemy objects, and hooks up the
 * shared audio source from the "User Interface" object. Each frame, Update tests a line from the
 * chosen enemy to its end point. The first time that line meets an object named Eng, it hides the
 * player, enables the rocket and stops the convoy. The enem, enem2 and enem3 methods aim the
 * "extra" follow camera at an enemy and report level failure two seconds later.
 */
using UnityEngine;

public class AttackOnCar : MonoBehaviour {
    public UserInterface ui;
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enem2GO;
    public GameObject enem3GO;

    public GameObject enemy1point;
    public GameObject enemy2point;
    public GameObject enemy3point;
    /// <summary>
    /// Latches after the first Eng hit so that the rocket and convoy stop run only once per ambush.
    /// </summary>
    public bool hitbool;

     public GameObject sparkeffect;
     public Transform presidentCar;
      public GameObject MuzzleEffect;

      public static bool attack = false;
      public AnimationClip idleAnim;
        public AnimationClip attackAnim;
    bool case1;
    bool case2;
    bool case3;
    public int intelligence=1;
    public RaycastHit hit;
    public AudioClip explosion;
    private AudioSource audiosource;
    
  	void Start () 
    {
        ui = GameObject.Find("User Interface").GetComponent<UserInterface>();
        
        // The integer overload of Random.Range excludes its maximum, so this gives 1, 2 or 3.
        // Update reads the same value to choose which line to test.
        intelligence = Random.Range(1, 4);
        ActivateAmbush();

         audiosource = GameObject.Find("User Interface").GetComponent<AudioSource>();
       // PlayerPrefs.GetFloat returns 0 when the "sound" key has never been saved, so the volume
       // is 0 until a value exists.
       audiosource.volume = PlayerPrefs.GetFloat("sound");
	 }
     /// <summary>
     /// Enables only the objects for the chosen case. For example, intelligence 2 turns on enemy2,
     /// enem2GO and enemy2point and leaves the other cases inactive.
     /// </summary>
     private void ActivateAmbush()
     {
         switch (intelligence)
         {
             case 1:
                 enemy1.SetActive(true);
                 enemy1point.SetActive(true);
                 break;
             case 2:
                 enemy2.SetActive(true);
                 enem2GO.SetActive(true);
                 enemy2point.SetActive(true);
                 break;
             case 3:
                 enemy3.SetActive(true);
                 enem3GO.SetActive(true);
                 enemy3point.SetActive(true);
                 break;
             default:
                 break;
         }
     }
 
     public void fail()
     {
         ui.LevelFailDelayFun();
     }
     /// <summary>
     /// Points the "extra" SmoothFollowCSharp camera at E1, then fails the level through the UI
     /// after two seconds.
     /// </summary>
     public void enem()
     {
         Animation anim = GameObject.Find("Enemy1").GetComponent<Animation>();
         GameObject.Find("extra").GetComponent<SmoothFollowCSharp>().target = GameObject.Find("E1").transform;

         Invoke("fail", 2);
     }
     /// <summary>
     /// Plays the explosion through the audio source taken from "User Interface", so it uses the
     /// volume set in Start.
     /// </summary>
     public void sparkFunction()
     {
         audiosource.PlayOneShot(explosion);
         sparkeffect.SetActive(true);
     }
    /// <summary>
    /// Enables the rocket launcher and sets the speed of the hummer and the four audi movers to
    /// zero. exp2 and exp3 carry out the same steps.
    /// </summary>
    public void exp()
    {
        GameObject.Find("Rocket").GetComponent<RocketLauncher>().enabled = true;
        GameObject.Find("hummer").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi1").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi2").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi3").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi4").GetComponent<hoMove>().ChangeSpeed(0f);
    }
    public void exp2()
    {
        GameObject.Find("Rocket").GetComponent<RocketLauncher>().enabled = true;
        GameObject.Find("hummer").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi1").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi2").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi3").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi4").GetComponent<hoMove>().ChangeSpeed(0f);
    }
    public void exp3()
    {
        GameObject.Find("Rocket").GetComponent<RocketLauncher>().enabled = true;
        GameObject.Find("hummer").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi1").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi2").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi3").GetComponent<hoMove>().ChangeSpeed(0f);
        GameObject.Find("audi4").GetComponent<hoMove>().ChangeSpeed(0f);
    }
     /// <summary>
     /// Plays the rifle shot on Enemy2, aims the follow camera at E2 and schedules level failure in
     /// two seconds.
     /// </summary>
     public void enem2()
     {
         Animation anim = GameObject.Find("Enemy2").GetComponent<Animation>();
         anim.Play("ShotRifle1");
         GameObject.Find("extra").GetComponent<SmoothFollowCSharp>().target = GameObject.Find("E2").transform;
         Invoke("fail",2);
     }
     public void enem3()
     {
         Animation anim = GameObject.Find("Enemy3").GetComponent<Animation>();
         anim.Play("ShotRifle1");
         GameObject.Find("extra").GetComponent<SmoothFollowCSharp>().target = GameObject.Find("E3").transform;
             Invoke("fail", 2);
     }
     /// <summary>
     /// Only the block that matches intelligence runs. Case 1 starts its line at enemy1, while
     /// cases 2 and 3 start at enem2GO and enem3GO.
     /// </summary>
     void Update()
     {
         // A destroyed enemy compares equal to null in Unity, so this test stops the checks once
         // the enemy is gone.
         if (intelligence == 1 && enemy1 != null)
         {
                 Debug.DrawLine(enemy1.transform.position, enemy1point.transform.position, Color.red);
             if (hitbool == false)
             {
                 
                 // Linecast reports only the first collider along the segment, so any object
                 // between the enemy and its point blocks the Eng test.
                 if (Physics.Linecast(enemy1.transform.position, enemy1point.transform.position, out hit))
                 {
                     if (hit.transform.name == "Eng")
                     {
                         hitbool = true;
                         // GameObject.Find returns active objects only. Once the player is
                         // deactivated, later finds return null, and this check keeps the next
                         // call from failing.
                         if (GameObject.Find("Player"))
                         {
                             GameObject.Find("Player").SetActive(false);
                         }
                        
                         // Runs exp through Invoke with no delay.
                         Invoke("exp", 0);
                         
                     }
       
                 }
             }
         }
         if (intelligence == 2 && enemy2 != null)
         {
             Debug.DrawLine(enem2GO.transform.position, enemy2point.transform.position,Color.red);
             if (hitbool == false)
             {
                 if (Physics.Linecast(enem2GO.transform.position, enemy2point.transform.position, out hit))
                 {
                     if (hit.transform.name == "Eng")
                     {
                         hitbool = true;
                         if (GameObject.Find("Player"))
                         {
                             GameObject.Find("Player").SetActive(false);
                         }
                         
                         Invoke("exp2", 0);
                     }

                 }
             }
         }
         if (intelligence == 3 && enemy3 != null)
         {
             Debug.DrawLine(enem3GO.transform.position, enemy3point.transform.position, Color.red);
             if (hitbool == false)
             {
                 if (Physics.Linecast(enem3GO.transform.position, enemy3point.transform.position, out hit))
                 {
                     if (hit.transform.name == "Eng")
                     {
                         hitbool = true;
                         if (GameObject.Find("Player"))
                         {
                             GameObject.Find("Player").SetActive(false);
                         }
                        
                         Invoke("exp3", 0);
                     }

                 }
             }
         }
     }
}
