/*
 * Pushes the object along its own right axis once, and snaps it back to x = xpos on entering a
 * "tel" trigger.
 */
using UnityEngine;

public class carContrl : MonoBehaviour {
	
	public int force;
	
	public float xpos = -21.11908f;

	void Start()
	    {
		    GetComponent<Rigidbody>().AddForce(transform.right * force);
	    }
	
	void OnTriggerEnter (Collider other)
	    {
		if (other.GetComponent<Collider>().tag == "tel")
		    {
			transform.position = new Vector3 (xpos, transform.position.y, transform.position.z);
		    }
	    }
}
