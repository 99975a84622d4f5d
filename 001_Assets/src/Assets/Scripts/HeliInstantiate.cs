/*
 * Spawns one helicopter at a random spawn point once game time passes instantiateTime. After the
 * object named Apache(Clone) is gone, the next spawn is set 180 seconds later.
 */
using UnityEngine;

public class HeliInstantiate : MonoBehaviour {
	
	public Transform heli;
	private int instantiateTime=5;
	public Transform[] heliStartPosition;
	const int NUMBER_OF_HELI_POSITION=7;
	bool isHeliInstantiate;
	
	void Start () {
	}
	
	void Update () {
		// Integer Random.Range excludes its upper bound, giving indexes 0 to 6.
		int random = Random.Range(0,NUMBER_OF_HELI_POSITION);//Number Of Heli Spwan Position
		if(Time.time>instantiateTime && !isHeliInstantiate){
		
		isHeliInstantiate = true;
			
			Instantiate(heli , heliStartPosition[random].position, Quaternion.identity);
		
		
		}
		if(GameObject.Find("Apache(Clone)") == null && isHeliInstantiate){
			isHeliInstantiate = false;
			instantiateTime = (int)Time.time+180;
			
		}
	
		
		
		
	}
}
