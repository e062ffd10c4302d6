using UnityEngine;

public class ücegecis : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Tags other than üce do nothing in this script.
	/// </summary>
	void OnTriggerEnter(Collider nesne)
	{
		if(nesne.tag == "üce")
		{
			Application.LoadLevel("ucuncu");
		}
	}
}
