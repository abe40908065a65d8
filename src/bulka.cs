/*
 * Shop item costing 450 that saves its purchase under the "bulka" key. Until bought it sets
 * jumppoo.force to 40 every frame; once bought it sets 70 and removes itself.
 */
using UnityEngine;

public class bulka : MonoBehaviour {

    public static int bulkabuy;

	void Start ()
    {
	    bulkabuy = PlayerPrefs.GetInt("bulka");
	}
	
	void Update () 
        {
            if(bulkabuy == 1)
                {
                    Destroy(gameObject);
                        jumppoo.force = 70f;
                }
            else
                {
                        jumppoo.force = 40;
                }
        }
	

	void OnMouseUp () 
    {
        if (Gui.money >= 450)
        {
            Gui.money -= 450;
            bulkabuy = 1;

            PlayerPrefs.SetInt("bulka", bulkabuy);
        }
}
}
