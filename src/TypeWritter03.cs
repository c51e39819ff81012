using UnityEngine;

/// <summary>
/// Mission 3 briefing, which works like TypeWritter but types every 0.1 s and loads scene 6.
/// </summary>
public class TypeWritter03 : MonoBehaviour {
	private string typed;
	private int pos;
	
	public float currentTime;
	
	public GUISkin guiSkin;


	string output = "Mission 3:\n\nObjectives:\n\nCross the Village.\n\nand Escape";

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
	void Update ()
	{
		
				
		
				
		
		
		
				// pos grows by one per tick until typed equals the whole text. With the 0.1 s step
				// the time to finish grows with the length of the text.
				if (Time.time >= currentTime + 0.1f	&& typed != output) {
						pos ++;
			
						currentTime = Time.time;
			
						typed = output.Substring (0, pos);
			
				}
		
		
		
		
	}
	
	
	
	void OnGUI () {
		
		GUI.skin = guiSkin;
		
		guiSkin.customStyles [1].fontSize = Screen.width / 30;
		guiSkin.customStyles [1].fixedWidth=Screen.width/1.8f;
		guiSkin.customStyles [1].fixedHeight=Screen.width/3.0f;
		
		GUI.Box (new Rect (Screen.width * 0.08f, Screen.width*0.08f, Screen.width * 0.8f, Screen.height * 0.5f),string.Empty);

		GUI.Label (new Rect (Screen.width * 0.1f, Screen.height * 0.14f, Screen.width * 0.2f, Screen.height * 0.2f), typed, guiSkin.customStyles [1]);

				if (Startgame == true) {
						
						GUI.Label (new Rect (Screen.width * 0.25f, Screen.height * 0.8f, Screen.width * 0.2f, Screen.height * 0.2f), "Press Tap to Start", guiSkin.customStyles [1]);
						
						// Startgame is cleared before the load so the same tap cannot start it
						// twice.
						if (Input.anyKeyDown) {
								Startgame = false;
								Application.LoadLevel (6);
						}
				}
	}
	
	
	
	
	void LoadingEnd ()
	{
		
		// Loading must be assigned in the scene, or this throws and the prompt never appears.
		Loading.SetActive (false);
		
		Startgame = true;
	}
	
}
