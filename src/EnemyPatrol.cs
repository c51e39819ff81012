using UnityEngine;

/// <summary>
/// Walks from waypoint to waypoint in Target, round and round, facing where it goes. Disabled in
/// the scene until PlayerPick enables it for its floor.
/// </summary>
public class EnemyPatrol : MonoBehaviour
{
	public Transform[] Target;
	public float speed;
	int current;

	void Update ()
	{
		if (transform.position == Target [current].position) {
			current = (current + 1) % Target.Length;
		}
		transform.position = Vector3.MoveTowards (transform.position, Target [current].position, speed * Time.deltaTime);
		transform.rotation = Quaternion.LookRotation (Target [current].position - transform.position);
	}
}
