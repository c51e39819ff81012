/*
 * Same wave scheme over four groups, Militry[0] to Militry[3]. The aggression music starts on a
 * fixed 8.5 s timer instead of on the first wave.
 */
using UnityEngine;

public class HeliEnemeyController : MonoBehaviour 
{
	public GameObject[] Militry;
	public GameObject Enemiezz;
	public static bool LevelClear;
	int Counter=1;
	public GameObject AgressionMusic;
	// Use this for initialization
	void Start () 
	{
		LevelClear = false;
		Militry[0].SetActive(true);
		Invoke("AgreessionStart",8.5f);
	}
	
	// Update is called once per frame
	void Update () 
	{
		//Check Militry forces
		if(Militry[0].GetComponentsInChildren<BoxCollider>().Length==0 )
		{
			Militry[1].SetActive(true);
			Counter=2;
		}
		
		if(Militry[1].GetComponentsInChildren<BoxCollider>().Length==0   && Counter==2)
		{
			Militry[2].SetActive(true);
			Counter=3;
		}
		if(Militry[2].GetComponentsInChildren<BoxCollider>().Length==0   && Counter==3)
		{
			Militry[3].SetActive(true);
			Counter=4;
		}
		
		if(Enemiezz.GetComponentsInChildren<BoxCollider>().Length==0 && Counter==4)
		{
			LevelClear = true;
		}
	}
	void AgreessionStart()
	{
		if(PlayerPrefs.GetString("Sound Status") == "True")
		{
			AgressionMusic.SetActive(true);
		}
	}
}
