/*
 * Plays the "cam" animation once each time the static cam flag is set.
 */
using UnityEngine;

public class OnAnim : MonoBehaviour {

    public static bool cam;

	void Start () {
	
	}

	void Update ()
    {
	    if(cam)
        {
            GetComponent<Animation>().Play("cam");

            cam = false;
        }
    }
}
