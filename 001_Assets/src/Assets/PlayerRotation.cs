/*
 * Runs the player's first-person weapon handling and the in-game GUI for a touch screen. OnGUI
 * draws the HUD, reads the fire area and weapon buttons, and starts the CameraJerk coroutine,
 * which spends ammo, plays effects and launches checkHit. checkHit casts a ray from the screen
 * centre and reacts to whatever it hits based on the collider's tag. Update watches player health
 * and ends the round through the static isPause flag and a "fail" message to the Canvas object.
 * Ammo counters, cooldown times and the last raycast result live in fields shared by all these
 * methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
[Serializable]
[UnityEngine.RequireComponent(typeof(UnityEngine.CharacterController))]
public class PlayerRotation : UnityEngine.MonoBehaviour
{
	/// <summary>
	/// Object whose activity is switched with the HUD in ShowGui and HideGui.
	/// </summary>
	public UnityEngine.GameObject heliAudio;
	public UnityEngine.AudioClip hit1EnemyDownSound;
	public UnityEngine.AudioClip hit2GoodShotCommanderSound;
	public UnityEngine.AudioClip hit3WellDoneSound;
	public UnityEngine.GameObject prefebFireEffect;
	public UnityEngine.GameObject prefebMetal;
	public UnityEngine.GameObject prefebWood;
	public UnityEngine.GameObject prefebTerrain;
	public UnityEngine.GameObject rlRocket;
	public UnityEngine.GameObject prefebRLPartical;
	public UnityEngine.GameObject gunFireFlamePos;
	public UnityEngine.GameObject gunFireFlame;
	/// <summary>
	/// The most recently fired rocket copy. Each rocket shot overwrites it, and the delayed Destroy
	/// calls in checkHit act on whatever it holds when they run.
	/// </summary>
	private UnityEngine.GameObject prefebRL;
	public UnityEngine.GameObject prefabExplosion;
	public UnityEngine.GameObject enemyRegdollPrefab;
	public UnityEngine.GameObject enemyFirePos;
	private UnityEngine.Vector2 touchDeltaPosition;
	public object y = null;
	public object x = null;
	public float speed = 0.8f;
	/// <summary>
	/// Hits left before the next Enemy1 that is shot goes down. It is a single counter on this
	/// component, not one per enemy, and it resets to 2 after each kill.
	/// </summary>
	public int enemyPower = 2;
	/// <summary>
	/// Machine-gun rounds in the current magazine. ReloadWeapon refills it to 30.
	/// </summary>
	public int playerGunBurst = 30;
	/// <summary>
	/// Pistol rounds in the magazine. ReloadWeapon refills it to 8, and the HUD shows the reserve
	/// as infinite.
	/// </summary>
	public int DplayerGunBurst = 8;
	public int rlGunBurst = 1;
	/// <summary>
	/// Time in whole seconds until which the machine-gun reload lasts. Firing, the scope button and
	/// switching to the machine gun or pistol are blocked until Time.time passes it.
	/// </summary>
	public int timeReload = 0;
	public int DtimeReload = 0;
	/// <summary>
	/// Whole-second cooldown shared by pistol shots, rocket shots and the empty-click sound.
	/// Because Time.time + 1 is cast to int, the wait is shorter than it looks: at 12.7 s it stores
	/// 13, so the next shot is allowed 0.3 s later.
	/// </summary>
	public int DFireTime = 0;
	/// <summary>
	/// Machine-gun reserve. Each reload takes 30, so 90 allows three reloads.
	/// </summary>
	public int countReload = 90;
	/// <summary>
	/// Rockets left. When it reaches 0, the rocket button no longer selects the launcher and the
	/// model rocket stays hidden.
	/// </summary>
	public int counterRL = 2;
	[NonSerialized]
	public static int randIndex = 0;
	public UnityEngine.RaycastHit hit;
	public bool isLog = false;
	[NonSerialized]
	public static bool isSnipper = false;
	[NonSerialized]
	public static bool isPause = false;
	public bool isRL = false;
	public bool isReloadSec = false;
	public bool isReloadDef = false;
	public bool isReloadRL = false;
	[NonSerialized]
	public static bool isRocketFire = false;
	public bool istexFire = true;
	public bool isAdsPause = true;
	public UnityEngine.Texture snipper;
	public UnityEngine.GUIText uiText;
	public PlayerProperties SPlayerProperties;
	public UnityEngine.AudioClip ReloadSound;
	public UnityEngine.AudioClip FireSound;
	public UnityEngine.AudioClip TTFireSound;
	public UnityEngine.AudioClip EmptyBurstSound;
	public UnityEngine.AudioClip RLFireSound;
	public UnityEngine.AudioClip woodSound;
	public UnityEngine.AudioClip metalSound;
	public UnityEngine.AnimationClip aniFire;
	public UnityEngine.AnimationClip aniReload;
	public UnityEngine.AnimationClip aniGetHit;
	private float SW = 0;
	private float SH = 0;
	public UnityEngine.GUISkin guiSkin;
	public UnityEngine.GUIStyle texPause;
	private UnityEngine.Texture texFire;
	private UnityEngine.Texture texFire1;
	public UnityEngine.GUIStyle texSnipper;
	public UnityEngine.GUIStyle texRL;
	public UnityEngine.GUIStyle texSecGun;
	public UnityEngine.GUIStyle texDifGun;
	public UnityEngine.Texture targetPointer;
	private UnityEngine.Texture clockBG;
	private UnityEngine.Texture clockFG;
	public UnityEngine.GUIStyle texResume;
	public UnityEngine.GUIStyle texRestart;
	public UnityEngine.GUIStyle texMenu;
	private UnityEngine.Texture texBG;
	public UnityEngine.Texture texBGPause;
	public UnityEngine.Texture texBGOver;
	public float clockFGMaxWidth = 0;
	public float currentHealth = 0;
	private object startTime;
	private int btnHealthX = 0;
	private int btnHealthY = 0;
	private int btnHealthWidth = 0;
	private int btnHealthHeight = 0;
	public UnityEngine.GameObject cameraPos;
	public UnityEngine.Vector3 cameraVec;
	public int WEAPON_TT = 1;
	public int WEAPON_GUN = 2;
	public int WEAPON_RL = 3;
	/// <summary>
	/// Current weapon, compared against the three WEAPON_ values. Update sets it to 0 on death so
	/// changeWeapon hides every gun.
	/// </summary>
	public int SelWeapon = 1;
	/// <summary>
	/// Touch area for the fire button in input coordinates, whose origin is at the bottom-left of
	/// the screen. Its y of 0.1*SH from the bottom lines up with the button that OnGUI draws at
	/// 0.7*SH from the top.
	/// </summary>
	private UnityEngine.Rect rectFire;
	public UnityEngine.CharacterController character;
	public UnityEngine.AnimationClip Die;
	public GunType CurrGun;
	public bool failed = false;
	[NonSerialized]
	public static float rotationSpeed = 130f;
	public virtual void  Awake()
	{
		// Screen size is read once here, and all HUD layout is computed from SW and SH.
		this.SW = UnityEngine.Screen.width;
		this.SH = UnityEngine.Screen.height;
	}
	public virtual void  Start()
	{
		this.failed = false;
		this.CurrGun = GunType.MachineGun;
		this.SelWeapon = this.WEAPON_TT;
		// With SH = 1000, this gives a 216-pixel square whose left edge is 237 pixels from the
		// right side of the screen.
		this.rectFire = new UnityEngine.Rect(this.SW - 0.237f * this.SH, this.SH - 0.9f * this.SH, 0.216f * this.SH, 0.216f * this.SH);
		// Stores the starting camera height. Update uses its y to pull the character back down
		// after the lift added by each machine-gun shot.
		this.cameraVec = this.cameraPos.transform.position;
		this.SPlayerProperties.loadPlayerProperties();
		// clockFG must be loaded here before its width is read two lines below.
		this.loadResources();
		this.startTime = 10f;
		// If the texture failed to load, reading its width here throws.
		this.clockFGMaxWidth = this.clockFG.width;
		this.currentHealth = 100;
		this.btnHealthWidth = (int)(0.332f * this.SH);
		this.btnHealthHeight = (int)(0.043f * this.SH);
		this.btnHealthX = (int)(0.02f * this.SH);
		this.btnHealthY = (int)(0.02f * this.SH);
		// Font sizes scale with the screen. Style 0 is used for the ammo labels, style 1 for the
		// infinity sign, and style 2 is sized from the width instead of the height.
		this.guiSkin.customStyles[0].fontSize = (int)(0.035f * this.SH);
		this.guiSkin.customStyles[1].fontSize = (int)(0.055f * this.SH);
		this.guiSkin.customStyles[2].fontSize = (int)(0.05f * this.SW);
		PlayerRotation.isPause = false;
	}
	public virtual void  loadResources()
	{
		// Resources.Load returns null for a missing name, and the as-cast keeps it null. Most
		// buttons use the name with a "1" suffix for their hover and pressed look, but pause uses
		// one texture for all three states.
		this.texPause.normal.background = ((UnityEngine.Resources.Load("texPause") as UnityEngine.Texture2D));
		this.texPause.hover.background = ((UnityEngine.Resources.Load("texPause") as UnityEngine.Texture2D));
		this.texPause.active.background = ((UnityEngine.Resources.Load("texPause") as UnityEngine.Texture2D));
		this.texFire = (UnityEngine.Resources.Load("texFire", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.texFire1 = (UnityEngine.Resources.Load("texFire1", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.texSnipper.normal.background = ((UnityEngine.Resources.Load("texSnipper") as UnityEngine.Texture2D));
		this.texSnipper.hover.background = ((UnityEngine.Resources.Load("texSnipper1") as UnityEngine.Texture2D));
		this.texSnipper.active.background = ((UnityEngine.Resources.Load("texSnipper1") as UnityEngine.Texture2D));
		this.texRL.normal.background = ((UnityEngine.Resources.Load("texRL") as UnityEngine.Texture2D));
		this.texRL.hover.background = ((UnityEngine.Resources.Load("texRL1") as UnityEngine.Texture2D));
		this.texRL.active.background = ((UnityEngine.Resources.Load("texRL1") as UnityEngine.Texture2D));
		this.texSecGun.normal.background = ((UnityEngine.Resources.Load("texSecGun") as UnityEngine.Texture2D));
		this.texSecGun.hover.background = ((UnityEngine.Resources.Load("texSecGun1") as UnityEngine.Texture2D));
		this.texSecGun.active.background = ((UnityEngine.Resources.Load("texSecGun1") as UnityEngine.Texture2D));
		this.texDifGun.normal.background = ((UnityEngine.Resources.Load("texDifGun") as UnityEngine.Texture2D));
		this.texDifGun.hover.background = ((UnityEngine.Resources.Load("texDifGun1") as UnityEngine.Texture2D));
		this.texDifGun.active.background = ((UnityEngine.Resources.Load("texDifGun1") as UnityEngine.Texture2D));
		this.targetPointer = (UnityEngine.Resources.Load("cursor", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.clockBG = (UnityEngine.Resources.Load("clockBG", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.clockFG = (UnityEngine.Resources.Load("clockFG", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.texResume.normal.background = ((UnityEngine.Resources.Load("texResume") as UnityEngine.Texture2D));
		this.texResume.hover.background = ((UnityEngine.Resources.Load("texResume1") as UnityEngine.Texture2D));
		this.texResume.active.background = ((UnityEngine.Resources.Load("texResume1") as UnityEngine.Texture2D));
		this.texRestart.normal.background = ((UnityEngine.Resources.Load("texRestart") as UnityEngine.Texture2D));
		this.texRestart.hover.background = ((UnityEngine.Resources.Load("texRestart1") as UnityEngine.Texture2D));
		this.texRestart.active.background = ((UnityEngine.Resources.Load("texRestart1") as UnityEngine.Texture2D));
		this.texMenu.normal.background = ((UnityEngine.Resources.Load("texMenu") as UnityEngine.Texture2D));
		this.texMenu.hover.background = ((UnityEngine.Resources.Load("texMenu1") as UnityEngine.Texture2D));
		this.texMenu.active.background = ((UnityEngine.Resources.Load("texMenu1") as UnityEngine.Texture2D));
		this.texBGPause = (UnityEngine.Resources.Load("game-paused-bg", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
		this.texBGOver = (UnityEngine.Resources.Load("game-over-bg", typeof(UnityEngine.Texture)) as UnityEngine.Texture);
	}
	/// <summary>
	/// Subtracts with no lower limit, so health can go below zero.
	/// </summary>
	public virtual void  ReduceHealth(int damage)
	{
		this.SPlayerProperties.playerHealth = (this.SPlayerProperties.playerHealth - damage);
	}
	/// <summary>
	/// Does nothing once health is at or below zero, so further damage never pushes it lower.
	/// </summary>
	public virtual void  ReduceHealth2(float damage)
	{
		if (this.SPlayerProperties.playerHealth <= 0)
		{
			return;
		}
		this.SPlayerProperties.playerHealth = (this.SPlayerProperties.playerHealth - damage);
	}
	/// <summary>
	/// ShowGui and HideGui switch the HUD through the failed flag that OnGUI checks, and they mute
	/// or unmute this object's AudioSource.
	/// </summary>
	public virtual void  ShowGui()
	{
		this.failed = false;
		this.audio.mute = false;
		this.heliAudio.SetActive(true);
	}
	public virtual void  HideGui()
	{
		this.failed = true;
		this.audio.mute = true;
		this.heliAudio.SetActive(false);
	}
	public virtual void  Update()
	{
		if (PlayerRotation.isPause)
		{
			return;
		}
		// Pins the character to the stored camera height whenever the machine gun is idle. This
		// undoes the 0.05 lift that CameraJerk applies on each shot.
		if (!this.SPlayerProperties.GunMachine.animation.isPlaying && this.SelWeapon == this.WEAPON_GUN)
		{
			this.character.transform.position = new UnityEngine.Vector3(this.character.transform.position.x, this.cameraVec.y
				, this.character.transform.position.z);
		}
		// The death check runs every frame until the pause is set. After that, the early return at
		// the top keeps "fail" from being sent again.
		if (!(this.SPlayerProperties.playerHealth > 0))
		{
			this.SelWeapon = 0;
			this.changeWeapon();
			PlayerRotation.isPause = true;
			UnityEngine.GameObject.Find("Canvas").SendMessage("fail");
		}
	}
	public virtual void  OnGUI()
	{
		UnityEngine.GUI.skin = this.guiSkin;
		// The crosshair is drawn at half the texture's size and offset by width/3.7 and
		// height/3.4, not by exactly half, so it is not centred precisely.
		if (!(this.SPlayerProperties.playerHealth <= 0) && !PlayerRotation.isSnipper && !this.failed)
		{
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW / 2 - this.targetPointer.width / 3.7f, this.SH / 2 - this.targetPointer.height / 3.4f, this.targetPointer.width / 2, this.targetPointer.height / 2), this.targetPointer);
		}
		if (!PlayerRotation.isPause && !this.failed)
		{
			// Turns the clone object's AudioSource back on when sound is enabled, which also
			// restores it after the pause menu switched it off.
			if (UnityEngine.GameObject.Find("Apache(Clone)") && !(((UnityEngine.AudioSource)UnityEngine.GameObject.Find("Apache(Clone)").GetComponent(typeof(UnityEngine.AudioSource)))).enabled && UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
			{
				(((UnityEngine.AudioSource)UnityEngine.GameObject.Find("Apache(Clone)").GetComponent(typeof(UnityEngine.AudioSource)))).enabled = true;
			}
			if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "False" && UnityEngine.GameObject.Find("Apache(Clone)"))
			{
				(((UnityEngine.AudioSource)UnityEngine.GameObject.Find("Apache(Clone)").GetComponent(typeof(UnityEngine.AudioSource)))).enabled = false;
			}
			if (PlayerRotation.isSnipper)
			{
				this.camera.fieldOfView = 10;
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(0, 0, this.SW, this.SH), this.snipper, UnityEngine.ScaleMode.StretchToFill);
			}
			else
			{
				this.camera.fieldOfView = 40;
			}
			// The button only works when no reload is running. It toggles the scope and always
			// switches to the machine gun.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW - this.SH * 0.146f, this.SH * 0.401f, this.SH * 0.128f, this.SH * 0.128f), string.Empty, this.texSnipper) && !(UnityEngine.Time.time <= this.timeReload))
			{
				PlayerRotation.isSnipper = !PlayerRotation.isSnipper;
				this.SelWeapon = this.WEAPON_GUN;
				this.changeWeapon();
			}
			// Every touch is tested on each OnGUI call, and OnGUI can run several times per frame,
			// so one held touch can fire more than once per frame. Cooldowns limit this for the
			// pistol and the rockets.
			for (int i = 0; i < UnityEngine.Input.touchCount; i++)
			{
				// istexFire ends up set by the last touch checked, so a second touch outside the
				// button can reset the pressed look.
				if (this.rectFire.Contains(UnityEngine.Input.GetTouch(i).position) && (0 < UnityEngine.Input.touchCount))
				{
					this.istexFire = false;
					// Only gates on magazine and animation state. The pistol's real rate limit is
					// the DFireTime check inside CameraJerk.
					if (this.SelWeapon == this.WEAPON_TT && 0 <= DtimeReload && 0 < this.DplayerGunBurst && !this.SPlayerProperties.GunTT.animation.isPlaying)
					{
						this.StartCoroutine_Auto(this.CameraJerk());
					}
					if (this.SelWeapon == this.WEAPON_GUN)
					{
						// The muzzle flash is spawned and removed after 0.1 s on each accepted
						// machine-gun shot.
						if (!(UnityEngine.Time.time <= this.timeReload) && 0 <= this.countReload && 0 < this.playerGunBurst && !this.SPlayerProperties.GunMachine.animation.isPlaying)
						{
							UnityEngine.GameObject FireInstance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.gunFireFlame, this.gunFireFlamePos.transform.position, this.gunFireFlamePos.transform.rotation);
							UnityEngine.Object.Destroy(FireInstance, 0.1f);
							this.StartCoroutine_Auto(this.CameraJerk());
						}
						// With an empty magazine, the empty click plays at most about once per
						// second through DFireTime.
						if (this.playerGunBurst <= 0 && !(UnityEngine.Time.time <= this.DFireTime))
						{
							this.DFireTime = ((int)(UnityEngine.Time.time + 1));
							if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
							{
								UnityEngine.AudioSource.PlayClipAtPoint(this.EmptyBurstSound, this.transform.position);
							}
						}
					}
					if (this.SelWeapon == this.WEAPON_RL)
					{
						// Out of rockets: plays the empty click under the same cooldown. Otherwise
						// one launch is allowed per DFireTime window.
						if (0 >= this.counterRL && !(UnityEngine.Time.time <= this.DFireTime))
						{
							this.DFireTime = ((int)(UnityEngine.Time.time + 1));
							if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
							{
								UnityEngine.AudioSource.PlayClipAtPoint(this.EmptyBurstSound, this.transform.position);
							}
						}
						else if (!(UnityEngine.Time.time <= this.DFireTime))
						{
							this.DFireTime = ((int)(UnityEngine.Time.time + 1));
							this.StartCoroutine_Auto(this.CameraJerk());
						}
					}
				}
				else
				{
					this.istexFire = true;
				}
			}
			// Draws the pressed texture once and resets the flag, so the touch loop has to set it
			// again on the next call. The pressed image is 0.02*SH larger and shifted 5 pixels up
			// and left.
			if (!this.istexFire)
			{
				this.istexFire = true;
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW - this.SH * 0.237f - 5, this.SH * 0.7f - 5, this.SH * 0.236f, this.SH * 0.236f), this.texFire1);
			}
			else
			{
				UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW - this.SH * 0.237f, this.SH * 0.7f, this.SH * 0.216f, this.SH * 0.216f), this.texFire);
			}
			// Selecting the launcher needs at least one rocket, but unlike the gun buttons it is
			// not blocked by a reload.
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SH * 0.02f, this.SH * 0.133f, this.SH * 0.23f, this.SH * 0.116f), string.Empty, this.texRL) && 0 < this.counterRL)
			{
				this.SelWeapon = this.WEAPON_RL;
				this.changeWeapon();
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.SH * 0.14f, this.SH * 0.215f, this.SH * 0.25f, this.SH * 0.25f), (this.counterRL + "/10"), this.guiSkin.customStyles[0]);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SH * 0.02f, this.SH * 0.302f, this.SH * 0.23f, this.SH * 0.116f), string.Empty, this.texSecGun) && !(UnityEngine.Time.time <= this.timeReload))
			{
				this.SelWeapon = this.WEAPON_GUN;
				this.changeWeapon();
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.SH * 0.095f, this.SH * 0.385f, this.SH * 0.25f, this.SH * 0.25f), ((this.playerGunBurst + "/") + this.countReload), this.guiSkin.customStyles[0]);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SH * 0.02f, this.SH * 0.472f, this.SH * 0.23f, this.SH * 0.116f), string.Empty, this.texDifGun) && !(UnityEngine.Time.time <= this.timeReload))
			{
				this.SelWeapon = this.WEAPON_TT;
				this.changeWeapon();
			}
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.SH * 0.15f, this.SH * 0.555f, this.SH * 0.25f, this.SH * 0.25f), (this.DplayerGunBurst + "/"), this.guiSkin.customStyles[0]);
			// The pistol's reserve is shown as an infinity sign because its reload never draws
			// from a reserve.
			UnityEngine.GUI.Label(new UnityEngine.Rect(this.SH * 0.205f, this.SH * 0.55f, this.SH * 0.25f, this.SH * 0.25f), "∞", this.guiSkin.customStyles[1]);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW - this.SH * 0.146f, this.SH * 0.02f, this.SH * 0.128f, this.SH * 0.128f), string.Empty, this.texPause))
			{
				PlayerRotation.isPause = true;
			}
		}
		float w;
		// A health of 1000 is treated as full. The other branch scales by 1000 too, so both give
		// the same width. With SH = 1000, bar width is 332, and health 500 gives 500/1000*332/1.18
		// ≈ 140.7 pixels.
		if (this.SPlayerProperties.playerHealth == 1000)
		{
			this.currentHealth = 100;
			w = this.currentHealth / 100 * this.btnHealthWidth / 1.18f;
		}
		else
		{
			this.currentHealth = this.SPlayerProperties.playerHealth;
			w = this.currentHealth / 1000 * this.btnHealthWidth / 1.18f;
		}
		if (!this.failed)
		{
			// The foreground is drawn before the background frame. With SH = 1000, y is 20 + 36 =
			// 56 and height is 43 - 68.8 = -25.8.
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SH * 0.059f, this.btnHealthY + this.btnHealthY * 1.8f, w, this.btnHealthHeight - this.btnHealthHeight * 1.6f), this.clockFG);
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.btnHealthX, this.btnHealthY, this.btnHealthWidth, this.btnHealthHeight), this.clockBG);
		}
		// The pause menu is skipped once the player is dead or the static checkpoint flag is set,
		// even if isPause is true.
		if (PlayerRotation.isPause && !(this.SPlayerProperties.playerHealth <= 0) && !CharacterEnemyAI.isCheckPointsClear)
		{
			UnityEngine.MonoBehaviour.print("is pause");
			if (UnityEngine.GameObject.Find("Apache(Clone)"))
			{
				(((UnityEngine.AudioSource)UnityEngine.GameObject.Find("Apache(Clone)").GetComponent(typeof(UnityEngine.AudioSource)))).enabled = false;
			}
			this.guiSkin.horizontalSlider.fixedWidth = this.btnHealthWidth;
			this.guiSkin.horizontalSlider.fixedHeight = this.btnHealthHeight;
			this.guiSkin.horizontalSliderThumb.fixedWidth = this.btnHealthWidth * 0.1f;
			this.guiSkin.horizontalSliderThumb.fixedHeight = this.btnHealthHeight;
			UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(this.SW * 0.2f, this.SH * 0.2f, this.SW * 0.6f, this.SH * 0.6f), this.texBGPause);
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.375f, this.SH * 0.42f, this.SW * 0.24f, this.SH * 0.13f), string.Empty, this.texResume))
			{
				PlayerRotation.isPause = false;
				this.isAdsPause = true;
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.27f, this.SH * 0.6f, this.SW * 0.13f, this.SH * 0.13f), string.Empty, this.texRestart))
			{
				// Load starts the device's activity indicator before the synchronous level load.
				// Restart loads scene index 1 and Menu loads index 0.
				this.StartCoroutine_Auto(this.Load());
				PlayerRotation.isPause = false;
				UnityEngine.Application.LoadLevel(1);
				this.isAdsPause = true;
			}
			if (UnityEngine.GUI.Button(new UnityEngine.Rect(this.SW * 0.6f, this.SH * 0.6f, this.SW * 0.13f, this.SH * 0.13f), string.Empty, this.texMenu))
			{
				this.StartCoroutine_Auto(this.Load());
				PlayerRotation.isPause = false;
				UnityEngine.Application.LoadLevel(0);
				this.isAdsPause = true;
			}
		}
	}
	/// <summary>
	/// Fires one shot of the selected weapon. StartCoroutine runs it at once up to its first yield,
	/// and only the rocket path yields, so gun and pistol shots finish within the call.
	/// </summary>
	public virtual IEnumerator CameraJerk()
	{
		if (this.SelWeapon == this.WEAPON_GUN)
		{
			this.SPlayerProperties.GunMachine.animation.Play("Fire");
			if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
			{
				UnityEngine.AudioSource.PlayClipAtPoint(this.FireSound, this.transform.position);
			}
			// Each round fired lifts the character 0.05 above this transform, and Update later
			// pins it back down.
			if (0 < this.playerGunBurst)
			{
				this.playerGunBurst = (this.playerGunBurst - 1);
				this.StartCoroutine_Auto(this.checkHit());
				this.character.transform.position = new UnityEngine.Vector3(this.character.transform.position.x, this.transform.position.y + 0.05f
					, this.character.transform.position.z);
			}
			// Auto-reloads when the magazine empties, unless a reload is already running or the
			// reserve is gone.
			if (!(UnityEngine.Time.time <= this.timeReload) && this.playerGunBurst <= 0 && 0 < this.countReload)
			{
				this.ReloadWeapon();
			}
		}
		if (this.SelWeapon == this.WEAPON_TT && !(UnityEngine.Time.time <= this.DFireTime))
		{
			// Pistol cooldown: at Time.time 12.7, this stores (int)13.2 = 13, so the next shot is
			// allowed after 0.3 s.
			this.DFireTime = ((int)(UnityEngine.Time.time + 0.5f));
			if (0 < this.DplayerGunBurst)
			{
				this.SPlayerProperties.GunTT.animation.Play("TTFire");
				if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
				{
					UnityEngine.AudioSource.PlayClipAtPoint(this.TTFireSound, this.transform.position);
				}
				this.StartCoroutine_Auto(this.checkHit());
				this.character.transform.position = new UnityEngine.Vector3(this.character.transform.position.x, this.transform.position.y + 0.5f
					, this.character.transform.position.z);
				this.DplayerGunBurst = (this.DplayerGunBurst - 1);
			}
			// Reloads the pistol as soon as the last round is fired, with no reserve check.
			if (this.DplayerGunBurst <= 0)
			{
				this.ReloadWeapon();
			}
		}
		if (this.SelWeapon == this.WEAPON_RL)
		{
			// The rocket count drops before any other check. The copy is spawned at the model
			// rocket's pose and pushed along this object's forward direction with a force of 5000.
			this.counterRL = (this.counterRL - 1);
			this.prefebRLPartical.gameObject.SetActive(true);
			this.prefebRL = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.rlRocket, this.rlRocket.transform.position, this.rlRocket.transform.rotation);
			this.prefebRL.rigidbody.AddForce(this.transform.TransformDirection(new UnityEngine.Vector3(0, 0, 5000)));
			if (0 < this.rlGunBurst)
			{
				this.StartCoroutine_Auto(this.checkHit());
				if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
				{
					UnityEngine.AudioSource.PlayClipAtPoint(this.RLFireSound, this.transform.position);
				}
				this.character.transform.position = new UnityEngine.Vector3(this.character.transform.position.x, this.transform.position.y + 0.05f
					, this.character.transform.position.z);
				this.rlGunBurst = (this.rlGunBurst - 1);
			}
			// rlGunBurst is 1, so every launch takes this path. The model rocket is hidden for one
			// second while ReloadWeapon resets the burst, then shown again.
			if (this.rlGunBurst <= 0)
			{
				this.rlRocket.gameObject.SetActive(false);
				this.ReloadWeapon();
				yield return new UnityEngine.WaitForSeconds(1);
				this.rlRocket.gameObject.SetActive(true);
			}
			// Runs after the one-second wait, so on the last rocket the model reappears and is
			// hidden again in the same step.
			if (this.counterRL == 0)
			{
				this.rlRocket.gameObject.SetActive(false);
			}
		}
	}
	public virtual void  ReloadWeapon()
	{
		if (this.SelWeapon == this.WEAPON_GUN)
		{
			if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
			{
				UnityEngine.AudioSource.PlayClipAtPoint(this.ReloadSound, this.transform.position);
			}
			this.SPlayerProperties.GunMachine.animation.Play("Reload");
			// Locks the machine gun for about four seconds, truncated to whole seconds: at 20.6 s
			// this gives 24. The reserve is not checked here and can go negative if this is called
			// with none left.
			this.timeReload = ((int)(UnityEngine.Time.time + 4));
			this.isReloadSec = true;
			this.countReload = (this.countReload - 30);
			this.playerGunBurst = 30;
		}
		if (this.SelWeapon == this.WEAPON_TT)
		{
			this.SPlayerProperties.GunTT.animation.Play("TTReload");
			this.DplayerGunBurst = 8;
		}
		if (this.SelWeapon == this.WEAPON_RL)
		{
			// The launcher's reload only clears the launch particles and restores its single-shot
			// burst. Rocket stock is kept in counterRL.
			this.prefebRLPartical.gameObject.SetActive(false);
			this.rlGunBurst = 1;
		}
	}
	/// <summary>
	/// Reads the hit field that checkHit just filled.
	/// </summary>
	public virtual void  hitEnemy2()
	{
		UnityEngine.Debug.DrawRay(this.transform.position, this.hit.point, UnityEngine.Color.green);
		UnityEngine.MonoBehaviour.print("set");
		UnityEngine.GameObject FireInstance = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefebFireEffect, this.hit.point, this.transform.rotation);
		UnityEngine.Object.Destroy(FireInstance, 0.25f);
		// A voice line plays only if the death animation is not already running, so a second hit
		// on a falling enemy stays silent.
		if (!this.hit.collider.gameObject.animation.IsPlaying("Daying_on_back"))
		{
			// Random.Range with integers excludes the upper bound, so callOut is 0, 1 or 2 and
			// each clip has the same chance.
			int callOut = UnityEngine.Random.Range(0, 3);
			if (0 == callOut)
			{
				this.audio.PlayOneShot(this.hit1EnemyDownSound, 1);
			}
			else if (1 == callOut)
			{
				this.audio.PlayOneShot(this.hit2GoodShotCommanderSound, 1);
			}
			else
			{
				this.audio.PlayOneShot(this.hit3WellDoneSound, 1);
			}
		}
		// Whatever the test above found, the death animation is played on layer 4 and the object
		// is destroyed one second later.
		this.hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		this.hit.collider.gameObject.animation.Play("Daying_on_back");
		UnityEngine.Object.Destroy(this.hit.collider.gameObject, 1f);
	}
	public virtual IEnumerator checkHit()
	{
		// The ray goes from the main camera through the centre of the view, where the crosshair
		// sits. The result is stored in the hit field, which hitEnemy2 also reads.
		UnityEngine.Ray ray = UnityEngine.Camera.main.ViewportPointToRay(new UnityEngine.Vector3(0.5f, 0.5f, 0));
		if (!(UnityEngine.Physics.Raycast(ray, out this.hit))) {
			yield break;
		}
		// CurrGun is set from SelWeapon here, so the tag branches below compare against the weapon
		// that is active now.
		if (this.SelWeapon == this.WEAPON_GUN || this.SelWeapon == this.WEAPON_TT)
		{
			if (this.SelWeapon == this.WEAPON_GUN)
			{
				this.CurrGun = GunType.MachineGun;
			}
			if (this.SelWeapon == this.WEAPON_TT)
			{
				this.CurrGun = GunType.Pistol;
			}
			if (this.hit.collider.tag == "Enemy1")
			{
				UnityEngine.GameObject fireEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefebFireEffect, this.hit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(fireEffect, 0.25f);
				// The shared counter starts at 2, so the second Enemy1 hit from any source kills
				// whichever Enemy1 it lands on.
				this.enemyPower = (this.enemyPower - 1);
				this.hit.collider.gameObject.animation.Play("StandingGetHit");
				this.hit.collider.gameObject.animation.CrossFade("Recovery_knocked_backward", 1.2f);
				if (this.enemyPower == 0)
				{
					// Picks one of two death animations with even odds, as Range(0, 2) returns 0
					// or 1.
					int randomAnim = UnityEngine.Random.Range(0, 2);
					if (1 == randomAnim)
					{
						this.hit.collider.gameObject.animation["Dayingonbelt"].speed = 2;
						this.hit.collider.gameObject.animation["Dayingonbelt"].layer = 2;
						this.hit.collider.gameObject.animation.Play("Dayingonbelt");
						UnityEngine.Object.Destroy(this.hit.collider.gameObject, 1.5f);
					}
					else
					{
						this.hit.collider.gameObject.animation["Daying_on_back"].layer = 3;
						this.hit.collider.gameObject.animation.Play("Daying_on_back");
						UnityEngine.Object.Destroy(this.hit.collider.gameObject, 1);
					}
					this.enemyPower = 2;
				}
			}
			else if (this.hit.collider.tag == "MyEnemy" && this.CurrGun == GunType.Pistol)
			{
				this.hit.collider.SendMessage("HitByPistol", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else if (this.hit.collider.tag == "MyEnemy" && this.CurrGun == GunType.MachineGun)
			{
				this.hit.collider.SendMessage("HitByMachineGun", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else if (this.hit.collider.tag == "Enemy2" && this.CurrGun == GunType.Pistol)
			{
				this.hitEnemy2();
			}
			else if (this.hit.collider.tag == "Enemy2" && this.CurrGun == GunType.MachineGun)
			{
				this.hitEnemy2();
				UnityEngine.MonoBehaviour.print("Enemy is Hit");
			}
			else if (this.hit.collider.tag == "traffic" && this.CurrGun == GunType.Pistol)
			{
				this.ReduceHealth(1);
			}
			else if (this.hit.collider.tag == "traffic" && this.CurrGun == GunType.MachineGun)
			{
				this.ReduceHealth(1);
			}
			else if (this.hit.collider.tag == "thief")
			{
				this.hit.collider.SendMessage("Damage");
			}
			else if (this.hit.collider.tag == "female")
			{
				this.hit.collider.SendMessage("DisableComponents");
				this.hit.collider.animation.Play("Death");
				UnityEngine.GameObject.Find("Canvas").SendMessage("fail");
			}
			else if (this.hit.collider.tag == "male")
			{
				this.hit.collider.SendMessage("DisableComponents");
				this.hit.collider.animation.Play("crouch");
				UnityEngine.GameObject.Find("Canvas").SendMessage("fail");
			}
			else if (this.hit.collider.tag == "Container")
			{
				UnityEngine.GameObject metalEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefebMetal, this.hit.point, this.transform.rotation);
				if (UnityEngine.PlayerPrefs.GetString("SoundOn") == "True")
				{
					UnityEngine.AudioSource.PlayClipAtPoint(this.metalSound, this.transform.position);
				}
				UnityEngine.Object.Destroy(metalEffect, 0.25f);
			}
			else if (this.hit.collider.tag == "Health")
			{
				// Picking up health sets it to exactly 1000, the value OnGUI treats as a full bar.
				this.hit.collider.gameObject.SetActive(false);
				this.SPlayerProperties.playerHealth = 1000;
			}
			else if (this.hit.collider.tag == "Tower" || this.hit.collider.tag == "HouseObject")
			{
				UnityEngine.GameObject woodEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefebWood, this.hit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(woodEffect, 0.75f);
			}
			else if (this.hit.collider.tag == "Terrain" || this.hit.collider.tag == "Untagged")
			{
				UnityEngine.GameObject terrainEffect = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefebTerrain, this.hit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(terrainEffect, 0.75f);
			}
		}
		if (this.SelWeapon == this.WEAPON_RL)
		{
			UnityEngine.GameObject explosion;
			// Copies the hit before any yield, because another checkHit started during the wait
			// overwrites the shared field. The later tag tests read the field but run before their
			// branch yields.
			UnityEngine.RaycastHit rlHit = this.hit;
			this.CurrGun = GunType.RocketLauncher;
			if (this.hit.collider.tag == "Enemy1" || this.hit.collider.tag == "MiniTank")
			{
				// The wait roughly matches the rocket's flight before the blast is shown. The
				// target object is destroyed outright.
				yield return new UnityEngine.WaitForSeconds(0.5f);
				explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabExplosion, rlHit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(explosion, 2);
				UnityEngine.Object.Destroy(this.prefebRL, 1);
				UnityEngine.Object.Destroy(rlHit.collider.gameObject);
			}
			else if (this.hit.collider.tag == "MyEnemy")
			{
				this.hit.collider.SendMessage("HitByRocketLauncher", UnityEngine.SendMessageOptions.DontRequireReceiver);
			}
			else if (this.hit.collider.tag == "thief")
			{
				this.hit.collider.SendMessage("Damage");
			}
			else if (this.hit.collider.tag == "traffic")
			{
				this.ReduceHealth(1);
			}
			else if (this.hit.collider.tag == "female")
			{
				this.hit.collider.SendMessage("DisableComponents");
				this.hit.collider.animation.Play("Death");
				UnityEngine.GameObject.Find("Canvas").SendMessage("fail");
			}
			else if (this.hit.collider.tag == "male")
			{
				this.hit.collider.SendMessage("DisableComponents");
				this.hit.collider.animation.Play("crouch");
				UnityEngine.GameObject.Find("Canvas").SendMessage("fail");
			}
			else if (this.hit.collider.tag == "Heli")
			{
				yield return new UnityEngine.WaitForSeconds(0.5f);
				explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabExplosion, rlHit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(explosion, 2);
				UnityEngine.Object.Destroy(this.prefebRL, 1);
				// The helicopter is found by its clone name, not taken from the hit collider, so
				// the first object with that name is destroyed.
				UnityEngine.GameObject heli = UnityEngine.GameObject.Find("Apache(Clone)");
				UnityEngine.Object.Destroy(heli);
			}
			else if (this.hit.collider.tag == "Container")
			{
				yield return new UnityEngine.WaitForSeconds(1);
				// For containers the explosion is placed 10 units further along world z than the
				// hit point, after a one-second wait.
				explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabExplosion, rlHit.point + new UnityEngine.Vector3(0, 0, 10), this.transform.rotation);
				UnityEngine.Object.Destroy(explosion, 2);
				UnityEngine.Object.Destroy(this.prefebRL, 1);
			}
			else if (this.hit.collider.tag == "Tower" || this.hit.collider.tag == "Untagged" || this.hit.collider.tag == "Terrain")
			{
				yield return new UnityEngine.WaitForSeconds(0.5f);
				explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.prefabExplosion, rlHit.point, this.transform.rotation);
				UnityEngine.Object.Destroy(explosion, 2);
				UnityEngine.Object.Destroy(this.prefebRL, 1);
			}
		}
	}
	/// <summary>
	/// Hides all three weapons, then shows the selected one. A WEAPON_ value that matches nothing,
	/// such as 0 on death, leaves every weapon hidden.
	/// </summary>
	public virtual void  changeWeapon()
	{
		this.SPlayerProperties.GunTT.SetActive(false);
		this.SPlayerProperties.GunMachine.SetActive(false);
		this.SPlayerProperties.RL.SetActive(false);
		this.isRL = false;
		if (this.SelWeapon == this.WEAPON_RL)
		{
			this.isRL = true;
			this.SPlayerProperties.RL.SetActive(true);
		}
		// During a machine-gun reload, switching to the gun or pistol leaves no weapon visible.
		// The choice is saved in PlayerPrefs under "SelectedGun" as 2 for the gun and 1 for the
		// pistol.
		if (this.SelWeapon == this.WEAPON_GUN && !(UnityEngine.Time.time <= this.timeReload))
		{
			UnityEngine.PlayerPrefs.SetInt("SelectedGun", 2);
			UnityEngine.PlayerPrefs.Save();
			this.SPlayerProperties.GunMachine.SetActive(true);
		}
		if (this.SelWeapon == this.WEAPON_TT && !(UnityEngine.Time.time <= this.timeReload))
		{
			UnityEngine.PlayerPrefs.SetInt("SelectedGun", 1);
			UnityEngine.PlayerPrefs.Save();
			this.SPlayerProperties.GunTT.SetActive(true);
		}
	}
	public virtual IEnumerator Load()
	{
		// Shows the large activity indicator and yields only until the next frame, while the
		// caller loads the level right after starting this.
		UnityEngine.Handheld.SetActivityIndicatorStyle(UnityEngine.AndroidActivityIndicatorStyle.Large);
		UnityEngine.Handheld.StartActivityIndicator();
		yield return new UnityEngine.WaitForSeconds(0);
	}
	public virtual void  Main()
	{
	}
}
