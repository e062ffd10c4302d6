/*
 * Follows kupObjesi and steers the view from this object's Joystick: sonuc.x yaws this object and
 * sonuc.y orbits the main camera around it, at up to 120 degrees per second.
 */
using UnityEngine;

public class KameraHareket : MonoBehaviour 
{
	public Transform kupObjesi;
	Transform kameraObjesi;
	Joystick joystick;
	
	void Start () 
	{
		kameraObjesi = Camera.main.transform;
		joystick = GetComponent<Joystick>();
	}

	void Update () 
	{
		transform.position = kupObjesi.position;
		
		Vector2 girdi = joystick.sonuc;

		transform.Rotate(0, girdi.x * 120 * Time.deltaTime, 0);
		kameraObjesi.RotateAround(transform.position, transform.right, girdi.y * 120 * Time.deltaTime);
	}
}
