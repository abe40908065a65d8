/*
 * Spawns count copies of poo (count is 1) at one fixed point, then rotates each one by (r1, r2,
 * r3) degrees on every physics step.
 */
using UnityEngine;

public class strt : MonoBehaviour 
{
public GameObject poo;
public float c = 2;
	private GameObject[] poos;
	private int x;
int count = 1;
public int r1 =1;
public int r2;
public int r3;
	void Start()
	{
		poos = new GameObject[count];
		for (x = 0; x < count; x++)
		{
		poos[x] = Instantiate(poo, new Vector3(12.05176f, -7.067238f, -17.17593f), Quaternion.identity);
		}
	}
	 void FixedUpdate()
	{
		for (x = 0; x < count; x++)
		{
		poos[x].transform.Rotate(new Vector3(r1, r2, r3));
		}
	}
}
