/*
 * Shop item costing 1500 that saves its purchase under the "gamb" key and removes itself once
 * bought.
 */
using UnityEngine;

public class gamburg : MonoBehaviour {

    public static int gambbuy;

	void Start () 
    {
        gambbuy = PlayerPrefs.GetInt("gamb");
	}
	
	void Update () 
        {
            if(gambbuy == 1)
                {
                    Destroy(gameObject);
                }
        }
	

	void OnMouseUp () 
    {
        // With less than 1500 money the click does nothing.
        if (Gui.money >= 1500)
        {
            gambbuy = 1;

            PlayerPrefs.SetInt("gamb", gambbuy);

            Gui.money -= 1500;
        }
    }

}
