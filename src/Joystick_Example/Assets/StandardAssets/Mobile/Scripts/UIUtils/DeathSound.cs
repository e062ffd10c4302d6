/*
 * Plays the assigned clip on this object's AudioSource when a collider tagged "ölüm" enters its
 * trigger.
 */
using UnityEngine;

public class DeathSound : MonoBehaviour {

	public AudioClip clip;
		
	void  OnTriggerEnter(Collider nesne)
	{		

		if(nesne.tag == "ölüm")
		{
			GetComponent<AudioSource>().clip = clip;
			GetComponent<AudioSource>().Play();

		}
	}

}
