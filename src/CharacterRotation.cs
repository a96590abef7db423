/*
 * Spins this object about its Y axis, following the first touch's horizontal drag while it moves
 * and otherwise turning slowly on its own.
 */
using UnityEngine;

public class CharacterRotation : MonoBehaviour {
	public Transform target;
	public float speed=2;

	// Use this for initialization
	void Start () {
	
	}

	
	// Update is called once per frame
	void Update () {

		Vector2 Delta;
		
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Moved) {
			Delta = Input.GetTouch (0).deltaPosition;
			transform.Rotate (new Vector3 (0,   -Delta.x * speed * 0.8f * Time.deltaTime, 0));
		} else {
			// The idle rate is speed*0.1 degrees per second, e.g. 0.2 with the default speed of 2.
			transform.Rotate (new Vector3 (0,   -speed * 0.1f * Time.deltaTime, 0));
		}
	}
}
