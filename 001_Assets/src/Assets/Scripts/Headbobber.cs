/*
 * Each frame, moves the object up and down on a sine wave around the local height it had at Start,
 * bobbingAmount high at bobbingSpeed radians per second.
 */
using UnityEngine;

public class Headbobber : MonoBehaviour {
	public float bobbingSpeed = 10.0f;
	public float bobbingAmount = 0.05f;
	float midpoint;
	float timer;

	void Start () {
		midpoint = transform.localPosition.y;
	}

	void Update () {
		timer += bobbingSpeed * Time.deltaTime;
		Vector3 position = transform.localPosition;
		position.y = midpoint + Mathf.Sin(timer) * bobbingAmount;
		transform.localPosition = position;
	}
}
