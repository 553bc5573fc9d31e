/*
 * Plays one randomly chosen clip from Sounds when the object starts. Every frame it keeps the
 * pitch equal to Time.timeScale, but never below 0.5.
 */
using UnityEngine;
[RequireComponent (typeof (AudioSource))]
public class AS_SoundOnHit : MonoBehaviour {

	AudioSource audiosource;
	public AudioClip[] Sounds;


	// Use this for initialization
	void Start () {
		if (audio != null && Sounds != null && Sounds.Length > 0) {
			audiosource = audio;
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;
			}
			audiosource.PlayOneShot(Sounds[Random.Range(0,Sounds.Length)]);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// audiosource stays null when Start skipped playback, so Update does nothing in that case.
		if (audiosource != null && Sounds != null && Sounds.Length > 0) {
			
			audiosource.pitch = Time.timeScale;
			if(audiosource.pitch < 0.5f)
			{
				audiosource.pitch = 0.5f;
			}
			
		}
	}
}
