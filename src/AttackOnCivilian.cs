/*
 * Has an enemy shoot a walking civilian once the civilian comes within 3 units of endPoint1.
 * LateUpdate fires the attack a single time. AttackOnTarget turns the shooter, plays the shot and
 * flame, and schedules the death one second later. civiliandeath then stops the civilian and plays
 * its death clip, and after three more seconds it calls the UI's run.
 */
using UnityEngine;

public class AttackOnCivilian : MonoBehaviour
{
    public Transform TargetMaleCivilian;
    public bool enemyAttack1;
    public bool civiliandeathBool;
    public bool male;
    public GameObject mFlame1;
    public GameObject civilianGO1;
    public GameObject endPoint1;
    public GameObject enemyGO;
    public UserInterface ui;
    public AudioClip fireSound;
    public AudioClip deathsound;
    public AudioSource sound;
    /// <summary>
    /// Chooses whether Attack1 or Attack2 plays the shot animation. The male flag chooses which of
    /// them turns to face the civilian.
    /// </summary>
    public bool attack1 = true;
    public Animation anim1;
    public Animation anim;
    // Use this for initialization
    void Start()
    {
        civiliandeathBool = false;
        sound = gameObject.GetComponent<AudioSource>();
        sound.volume = PlayerPrefs.GetFloat("sound");
        enemyAttack1 = false;
      
        // A scene object named endPoint1 replaces the inspector value. Without either one,
        // LateUpdate cannot measure the distance.
        if (GameObject.Find("endPoint1")!=null)
        {
            endPoint1 = GameObject.Find("endPoint1");
        }
        anim = TargetMaleCivilian.GetComponent<Animation>();
        civilianGO1 = TargetMaleCivilian.gameObject;
       
        // The UI is looked up two seconds after Start. spoted runs at least four seconds after an
        // attack starts, by which time the lookup has been made.
        Invoke("useI", 2);
    }
    public void useI()
    {
        if (GameObject.Find("User Interface") != null)
        {
            ui = GameObject.Find("User Interface").GetComponent<UserInterface>();
        }
    }
    public void LateUpdate()
    {

        // enemyAttack1 latches, so the attack starts only on the first frame the distance is under
        // 3.
        if (enemyAttack1 == false && Vector3.Distance(TargetMaleCivilian.position, endPoint1.transform.position) < 3)
        {
            enemyAttack1 = true; AttackOnTarget();

        }


    }
    public void civiliandeath()
    {
        // The guard keeps the death sequence from running more than once for this civilian.
        if (civiliandeathBool == false)
        {
            print("kill me");
            civiliandeathBool = true;
            civilianGO1.GetComponent<iMove>().ChangeSpeed(0f);
            civilianGO1.GetComponent<iMove>().enabled = false;
            
            if (male == true)
            {
                anim.Play("maleDeath01");
            }
            else
            {
                anim.Play("death01");
            }
            
            sound.PlayOneShot(deathsound);
            if (mFlame1)
            {
                mFlame1.SetActive(false);
            }
            // Returns the shooter to Idle1 only while the Hit_Body component on Attack1 still
            // reports its enemy alive.
            if (GameObject.Find("Attack1").GetComponent<Hit_Body>().isEnemyDead == false)
            {
                anim1.Play("Idle1");
            }

            Invoke("spoted", 3);
        }
    }
    public void spoted()
    {
        ui.run();
    }
   
    public void AttackOnTarget()
    {
        print("attackontarget");
        if (male)
        {
            GameObject.Find("Attack1").transform.LookAt(civilianGO1.transform);
        }
        else
        {
            GameObject.Find("Attack2").transform.LookAt(civilianGO1.transform);
        }
        // The attack happens only while the civilian still carries an iMove component. Otherwise
        // nothing plays and no death is scheduled.
        if (civilianGO1.GetComponent<iMove>())
        {
            if (attack1 == true)
            {
                anim1 = GameObject.Find("Attack1").GetComponent<Animation>();
                anim1.Play("ShotPistol");
            }
            else
            {
                anim1 = GameObject.Find("Attack2").GetComponent<Animation>();
                anim1.Play("ShotPistol");
            }
            mFlame1.SetActive(true);
            sound.PlayOneShot(fireSound);
            Invoke("civiliandeath", 1f);


        }
    }
}
