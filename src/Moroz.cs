/*
 * Shop item costing 500 that saves its purchase under the "trail" key; once bought, the trl
 * material shows the trail texture and this object removes itself.
 */
using UnityEngine;

public class Moroz : MonoBehaviour {

    public Texture trail, defaulttrail;

    public Material trl;

    public static int trailbuy;

	void Start ()
    {
        trailbuy = PlayerPrefs.GetInt("trail");
	}
	
	void Update () 
        {     
            if(trailbuy == 1)
                {
                    Destroy(gameObject);

                        // Destroy is deferred to the end of the frame, so this line still runs.
                        trl.mainTexture = trail;
                }
            else
                {
                        trl.mainTexture = defaulttrail;
                }
        }
	

	void OnMouseUp () 
    {
        if (Gui.money >= 500)
        {
            trailbuy = 1;

            PlayerPrefs.SetInt("trail", trailbuy);

            Gui.money -= 500;
        }
    }

}
