/*
 * Handles bullets striking an enemy or a civilian. OnHit sorts each hit by collider tag into head,
 * civilian or body handling. A head or body kill stops the root's movement, plays a level-specific
 * death animation and adds to Gun.totalkillenemy. It also aims the action camera's look-at at the
 * skeleton child Bip001 or Bip01 and reports to the UserInterface. isEnemyDead makes the kill,
 * count and score happen once per enemy. A civilian shot instead starts the delayed level fail.
 */
using UnityEngine;

public class Hit_Body : AS_BulletHiter {

	
	public UserInterface obj1;
	/// <summary>
	/// This is set on the first kill and never cleared here, so later head or body shots on the
	/// same enemy do nothing.
	/// </summary>
	public bool isEnemyDead; 
	/// <summary>
	/// Counts body shots. Level1 and Level2 only kill when this equals 1, which is the first body
	/// shot.
	/// </summary>
	public int totalHit; 
	/// <summary>
	/// Because this is static, it is shared by every instance and stays true once any civilian shot
	/// sets it.
	/// </summary>
	public static bool civiliankillsound = false;
	
	
	public Animation anim;
	 		
	public void start()
	{
		isEnemyDead=false;
		totalHit =0;
		
		// This reads from obj1 itself, so obj1 must already be assigned when start runs.
		obj1 = obj1.GetComponent<UserInterface>();
	}

