/*
 * Holds an enemy's movement flags and destination point name, with no behaviour of its own.
 */
using UnityEngine;

public class EnemiesMoveAI : MonoBehaviour {

	public bool canMove;
	public bool canWalk;
	public bool move;
	public bool canClimb;
	public string destinationPointName;
}
