/*
 * Each time this object's collider starts touching a Player-tagged object, the assigned
 * PlayerProperties loses 7 health.
 */
using System;
using UnityEngine;

[System.Serializable]
public class MIniTanksBulletCollision : MonoBehaviour
{
	public PlayerProperties playerObject;

	public virtual void OnCollisionEnter (Collision other)
    { 
    	if(other.gameObject.tag == "Player")
  			playerObject.playerHealth = playerObject.playerHealth - 7.0f;
    }
}
