/*
 * Releases enemy waves one after another. The next group in Militry is activated once the previous
 * group has no active BoxCollider left below it. After the eighth group (index 7) is released, the
 * level counts as clear when Enemiezz has no BoxCollider left.
 */
using UnityEngine;

public class HeliController : MonoBehaviour 
{
	public GameObject[] Militry;
	public GameObject Enemiezz;
	public static bool LevelClear;
	/// <summary>
	/// The wave step. Each check requires its own value, so every group is activated only once and
	/// in order.
	/// </summary>
	int Counter=1;
	public GameObject AgressionMusic;
	// Use this for initialization
	void Start () 
	{
		LevelClear = false;
		Militry[0].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Check Militry forces
		if(Militry[0]!=null && Militry[0].GetComponentsInChildren<BoxCollider>().Length==0 
		&& Counter==1)
		{
			Militry[1].SetActive(true);
			Counter=2;
			if(PlayerPrefs.GetString("Sound Status") == "True")
			{
				AgressionMusic.SetActive(true);
			}
		}
		
		if(Militry[1]!=null && Militry[1].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==2)
		{
			Militry[2].SetActive(true);
			Counter=3;
		}
		if(Militry[2]!=null && Militry[2].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==3)
		{
			Militry[3].SetActive(true);
			Counter=4;
		}
		if(Militry[3]!=null && Militry[3].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==4)
		{
			Militry[4].SetActive(true);
			Counter=5;
		}
		if(Militry[4]!=null && Militry[4].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==5)
		{
			Militry[5].SetActive(true);
			Counter=6;
		}
		if(Militry[5]!=null && Militry[5].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==6)
		{
			Militry[6].SetActive(true);
			Counter=7;
		}
		if(Militry[6]!=null && Militry[6].GetComponentsInChildren<BoxCollider>().Length==0  && Counter==7)
		{
			Militry[7].SetActive(true);
			Counter=8;
		}
		
		// Counter reaches 8 only after Militry[7] has been activated, so Militry needs at least
		// eight entries.
		if(Enemiezz.GetComponentsInChildren<BoxCollider>().Length==0 && Counter==8)
		{
			LevelClear = true;
		}
		
	}

}
