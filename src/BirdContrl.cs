/*
 * Pushes the object leftward once at start, and snaps it back to x = xpos whenever it enters a
 * "tel" trigger.
 */
using UnityEngine;

public class BirdContrl : MonoBehaviour {
	
	public int force;
	
	public float xpos = -21.11908f;

	void Start()
	    {
		    GetComponent<Rigidbody>().AddForce(Vector3.left * force);
	    }
	
	void OnTriggerEnter (Collider other)
	    {
		if (other.GetComponent<Collider>().tag == "tel")
		    {
			transform.position = new Vector3 (xpos, transform.position.y, transform.position.z);
		    }
	    }
}
