using UnityEngine;

public class DeathHandler : MonoBehaviour {

	public GameObject sonpanel;
	public GameObject pausemenu;
	public GameObject pause;
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{

	
	}
	
	void  OnTriggerEnter(Collider nesne)
	{		
		if(nesne.tag == "ölüm")
		{
			sonpanel.SetActive(true);
			pause.SetActive(false);
			// A time scale of 0 stops physics and every Time.deltaTime-driven motion until
			// something sets it back; input and OnGUI keep running.
			Time.timeScale = 0;
		}
	}
}
