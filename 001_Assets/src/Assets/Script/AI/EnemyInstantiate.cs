/*
 * Spawns a wave of count enemies, set to 25 in Start, from four prefabs at fixed positions,
 * starting 16 seconds after the first Update. Each prefab owns one slot, and a slot whose instance
 * has been destroyed is refilled while count lasts, so at most four enemies are alive at once.
 * When count reaches zero and every slot is empty, the Canvas is sent "complete".
 */
using UnityEngine;

public class EnemyInstantiate : MonoBehaviour {

	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public int count;

	private Vector3 position2 = new Vector3(0.0679744f, 1.047947f, -0.1808968f);
	private Vector3 position3 = new Vector3(0.05422841f, 1.028054f, -0.20699f);
	private Vector3 position4 = new Vector3(0.05040468f, 1.025586f, -0.2015723f);
	private Vector3 position5 = new Vector3(0.05331565f, 1.026737f, -0.2241029f);

	private GameObject enemyIns2;
	private GameObject enemyIns3;
	private GameObject enemyIns4;
	private GameObject enemyIns5;

	private bool startposition;
	private bool enemyinstantiate;

	private GameObject canvas;

	public void Start() {
		count = 25;
		canvas = GameObject.Find("Canvas");
	}

	public void Update() {

		if (!startposition) {
			// startposition makes this one-shot Invoke get scheduled only once, not every frame.
			Invoke("CheckInstantiateEnemy", 16);
			startposition = true;
		}

		if (count > 0) {
			if (enemyinstantiate)
			{
				// A destroyed instance tests as false, so its slot is refilled. Each check repeats
				// count > 0 because count can drop inside this block. For example, with count at 2
				// and all slots empty, only slots 2 and 3 are filled.
				if (!enemyIns2 && count > 0)
				{
					count--;
					enemyIns2 = (GameObject)Instantiate(enemy2, position2, Quaternion.identity);
				}
				if (!enemyIns3 && count > 0)
				{
					count--;
					enemyIns3 = (GameObject)Instantiate(enemy3, position3, Quaternion.identity);
				}
				if (!enemyIns4 && count > 0)
				{
					count--;
					enemyIns4 = (GameObject)Instantiate(enemy4, position4, Quaternion.identity);
				}
				if (!enemyIns5 && count > 0)
				{
					count--;
					enemyIns5 = (GameObject)Instantiate(enemy5, position5, Quaternion.identity);
				}
			}
		}
		else if (count >= 0)
		{
			// This runs on every frame once count is zero, so "complete" is sent again each frame
			// while all four slots stay empty.
			if (!enemyIns2 && !enemyIns3 && !enemyIns4 && !enemyIns5)
			{
				canvas.SendMessage("complete");
			}
		}
	}

	public void CheckInstantiateEnemy() {
		enemyinstantiate = true;
	}

	public void Main() {
	}
}
