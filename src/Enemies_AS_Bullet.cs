/*
 * Empty script that gives enemy bullets their own type, apart from the player's AS_Bullet.
 */
using UnityEngine;

public class Enemies_AS_Bullet : MonoBehaviour {
}
