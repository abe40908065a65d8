/*
 * Opens the address held in ur in the browser when the object is clicked.
 */
using UnityEngine;

public class url : MonoBehaviour {

    public string ur = "http://game-studio.example/page";

	void Start () {
	
	}
	
	void OnMouseUp()
    {
        Application.OpenURL(ur);
    }
}
