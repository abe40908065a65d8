/*
 * Draws on-screen controls on a 1280x800 layout scaled to the screen. Two held buttons push the
 * rigidbody forward or back while pressed, and a tapped button pushes it up.
 */
using UnityEngine;

public class control : MonoBehaviour {

    public int xpos, xpos1, ypos, xsize, ysize;

    Vector2 screen;

    public int x, y;

    public GUIStyle one, two, three;

	void Start ()
    {
            screen.x = 1280;
            screen.y = 800;
	}

    void OnGUI()
    {
        Resize();

        if (GUI.RepeatButton(new Rect(xpos, ypos, xsize, ysize), string.Empty, one))
        { GetComponent<Rigidbody>().AddForce(Vector3.forward * 1); }

        if (GUI.RepeatButton(new Rect(xpos1, ypos, xsize, ysize), string.Empty, two))
        { GetComponent<Rigidbody>().AddForce(Vector3.back * 1); }

        // Button returns true once per click, so the upward push is a single AddForce call of
        // magnitude 10.
        if (GUI.Button(new Rect(x, y, xsize, ysize), string.Empty, three))
        { GetComponent<Rigidbody>().AddForce(Vector3.up * 10); }

        // Resets the global matrix so other scripts' GUI is not scaled.
        GUI.matrix = Matrix4x4.identity;
    }

void Resize ()
    {
        Vector2 scale = new Vector2(Screen.width / screen.x, Screen.height / screen.y);

        Matrix4x4 matrix = Matrix4x4.identity;

        matrix.SetTRS(new Vector3(1f, 1f, 1f), Quaternion.identity, new Vector3(scale.x, scale.y, 1f));

        GUI.matrix = matrix;
    }
}
