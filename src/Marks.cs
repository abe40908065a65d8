/*
 * On any collision, casts a 1-unit ray along the object's right axis and spawns a mark where it
 * hits a "Wall".
 */
using UnityEngine;

public class Marks : MonoBehaviour {
	
	public GameObject mark;
	
	public RaycastHit ray;
	
	public Vector3 point;
	
	public Vector3 normal;
	
	public float rawSpeed;
	
void OnCollisionEnter (Collision collision)
	    {
		if (Physics.Raycast (transform.position, transform.right, out ray, 1f))
		    {
			if (ray.collider.tag == "Wall")
		        {
				point = ray.point;
				
				normal = ray.normal;
				
				GameObject newMark = Instantiate (mark, point, Quaternion.identity);
				
				// Turns the mark so its forward axis points out of the wall.
				newMark.transform.forward = normal;
		    	}
	    	}
       }
}
