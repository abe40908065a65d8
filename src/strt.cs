using UnityEngine;

public class strt : MonoBehaviour 
{
public GameObject poo;
public float c = 2;
	private GameObject[] p;
	private int x;
int xx = 1;
public int r1 =1;
public int r2;
public int r3;
	void Start()
	{
		p = new GameObject[xx];
		// Only one instance is spawned, at a fixed spot.
		for (x = 0; x <(1); x++)
		{
		Quaternion que = Quaternion.identity;
		que.eulerAngles = new Vector3(0, 0, 0);
		p[x] = Instantiate(poo, new Vector3(12.05176f, -7.067238f, -17.17593f), que);
		}
	}
	 void FixedUpdate()
	{
		for (x = 0; x <(1); x++)
		{
		// Runs once per physics step, so 1 degree at 50 steps a second turns 50 degrees a second.
		p[x].transform.Rotate(new Vector3((float)r1, (float)r2, (float)r3));
		}
	}
}
