/*
 * When this body collides with the object named Hydrant_1, it turns on the steam spray and, two
 * seconds later, reactivates the driver and re-enables its iMove component.
 */
using UnityEngine;

public class Accident : MonoBehaviour {

    public GameObject SteamSpray;
    public GameObject driver;

    // Use this for initialization
    void Start () {
	
	}
	
    void OnCollisionEnter(Collision other)
    {
       
        print("OtherName " + other.transform.name);
        if (other.transform.name == "Hydrant_1")
        {
            print("ghjfthj");
            SteamSpray.SetActive(true);
            Invoke("activePlayer",2f);
        }
        
    }
    public void activePlayer()
    {
        driver.SetActive(true);
        driver.GetComponent<iMove>().enabled = true;
    }
}
