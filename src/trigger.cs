/*
 * Removes only this component, not its GameObject, on touching del.
 */
using UnityEngine;

public class trigger : MonoBehaviour 
{
public GameObject mark;

	void  Start()
	{
	}
void OnTriggerEnter(Collider other)
		{
		if (other.GetComponent<Collider>().tag == "del")
		{
		Destroy(this);
		}
		}
}
