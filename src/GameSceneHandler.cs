/*
 * Runs a wave-based enemy encounter. Start places the opening enemies. FixedUpdate compares the
 * static kill counter with a per-wave threshold and shows a "Wave N Cleared" banner; three seconds
 * later waveClearedActive advances waveCleared and raises the threshold. FixedUpdate then sees
 * waveCleared equal to waveStart, spawns the next fixed batch, and bumps waveStart so that batch
 * spawns only once. The third wave also needs 20 helicopter hits recorded in PlayerPrefs before it
 * counts as cleared, and trucks call instantiateTruckEnemies to release up to ten enemies over
 * time, crediting any they never release as both generated and killed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



/// <summary>
/// Each spawn step reads EnemiesMoveAI and usually AS_BulletHiter from the new clone with
/// GetComponent and uses the result without a null check, so every enemy prefab used below must
/// carry the components its spawn step reads.
/// </summary>
public class GameSceneHandler : MonoBehaviour
{

	/// <summary>
	/// Cumulative kill total that ends the current wave. It starts at 8, matching the eight enemies
	/// Start spawns, and waveClearedActive raises it to 27, 39, 61 and finally 105.
	/// </summary>
	public int waveShownEnemies=8;

	/// <summary>
	/// Enemy prefabs cloned by Instantiate at the spawn points below, always with identity
	/// rotation.
	/// </summary>
	public GameObject pistolSoldier;
	public GameObject machineSoldier;
	public GameObject sniperBrown;
	public GameObject sniperBlue;
	public GameObject rocketSoldier;

	/// <summary>
	/// Rooftop points. Start puts a sniper on the first two with canMove and canWalk false, so
	/// those snipers hold their spot.
	/// </summary>
	public Transform sOnTop1;
	public Transform sOnTop2;
	public Transform sOnTop3;
	public Transform sOnTop4;

	/// <summary>
	/// Door points serve both as spawn positions and as AS_BulletHiter.startPos values. A spawned
	/// enemy's startPos is often a different door from the one it appears at.
	/// </summary>
	public Transform sDoor1;
	public Transform sDoor2;
	public Transform sDoor3;
	public Transform sDoor4;
	public Transform sDoor5;
	public Transform sDoor6;
	public Transform sOnTopCamp1;
	/// <summary>
	/// Two enemies spawn at this same point in each of the later spawn blocks, so each pair starts
	/// at the same position.
	/// </summary>
	public Transform campPoint;
	/// <summary>
	/// The outside and sack points are read only by Start for the opening enemies.
	/// </summary>
	public Transform outsidePoint1;
	public Transform outsidePoint2;
	public Transform sackPoint1;
	public Transform sackPoint2;


	/// <summary>
	/// Scratch reference to the most recently instantiated enemy, shared by every spawn step
	/// including the truck coroutine. It is overwritten by each Instantiate and keeps no lasting
	/// meaning.
	/// </summary>
	GameObject obj;
	/// <summary>
	/// Static so it can be updated without a reference to this component. It accumulates across all
	/// waves, and within this class only Start resets it.
	/// </summary>
	public static int enemiesKilled;
	/// <summary>
	/// Scratch reference, like obj, to the latest clone's movement script. Each enemy must be fully
	/// configured before the next Instantiate replaces it.
	/// </summary>
	public EnemiesMoveAI scriptEnemy;
	/// <summary>
	/// Number of the wave whose enemies are in play. Each spawn block in FixedUpdate fires only
	/// when waveCleared equals this value, then increments it, which keeps the block from repeating
	/// on every physics step.
	/// </summary>
	public static int waveStart=1;
	public AS_BulletHiter as_bulletHitter;
	public Transform waveClearText;
	/// <summary>
	/// True while the cleared banner is up and waveClearedActive is pending. It stops FixedUpdate
	/// from scheduling the Invoke again on every step during the three-second delay.
	/// </summary>
	public bool waveClearShow;
	/// <summary>
	/// Count of cleared waves. Only waveClearedActive advances it, and the spawn blocks key off it.
	/// </summary>
	public int waveCleared;
	/// <summary>
	/// Running total of enemies put into play. Start sets it to 18; two of the spawn blocks assign
	/// 39 and 61 outright; truck releases and truck credits add to it.
	/// </summary>
	public static int enemiesGenerated=18;

	/// <summary>
	/// Played once through the component's AudioSource when each later spawn block fires.
	/// </summary>
	public AudioClip siren;
	public bool showSiren;
	public GUIStyle sirenTexture;
	/// <summary>
	/// Enabled by the spawn block that follows the second clear, and disabled again when the third
	/// clear is processed.
	/// </summary>
	public GameObject helicopter;
	public Transform helicopterPosition;

	/// <summary>
	/// Resets the static counters and the saved helicopter hit tally, hides the banner, then spawns
	/// the eight opening enemies that the initial waveShownEnemies of 8 expects.
	/// </summary>
	void Start ()
	{
		// Reset here because static fields keep their values when the scene is loaded again; stale
		// counts would skip waves.
		enemiesGenerated=18;
		enemiesKilled=0;
		waveStart=1;	
		// The third-wave clear check reads this saved tally, so without this reset hits from an
		// earlier play would carry over.
		PlayerPrefs.SetInt("BulletHitsHeli",0);
		waveClearText.gameObject.SetActive(false);
		obj=Instantiate(sniperBrown,sOnTop1.position,Quaternion.identity)as GameObject;
		// GetComponent is read right after Instantiate so the clone is configured in the same
		// frame it appears.
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=false;
		scriptEnemy.canWalk=false;
		obj=Instantiate(sniperBlue,sOnTop2.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=false;
		scriptEnemy.canWalk=false;	
		// First mobile opener. It is the only enemy in Start given a startPos, which here is its
		// own spawn point.
		obj=Instantiate(machineSoldier,outsidePoint1.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=true;
		scriptEnemy.move=true;
		scriptEnemy.canWalk=true;
		// Destinations are plain strings, so a misspelt point name is not caught by the compiler.
		scriptEnemy.destinationPointName="AttackPlayerLeft";
		as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
		as_bulletHitter.startPos=outsidePoint1.position;
		obj=Instantiate(sniperBlue,outsidePoint2.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=true;
		scriptEnemy.move=true;
		scriptEnemy.canWalk=true;
		scriptEnemy.destinationPointName="AttackPlayerFront";
		// These door enemies are told to move, but canWalk is not touched, so it keeps the
		// prefab's value.
		obj=Instantiate(sniperBlue,sDoor1.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=true;
		scriptEnemy.move=true;
		scriptEnemy.destinationPointName="AttackPlayerFront";
		obj=Instantiate(machineSoldier,sDoor2.position,Quaternion.identity)as GameObject;	
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=true;
		scriptEnemy.move=true;
		scriptEnemy.destinationPointName="AttackPlayerFront2";
		// The two sack-point snipers get no settings changed, so they run with whatever
		// EnemiesMoveAI values the prefab holds.
		obj=Instantiate(sniperBrown,sackPoint1.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();

		obj=Instantiate(sniperBrown,sackPoint2.position,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();


	}






	/// <summary>
	/// Ends the level once 105 kills are counted, the same figure waveClearedActive sets as the
	/// final threshold. It keeps assigning the menu state every frame after that.
	/// </summary>
	void Update()
	{


		if(enemiesKilled>=105)
		{
			DesertGameGUI.menu=DesertGameGUI.MenuOptions.levelComplete;
		}
	}

	/// <summary>
	/// First decides whether the current wave is cleared, then checks whether a new batch must
	/// spawn. Spawning lags the clear by the Invoke delay: the banner shows, waveClearedActive
	/// raises waveCleared three seconds later, and on the next step the matching block below fires.
	/// </summary>
	void FixedUpdate()
	{
		if(!waveClearShow)
		{
			// Kills are a running total, so each threshold counts across waves. For example, the
			// second wave ends at 27 total kills, not 27 more after the first wave's 8.
			if(enemiesKilled>=waveShownEnemies)
			{
				// While waveStart is 3, enough kills are not sufficient. The PlayerPrefs hit tally
				// must also reach 20, otherwise nothing happens and the same check repeats on
				// later steps.
				if(waveStart==3)
				{
					if(PlayerPrefs.GetInt("BulletHitsHeli")>=20)
					{
					waveClearShow=true;
					waveClearText.gameObject.SetActive(true);
					// The number shown is one past the waves already cleared; for example,
					// waveCleared 0 gives "Wave 1 Cleared".
					waveClearText.GetComponent<Text>().text="Wave "+(waveCleared+1)+" Cleared";
					// Invoke finds the method by its string name. Renaming waveClearedActive
					// without updating this string would stop waves from advancing, with no
					// compiler error.
					Invoke("waveClearedActive",3);
					}
				}

				else
				{
					waveClearShow=true;
					waveClearText.gameObject.SetActive(true);
					waveClearText.GetComponent<Text>().text="Wave "+(waveCleared+1)+" Cleared";
					Invoke("waveClearedActive",3);
				}

			}
		}

		// Fires once after the first clear; setting waveStart to 2 makes the condition false on
		// the next step. It spawns twelve enemies, and the last two set canClimb and head for
		// climbing points rather than attack points.
		if(waveCleared==1 && waveStart==1)
		{
			print("wave 2 start");
			// The legacy audio property is the AudioSource on this GameObject. PlayOneShot lets
			// the siren overlap whatever clip that source is playing.
			audio.PlayOneShot(siren);
			waveStart=2;
			showSiren=true;
			// The first four enemies get canWalk set explicitly, false for the door pair and true
			// for the camp pair. The rest leave it at the prefab value.
			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerLeft";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerFront2";		
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(machineSoldier,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;


			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(machineSoldier,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor2.position;
			
			obj=Instantiate(sniperBrown,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(sniperBlue,sDoor4.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerLeft";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";			
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor1.position;
			
			obj=Instantiate(sniperBlue,sDoor6.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerRight";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;

			// The climbing pair uses canWalk false with canClimb true, and every spawn aimed at a
			// climbingPoint destination uses this combination.
			obj=Instantiate(machineSoldier,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint1";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;

			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
		}
		// Fires once after the second clear. Setting waveStart to 3 also switches the clear check
		// above to need the helicopter hit tally. It repeats the previous block's twelve spawns,
		// with the same prefabs, doors, destinations and startPos values, in three sets.
		if(waveCleared==2 && waveStart==2)
		{
			
			waveStart=3;
			audio.PlayOneShot(siren);
			// Active only during this wave; the next spawn block deactivates it first.
			helicopter.SetActive(true);
			
			//1st set
			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerLeft";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;

			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerFront2";		
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(machineSoldier,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;




			//2nd set
			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;

			obj=Instantiate(machineSoldier,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor2.position;

			obj=Instantiate(sniperBrown,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;

			obj=Instantiate(sniperBlue,sDoor4.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerLeft";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;

			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";			
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor1.position;

			obj=Instantiate(sniperBlue,sDoor6.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerRight";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;

			//3rd set
			obj=Instantiate(machineSoldier,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint1";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;

			


		}
		// Fires once after the helicopter wave is cleared, so it hides the helicopter before
		// spawning. Its twelve spawns swap a few prefabs compared with the earlier blocks, and its
		// last two machine soldiers keep canClimb false and go to attack points instead of
		// climbing points.
		if(waveCleared==3 && waveStart==3)
		{
			helicopter.SetActive(false);

			print("wave 3 start");
			audio.PlayOneShot(siren);
			waveStart=4;
			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerLeft";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerFront2";		
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(machineSoldier,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;


			obj=Instantiate(machineSoldier,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor2.position;
			
			obj=Instantiate(sniperBrown,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(machineSoldier,sDoor4.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerLeft";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(sniperBrown,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";			
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor1.position;
			
			obj=Instantiate(sniperBlue,sDoor6.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerRight";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor3.position;
			
			obj=Instantiate(machineSoldier,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=false;
			scriptEnemy.destinationPointName="AttackPlayerSack1";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=false;
			scriptEnemy.destinationPointName="AttackPlayerLeft";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
			// Assigned rather than added, so after this block the running total is exactly 39,
			// whatever truck increments came before.
			enemiesGenerated=39;
		}
		// Final spawn block, fired after the fourth clear. It uses the previous block's layout
		// with the climbing pair restored, and every enemy also gets generateAgain set on its
		// AS_BulletHiter before its startPos.
		if(waveCleared==4 && waveStart==4)
		{
			print("wave 4 start");
			audio.PlayOneShot(siren);
			waveStart=5;
			obj=Instantiate(sniperBrown,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerLeft";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerFront2";		
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(machineSoldier,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,campPoint.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=true;
			scriptEnemy.destinationPointName="AttackPlayerFront";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor3.position;
			
			
			obj=Instantiate(machineSoldier,sDoor1.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor6.position;
			
			obj=Instantiate(sniperBlue,sDoor2.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor2.position;
			
			obj=Instantiate(sniperBrown,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack2";
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(machineSoldier,sDoor4.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerLeft";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor5.position;
			
			obj=Instantiate(sniperBrown,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerSack1";			
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor1.position;
			
			obj=Instantiate(sniperBlue,sDoor6.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.destinationPointName="AttackPlayerRight";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor3.position;
			
			obj=Instantiate(machineSoldier,sDoor3.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint1";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor4.position;
			
			obj=Instantiate(machineSoldier,sDoor5.position,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.canClimb=true;
			scriptEnemy.destinationPointName="climbingPoint2";	
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.generateAgain=true;
			as_bulletHitter.startPos=sDoor4.position;
			// Like the previous block, this assigns the total outright, here 61.
			enemiesGenerated=61;
		}
	}
	
	/// <summary>
	/// Called by Invoke three seconds after a clear is detected. Advancing waveCleared here is what
	/// lets FixedUpdate's matching spawn block fire on its next step. For example, after the first
	/// clear waveCleared becomes 1, the threshold becomes 27, and the block guarded by waveCleared
	/// 1 runs because waveStart is still 1.
	/// </summary>
	void waveClearedActive()
	{
		waveCleared++;
		// The flag is cleared and the threshold raised within this one call, so FixedUpdate never
		// sees the flag down while the old threshold is still in place.
		waveClearShow=false;

		if(waveCleared==1)
		{
			waveShownEnemies=27;
		}

		else if(waveCleared==2)
		{
			waveShownEnemies=39;
		}

		else if(waveCleared==3)
		{
			waveShownEnemies=61;
		}

		else if(waveCleared==4)
		{
			// After the fourth clear the threshold equals Update's level-complete figure. A fifth
			// or later clear falls through every branch and leaves the threshold as it is.
			waveShownEnemies=105;
		}
		// Hiding the banner here pairs with showing it in FixedUpdate; the two are always three
		// seconds apart.
		waveClearText.gameObject.SetActive(false);
	}

	/// <summary>
	/// Toggles the AudioSource. A call while it plays stops it, and a call while it is silent
	/// starts its assigned clip, so alternate calls switch the sound on and off.
	/// </summary>
	void enemyShooting()
	{
		if(audio.isPlaying)
		{
			audio.Stop();
		}

		else
		{
			audio.Play();
		}
	}

	/// <summary>
	/// Entry point for a truck. Each call starts its own coroutine, so several trucks release
	/// enemies concurrently, each at the pos it passed in.
	/// </summary>
	public void instantiateTruckEnemies(Vector3 pos,truckMove truck)
	{
		// The coroutine runs on this component, so deactivating this GameObject or destroying this
		// component stops any pending releases and their credits.
		StartCoroutine(EnemiesOutTimings(pos,truck));
	}

	
	/// <summary>
	/// Releases up to ten enemies at pos, waiting 2, 4, 2, 4, 2, 5, 2, 3 and 2 seconds between them
	/// (26 seconds in all), and checks truck.truckDestroyed before each one. When a check fails,
	/// the matching else branch adds the enemies not yet released to both enemiesGenerated and
	/// enemiesKilled. For example, if the truck is destroyed after three releases, the fourth check
	/// fails and adds 7, giving 3 + 7 = 10 generated, with the 7 unreleased enemies credited as
	/// kills.
	/// </summary>
	IEnumerator EnemiesOutTimings(Vector3 pos,truckMove truck)
	{
		// If the truck is already destroyed at this first check, nothing spawns and the outermost
		// else credits all ten.
		if(!truck.truckDestroyed)
		{
		//1st enemy
		print("called first");
		// Every release uses the same pos; only the prefab, destination and startPos vary from one
		// enemy to the next.
		obj=Instantiate(sniperBrown,pos,Quaternion.identity)as GameObject;
		scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
		scriptEnemy.canMove=true;
		scriptEnemy.move=true;
		scriptEnemy.canWalk=false;
		scriptEnemy.destinationPointName="AttackPlayerLeft";
		as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
		as_bulletHitter.startPos=sDoor4.position;
		// Only generation is counted at release; a released enemy adds to enemiesKilled only when
		// something else records its kill.
		enemiesGenerated++;

			//2nd enemy
			yield return new WaitForSeconds(2);
			// Checked again after each wait because the truck can be destroyed while the coroutine
			// is suspended.
			if(!truck.truckDestroyed)
			{
			obj=Instantiate(sniperBlue,pos,Quaternion.identity)as GameObject;
			scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
			scriptEnemy.canMove=true;
			scriptEnemy.move=true;
			scriptEnemy.canWalk=false;
			scriptEnemy.destinationPointName="AttackPlayerFront4";		
			as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
			as_bulletHitter.startPos=sDoor4.position;
				enemiesGenerated++;
				//3rd enemy
				yield return new WaitForSeconds(4);
				if(!truck.truckDestroyed)
				{
				obj=Instantiate(sniperBlue,pos,Quaternion.identity)as GameObject;
				scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
				scriptEnemy.canMove=true;
				scriptEnemy.move=true;
				scriptEnemy.canWalk=false;
				scriptEnemy.destinationPointName="AttackPlayerFront5";			
				as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
				as_bulletHitter.startPos=sDoor5.position;
					enemiesGenerated++;

					//4th enemy
					yield return new WaitForSeconds(2);
					if(!truck.truckDestroyed)
					{
					obj=Instantiate(machineSoldier,pos,Quaternion.identity)as GameObject;
					scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
					scriptEnemy.canMove=true;
					scriptEnemy.move=true;
					scriptEnemy.canWalk=false;
					scriptEnemy.destinationPointName="AttackPlayerRight";	
					as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
					as_bulletHitter.startPos=sDoor5.position;
						enemiesGenerated++;


						//5th enemy
						yield return new WaitForSeconds(4);
						if(!truck.truckDestroyed)
						{
						obj=Instantiate(sniperBlue,pos,Quaternion.identity)as GameObject;
						scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
						scriptEnemy.canMove=true;
						scriptEnemy.move=true;
						scriptEnemy.canWalk=false;
						scriptEnemy.destinationPointName="AttackPlayerRight";	
						as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
						as_bulletHitter.startPos=sDoor6.position;
							enemiesGenerated++;

							//6th enemy
							yield return new WaitForSeconds(2);
							if(!truck.truckDestroyed)
							{
							obj=Instantiate(machineSoldier,pos,Quaternion.identity)as GameObject;
							scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
							scriptEnemy.canMove=true;
							scriptEnemy.move=true;
							scriptEnemy.canWalk=false;
							scriptEnemy.destinationPointName="AttackPlayerLeft";	
							as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
							as_bulletHitter.startPos=sDoor6.position;
								enemiesGenerated++;

								//7th enemy
								yield return new WaitForSeconds(5);
								if(!truck.truckDestroyed)
								{
								obj=Instantiate(sniperBlue,pos,Quaternion.identity)as GameObject;
								scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
								scriptEnemy.canMove=true;
								scriptEnemy.move=true;
								scriptEnemy.canWalk=false;
								scriptEnemy.destinationPointName="AttackPlayerFront7";	
								as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
								as_bulletHitter.startPos=sDoor3.position;
									enemiesGenerated++;

									//8th enmey
									yield return new WaitForSeconds(2);
									if(!truck.truckDestroyed)
									{
									obj=Instantiate(machineSoldier,pos,Quaternion.identity)as GameObject;
									scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
									scriptEnemy.canMove=true;
									scriptEnemy.move=true;
									scriptEnemy.canWalk=false;
									scriptEnemy.destinationPointName="AttackPlayerFront5";	
									as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
									as_bulletHitter.startPos=sDoor3.position;
										enemiesGenerated++;

										//9th enemy
										yield return new WaitForSeconds(3);
										if(!truck.truckDestroyed)
										{
										obj=Instantiate(sniperBlue,pos,Quaternion.identity)as GameObject;
										scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
										scriptEnemy.canMove=true;
										scriptEnemy.move=true;
										scriptEnemy.canWalk=false;
										scriptEnemy.destinationPointName="AttackPlayerSack1";	
										as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
										as_bulletHitter.startPos=sDoor3.position;
											enemiesGenerated++;
											//10th enemy
											yield return new WaitForSeconds(2);
											if(!truck.truckDestroyed)
											{
											obj=Instantiate(sniperBrown,pos,Quaternion.identity)as GameObject;
											scriptEnemy=obj.GetComponent<EnemiesMoveAI>();
											scriptEnemy.canMove=true;
											scriptEnemy.move=true;
											scriptEnemy.canWalk=false;
											scriptEnemy.destinationPointName="AttackPlayerSack2";	
											as_bulletHitter=obj.GetComponent<AS_BulletHiter>();
											as_bulletHitter.startPos=sDoor3.position;
												// Tenth and last release. After it the coroutine
												// ends, and no credit branch runs for this truck.
												enemiesGenerated++;
											}
											else if(!truck.elseCalled)
											{
												// Only the tenth enemy was unreleased, so one is
												// added to each counter.
												enemiesGenerated++;
												enemiesKilled++;
												// Set in every credit branch so that another
												// coroutine for the same truck object skips
												// crediting a second time.
												truck.elseCalled=true;
											}
										}
										else if(!truck.elseCalled)
										{
											// The ninth and tenth were never released, so two are
											// credited.
											enemiesGenerated+=2;
											enemiesKilled+=2;
											truck.elseCalled=true;
										}
									}
									else if(!truck.elseCalled)
									{
														// Releases eight to ten were skipped, so three are
														// credited.
														enemiesGenerated+=3;
														enemiesKilled+=3;
														truck.elseCalled=true;
									}
								}
								else if(!truck.elseCalled)
								{
												// Four releases, seventh to tenth, were skipped.
												enemiesGenerated+=4;
												enemiesKilled+=4;
												truck.elseCalled=true;
								}
							}
							else if(!truck.elseCalled)
							{
												// Five releases, sixth to tenth, were skipped.
												enemiesGenerated+=5;
												enemiesKilled+=5;
												truck.elseCalled=true;
							}
						}
						else if(!truck.elseCalled)
						{
										// Six releases, fifth to tenth, were skipped.
										enemiesGenerated+=6;
										enemiesKilled+=6;
										truck.elseCalled=true;
						}
					}
					else if(!truck.elseCalled)
					{
										// Seven releases, fourth to tenth, were skipped.
										enemiesGenerated+=7;
										enemiesKilled+=7;
										truck.elseCalled=true;
					}
				}
				else if(!truck.elseCalled)
				{
										// Eight releases, third to tenth, were skipped.
										enemiesGenerated+=8;
										enemiesKilled+=8;
										truck.elseCalled=true;
				}
			}
			else if(!truck.elseCalled)
			{
										// Only the first enemy was released, so nine are credited.
										enemiesGenerated+=9;
										enemiesKilled+=9;
										truck.elseCalled=true;
			}
		}
		else if(!truck.elseCalled)
		{
			// Nothing was released, so all ten are credited at once, which can immediately push
			// enemiesKilled past the current wave threshold.
			enemiesGenerated+=10;
			enemiesKilled+=10;
			truck.elseCalled=true;
		}
	}

}
