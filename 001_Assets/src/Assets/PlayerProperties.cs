/*
 * Holds the player's ammo, armor, grenade and health values, set to 30, 0, 0 and 1000 by Start and
 * resetPlayerProperties, and applies the saved gun choice to PlayerRotation and the gun objects.
 */
using System;
using UnityEngine;

[System.Serializable]
public class PlayerProperties : MonoBehaviour 
{
	public GameObject GunTT;
	public GameObject GunMachine;
	public GameObject RL;
	public PlayerRotation SPlayerRotation;

	public int playerAmmos;
	public int playerArmorPower;
	public int playerGernadesHave;
	/// <summary>
	/// Lowered directly by CharacterEnemyAI (0.05 per frame per firing enemy) and
	/// MIniTanksBulletCollision (7 per hit).
	/// </summary>
	public float playerHealth;

	// Use this for initialization
	public virtual void Start () 
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave =0;
		playerHealth = 1000;
	}

	public virtual void resetPlayerProperties() 
	{
		playerAmmos = 30;
		playerArmorPower = 0;
		playerGernadesHave =0;
		playerHealth = 1000; 
	}
	public virtual void savePlayerProperties () 
	{
		print ("savePlayerProperties");
	}
		
	/// <summary>
	/// SelectedGun 1 picks WEAPON_TT; 2 or any other value, including no saved value (GetInt
	/// returns 0), picks WEAPON_GUN, and the fallback saves 2.
	/// </summary>
	public virtual void loadPlayerProperties () 
	{
		if(PlayerPrefs.GetInt("SelectedGun") == 1)
		{
			SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_TT;
			GunTT.SetActive(true);
			GunMachine.SetActive(false);
		}
		else if(PlayerPrefs.GetInt("SelectedGun") == 2)
		{
			SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_GUN;
			GunMachine.SetActive(true);
			GunTT.SetActive(false);
		}
		else
		{
			SPlayerRotation.SelWeapon = SPlayerRotation.WEAPON_GUN;
			GunMachine.SetActive(true);
			GunTT.SetActive(false);
			PlayerPrefs.SetInt("SelectedGun",2);
			PlayerPrefs.Save();
		}
	}
}
