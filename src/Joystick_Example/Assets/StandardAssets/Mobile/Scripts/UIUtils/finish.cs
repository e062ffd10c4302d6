using UnityEngine;

public class finish : MonoBehaviour {
	
	public GameObject fpanel;
	public GameObject ppanel;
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
		if(nesne.tag == "finish")
		{
			fpanel.SetActive(true);
			// This freezes the game like the death trigger, so a menu must restore Time.timeScale.
			Time.timeScale = 0;	
			ppanel.SetActive(false);
		}
	}
}
