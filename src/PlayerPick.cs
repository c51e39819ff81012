/*
 * Remembers the last trigger collider entered and acts on its tag every frame while inside.
 * ProhibtedArea sets VehicleControllers.army, and floor tags enable that floor's EnemyPatrol
 * components.
 */
using UnityEngine;

public class PlayerPick : MonoBehaviour {

	bool inTrigger;

	Transform trigger;

	public EnemyPatrol FirstFloorEnemy1;
	public EnemyPatrol FirstFloorEnemy2;

	public EnemyPatrol SecondFloorEnemy;

	public EnemyPatrol ThirdFloorEnemy1;
	public EnemyPatrol ThirdFloorEnemy2;

	public EnemyPatrol GroundFloorEnemy;

	// Use this for initialization
	void Start () {

	}

	void OnTriggerEnter(Collider other){
		inTrigger = true;
		// Only the latest trigger is kept, and leaving any trigger clears inTrigger even if
		// another one still overlaps.
		trigger = other.transform;


	}
	void OnTriggerExit(Collider other){
		inTrigger = false;
	}
	// Update is called once per frame
	void Update () {

		if (inTrigger) {


			switch(trigger.tag)
			{

			case "ProhibtedArea":
				VehicleControllers.army = true;
				break;
					
			case "FirstFloor":

				// The null checks let a floor have fewer patrols assigned, so empty slots are
				// skipped.
				if(FirstFloorEnemy1!=null)
				{
					FirstFloorEnemy1.enabled = true;
				}
				if(FirstFloorEnemy2!=null)
				{
					FirstFloorEnemy2.enabled = true;
				}
					
				break;
					
			case "SecondFloor":
				if(SecondFloorEnemy!=null)
				{
					SecondFloorEnemy.enabled = true;
				}
					
				break;
				
			case "ThirdFloor":
				
				if(ThirdFloorEnemy1!=null)
				{
					ThirdFloorEnemy1.enabled = true;
				}
				
				if(ThirdFloorEnemy2!=null)
				{
					ThirdFloorEnemy2.enabled = true;
				}

					
				break;
				
			case "GroundFloor":
				
				if(GroundFloorEnemy!=null)
				{
					GroundFloorEnemy.enabled = true;
				}



					
				break;


			}


		}
	}


}
