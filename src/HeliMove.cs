/*
 * Flies the object to Target[0] and waits there 3.5 s while SoldierSet is shown, then flies it to
 * Target[1] and destroys it on arrival.
 */
using UnityEngine;

public class HeliMove : MonoBehaviour
{
	public Transform[] Target;
    public float speed;
	int counter;
	Transform _me;
	public GameObject SoldierSet;
	
	void Start()
	{
		counter =1;

		if(!_me)_me =transform;
	}

	void Update()
	{
		if(GameManagerzz.isPause)
		{
			// While paused, all rigidbody motion is frozen and no movement happens.
			GetComponent<Rigidbody>().constraints =RigidbodyConstraints.FreezeAll;
			return;
		}
		if(Target[0]!=null)
		{
			if(counter ==1)
			{
		        
            	// Speed is in units per second, e.g. speed 10 at 0.02 s per frame moves 0.2 units.
            	float distThisFrame = speed * Time.deltaTime;
            	transform.position = Vector3.MoveTowards(transform.position, Target[0].position, distThisFrame);
			    	_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target[0].position - _me.position),Time.deltaTime*9f);
					// This overwrites the slerped rotation, so the heading stays fixed at a yaw of
					// 180.
					_me.eulerAngles = new Vector3(0.0f,180f,0.0f);
			}
			
		     // MoveTowards lands exactly on the target, so this equality holds on arrival. The
		     // Invoke is queued again every frame spent at Target[0].
		     if(transform.position==Target[0].position)
            {
                Invoke("CounterChange",3.5f);
				SoldierSet.SetActive(true);
            }
		}
		if(Target[1]!=null)
		{
			if(counter==2)
			{
		        
            	float distThisFrame = speed * Time.deltaTime;
            	transform.position = Vector3.MoveTowards(transform.position, Target[1].position, distThisFrame);
			    	_me.rotation = Quaternion.Slerp(_me.rotation, Quaternion.LookRotation(Target[1].position - _me.position),Time.deltaTime*9f);
					_me.eulerAngles = new Vector3(0.0f,180f,0.0f);
			}
			if(transform.position==Target[1].position)
			{
				counter =3;
				// Destroying the object ends its flight, so Target needs two entries.
				Destroy(gameObject);
			}
		}
	}
	
	void CounterChange()
	{
		counter =2;
	}
}
