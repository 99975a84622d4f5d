/*
 * Orbits target at 40 degrees a second around world up, always facing it.
 */
using UnityEngine;

public class RotationTowardTarget : MonoBehaviour {

    public Transform target;
    
    
    void Update()
    {
        transform.RotateAround(target.position, Vector3.up, 40 * Time.deltaTime);
        
        transform.LookAt(target);


    }
}
