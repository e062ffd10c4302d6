using UnityEngine;

public class cpanel : MonoBehaviour {
	public GameObject panel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The panel is hidden on the first click or touch, and this runs again every frame.
		if(Input.GetMouseButtonDown(0))

			panel.SetActive(false);
				
			}
}
