// Stand-in for Simple Waypoint System: a path of waypoints, and a mover that walks its transform along one.
using UnityEngine;

public class PathManager : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
}

public class hoMove : MonoBehaviour
{
	public float speed = 5f;
	PathManager path;
	int next;

	public void SetPath(PathManager manager)
	{
		path = manager;
		next = 0;
	}

	// Moves toward the next waypoint at a steady speed; stops at the last.
	void Update()
	{
		if (path == null || next >= path.waypoints.Length) return;
		Vector3 target = path.waypoints[next].position, d = target - transform.position;
		float step = speed * Time.deltaTime;
		if (d.magnitude <= step) { transform.position = target; next++; }
		else transform.position += d.normalized * step;
	}
}
