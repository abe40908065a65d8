/*
 * Pushes the body sideways on start and moves it back to x = xpos on a tel trigger; touching
 * Player or regen spawns a ragdoll at pl, adds 25 money and destroys this object.
 */
using UnityEngine;

public class mobContrl : MonoBehaviour 
{
public Transform pl;
public int force;
public GameObject ragdoll;
public float xpos = -21.11908f;
	void  Start()
	{
GetComponent<Rigidbody>().AddForce(transform.right * force);
	}
void OnTriggerEnter(Collider other)

	{
if(other.GetComponent<Collider>().tag=="tel")
{
     transform.position = new Vector3(xpos, transform.position.y, transform.position.z);
}
		if (other.GetComponent<Collider>().tag == "Player" || other.GetComponent<Collider>().tag == "regen")
		{
		Instantiate(ragdoll, pl.transform.position, Quaternion.Euler(-90, -180, 0));
Gui.money += 25;
		Destroy(gameObject);
		}
	
	}
}
