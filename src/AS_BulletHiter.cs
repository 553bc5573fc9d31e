/*
 * Kills a ground enemy when a bullet hits it or when a grenade it is standing in explodes. On a
 * kill it plays a death sound and a slowed death animation, counts the kill in
 * GameSceneHandler.enemiesKilled, and schedules destroyEnemy three seconds later. Grenade handling
 * is split: the trigger callbacks remember the grenade's Explosion and whether the enemy is inside
 * it, and Update checks that Explosion every frame. In some waves destroyEnemy spawns a
 * replacement soldier at startPos before destroying this object. Objects tagged "helicopter" skip
 * the kill path and add to a hit count stored in PlayerPrefs.
 */
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour {public Vector3 PositionFocusOffset;
	public int BulletHits = 2;
	public GameObject ParticleHit;
	public GameObject RootObject;
	public AudioClip[] Sounds;
	public string tagName, destPoint1 ="AttackPlayerLeft", destPoint2="AttackPlayerRight",destPoint3="AttackPlayerFront",destPoint4="AttackPlayerFront2",destPoint5="AttackPlayerSack1",destPoint6="AttackPlayerSack2",destPoint7="AttackPlayerFront3";
	public Transform Raptor;
	public GameObject PowerPlane1;
	public bool move;
	public AudioClip DinoDeath;
	public bool bullethitAnim;
	public bool isKill;
	public static AS_BulletHiter instance;
	public EnemiesMoveAI enemyMoveScript, newEnemyMoveScript;
	public Vector3 startPos;
	private GameObject obj;
	public GameObject soldier;
	public AS_BulletHiter newAS_bulletHiter;
	public string newDest;
	public AudioClip deathEnemy;
	public Explosion explosionScript;
	public bool inGernadeZone;
	public bool generateAgain;
	void start(){

		destPoint1 ="AttackPlayerLeft";
		destPoint2="AttackPlayerRight";
		destPoint3="AttackPlayerFront";
		destPoint4="AttackPlayerFront2";
		destPoint5="AttackPlayerSack1";
		destPoint6="AttackPlayerSack2";
		destPoint7="AttackPlayerFront3";

		enemyMoveScript = gameObject.GetComponent<EnemiesMoveAI>();
		Raptor = RootObject.transform;
		move = true;
		bullethitAnim = false;

	}
	/// <summary>
	/// When RootObject is left empty in the inspector, this object becomes the root and the tag of
	/// its top-level parent is recorded; if RootObject is set, tagName keeps its serialized value.
	/// </summary>
	void Awake () 
	{
		if (!RootObject) {
			RootObject = gameObject;
			tagName = transform.root.tag;
		}
	}

	void Update(){
		if (inGernadeZone && gameObject.tag != "helicopter") {
			print ("exlode update : " + explosionScript.exploded);
			// The !isKill check stops an enemy already killed by a bullet from being counted and
			// destroyed a second time.
			if(explosionScript.exploded && !isKill ){
				inGernadeZone = false;
				audio.PlayOneShot (deathEnemy);
				gameObject.animation.Play ("death", PlayMode.StopAll);
				gameObject.animation ["death"].speed = 0.6f;
				// isKill is set before the delayed destroy, so hits or explosions during the
				// three-second death animation are ignored.
				isKill = true;
				GameSceneHandler.enemiesKilled++;
				// Invoke uses scaled game time, so while the game is paused (timeScale 0) the
				// removal waits too.
				Invoke("destroyEnemy",3.0f);
			}
		}

	}

	/// <summary>
	/// Any single bullet hit kills a non-helicopter enemy; BulletHits is not consulted here. For
	/// helicopters, GetInt returns 0 for a missing key, so the first hit stores 1, and the count
	/// persists between sessions.
	/// </summary>
	public virtual void OnHit (RaycastHit hit,AS_Bullet bullet) 
	{
		if (!isKill && gameObject.tag != "helicopter") {
			audio.PlayOneShot (deathEnemy);
			gameObject.animation.Play ("death", PlayMode.StopAll);
			gameObject.animation ["death"].speed = 0.6f;
			isKill = true;
			GameSceneHandler.enemiesKilled++;
			Invoke("destroyEnemy",3.0f);
		}
		if(gameObject.tag == "helicopter")
		{
			print ("Bullet Hit To : " + hit.collider.name);
			PlayerPrefs.SetInt ("BulletHitsHeli", PlayerPrefs.GetInt ("BulletHitsHeli") + 1);
		}


	}

	void OnTriggerEnter(Collider collision)
	{
		if (collision.gameObject.tag == "grenade" && gameObject.tag != "helicopter") {
			print ("grenade hit :");
			inGernadeZone = true;
			// If a second grenade enters, this reference is replaced, so Update watches only the
			// most recent grenade.
			explosionScript = collision.gameObject.GetComponent<Explosion>();
			print ("exlode : " + explosionScript.exploded);
				}

	}

	void OnTriggerExit(Collider collision){
		if (collision.gameObject.tag == "grenade" && gameObject.tag != "helicopter") {
			// Leaving any grenade clears the flag, even if the enemy still overlaps another
			// grenade.
			inGernadeZone = false;
		}
	}
	/// <summary>
	/// Hits from enemy bullets reach this empty overload, so by default they have no effect;
	/// subclasses may override it.
	/// </summary>
	public virtual void OnHit (RaycastHit hit,Enemies_AS_Bullet bullet)
	{
	}

	/// <summary>
	/// Respawns only while waveStart is 2, 4 or 5 and the shared enemiesGenerated count is below
	/// 27, 61 or 103 respectively; wave 5 also needs generateAgain. The counter is raised before
	/// each spawn, and this object is destroyed whether or not a replacement is made.
	/// </summary>
	void destroyEnemy()
	{
		if (GameSceneHandler.waveStart == 2) {
			if(GameSceneHandler.enemiesGenerated < 27){
				GameSceneHandler.enemiesGenerated++;
				print ("wave 2 started");

				// The int overload of Random.Range excludes the upper bound, giving 1 to 7, so
				// every value matches a case and newDest is always assigned; for example, 6
				// selects "AttackPlayerSack1".
				int randomNum = Random.Range (1, 8);
				print ("random number : " + randomNum);
				switch(randomNum){
				case 1 :
					newDest = "AttackPlayerLeft";
					break;
				case 2 :
						newDest = "AttackPlayerRight";
					break;
				case 3 :
						newDest = "AttackPlayerFront";
					break;
				case 4:
						newDest = "AttackPlayerFront2";
					break;
				case 5 :
						newDest = "AttackPlayerFront3";
					break;
				case 6 :
						newDest = "AttackPlayerSack1";
					break;
				case 7 :
						newDest = "AttackPlayerSack2";
					break;
				}



				if (gameObject.GetComponent<EnemiesMoveAI>().canClimb) {
					newDest = gameObject.GetComponent<EnemiesMoveAI>().destinationPointName;
				}

				print ("new dest :" + newDest);


				
				obj = Instantiate (soldier, startPos, Quaternion.identity) as GameObject;
				
				// Only the wave-2 path makes sure the clone's NavMeshAgent is switched on.
				if(!obj.GetComponent<NavMeshAgent>().enabled){
					obj.GetComponent<NavMeshAgent>().enabled = true;
				}
				
				newEnemyMoveScript = obj.GetComponent<EnemiesMoveAI>();
				
				newEnemyMoveScript.destinationPointName = newDest;
				
				newEnemyMoveScript.canMove = true;
				
				newEnemyMoveScript.move = true;


				if (gameObject.GetComponent<EnemiesMoveAI>().canClimb) {
					newEnemyMoveScript.canClimb = true;
				}

				
				newAS_bulletHiter = obj.GetComponent<AS_BulletHiter>();
				
				// Passing startPos on lets the replacement respawn its own successor at the same
				// point when it dies.
				newAS_bulletHiter.startPos = startPos;

			}
			print ("new object : " + obj);
		}

		if (GameSceneHandler.waveStart == 4) {
			if (GameSceneHandler.enemiesGenerated < 61) {
				GameSceneHandler.enemiesGenerated++;
				print ("wave 3 started");

				int randomNum = Random.Range (1, 8);
				print ("random number : " + randomNum);
				switch (randomNum) {
				case 1:
					newDest = "AttackPlayerLeft";
					break;
				case 2:
					newDest = "AttackPlayerRight";
					break;
				case 3:
					newDest = "AttackPlayerFront";
					break;
				case 4:
					newDest = "AttackPlayerFront2";
					break;
				case 5:
					newDest = "AttackPlayerFront3";
					break;
				case 6:
					newDest = "AttackPlayerSack1";
					break;
				case 7:
					newDest = "AttackPlayerSack2";
					break;
				}

				print ("new dest :" + newDest);
				
				obj = Instantiate (soldier, startPos, Quaternion.identity) as GameObject;
				
				newEnemyMoveScript = obj.GetComponent<EnemiesMoveAI>();
				
				newEnemyMoveScript.destinationPointName = newDest;
				
				newEnemyMoveScript.canMove = true;
				
				newEnemyMoveScript.move = true;
				
				newAS_bulletHiter = obj.GetComponent<AS_BulletHiter>();
				
				newAS_bulletHiter.startPos = startPos;

			}
			print ("new object : " + obj);
		}

		if (GameSceneHandler.waveStart == 5) {
			if (GameSceneHandler.enemiesGenerated < 103 && generateAgain) {
				GameSceneHandler.enemiesGenerated++;
				print ("wave 3 started");

				int randomNum = Random.Range (1, 8);
				print ("random number : " + randomNum);
				switch (randomNum) {
				case 1:
					newDest = "AttackPlayerLeft";
					break;
				case 2:
					newDest = "AttackPlayerRight";
					break;
				case 3:
					newDest = "AttackPlayerFront";
					break;
				case 4:
					newDest = "AttackPlayerFront2";
					break;
				case 5:
					newDest = "AttackPlayerFront3";
					break;
				case 6:
					newDest = "AttackPlayerSack1";
					break;
				case 7:
					newDest = "AttackPlayerSack2";
					break;
				}

				print ("new dest :" + newDest);
				
				obj = Instantiate (soldier, startPos, Quaternion.identity) as GameObject;
				
				newEnemyMoveScript = obj.GetComponent<EnemiesMoveAI>();
				
				newEnemyMoveScript.destinationPointName = newDest;
				
				newEnemyMoveScript.canMove = true;
				
				newEnemyMoveScript.move = true;
				
				newAS_bulletHiter = obj.GetComponent<AS_BulletHiter>();
				
				newAS_bulletHiter.startPos = startPos;
				
			}
			print ("new object : " + obj);
		}


		Destroy (gameObject);
	}

	public int getBulletHits(){
		return BulletHits;
	}
	public bool getBulletHitAnim(){
		return bullethitAnim;
	}

	/// <summary>
	/// Builds a template object with AS_SoundOnHit and clones it at the hit point. The template has
	/// no clips assigned, so its Start check fails and it stays silent. The clone gets Sounds
	/// before its Start runs and plays one random clip. Both objects are destroyed after three
	/// seconds.
	/// </summary>
	public void AddAudio (Vector3 point){

		GameObject SoundHit = new GameObject("SoundHit");
		SoundHit.AddComponent<AS_SoundOnHit> ();
		GameObject soundHit = ((GameObject)Instantiate (SoundHit, point, Quaternion.identity));
		soundHit.GetComponent<AS_SoundOnHit> ().Sounds = Sounds;
		
		Destroy (soundHit, 3f);
		Destroy (SoundHit, 3f);

	}
}
