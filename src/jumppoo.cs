/*
 * Pushes a rigidbody forward on start and again every seven seconds, until it enters a trigger
 * tagged hos.
 */
using UnityEngine;

public class jumppoo : MonoBehaviour 
{
public float timer;
    public static float force;
    public static int force1;
public GameObject spawnrot;

	void  Start()
	{
		// The control component runs only when gamburg.gambbuy is 1.
		if (gamburg.gambbuy == 1)
		{
		GetComponent<control>().enabled = true;
		}
		else
		{
		GetComponent<control>().enabled = false;
		}
		spawnrot = GameObject.FindGameObjectWithTag("SpawnRot");
GetComponent<Rigidbody>().AddForce(transform.forward * force1);
	}
void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<Collider>().tag == "hos")
		{
		// Disabling this script stops the seven-second pushes.
		GetComponent<jumppoo>().enabled = false;
		spawnrot.active = false;
		}
	}
	void Update()
	{
timer += Time.deltaTime;
		if (timer >= 7)
		{
GetComponent<Rigidbody>().AddForce(transform.forward * force);
timer = 0;
		}
	}
}
