/*
 * Shows two full-width GUI buttons, laid out on a 1280x800 design, until either is pressed;
 * clicking this object's collider then starts play through static flags.
 */
using UnityEngine;

public class gopoop : MonoBehaviour 
{
public Transform cam;
public GameObject gopoo;
public int x;
public int y;
public int x1;
public int y1;
public int xs;
public int ys;
public int xs2;
public int reclam;
public GUIStyle box;
public GUIStyle exit;
private Vector2 screen;

	void  Start()
	{
// The buttons show only while this is 0; either button saves 1, so they stay hidden in later
// sessions.
reclam = PlayerPrefs.GetInt("reclam");
		screen.x = 1280;
		screen.y = 800;
OnAnim.cam = false;
	}
void OnGUI()
	{
Resize();

if (reclam == 0)
{
if (GUI.Button(new Rect(x1, y1,1280, ys),"",box))
{
Application.OpenURL("https://play.google.com/store/apps/details?id=com.BririTor.PooTwo");
reclam = 1;
PlayerPrefs.SetInt("reclam", reclam);

}
if (GUI.Button(new Rect(x, y, 1280, xs2), "", exit))
{
reclam = 1;
PlayerPrefs.SetInt("reclam", reclam);

}
}
GUI.matrix = Matrix4x4.identity;

	}
void OnMouseUp()
	{
OnAnim.cam = true;
Slider.started = true;
gopoo.active = false;
	}
void  Resize()
	{
	// For example, a 1920x1200 screen gives a scale of 1.5 on both axes, so the Rect values stay
	// in 1280x800 units.
	Vector2 scale = new Vector2(Screen.width/screen.x, Screen.height/screen.y);
	Matrix4x4 matrix = Matrix4x4.identity;
	matrix.SetTRS(new Vector3(1,1,1), Quaternion.identity, new Vector3(scale.x, scale.y, 1));
	GUI.matrix = matrix;
	}
}
