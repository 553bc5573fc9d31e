/*
 * Holds two truck state flags, with no behaviour of its own.
 */
using UnityEngine;

public class truckMove : MonoBehaviour {

	public bool truckDestroyed;
	public bool elseCalled;
}
