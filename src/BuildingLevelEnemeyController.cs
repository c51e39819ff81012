using UnityEngine;

/// <summary>
/// Mission 2: the level is clear once no BoxCollider is left under Enemiezz.
/// </summary>
public class BuildingLevelEnemeyController : MonoBehaviour
{
	public GameObject Enemiezz;
	public static bool LevelClear;

	void Start ()
	{
		LevelClear = false;
	}

	void Update ()
	{
		if (Enemiezz.GetComponentsInChildren<BoxCollider> ().Length == 0) {
			LevelClear = true;
		}
	}
}
