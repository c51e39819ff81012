/*
 * Runs the in-level HUD and the end-of-mission flow for several scenes. Update picks the scene's
 * win flag by build index, reads the shared player health, and latches the mission-accomplished
 * and mission-failed states. OnGUI draws the health bar, the pause button and panel, and the
 * result panels from those latches, and handles the restart and menu buttons. The static isPause
 * and playerHealth values are shared with other scripts, and Time.timeScale is raised and lowered
 * around each panel.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;

public class GameManagerzz : MonoBehaviour 
{
	public GameObject MissionComplete;
	public GUISkin guiSkin;
	public AudioClip btn_click;
	/// <summary>
	/// Both flags are only ever set to true in this class, so a result panel stays up until a
	/// button loads another scene.
	/// </summary>
	private bool MissionAccomplished,MissionFailed;
	/// <summary>
	/// Static so other scripts, such as HeliMove, can see the pause state without holding a
	/// reference to this object.
	/// </summary>
	public static bool isPause;
	/// <summary>
	/// Each of these three flags guards one ad trigger (pause, game over, level complete) so it
	/// fires once per scene instance.
	/// </summary>
	private bool PauseAd = true;
	private bool GOAd= true;
	private bool LCAd= true;
	/// <summary>
	/// Static shared health value, reset to 1000 in Start; the bar and the failure check both read
	/// it.
	/// </summary>
	public static float playerHealth;
	public float playerHealthTotal;
	public Texture2D FullHealthBar;
	public Texture2D LowHealthBar;
	
	
	void Start()
	{
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true); 
		// Time.timeScale is global and survives scene loads, so it is reset here in case the last
		// scene left it at 0.
		Time.timeScale = 1;
		MissionAccomplished = false;
		isPause = false;
		playerHealth= 1000;
		playerHealthTotal = 1000;
		// Cleared on every level start; only the Continue button on the accomplished panel sets it
		// back to 1.
		PlayerPrefs.SetInt ("Next", 0);
	}
	/// <summary>
	/// Each block maps a scene build index to the static LevelClear of that scene's controller: 2
	/// VehicleControllers, 4 BuildingLevelEnemeyController, 6 VillageLevelEnemyController, 8
	/// MilitryEnemeyController, 10 HeliEnemeyController, 12 HeliController.
	/// </summary>
	void Update()
	{
		//Level 2
		if(Application.loadedLevel == 2)
		{
			if(VehicleControllers.LevelClear == true)
			{
				// The MissionComplete object is shown only when sound is on, but
				// MissionAccomplished is latched either way.
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		//Level 3
		if(Application.loadedLevel == 4)
		{
			if(BuildingLevelEnemeyController.LevelClear == true)
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		//Level 4
		if(Application.loadedLevel == 6)
		{
			if(VillageLevelEnemyController.LevelClear == true)
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		//Level 5
		if(Application.loadedLevel == 8)
		{
			if(MilitryEnemeyController.LevelClear == true)
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		//Level 6
		if(Application.loadedLevel == 10)
		{
			if(HeliEnemeyController.LevelClear == true)
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		//Level 7
		if(Application.loadedLevel == 12)
		{
			if(HeliController.LevelClear == true)
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					MissionComplete.SetActive(true);
				}
				MissionAccomplished = true;
			}
		}
		
		if(Application.loadedLevel == 2)
		{
			if(VehicleControllers.isGameOver == true)
			{
				MissionFailed = true;
			}
		}
		// This check runs in every scene; GOAd makes sure GameOverAd is written only on the first
		// frame health reaches zero.
		if(playerHealth<=0)
		{
			MissionFailed = true;
			if(GOAd)
			{
				GOAd=false;
				PlayerPrefs.SetInt("GameOverAd",1);
			}
		}
	}
	
	void OnGUI()
	{
		GUI.skin = guiSkin;
		// The font size scales with screen width, e.g. 800 px wide gives size 32.
		guiSkin.customStyles[3].fontSize = Screen.width/25;
		if(!isPause)
		{
			if(playerHealth<=playerHealthTotal && playerHealth>=200)
			{
				// The bar has one segment per 20.40816 health, counting from z = 0. At 1000 health
				// that is z 0..49, or 50 segments across 30% of the width. At 500 it is z 0..24,
				// or 25 segments.
				for(int z=0; z<=playerHealth/20.40816f; z++)
				GUI.DrawTexture(new Rect(Screen.width*(0.06f+0.00599f*z),Screen.height*(0.0525f),Screen.width*0.3f/50,Screen.height*0.0312f),FullHealthBar);/////20.40
			}
			else
			{
				// Used below 200 health or above the total. At exactly 0 one segment is still
				// drawn, and a negative value draws none.
				for(int z=0; z<=playerHealth/20.40816f; z++)
				GUI.DrawTexture(new Rect(Screen.width*(0.06f+0.00599f*z),Screen.height*(0.0525f),Screen.width*0.3f/50,Screen.height*0.0312f),LowHealthBar);//20.40
			}
		}
		// No pause once health is gone: the pause panel below is not drawn then.
		if(!isPause && playerHealth>0)
		{
			// Escape pauses as well. Setting timeScale to 0 stops physics and timed motion, while
			// OnGUI keeps running to draw the panel.
			if(GUI.Button(new Rect(Screen.width*(0.88f),Screen.height*(0.02f),Screen.width*(0.08f),Screen.height*(0.1f)),"",guiSkin.customStyles[6])||Input.GetKeyDown(KeyCode.Escape))
			{
				isPause = true;
				Time.timeScale = 0;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				// PauseAd is never cleared here, so the Pause flag is written on every pause.
				if(PauseAd)
				{
					PlayerPrefs.SetInt ("Pause", 1);
				}
			}
		}
	 	
		if(playerHealth>0 && isPause)
		{
			GUI.Box(new Rect(Screen.width*(0.25f),Screen.height*(0.08f),Screen.width*(0.5f),Screen.height*(0.75f)),"");
			GUI.Label(new Rect(Screen.width*(0.35f),Screen.height*(0.14f),Screen.width*(0.2f),Screen.height*(0.2f)),"Mission Paused",guiSkin.customStyles[3]);
			
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.3f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[5])||Input.GetKeyDown(KeyCode.P))
			{
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				isPause = false;
			}
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.47f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[4])||Input.GetKeyDown(KeyCode.O))
			{
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				// Load only starts the device activity indicator; the scene load is requested in
				// the same frame.
				StartCoroutine(Load());
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.62f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[2])||Input.GetKeyDown(KeyCode.I))
			{
				
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				Time.timeScale = 1;
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
		}
		if(!isPause && MissionAccomplished)
		{
			// LCAd makes the ad coroutine start once, even though this block runs on every GUI
			// pass.
			if(LCAd)
			{
				LCAd=false;
				StartCoroutine(ShowAdWhenReady());
			}
			GUI.Box(new Rect(Screen.width*(0.25f),Screen.height*(0.08f),Screen.width*(0.5f),Screen.height*(0.7f)),"");
			GUI.Label(new Rect(Screen.width*(0.26f),Screen.height*(0.14f),Screen.width*(0.2f),Screen.height*(0.2f)),"Mission Accomplished",guiSkin.customStyles[3]);
			
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.3f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[1]))
			{
				// Marks the cleared scene's level key, e.g. scene 4 sets Level3; scene 12 writes
				// no level key.
				if(Application.loadedLevel == 2)
				{
					PlayerPrefs.SetInt("Level2",1);	
				}
				else if(Application.loadedLevel == 4)
				{
					PlayerPrefs.SetInt("Level3",1);					
				}
				else if(Application.loadedLevel == 6)
				{
					PlayerPrefs.SetInt("Level4",1);					
				}
				else if(Application.loadedLevel == 8)
				{
					PlayerPrefs.SetInt("Level5",1);					
				}
				else if(Application.loadedLevel == 10)
				{
					PlayerPrefs.SetInt("Level6",1);					
				}
				
				PlayerPrefs.SetInt ("Next", 1);
				StartCoroutine(Load());
				Application.LoadLevel(0);
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
			}
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.5f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[2]))
			{
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				StartCoroutine(Load());
				Application.LoadLevel(0);
				Time.timeScale = 1;
			}
			// Queued again on every GUI pass while the panel is up, so the scene freezes about 5.5
			// s after the panel first appears.
			Invoke ("DelayPaused",5.5f);
		}
		if(!isPause && MissionFailed)
		{
			GUI.Box(new Rect(Screen.width*(0.25f),Screen.height*(0.08f),Screen.width*(0.5f),Screen.height*(0.7f)),"");
			GUI.Label(new Rect(Screen.width*(0.35f),Screen.height*(0.14f),Screen.width*(0.2f),Screen.height*(0.2f)),"Mission Failed",guiSkin.customStyles[3]);
			
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.3f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[4]))
			{
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				StartCoroutine(Load());
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(Screen.width*(0.36f),Screen.height*(0.5f),Screen.width*(0.28f),Screen.height*(0.13f)),"",guiSkin.customStyles[2]))
			{
				Time.timeScale = 1;
				if(PlayerPrefs.GetString("Sound Status") == "True")
				{
					GetComponent<AudioSource>().PlayOneShot(btn_click, 20f);
				}
				StartCoroutine(Load());
				Application.LoadLevel(0);
			}
			Invoke ("DelayPaused",5.5f);
		}
	}
	
	void DelayPaused()
	{
		// A timeScale of 0 stops the world behind a result panel; the panel buttons set it back to
		// 1 before loading.
		Time.timeScale=0;
	}
	
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0f);
	}

	/// <summary>
	/// Polls once per frame until an ad is ready, then shows it.
	/// </summary>
	IEnumerator ShowAdWhenReady () {
		while (!Advertisement.isReady ()) {
			yield return null;
		}
		Advertisement.Show ();
	}
}
