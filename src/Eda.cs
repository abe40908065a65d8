/*
 * Shop item costing 500 that saves its purchase under the "ponch" key; once bought, the poo
 * material shows ponch and this object removes itself.
 */
using UnityEngine;

public class Eda : MonoBehaviour {

    public Texture ponch, defaultponch;

    public Material poo;

    public static int buy;

	void Start () {
	
        buy = PlayerPrefs.GetInt("ponch");
	}
	
	void Update () 
        {     
            if(buy == 1)
                {
                    Destroy(gameObject);

                        // Destroy only takes effect at the end of the frame, so this assignment
                        // still runs.
                        poo.mainTexture = ponch;
                }
            else
                {
                        poo.mainTexture = defaultponch;
                }
        }
	

	void OnMouseUp () 
    {
        if (Gui.money >= 500)
        {
            buy = 1;

            PlayerPrefs.SetInt("ponch", buy);

            Gui.money -= 500;
        }
}

}
