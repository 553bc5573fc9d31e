/*
 * Sets exploded once delay seconds have passed after this script's Start, through Invoke.
 */
using UnityEngine;

public class Explosion : MonoBehaviour {

	public float delay = 3.0f;
	public bool exploded;

	void Start () {
		Invoke ("Explode", delay);
	}

	void Explode () {
		exploded = true;
	}
}
