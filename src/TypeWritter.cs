/*
 * Reveals the mission text one character every 0.08 s inside a GUI box. After 10 s, LoadingEnd
 * hides Loading and shows a prompt, and any key press then loads build index 2.
 */
using UnityEngine;

public class TypeWritter : MonoBehaviour {
	private string typed;
	private int pos;

	public float currentTime;

	public GUISkin guiSkin;


	string output = "Mission 1:\n\nObjectives:\n\nStop the Convey .\n\nDo not let him to cross the bridge.";

	public GameObject Loading;
	public bool Startgame;

	public AudioClip Sound1;

	// Use this for initialization
	void Start () {

		
		Invoke("LoadingEnd",10.0f);
		
			

				
			if(PlayerPrefs.GetString ("Sound Status")== "True"){
				GetComponent<AudioSource>().PlayOneShot(Sound1, 10);
			}

	}

	// Update is called once per frame
	void Update (){


	


		// pos climbs to the text length and then stops, so Substring stays in range. A
		// 50-character text takes about 4 s.
		if(Time.time >= currentTime + 0.08f && typed != output)
		{
			pos ++;
			
			currentTime = Time.time;
			
			typed = output.Substring(0,pos);
			
		}




	}



	void OnGUI () {

		GUI.skin = guiSkin;
		
		// A 1200-pixel-wide screen gives font size 40, fixed width about 667 and fixed height 400.
		guiSkin.customStyles [1].fontSize = Screen.width / 30;
		guiSkin.customStyles [1].fixedWidth=Screen.width/1.8f;
		guiSkin.customStyles [1].fixedHeight=Screen.width/3.0f;
		
		GUI.Box (new Rect (Screen.width * 0.08f, Screen.width*0.08f, Screen.width * 0.8f, Screen.height * 0.5f),string.Empty);

		GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.14f, Screen.width * 0.2f, Screen.height * 0.2f), typed, guiSkin.customStyles [1]);

		if (Startgame == true) {

			GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f), "Press Tap to Start", guiSkin.customStyles [1]);

						if (Input.anyKeyDown) {
								Startgame = false;
								Application.LoadLevel (2);
						}
				}
	}




	void LoadingEnd ()
	{
			
		Loading.SetActive (false);
		
		Startgame = true;
	}
	
}
