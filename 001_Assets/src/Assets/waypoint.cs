/*
 * Each time CharacterEnemyAI.isCheckPointsClear is set, moves the object on to the next of
 * checkPoints, then clears that flag and sets isNextPointActive; with the flag set and no points
 * left, it sends "complete" to Canvas instead.
 */
using UnityEngine;

public class waypoint : MonoBehaviour {
	[System.NonSerialized]
	public static bool isNextPointActive = false;
	public Transform[] checkPoints;
	public float speed = 5.0f;
	/// <summary>
	/// Index 0 is never a target.
	/// </summary>
	int nextPoint = 1;

	void Start () {
		isNextPointActive = false;
		CharacterEnemyAI.isCheckPointsClear = false;
	}

	void Update () {
		if(!CharacterEnemyAI.isCheckPointsClear)
			return;
		if(nextPoint >= checkPoints.Length)
		{
			GameObject.Find("Canvas").SendMessage("complete");
			return;
		}
		transform.position = Vector3.MoveTowards(transform.position, checkPoints[nextPoint].position, speed * Time.deltaTime);
		if(transform.position == checkPoints[nextPoint].position)
		{
			nextPoint++;
			CharacterEnemyAI.isCheckPointsClear = false;
			isNextPointActive = true;
		}
	}
}
