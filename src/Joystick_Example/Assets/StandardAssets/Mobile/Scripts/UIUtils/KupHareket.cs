/*
 * Pushes this Rigidbody by the Joystick's sonuc along the right and forward axes of the main
 * camera's parent, so the input follows the view; Escape quits.
 */
using UnityEngine;

public class KupHareket : MonoBehaviour 
{
	public float gucMiktari = 12;
	
	Transform kameraParentObjesi;
	Joystick joystick;
	
	void Start () 
	{
		kameraParentObjesi = Camera.main.transform.parent;
		joystick = GetComponent<Joystick>();
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}

	void FixedUpdate()
	{	
		Vector3 pozisyon = transform.position;
		// The force acts half a unit above the pivot, which adds torque as well as push.
		pozisyon.y += 0.5f;
		
		Vector2 girdi = joystick.sonuc;
		
		GetComponent<Rigidbody>().AddForceAtPosition(kameraParentObjesi.right * girdi.x*gucMiktari, pozisyon);
		GetComponent<Rigidbody>().AddForceAtPosition(kameraParentObjesi.forward * girdi.y*gucMiktari, pozisyon);
	}
	
}
