/*
 * Shows the player's money in a box, and a button that saves it to PlayerPrefs and loads scene 0.
 * All drawing is scaled from a 1280x800 layout to the real screen.
 */
using UnityEngine;

public class Gui : MonoBehaviour
{
    public float x, y, sx, sy;

    public static int money;

    public GUISkin sk;

    public int xp, yp;

    public int xs, ys;

    Vector2 screen;

	void Start ()
	    {
            screen.x = 1280;
            screen.y = 800;
            if(money <= 0)
                {
                    money = 0;  
                }
            // The stored value overwrites the clamp above, and a missing key reads as 0.
            money = PlayerPrefs.GetInt("Money");
	    }

 void OnGUI () 
    {
        Resize();

        GUI.skin = sk;

        GUI.Box(new Rect(x, y, sx, sy), "Money:" + money);

        if (GUI.Button(new Rect(xp, yp, xs, ys),string.Empty))
        { 
            PlayerPrefs.SetInt("Money", money);
            Application.LoadLevel(0); 
        }

        // GUI.matrix is global, so resetting it keeps this scale off other scripts' GUI drawing.
        GUI.matrix = Matrix4x4.identity;
    }

void Resize ()
    {
        // On a 2560x1600 screen the scale is (2, 2), so a rect at (10, 10) draws at (20, 20).
        Vector2 scale = new Vector2(Screen.width / screen.x, Screen.height / screen.y);

        Matrix4x4 matrix = Matrix4x4.identity;

        matrix.SetTRS(new Vector3(1f, 1f, 1f), Quaternion.identity, new Vector3(scale.x, scale.y, 1f));

        GUI.matrix = matrix;
    }
}