	public void HeadShotFun()
	{
				
		if(!isEnemyDead)
		{
		
			isEnemyDead=true;
			Gun.totalkillenemy++;
			
			// Only when the root has an iMove is its speed set to zero and iMove disabled, along
			// with any iTween on the root.
			if(gameObject.transform.root.GetComponent<iMove >()!=null)
			{
				
				gameObject.transform.root.GetComponent<iMove >().ChangeSpeed(0);
				gameObject.transform.root.GetComponent<iMove >().enabled = false;
				
				if(gameObject.transform.root.GetComponent<iTween >())
				{
					gameObject.transform.root.GetComponent<iTween >().enabled = false;
				}
				
			}	
			
			anim = gameObject.transform.root.GetComponent<Animation>();
			
			// Each level plays its own clip name at 0.8 speed. A level not listed here plays no
			// death animation but still counts the kill and scores.
			if(Application.loadedLevelName.Equals("Level1"))
			{
			anim.CrossFade("Die");
			gameObject.transform.root.GetComponent<Animation>()["Die"].speed = .8f;
			}
			
			if(Application.loadedLevelName.Equals("Level2"))
			{
			anim.CrossFade("death forward");
			gameObject.transform.root.GetComponent<Animation>()["death forward"].speed = .8f;
			}
			
			if(Application.loadedLevelName.Equals("Level3"))
			{
			anim.CrossFade("death backward");
			gameObject.transform.root.GetComponent<Animation>()["death backward"].speed = .8f;
			}
			
			if(Application.loadedLevelName.Equals("Level4"))
			{
			anim.CrossFade("death backward");
			gameObject.transform.root.GetComponent<Animation>()["death backward"].speed = .8f;
			}
			
			if(Application.loadedLevelName.Equals("Level6"))
			{
			anim.CrossFade("Die");
			gameObject.transform.root.GetComponent<Animation>()["Die"].speed = .8f;
			}
			
				
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
						
					
					// Bip001 is preferred over Bip01. If neither child exists, the camera target
					// is left unchanged.
					if(gameObject.transform.root.FindChild("Bip001"))
						GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip001").transform;
						else if(gameObject.transform.root.FindChild("Bip01"))
					 	GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip01").transform;
					}	
			
				// Scoring runs even when no action camera was found.
				obj1.scorefun();
				obj1.run();	
					}
			}


	
	public void BodyShotFun()
	{
	
		
		if(!isEnemyDead)
		{
			
			totalHit++;
			// Unlike the head shot, this checks iMove on the hit object itself, not on the root.
			if(gameObject.GetComponent<iMove >()!=null)
			{
				gameObject.GetComponent<iMove >().ChangeSpeed(0);
				gameObject.GetComponent<iMove >().enabled = false;
			}
			
			// In Level1 and Level2 only the first body shot can kill. Once totalHit passes 1, no
			// later body shot kills in these two levels.
			if( Application.loadedLevelName.Equals("Level1") && totalHit==1)
			{
			anim = gameObject.transform.root.GetComponent<Animation>();
			isEnemyDead=true;
			anim.CrossFade("Die");
			Gun.totalkillenemy++;
			gameObject.transform.root.GetComponent<Animation>()["Die"].speed = .4f;
			
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
				
		
					// This expects a Bip001 child under the root whenever the action camera
					// exists.
					GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip001").transform;
			
				}		
			
				obj1.scorefun();
				// Only Level1's body kill also calls run. Level2 to Level4 only score.
				obj1.run();	
			}
			
			if( Application.loadedLevelName.Equals("Level2") && totalHit==1)
			{
			anim = gameObject.transform.root.GetComponent<Animation>();
			isEnemyDead=true;
			anim.CrossFade("death forward");
			Gun.totalkillenemy++;
			gameObject.transform.root.GetComponent<Animation>()["death forward"].speed = .9f;
		
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
				
					if(Application.loadedLevelName.Equals("Level2"))
					{ 
					GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip001").transform;
					}
				}	
			
				obj1.scorefun();
			}
			
			// Levels 3, 4 and 6 have no totalHit check, so the first body shot always kills.
			if( Application.loadedLevelName.Equals("Level3"))
			{
			anim = gameObject.transform.root.GetComponent<Animation>();
			isEnemyDead=true;
			anim.CrossFade("death backward");
			gameObject.transform.root.GetComponent<Animation>()["death backward"].speed = .8f;
			Gun.totalkillenemy++;
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
				
					if(Application.loadedLevelName.Equals("Level3"))
					{ 
					GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip001").transform;
					}
				 }	
			
				obj1.scorefun();
			}
			
			
			if( Application.loadedLevelName.Equals("Level4"))
			{
			anim = gameObject.transform.root.GetComponent<Animation>();
			isEnemyDead=true;
			anim.CrossFade("death backward");
			gameObject.transform.root.GetComponent<Animation>()["death backward"].speed = .8f;
			Gun.totalkillenemy++;
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
				
					if(Application.loadedLevelName.Equals("Level4"))
					{ 
					// Level4 looks for Bip01 rather than Bip001.
					GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip01").transform;
					}
					}	
			
				obj1.scorefun();
			}
			
			if( Application.loadedLevelName.Equals("Level6"))
			{
				// In Level6, run is called only while UserInterface.runanimbool is false, and this
				// happens before the kill is recorded.
				if(UserInterface.runanimbool==false)
				{
				obj1.run();
				}
		
			if(gameObject.transform.root.GetComponent<iMove >()!=null)
			{
				
				gameObject.transform.root.GetComponent<iMove >().ChangeSpeed(0);
				gameObject.transform.root.GetComponent<iMove >().enabled = false;
				
				if(gameObject.transform.root.GetComponent<iTween >())
				{
					gameObject.transform.root.GetComponent<iTween >().enabled = false;
				}
				
			}	
				
			   if(gameObject.transform.root.GetComponent<iTween >())
				{
					gameObject.transform.root.GetComponent<iTween >().enabled = false;
				}
			anim = gameObject.transform.root.GetComponent<Animation>();
			isEnemyDead=true;
			Gun.totalkillenemy++;
			
			// Indexing the Animation with a clip name it lacks gives null, so each block plays
			// only a clip that exists. If both clips exist, the later maleDeath01 crossfade takes
			// over.
			if(gameObject.transform.root.GetComponent<Animation>()["Die"])
			{
				anim.CrossFade("Die");
				gameObject.transform.root.GetComponent<Animation>()["Die"].speed = .4f;
			}
			if(gameObject.transform.root.GetComponent<Animation>()["maleDeath01"])
			{
			anim.CrossFade("maleDeath01");
			gameObject.transform.root.GetComponent<Animation>()["maleDeath01"].speed = .6f;
			// This sets the static score outright to 4000 rather than adding to it.
			UserInterface.score=4000;
			}
			
				if(GameObject.FindGameObjectWithTag("myActionCam")!=null)
				{
						
					
					// Unlike the head shot, both checks run, so Bip01 overrides Bip001 when both
					// are present.
					if(gameObject.transform.root.FindChild("Bip001"))
						GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip001").transform;
						
					if(gameObject.transform.root.FindChild("Bip01"))
					 	GameObject.FindGameObjectWithTag("myActionCam").GetComponent<smoothlookAtCS>().target =gameObject.transform.root.FindChild("Bip01").transform;
					}	
			
				obj1.scorefun();
			
			}
			
			}
			
	}
	
	
	/// <summary>
	/// A collider tagged Head takes the head shot, one tagged Civilian the civilian shot, any other
	/// the body shot. A kill that wins the level confirms the target's death, so no later fail.
	/// </summary>
	public override void OnHit(RaycastHit hit,AS_Bullet bullet)
	{
		if(hit.collider.tag == "Head")
			HeadShotFun();
		else if(hit.collider.tag == "Civilian")
			CivilianShotFun();
		else
			BodyShotFun();
		// This is checked after the shot handlers so that isEnemyDead already reflects a kill made
		// by this shot.
		if(isEnemyDead && (UserInterface.levelCompBool || UserInterface.level1complete))
			Gun.enemyDeathConform = true;
		base.OnHit(hit,bullet);
	}
	
	public void CivilianShotFun()
	{
		// Only acts when this object itself is tagged Civilian. A Civilian-tagged collider on an
		// object with another tag does nothing.
		if(gameObject.tag == "Civilian")
		{
		civiliankillsound = true;
		obj1.LevelFailDelayFun();
		}
	}
	
}
