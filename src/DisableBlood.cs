/*
 * Flashes this object's UI Image for half a second, starting half a second after another script
 * sets the static blood flag. blood2 blocks a new flash until the current one ends.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableBlood : MonoBehaviour {
    public static bool blood = false;

	// Use this for initialization
	void Start () {
	
	}
    public static bool blood2 = true;
	// Update is called once per frame
    void Update()
    {
        if (blood==true)
        {
            blood = false;
            if (blood2 == true)
            {
                blood2 = false;
                Invoke("DisableMe", 0.5f);
            }
        }


    }
    public void DisableMe()
    {
        gameObject.GetComponent<Image>().enabled = true;
        Invoke("diaable", 0.5f);
    }
    public void diaable()
    {
        blood2 = true;
        gameObject.GetComponent<Image>().enabled = false;
    }

}
