// Stand-in for hoMove, the asset store's waypoint mover: it moves its object along its waypoints
// at its speed, looping, turned toward the next point.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints = new Transform[0];
	public float speed = 5f;
	/// <summary>Starts moving by itself when the scene starts.</summary>
	public bool onStart;
	/// <summary>Walks from where it stands to its path, instead of being placed on it.</summary>
	public bool moveToPath;
	public int currentPoint;
	public bool moving;

	void Start ()
	{
		if (onStart)
			StartMove ();
	}

	/// <summary>Starts the path again from its first waypoint.</summary>
	public void StartMove ()
	{
		currentPoint = 0;
		Move ();
	}

	/// <summary>Goes on toward the current waypoint.</summary>
	public void Move ()
	{
		if (waypoints.Length > 0 && !moveToPath)
			transform.position = waypoints [currentPoint].position;
		moving = true;
	}

	public void Stop () { moving = false; }

	public void ChangeSpeed (float value) { speed = value; }

	void Update ()
	{
		if (!moving || waypoints.Length == 0)
			return;
		Vector3 target = waypoints [currentPoint].position;
		transform.LookAt (target);
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		if (transform.position == target)
			currentPoint = (currentPoint + 1) % waypoints.Length;
	}
}
