/*
 * Empty script; GunHanddle passes its instance to each target's OnHit.
 */
using UnityEngine;

public class AS_Bullet : MonoBehaviour {
}
