/*
 * Shuttles a helicopter between Target[0] and Target[1] using counter as its state: 1 and 2 fly
 * toward each target, and 4 and 3 hold and fire after arriving. An arrival sets Attack_bool or
 * Attack_bool2. Each set flag fires at FireTarget and queues Right or Leftt 5.5 s later, which
 * starts the next leg and clears the flag. Shots share one 0.5 s limit, and each shot raycasts at
 * player and takes 10 from GameManagerzz.playerHealth on a Player hit.
 */
using UnityEngine;

public class ShooterHeliMove : MonoBehaviour
{


		public Transform[] Target;
		public float speed;

		int counter;

		Transform _me;

		public GameObject FireTarget;

		public bool Attack_bool;
		public bool Attack_bool2;

		public GameObject bullet;
		public GameObject bulletPosition;
		public int bulletSpeed;

		private float MachinegunfireRate = 0.5f;
		private float MachinegunlastShot;

		public AudioClip GunFireSound;
		public Transform player;








		void Start ()
		{
				counter = 1;




				if (!_me) {
						_me = transform;


				}

	

		}



		void Update()
		{
			
			if (Target [0] != null) {
		
				if (counter == 1) {
					// With speed 10 at 60 fps, the step is about 0.17 units per frame. The Slerp
					// factor of deltaTime*9 covers about 15% of the remaining turn per frame.
					float step = speed * Time.deltaTime;
					transform.position = Vector3.MoveTowards (transform.position, Target [0].position, step);
			
					_me.rotation = Quaternion.Slerp (_me.rotation, 
			                                Quaternion.LookRotation (Target [0].position - _me.position), Time.deltaTime * 9);
			
					// Pitch and roll are zeroed so only yaw remains.
					_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
			
				}
		
				// Exact Vector3 equality works here because MoveTowards puts the object exactly on
				// the target when it arrives.
				// Only on arrival: right after Right the helicopter still stands on Target[0].
				if (counter == 1 && transform.position == Target [0].position) {
					Attack_bool = true;
				}
			}




			if (Target [1] != null) {
		
				if (counter == 2) {
					float step = speed * Time.deltaTime;
					transform.position = Vector3.MoveTowards (transform.position, Target [1].position, step);
			
					_me.rotation = Quaternion.Slerp (_me.rotation, 
			                                Quaternion.LookRotation (Target [1].position - _me.position), Time.deltaTime * 9);
			
					_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
				}
		
				// No counter check is needed here. When Leftt sets counter to 1, the block above
				// moves the helicopter off Target[1] before this comparison, provided speed is
				// above zero.
				if (transform.position == Target [1].position) {
					Attack_bool2 = true;

				}
			}
			if (Attack_bool == true) {

				counter = 4;






				// MachinegunlastShot starts at 0, so the first shot comes once Time.time passes
				// 0.5, and at most two per second after that.
				if (Time.time > MachinegunfireRate + MachinegunlastShot) {
					BulletFire ();
					
					GetComponent<AudioSource> ().PlayOneShot (GunFireSound, 2.0F);
					MachinegunlastShot = Time.time;
				}









				_me.rotation = Quaternion.Slerp (_me.rotation, 
				                            Quaternion.LookRotation (FireTarget.transform.position - _me.position), Time.deltaTime * 9);
			
				_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);




		
			
				// Queued once per attack, 5.5 s after arriving.
				if (!IsInvoking ("Right"))
					Invoke ("Right",5.5f);

			}


			if (Attack_bool2 == true) {

				counter = 3;


				if (Time.time > MachinegunfireRate + MachinegunlastShot) {
					BulletFire ();
					
					GetComponent<AudioSource> ().PlayOneShot (GunFireSound, 2.0F);
					MachinegunlastShot = Time.time;
				}

				_me.rotation = Quaternion.Slerp (_me.rotation, 
				                            Quaternion.LookRotation (FireTarget.transform.position - _me.position), Time.deltaTime * 9);
			
				_me.eulerAngles = new Vector3 (0, _me.eulerAngles.y, 0);
		
		
				if (!IsInvoking ("Leftt"))
					Invoke ("Leftt",5.5f);
			}


	if (counter == 3)
				{
					if (Time.time > MachinegunfireRate + MachinegunlastShot) {
						BulletFire ();
						
						GetComponent<AudioSource> ().PlayOneShot (GunFireSound, 2.0F);
						MachinegunlastShot = Time.time;
					}
				}

				// These checks share MachinegunlastShot with the blocks above, so at most one shot
				// per 0.5 s even if several run in one frame.
				if (counter == 4) 
				{
					if (Time.time > MachinegunfireRate + MachinegunlastShot) {
						BulletFire ();
						
						GetComponent<AudioSource> ().PlayOneShot (GunFireSound, 2.0F);
						MachinegunlastShot = Time.time;
					}
				}


		}
	void Right ()  {
		counter = 2;
		Attack_bool = false;
	}
	void Leftt ()  {
		counter = 1;
		Attack_bool2 = false;
	}
	public void BulletFire() {


		CheckHit ();
		GameObject bulletClone = Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		// Force scales with distance, because direction is not normalised.
		Vector3 direction = GameObject.Find("EnemeyFireTarget").transform.position - bulletClone.transform.position; 
				bulletClone.GetComponent<Rigidbody> ().AddForce (direction * bulletSpeed);
		Destroy (bulletClone, 0.5f); 

	}










	void CheckHit()
		{

		Vector3 coverDir = player.position - transform.position;
		
		RaycastHit hit;
		
		// The ray starts 0.5 units above the helicopter and hits the first collider toward player.
		// Cover in between blocks the damage.
		if (Physics.Raycast (transform.position + new Vector3 (0, 0.5f, 0), coverDir, out hit)) {
						if (hit.collider.tag == "Player") {

								GameManagerzz.playerHealth-=10.0f;
								
						}
			
			
						
			
						Vector3 posDir = hit.point - transform.position;
						Vector3 reflectDir = Vector3.Reflect (posDir, hit.normal);
			
						Debug.DrawLine (player.position, hit.point, Color.red);
						Debug.DrawRay (hit.point, reflectDir, Color.green);
				}
		}









}
