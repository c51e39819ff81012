/*
 * Draws a menu with Unity's immediate-mode GUI. There is a main menu, a level-selection screen,
 * and an exit dialog that replaces both while isQuit is set. Start normalises the sound,
 * navigation and level-unlock keys in PlayerPrefs and picks the first screen. Update toggles the
 * dialog on Escape. OnGUI redraws the current screen on every GUI event and handles clicks by
 * flipping the three flags, writing PlayerPrefs or loading a scene by build index. Each click
 * sound first reads the stored Sound Status string, so a sound toggle applies from the next click.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuScriptz : MonoBehaviour
{
		/// <summary>
		/// Start sets exactly one of isMainMenu and isLevelSelection, and every button that sets
		/// one clears the other. isQuit overrides both in OnGUI.
		/// </summary>
		private bool isMainMenu;
		private bool isLevelSelection;
		private bool isQuit;

		/// <summary>
		/// OnGUI indexes customStyles up to 20, so the assigned skin needs at least 21 custom
		/// styles.
		/// </summary>
		public GUISkin mySkin;

		/// <summary>
		/// Played at volume scale 20 through the AudioSource that GetComponent fetches from this
		/// GameObject.
		/// </summary>
		public AudioClip btn_click;

		/// <summary>
		/// Activated when music is switched off in the menu and deactivated when it is switched on.
		/// </summary>
		public GameObject musicOff;

		void Awake ()
		{

		}

		void Start ()
		{

				// GetString returns an empty string for a missing key, so only an exact "False"
				// survives. A first launch or any other value is stored as "True", which is the
				// value all later checks compare against.
				if (PlayerPrefs.GetString ("Sound Status") == "False") {

						PlayerPrefs.SetString ("Sound Status", "False");
						PlayerPrefs.Save ();

				} else {

						PlayerPrefs.SetString ("Sound Status", "True");
						PlayerPrefs.Save ();

				}





				// Any value other than 1, including a missing key, becomes 0, so the check below
				// sees only 0 or 1.
				if (PlayerPrefs.GetInt ("Next") != 1) {

						PlayerPrefs.SetInt ("Next", 0);
				}

				// A stored 1 opens level selection directly and is reset at once, so the next
				// start shows the main menu.
				if (PlayerPrefs.GetInt ("Next") == 1) {

						isMainMenu = false;							
						isLevelSelection = true;
						PlayerPrefs.SetInt ("Next", 0);


				} else {

						isMainMenu = true;
						
						isLevelSelection = false;


				}

		
				// Each unlock key ends up as 0 or 1. OnGUI compares it with 1 to choose between
				// the playable and the locked button.
				if (PlayerPrefs.GetInt ("Level2") != 1) {

						PlayerPrefs.SetInt ("Level2", 0);
				}

				if (PlayerPrefs.GetInt ("Level3") != 1) {

						PlayerPrefs.SetInt ("Level3", 0);
				}

				if (PlayerPrefs.GetInt ("Level4") != 1) {

						PlayerPrefs.SetInt ("Level4", 0);
				}

				if (PlayerPrefs.GetInt ("Level5") != 1) {

						PlayerPrefs.SetInt ("Level5", 0);
				}

				if (PlayerPrefs.GetInt ("Level6") != 1) {

						PlayerPrefs.SetInt ("Level6", 0);
				}
		

		}

		void Update ()
		{
				// Because this is a toggle, a second Escape closes the exit dialog just as the No
				// button does.
				if (Input.GetKeyDown (KeyCode.Escape)) {

						isQuit = !isQuit;
						if (PlayerPrefs.GetString ("Sound Status") == "True") {

								GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

						}
				}


		}

		void OnGUI ()
		{


				GUI.skin = mySkin;

				// Sizes follow screen width by integer division. A 1920-pixel-wide screen gives
				// 1920/38 = 50 for style 15 and 1920/18 = 106 for style 9.
				mySkin.customStyles [15].fontSize = Screen.width / 38;
				mySkin.customStyles [9].fontSize = Screen.width / 18;
				// While isQuit is set, only the dialog in the else branch is drawn, so no menu
				// button can be clicked behind it.
				if (!isQuit) {
						#region Menu

						if (isMainMenu) {





								// Rectangles are fractions of the screen size, so the layout
								// scales with resolution. On 1920x1080 this box spans x 422..1516
								// and y 43..302.
								GUI.Box (new Rect (Screen.width * 0.22f, Screen.height * 0.04f, Screen.width * 0.57f, Screen.height * 0.24f), string.Empty);

								GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.06f, Screen.width * 0.3f, Screen.height * 0.3f), "ELITE COMMANDO\n        MISSION", mySkin.customStyles [9]);



								//Menu



								//Play
								if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.30f, Screen.width * 0.30f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [1])) {


										isLevelSelection = true;
										isMainMenu = false;

										if (PlayerPrefs.GetString ("Sound Status") == "True") {

												GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);
						

										}

								}

								//Facebook
								if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.45f, Screen.width * 0.30f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [10])) {

										Application.OpenURL ("http://www.facebook.com/sharer/sharer.php?u=https://play.google.com/store/apps/details?id=com.examplestudio.elitecommandomission");



										if (PlayerPrefs.GetString ("Sound Status") == "True") {

												GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

										}

								}

								//More !
								if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.60f, Screen.width * 0.30f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [11])) {

										Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");


										if (PlayerPrefs.GetString ("Sound Status") == "True") {

												GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

										}

								}

								//Exit
								if (GUI.Button (new Rect (Screen.width * 0.04f, Screen.height * 0.75f, Screen.width * 0.30f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [12])) {


										// The dialog below is drawn in this same pass, and the
										// else branch at the bottom takes over from the next pass.
										isQuit = true;

										if (PlayerPrefs.GetString ("Sound Status") == "True") {

												GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

										}

								}

								//Music

								if (PlayerPrefs.GetString ("Music On") == "True") {

										if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.4f, Screen.width * 0.16f, Screen.height * 0.16f), string.Empty, mySkin.customStyles [18])) {

												// The branch for this pass is already chosen, so the
												// button picture changes on the next pass.
												PlayerPrefs.SetString ("Music On", "False");

												musicOff.SetActive (true);

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}

								} else {

										// Covers both "False" and a missing key. Clicking stores
										// "True" and hides musicOff.
										if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.4f, Screen.width * 0.16f, Screen.height * 0.16f), string.Empty, mySkin.customStyles [17])) {

												PlayerPrefs.SetString ("Music On", "True");

												musicOff.SetActive (false);


												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}


								}

			
								//Sound

								if (PlayerPrefs.GetString ("Sound Status") == "True") {

										if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.17f), string.Empty, mySkin.customStyles [19])) {

												PlayerPrefs.SetString ("Sound Status", "False");

												// Reads the value just written, so switching sound
												// off is silent while switching it on in the branch
												// below plays the click.
												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.7f, Screen.height * 0.65f, Screen.width * 0.15f, Screen.height * 0.17f), string.Empty, mySkin.customStyles [20])) {

												PlayerPrefs.SetString ("Sound Status", "True");

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}


								}

								//Exit dialog

								if (isQuit) {

										// Reached only in the pass where Exit was clicked, since
										// isQuit was false at the top of OnGUI.
										GUI.Box (new Rect (0f, 0f, Screen.width * 0.5f, Screen.height * 1f), string.Empty, mySkin.customStyles [0]);

										GUI.Label (new Rect (Screen.width * 0.18f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Do You Want To Exit ?", mySkin.customStyles [9]);

										//Yes
										if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [13])) {

												Application.Quit ();

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}

										//No
										if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [14])) {

												isQuit = false;

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}

								}







						}
						#endregion

						#region Level Selection

						if (isLevelSelection) {
								GUI.Box (new Rect (0f, 0f, Screen.width, Screen.height), string.Empty, mySkin.customStyles [2]);


			
								// Loads build index 1. Unlocked missions below load indices 3, 5,
								// 7, 9 and 11.
								if (GUI.Button (new Rect (Screen.width * 0.78f, Screen.height * 0.065f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [3])) {

										// StartCoroutine runs Load up to its first yield at once,
										// so the activity indicator is already running when
										// LoadLevel is called.
										StartCoroutine (Load ());
										Application.LoadLevel (1);


					

								}



#region Missions

								// Unlocked only when Level2 is exactly 1. Otherwise a style 15
								// button in the same rectangle only plays a click.
								if (PlayerPrefs.GetInt ("Level2") == 1) {

										if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.46f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [4])) {

												StartCoroutine (Load ());
												Application.LoadLevel (3);


							
										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.65f, Screen.height * 0.46f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [15])) {
				

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}
										}
								}

								if (PlayerPrefs.GetInt ("Level3") == 1) {

										if (GUI.Button (new Rect (Screen.width * 0.56f, Screen.height * 0.168f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [5])) {

												StartCoroutine (Load ());
												Application.LoadLevel (5);

							
										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.56f, Screen.height * 0.168f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [15])) {

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}
										}
								}
		
		
								if (PlayerPrefs.GetInt ("Level4") == 1) {

										if (GUI.Button (new Rect (Screen.width * 0.24f, Screen.height * 0.25f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [6])) {

												StartCoroutine (Load ());
												Application.LoadLevel (7);
							
										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.24f, Screen.height * 0.25f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [15])) {



												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}

										}
								}

								if (PlayerPrefs.GetInt ("Level5") == 1) {

										if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.53f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [7])) {

												StartCoroutine (Load ());
												Application.LoadLevel (9);
							
										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.05f, Screen.height * 0.53f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [15])) {

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}
										}
								}
		
								if (PlayerPrefs.GetInt ("Level6") == 1) {

										if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.71f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [8])) {

												StartCoroutine (Load ());
												Application.LoadLevel (11);
							
										}

								} else {

										if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.71f, Screen.width * 0.17f, Screen.height * 0.09f), string.Empty, mySkin.customStyles [15])) {

												if (PlayerPrefs.GetString ("Sound Status") == "True") {

														GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

												}
										}
								}

								if (GUI.Button (new Rect (Screen.width * 0.06f, Screen.height * 0.06f, Screen.width * 0.18f, Screen.height * 0.12f), string.Empty, mySkin.customStyles [16])) {

										isLevelSelection = false;
										isMainMenu = true;

								}
						


								#endregion

						}

						#endregion
				} else {



						// Drawn on every pass while isQuit is set, whether it came from Escape or
						// from Exit. Style 0 covers the left half of the screen.
						GUI.Box (new Rect (0f, 0f, Screen.width * 0.5f, Screen.height * 1f), string.Empty, mySkin.customStyles [0]);

						GUI.Label (new Rect (Screen.width * 0.18f, Screen.height * 0.205f, Screen.width * 0.2f, Screen.height * 0.2f), "Do You Want To Exit ?", mySkin.customStyles [9]);

						//Yes
						if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [13])) {

								Application.Quit ();

								if (PlayerPrefs.GetString ("Sound Status") == "True") {

										GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

								}
			
						}

						//No
						if (GUI.Button (new Rect (Screen.width * 0.35f, Screen.height * 0.7f, Screen.width * 0.3f, Screen.height * 0.15f), string.Empty, mySkin.customStyles [14])) {

								// The dialog never touches isMainMenu or isLevelSelection, so
								// clearing isQuit returns to whichever screen was open.
								isQuit = false;

								if (PlayerPrefs.GetString ("Sound Status") == "True") {

										GetComponent<AudioSource> ().PlayOneShot (btn_click, 20);

								}


						}






				}
		}



		/// <summary>
		/// Starts the large inverted Android activity indicator. Callers rely only on the part
		/// before the yield, because they load a scene right after starting it.
		/// </summary>
		IEnumerator Load ()
		{

				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedLarge);
				Handheld.StartActivityIndicator ();

				yield return new WaitForSeconds (0.0f);


		}




}
