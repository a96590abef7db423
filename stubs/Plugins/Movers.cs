// Stand-ins for outside plug-ins: the waypoint mover (hoMove), the on-screen joystick (ETCJoystick), the
// helicopter kit's rotor (HeliRotorController) and the character kit's CharacterBehaviour. Small, working.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 5;
	int next;
	bool paused;

	void Update()
	{
		if (paused || waypoints == null || waypoints.Length == 0) return;
		Vector3 target = waypoints[next].position;
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if ((transform.position - target).magnitude < 0.001f) next = (next + 1) % waypoints.Length;
	}

	public void Pause() { paused = true; }
	public void Resume() { paused = false; }
}

public class ETCJoystick : MonoBehaviour
{
	public static ETCJoystick Instance;
	public float radius = 100;
	public Vector2 thumbPosition;

	void Awake() { Instance = this; }

	void Update()
	{
		if (Input.touchCount == 0)
		{
			thumbPosition = Vector2.zero;
			return;
		}
		thumbPosition += Input.GetTouch(0).deltaPosition / radius;
		if (thumbPosition.magnitude > 1) thumbPosition /= thumbPosition.magnitude;
	}
}

public class HeliRotorController : MonoBehaviour
{
	public float RotarSpeed;

	void Update() { transform.Rotate(Vector3.up * RotarSpeed * Time.deltaTime); }
}

public class CharacterBehaviour : MonoBehaviour { }
