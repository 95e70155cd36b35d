/*
 * Lets up to two named enemies shoot a target civilian, which fails the level. Start resolves the
 * enemies and the civilian by scene name. LateUpdate sets enemyAttack1 and starts the first
 * enemy's attack when it comes near its end point or near the civilian. While an attack flag is
 * set, Update keeps that enemy facing the civilian. Each attack stops the enemy, fires, and calls
 * civiliandeath one second later. That call kills the civilian, hides the player and triggers
 * level failure through the UI.
 */
using UnityEngine;
using UnityEngine.UI;

public class CivilianKillr : MonoBehaviour {
    public Transform enemyTransform1;
    public Transform enemyTransform2;
    public Transform TargetMaleCivilian;
    public bool enemyAttack1;
    public bool enemyAttack2;
    public bool civiliandeathBool;
    public GameObject mFlame1;
    public GameObject mFlame2;
    public GameObject mFlame3;
    public GameObject civilianGO1;
    public GameObject enemyGO1;
    public GameObject enemyGO2;

    public GameObject attack1Endpoint;
    public GameObject attack2Endpoint;
    public UserInterface ui;
    public AudioClip fireSound;
    public AudioClip deathsound;
    public AudioSource sound;
    public GameObject deathBody;
    // Use this for initialization
    void Start()
    {
        civiliandeathBool = false;
        sound.volume = PlayerPrefs.GetFloat("sound");
        enemyAttack1 = false;
        enemyAttack2 = false;
        // Cleared here, so any inspector value for mFlame3 is dropped.
        mFlame3 = null;
        
        // A scene object with the matching name replaces the inspector reference. If no such
        // object exists, the inspector value is used.
        if (GameObject.Find("enemyTransform1")!=null)
        {
            enemyTransform1 = GameObject.Find("enemyTransform1").transform;
        }
        if (GameObject.Find("enemyTransform2") != null)
        {
            enemyTransform2 = GameObject.Find("enemyTransform2").transform;
        }
        if (GameObject.Find("TargetMaleCivilian") != null)
        {
            TargetMaleCivilian = GameObject.Find("TargetMaleCivilian").transform;
        }

        civilianGO1 = TargetMaleCivilian.gameObject;
        enemyGO1 = enemyTransform1.gameObject;
        enemyGO2 = enemyTransform2.gameObject;



        // ui is assigned two seconds after Start. civiliandeath calls it, so it depends on this
        // lookup having already run.
        Invoke("useI", 2);
    }
    public void useI()
    {
        if (GameObject.Find("User Interface") != null)
        {
            ui = GameObject.Find("User Interface").GetComponent<UserInterface>();
        }
    }
    void Update()
    {
        // iTween is turned off each frame while the attack flag is set, so the enemy stops its
        // path and stays facing the civilian.
        if (enemyGO1 && enemyAttack1 && TargetMaleCivilian)
        {
            if (enemyGO1.GetComponent<iTween>().enabled == true)
            {
                enemyGO1.GetComponent<iTween>().enabled = false;
            }
            enemyGO1.transform.LookAt(TargetMaleCivilian);

        }
        if (enemyGO2 && enemyAttack2 && TargetMaleCivilian)
        {
            if (enemyGO2.GetComponent<iTween>().enabled == true)
            {
                enemyGO2.GetComponent<iTween>().enabled = false;
            }
            enemyGO2.transform.LookAt(TargetMaleCivilian);

        }
    }
    public void LateUpdate()
    {
        // Two ways to trigger the attack: being within 2 units of attack1Endpoint, or within 5
        // units of the civilian. For example, an enemy 4 units from the civilian but 10 from the
        // end point passes only the second test. enemyAttack1 keeps the attack from starting
        // twice.
        if (GameObject.Find("enemyTransform1") != null && enemyAttack1==false && Vector3.Distance(enemyTransform1.position,attack1Endpoint.transform.position) < 2)
        {
            enemyAttack1 = true; AttackOnTarget();  

        }

            if (GameObject.Find("TargetMaleCivilian") != null && GameObject.Find("enemyTransform1") != null && enemyAttack1 == false && Vector3.Distance(enemyTransform1.position, TargetMaleCivilian.position) < 5)
            {
                enemyAttack1 = true; AttackOnTarget();  

            }
        

    }
    public void civiliandeath()
    {
        // The flag makes the death, the player hiding and the level failure happen only once, even
        // if both enemies schedule this call.
        if (civiliandeathBool == false)
        {
            print("kill me");
            civiliandeathBool = true;
            civilianGO1.GetComponent<iMove>().ChangeSpeed(0f);

 
        
            Animation anim = GameObject.Find("TargetMaleCivilian").GetComponent<Animation>();
           
           


            anim.Play("maleDeath01");

            sound.PlayOneShot(deathsound);
            // Each flame is turned off only while its enemy still exists under its scene name.
            if (GameObject.Find("enemyTransform1") != null && mFlame1)
            {
                mFlame1.SetActive(false);
            }
            if (GameObject.Find("enemyTransform2") != null && mFlame2)
            {
                mFlame2.SetActive(false);
            }

            if (GameObject.Find("Player") != null)
            {
                GameObject.Find("Player").SetActive(false);
            }
           

            // Static flag read by Hit_Body, signalling that a civilian was killed.
            Hit_Body.civiliankillsound=true;
            
            ui.LevelFailDelayFun();
        }
    }
    /// <summary>
    /// Mirrors AttackOnTarget for the second enemy, using enemyTransform2 and mFlame2.
    /// </summary>
    public void AttackOnTargettwo()
    {
        
        if (GameObject.Find("TargetMaleCivilian") != null && civilianGO1.GetComponent<iMove>() && enemyGO2)
        {
            enemyGO2.GetComponent<iMove>().ChangeSpeed(0f);
            enemyGO2.GetComponent<iTween>().enabled = false;
            Animation anim = GameObject.Find("enemyTransform2").GetComponent<Animation>();
            anim.Play("ShotPistol");
            mFlame2.SetActive(true);
            sound.PlayOneShot(fireSound);
            Invoke("civiliandeath", 1f);


        }
    }
    public void AttackOnTarget()
    {

        
        // Requires that the civilian still exists by name, still has iMove, and that the first
        // enemy is present.
        if (GameObject.Find("TargetMaleCivilian")!=null && civilianGO1.GetComponent<iMove>() && enemyGO1)
        {
            enemyGO1.GetComponent<iMove>().ChangeSpeed(0f);
            enemyGO1.GetComponent<iTween>().enabled = false;
            Animation anim = GameObject.Find("enemyTransform1").GetComponent<Animation>();
            anim.Play("ShotPistol");
            mFlame1.SetActive(true);
            sound.PlayOneShot(fireSound);
            Invoke("civiliandeath", 1f);
            

        }
    }
}
