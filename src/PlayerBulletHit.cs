/*
 * Every frame, switches the GUI menu to game over once the shared damage total reaches
 * maxCollision; Start resets the total to 0.
 */
using UnityEngine;

public class PlayerBulletHit : MonoBehaviour {

	public static float total_collision;
	public static float maxCollision = 50000;

	void Start () {
		total_collision = 0;
	}

	void Update () {
		if (total_collision >= maxCollision) {
			DesertGameGUI.menu = DesertGameGUI.MenuOptions.gameover;
		}
	}
}
