using UnityEngine;

/// <summary>
/// Mission 1: the convoy under Enemiezz drives to the far end of the bridge. Reaching it is game
/// over; once no BoxCollider is left under Enemiezz the level is clear. PlayerPick sets army when
/// the player enters the prohibited area, and the army is sent in.
/// </summary>
public class VehicleControllers : MonoBehaviour
{
	public GameObject Enemiezz;
	public Transform Bridge;
	public float speed;
	public GameObject Army;

	public static bool LevelClear;
	public static bool isGameOver;
	public static bool army;

	void Start ()
	{
		// The flags are static, so a previous run's values have to be cleared here.
		LevelClear = false;
		isGameOver = false;
		army = false;
	}

	void Update ()
	{
		if (Enemiezz.GetComponentsInChildren<BoxCollider> ().Length == 0) {
			LevelClear = true;
		} else {
			Enemiezz.transform.position = Vector3.MoveTowards (Enemiezz.transform.position, Bridge.position, speed * Time.deltaTime);
			if (Enemiezz.transform.position == Bridge.position) {
				isGameOver = true;
			}
		}

		if (army) {
			Army.SetActive (true);
		}
	}
}
