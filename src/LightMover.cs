/*
 * Each physics step, keeps this object at the x and y of the object named spot_location while
 * holding the z it started with. Until that object exists, it searches for it again every step.
 */
using UnityEngine;

public class LightMover : MonoBehaviour
{
	GameObject spotLocationObject;
	public  float initialZ;
	public Vector3 spotLocation;

	// Use this for initialization
	void Start ()
	{
		spotLocationObject=GameObject.Find("spot_location");
		initialZ = this.transform.position.z;
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void FixedUpdate()
	{
		
		if(spotLocationObject!=null)
		{
			spotLocation=spotLocationObject.transform.position;
			spotLocation.z=initialZ;
			this.transform.position=spotLocation;
		}
		else{
			spotLocationObject=GameObject.Find("spot_location");	
		}
	}
}
