/*
 * Shop item costing 400 that saves its purchase under the "pechen" key; once bought, the sled
 * material shows gvn and this object removes itself.
 */
using UnityEngine;

public class pechen : MonoBehaviour {
public Texture gvn, defaultgvn;

    public Material sled;

    public static int sledbuy;

	void Start () {
	
        sledbuy = PlayerPrefs.GetInt("pechen");
	}
	
	void Update () 
    {     
            if(sledbuy == 1)
                {
                    Destroy(gameObject);

                        // Destroy is deferred to the end of the frame, so this still runs.
                        sled.mainTexture = gvn;
                }
            else
                {
                    sled.mainTexture = defaultgvn;
                }
    }
	

	void OnMouseUp () 
    {
        if (Gui.money >= 400)
        {
            sledbuy = 1;

            PlayerPrefs.SetInt("pechen", sledbuy);

            Gui.money -= 400;
        }
    }
}
