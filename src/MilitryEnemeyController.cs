/*
 * Counts the BoxColliders under Enemiezz each frame. None left sets the shared static LevelClear.
 * Exactly 15 or 11 switch on the aggression music or the attack sound when sound is enabled.
 */
using UnityEngine;

public class MilitryEnemeyController : MonoBehaviour
{
		

		public GameObject Enemiezz;

		public static bool LevelClear;

		public GameObject AgressionMusic;
		public GameObject AttackSound;


		// Use this for initialization
		void Start ()
		{
		
				// A static keeps its value across scene loads, so each scene resets it here.
				LevelClear = false;
		}
	
		// Update is called once per frame
		void Update ()
		{

				if (Enemiezz.GetComponentsInChildren<BoxCollider> ().Length == 0) {
			
						LevelClear = true;
				}

				if (Enemiezz.GetComponentsInChildren<BoxCollider> ().Length == 15) {



						if (PlayerPrefs.GetString ("Sound Status") == "True") {

								AgressionMusic.SetActive (true);

						}


				}


				if (Enemiezz.GetComponentsInChildren<BoxCollider> ().Length == 11) {



						if (PlayerPrefs.GetString ("Sound Status") == "True") {

								AttackSound.SetActive (true);

						}


				}




		}





		 
}
