/*
 * Runs the player's turret session: the HUD, firing, reloading, scoring, the health bar, and the
 * pause and game-over screens. Start sizes the GUI from the screen height, loads textures from
 * Resources and queues voice lines when sound is on. OnGUI draws every pass and reads the fire
 * button, which calls BulletFire; that raycasts from the screen centre through OnColliderHit, and
 * the hit collider's tag picks the handler that adds score. The static isPause, isSnipper and
 * currentHealth are public, so other scripts can read or set them, and health at or below zero
 * leads to OnDeath, which saves the best score.
 */
using UnityEngine;


[RequireComponent(typeof(CharacterController))]
[System.Serializable]
public class GameManager : MonoBehaviour {
	
	public GameObject prefebFireEffect;	
	public GameObject prefebTerrain;
	public GameObject gunFireFlamePos;
	public GameObject gunFireFlame;
	public Rigidbody enemyRegdollPrefab;
	public GameObject GunMachine;
	GameObject fireEffect;
	GameObject enemyRegdoll;
	public GameObject heliAudio;
	public GameObject explosion;
	Vector2 touchDeltaPosition;
	/// <summary>
	/// Rounds left in the magazine; BulletFire counts it down and ReloadWeapon sets it back to 30.
	/// </summary>
	int playerGunBurst = 30;
	/// <summary>
	/// Whole-second game time until which firing and the scope toggle stay blocked after a reload.
	/// </summary>
	int timeReload;
	/// <summary>
	/// Limits the empty-gun sound to at most one play per second.
	/// </summary>
	int DFireTime;
	int countReload = 90;
	public int[] enemyPower;
	/// <summary>
	/// Start copies this into MAX_HEALTH, and OnGUI compares the two to choose the health bar's
	/// scale.
	/// </summary>
	int INITIAL_HEALTH = 1000;
	
	/// <summary>
	/// Result of the last raycast in OnColliderHit; hitEnemy1 and hitEnemy2 read it, so they must
	/// run right after a successful raycast.
	/// </summary>
	public RaycastHit hit;
	
	[System.NonSerialized] public static bool isSnipper=false;
	[System.NonSerialized] public static bool isPause = false;
	
	private bool isReloadSec;
	private bool istexFire=true;
	private bool isAdsPause=true;
	private bool isHealthFirstSoundPlay =false;
	private bool isHealthSecondSoundPlay =false;
	private bool isHealthThirdSoundPlay =false;
	private bool isHealthForthSoundPlay =false;
	private bool isFireButtonTexture=false;
	private bool isDeathAds ;
	public AudioClip ReloadSound;
	public AudioClip FireSound;
	public AudioClip playerBurstSound;
	public AudioClip metalSound;
	public AudioClip concreteSound;
	public AudioClip shellSound;
	public AudioClip heliHitSound;
	
	public AudioClip circleBackSound;
	public AudioClip ctAffirmSound;
	public AudioClip allQuietSound;
	public AudioClip anyoneSeeAnythingSound;
	public AudioClip nothingHappeningOverHereSound;
	public AudioClip ctEnemysSound;
	
	public AudioClip theresTooManyOfThemSound;
	public AudioClip ctInposSound;
	public AudioClip hit1EnemyDownSound;
	public AudioClip hit2GoodShotCommanderSound;
	public AudioClip hit3WellDoneSound;
	public AudioClip hit4TheActionsHereSound;
	public AudioClip hit5TheyWontGetAwaySound;
	
	public AudioClip powerThirtydownOhManSound;
	public AudioClip powerDownFityFireassisSound;
	public AudioClip powerDownSeventySound;
	public AudioClip powerDownNintyblowSound;
	
	float SW,SH;
	
	public GUISkin guiSkin;
	Texture texsnipperPointer;
	public GUIStyle texPause;
	Texture texFire;
	Texture texFire1;
	public GUIStyle texSnipper;
	Texture targetPointer,clockBG,clockFG;	
	public GUIStyle texResume;
	public GUIStyle texRestart;
	public GUIStyle texMenu;
	Texture texBG,texBGPause,texBGOver;
	float clockFGMaxWidth;
	
	[System.NonSerialized] public static float currentHealth;
	int btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight;
	[System.NonSerialized] public static int MAX_HEALTH =1000;
	
	
	public int WEAPON_GUN= 1;
	public int SelWeapon;
	Rect rectFire;
	int score,bestScore;
	public CharacterController character;
	public Renderer muzzleFlash;
	/// <summary>
	/// Frame of the last shot; -10 can never equal frameCount - 1, so the muzzle flash starts
	/// hidden.
	/// </summary>
	int m_LastFrameShot = -10;
	public int health=500;
	public Headbobber script;
	public bool hide = false;

	
	public Rigidbody GOPos ;	
	public GameManager()
	{
		 WEAPON_GUN = 1;
		 SelWeapon = WEAPON_GUN;
		 m_LastFrameShot = -10;
		health = 500;
	}
	
	void Start()
	{		
		SW = Screen.width;
		SH = Screen.height;
		hide = false;
		bestScore = PlayerPrefs.GetInt("bestScore");
		muzzleFlash.enabled = false;
	
		// Tested against Input.mousePosition and touch positions, whose origin is bottom-left, so
		// y = SH*0.1 puts it near the bottom where the fire texture is drawn; on a 1920x1080
		// screen it starts at x 1664, y 108 and is about 233 px square.
		rectFire = new Rect(SW  - SH*0.237f, SH - SH * 0.9f, SH*0.216f, SH*0.216f);
		loadResources();
		isAdsPause = true;
		// Has to follow loadResources, because clockFG is loaded there.
		clockFGMaxWidth = clockFG.width;
		currentHealth = 102;
		MAX_HEALTH = INITIAL_HEALTH;
		btnHealthWidth = (int)(SH * 0.332f);
		btnHealthHeight = (int)(SH * 0.043f);
		btnHealthX = (int)(SH * 0.02f);
		btnHealthY = (int)(SH * 0.02f);
		// Custom styles 0 and 1 scale with screen height and style 2, used for the score labels,
		// with width; the skin needs at least three custom styles.
		guiSkin.customStyles[0].fontSize = (int)(SH * 0.032f);
		guiSkin.customStyles[1].fontSize = (int)(SH * 0.052f);
		guiSkin.customStyles[2].fontSize = (int)(SW * 0.02f);
		
		isPause = false;
		// A missing key reads as an empty string, which matches neither branch, so mute and the
		// helicopter audio stay as set in the scene.
		if(PlayerPrefs.GetString("SoundOn") == "True")
		{
			audio.mute = false;
			heliAudio.SetActive(true);
			
			// Seven radio lines, three seconds apart starting at one second; Invoke finds them by
			// name, so the strings must match the methods below.
			Invoke("PlayFirstVoiceSound",1);
			Invoke("PlaySeconVoiceSound",4);
			Invoke("PlayThirdVoiceSound",7);
			Invoke("PlayForthVoiceSound",10);
			Invoke("PlayFithVoiceSound",13);
			Invoke("PlaySixthVoiceSound",16);
			Invoke("PlaySeventhVoiceSound",19);
		}
		else if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			heliAudio.SetActive(false);
			audio.mute = true;
		}
	}
	
	/// <summary>
	/// Both set hide, which stops most HUD drawing in OnGUI; ShowGui unmutes whatever the SoundOn
	/// setting is.
	/// </summary>
	public  void HideGui()
	{
		hide = true;
		heliAudio.SetActive(false);
		audio.mute = true;
	}
	public  void ShowGui()
	{
		hide = false;
		heliAudio.SetActive(true);
		audio.mute = false;
	}
	public void PlayFirstVoiceSound()
	{
		audio.PlayOneShot(circleBackSound, 1); 		
	}
	public void PlaySeconVoiceSound()
	{
		audio.PlayOneShot(ctAffirmSound, 1);
	}
	public void PlayThirdVoiceSound()
	{		
		audio.PlayOneShot(allQuietSound, 1);
	}
	public void PlayForthVoiceSound()
	{
		audio.PlayOneShot(anyoneSeeAnythingSound, 1);
	}
	public void PlayFithVoiceSound()
	{
		audio.PlayOneShot(nothingHappeningOverHereSound, 1);
	}
	public void PlaySixthVoiceSound()
	{
		audio.PlayOneShot(ctEnemysSound, 1);
	}
	public void PlaySeventhVoiceSound()
	{
		audio.PlayOneShot(theresTooManyOfThemSound, 1);
	}
	
	/// <summary>
	/// Each button style gets its base texture for normal and the variant ending in 1 for hover and
	/// active.
	/// </summary>
	public void loadResources(){
		
		texPause.normal.background = (Texture2D)Resources.Load("texPause");
		texPause.hover.background = (Texture2D)Resources.Load("texPause1");
		texPause.active.background = (Texture2D)Resources.Load("texPause1");
		
		texFire = (Texture)Resources.Load("texFire");
		texFire1 = (Texture)Resources.Load("texFire1");
		
		texSnipper.normal.background = (Texture2D)Resources.Load("texSnipper");
		texSnipper.hover.background = (Texture2D)Resources.Load("texSnipper1");
		texSnipper.active.background = (Texture2D)Resources.Load("texSnipper1");
		
		targetPointer = (Texture)Resources.Load("texTargetPointer",typeof(Texture));
		clockBG = (Texture)Resources.Load("clockBG",typeof(Texture));
		clockFG = (Texture)Resources.Load("clockFG",typeof(Texture));
		
		texResume.normal.background = (Texture2D)Resources.Load("texResume");
		texResume.hover.background = (Texture2D)Resources.Load("texResume1");
		texResume.active.background = (Texture2D)Resources.Load("texResume1");
		
		texRestart.normal.background = (Texture2D)Resources.Load("texRestart");
		texRestart.hover.background = (Texture2D)Resources.Load("texRestart1");
		texRestart.active.background = (Texture2D)Resources.Load("texRestart1");
		
		texMenu.normal.background = (Texture2D)Resources.Load("texMenu");
		texMenu.hover.background = (Texture2D)Resources.Load("texMenu1");
		texMenu.active.background = (Texture2D)Resources.Load("texMenu1");
		
		texBG = (Texture)Resources.Load("texBG",typeof(Texture));
		texBGPause =(Texture)Resources.Load("game-paused",typeof(Texture));
		texBGOver =(Texture)Resources.Load("game-over-bg",typeof(Texture));
		texsnipperPointer=(Texture)Resources.Load("snipper",typeof(Texture));
	}
	
	
	
	void LateUpdate()
	{
		// BulletFire runs from OnGUI, which comes after LateUpdate, so a shot in frame N shows the
		// flash in frame N+1 only.
		if (m_LastFrameShot ==  Time.frameCount - 1)
			muzzleFlash.enabled = true;
		else
			muzzleFlash.enabled = false;
	}
	
	void Update()
	{
		// Clearing the flag after playing the explosion makes it play once each time another
		// script sets it.
		if(ZombiesAI.isRocketFire)
		{
			explosion.gameObject.SetActive(true);
			explosion.gameObject.particleSystem.Play();
			ZombiesAI.isRocketFire=false;
		}
	}
	
	
	
	
	/// <summary>
	/// Called on every GUI pass while dead, so the game-over screen is redrawn each time, and the
	/// best score is written only when it is beaten.
	/// </summary>
	public void OnDeath()
	{
		if(!isDeathAds)
		{
				isDeathAds = true;				
		}
		
		GUI.DrawTexture(new Rect(0,0,SW,SH),texBG);
		
		if(score>bestScore)
		{
			bestScore = score;
			PlayerPrefs.SetInt ("bestScore",bestScore);
			PlayerPrefs.Save();
		}
		
		heliAudio.SetActive(false);
		guiSkin.customStyles[0].fontSize = Screen.width / 15;
		GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texBGOver);
		if (GUI.Button(new Rect(SW*0.2f+SW*0.37f,SH*0.2f+SH*0.28f,SW*0.13f,SH*0.15f), string.Empty,texRestart))
		{
			// The Restart and menu buttons load build indexes 1 and 0.
			Application.LoadLevel(1);
		}		
		if (GUI.Button(new Rect(SW*0.2f+SW*0.105f,SH*0.2f+SH*0.28f,SW*0.13f,SH*0.15f), string.Empty,texMenu))
		{
			Application.LoadLevel(0);
		}
	}
	
	public void shake()
	{	
		// Integer Random.Range excludes 3, giving 0 to 2, so the head-bob script is enabled on
		// about one call in three.
		int randomShakeOn = Random.Range(0,3);
		if(randomShakeOn==1)
			script.enabled = true;
	}
	public void OnGUI()
	{			
		GUI.skin = guiSkin;
		// Later draws in this method land on top of earlier ones.
		if(!isPause && !hide)
		DrawGamePlayGUI();
		
		
		if(!(currentHealth <= 0) && !isSnipper && !hide)
			GUI.DrawTexture(new Rect(SW/2 - targetPointer.width/3.7f, SH/2 - targetPointer.height/3.4f,targetPointer.width/2,targetPointer.height/2),targetPointer);
		
		if(!hide)
		{
		GUI.Label(new Rect(SH*0.01f,SH*0.07f,SH*0.2f,SH*0.2f), "Score : "+score, guiSkin.customStyles[2]);
		GUI.Label(new Rect(SH*0.01f,SH*0.12f,SH*0.2f,SH*0.2f), "Best : "+PlayerPrefs.GetInt("bestScore"), guiSkin.customStyles[2]);
		}
		
		float healthBarWidth;	
		// While MAX_HEALTH equals INITIAL_HEALTH, currentHealth is read as a percent: 102 on a
		// 1080 px tall screen gives 1.02 * 358 / 1.19, about 307 px. Otherwise currentHealth is
		// overwritten with MAX_HEALTH on every pass and divided by 1000.
		if(MAX_HEALTH ==INITIAL_HEALTH)
			healthBarWidth = (( currentHealth / 100) * btnHealthWidth)/1.19f;
		else
		{
			currentHealth = MAX_HEALTH;
			healthBarWidth = (( currentHealth / 1000) * btnHealthWidth)/1.19f;
		}
		if(!hide)
		{
			// The fill is drawn first and the frame second, so the frame lies over it.
			GUI.DrawTexture(new Rect(SH*0.059f,btnHealthY + (btnHealthY * 1.8f),  healthBarWidth, (btnHealthHeight - (btnHealthHeight *1.6f))),clockFG);
			GUI.DrawTexture(new Rect(btnHealthX,btnHealthY,btnHealthWidth,btnHealthHeight),clockBG);
		}

		// Three cases follow: paused and alive shows the pause dialog, already dead redraws the
		// game-over screen, and the first dead pass handles the death.
		if(isPause && !(currentHealth <= 0))
		{
			heliAudio.SetActive(false);
			audio.Stop();
			DrawPauseDialog();
		}
		if(isPause && !hide && currentHealth <= 0)
			OnDeath();
		// Runs once, because setting isPause sends later passes to the branch above, so fail
		// reaches the object named Canvas a single time.
		if(!isPause && !hide && currentHealth <= 0)
		{
			isPause = true;			
			audio.mute = true;
			OnDeath();	
			GameObject.Find("Canvas").SendMessage("fail");
		}
		
	}
	
	/// <summary>
	/// Resume clears isPause and brings back the helicopter audio only when SoundOn is True; the
	/// AudioSource stopped in OnGUI isn't restarted here.
	/// </summary>
	public void DrawPauseDialog()
	{
		GUI.DrawTexture(new Rect(SW*0.2f,SH*0.2f,SW*0.6f,SH*0.6f),texBGPause);
		if (GUI.Button(new Rect(SW*0.365f,SH*0.4f,SW*0.28f,SH*0.13f), string.Empty,texResume))
		{			
			isPause= false;
			isAdsPause = true;
			if(PlayerPrefs.GetString("SoundOn") == "True" ){
				heliAudio.SetActive(true);
			}
			};
		if (GUI.Button(new Rect(SW*0.2f+SW*0.37f,SH*0.2f+SH*0.38f,SW*0.13f,SH*0.13f), string.Empty,texRestart))
		{
			
			Application.LoadLevel(1);
		}		
		if (GUI.Button(new Rect(SW*0.2f+SW*0.1f,SH*0.2f+SH*0.38f,SW*0.13f,SH*0.13f), string.Empty,texMenu))
		{
			Application.LoadLevel(0);
		}
		
	}
	
	public void DrawGamePlayGUI(){				
				if(isPause || currentHealth<= 0) return;
				if(isSnipper)
				{
					// The scope narrows this object's camera from 40 to 10 degrees on every pass
					// while it is on.
					camera.fieldOfView = 10;			
					GUI.DrawTexture(new Rect(0,0,SW,SH), texsnipperPointer, ScaleMode.StretchToFill);				
				}
				else   camera.fieldOfView = 40;
				// OnGUI runs once per GUI event, often several times a frame, so these checks can
				// call BulletFire more than once per frame. BulletFire's animation check lets only
				// the first of these calls fire.
				if(Application.platform == RuntimePlatform.WindowsEditor)
				{
						if(rectFire.Contains(Input.mousePosition) && Input.GetMouseButton(0)){
							GUI.DrawTexture(new Rect(SW - SH*0.237f - 5,  SH *0.7f - 5, SH*0.236f, SH*0.236f),texFire1);
							BulletFire();
						}
						else
							GUI.DrawTexture(new Rect(SW - SH*0.237f,  SH *0.7f, SH*0.216f, SH*0.216f),texFire);
				}
				else
				{
						for(int i=0 ; i< Input.touchCount ; i++)
						{
							if(rectFire.Contains(Input.GetTouch(i).position) && Input.touchCount >0)
							{
								BulletFire();
							}
						}
						
						// The flag is set on the first pass and never cleared, so the pressed
						// texture is drawn only once and the plain one afterwards.
						if(!isFireButtonTexture)
						{
							isFireButtonTexture=true;
							GUI.DrawTexture(new Rect(SW - SH*0.237f - 5,  SH *0.7f - 5, SH*0.236f, SH*0.236f),texFire1);
						}
						else
						GUI.DrawTexture(new Rect(SW - SH*0.237f,  SH *0.7f, SH*0.216f, SH*0.216f),texFire);
				} 
				if (GUI.Button(new Rect(SW-SH*0.146f,SH*0.401f,SH*0.128f,SH*0.128f), string.Empty,texSnipper))
				{
					// The scope can't be toggled until the reload time has passed.
					if(!(Time.time <= timeReload))
					isSnipper =!isSnipper;	
				
				}
				if (GUI.Button(new Rect(SW-SH*0.146f,SH*0.02f,SH*0.128f,SH*0.128f), string.Empty,texPause))
					isPause = true;
		
	}
	

	
	public void BulletFire()
    {		
        	// A shot needs the reload to be over, countReload not negative, rounds left and the
        	// gun animation idle, so the Fire clip's length sets the rate of fire.
        	if(!(Time.time <= timeReload) && countReload >=0 && playerGunBurst>0 && !GunMachine.animation.isPlaying)
			{
				m_LastFrameShot = Time.frameCount;
				// Only the fire sound checks SoundOn; the shell sound goes through this object's
				// AudioSource, which Start mutes when sound is off.
				if(PlayerPrefs.GetString("SoundOn") == "True")
            	AudioSource.PlayClipAtPoint(FireSound, transform.position);
				audio.PlayOneShot(shellSound, 1);
				GunMachine.animation.Play("Fire");
				if(playerGunBurst>0)
				playerGunBurst--;
				// Firing the last round reloads at once: a count of 1 drops to 0, and ReloadWeapon
				// refills it to 30 and blocks firing.
				if(!(Time.time <= timeReload ) && playerGunBurst <= 0 && countReload >0)
					ReloadWeapon();
				
				OnColliderHit();
        	}
			
        if( playerGunBurst <=0)
		{
			if(Time.time <= DFireTime ) return;
			DFireTime = (int)(Time.time+1);
			if(PlayerPrefs.GetString("SoundOn") == "True")
			AudioSource.PlayClipAtPoint(playerBurstSound, transform.position);
		}		
    }	
	
	
	public void ReloadWeapon()
    {
		if(PlayerPrefs.GetString("SoundOn") == "True")
		AudioSource.PlayClipAtPoint(ReloadSound, transform.position);
        GunMachine.animation.Play("Reload");
		// The int cast truncates, so a reload at time 12.6 unblocks at 16, after 3.4 seconds.
		timeReload = (int)(Time.time+4);
		isReloadSec = true;
        countReload -= 0;
        playerGunBurst = 30; 
    }
	
	
	public void OnColliderHit(){
		// The ray starts at the centre of Camera.main's view, where the crosshair sits, and a hit
		// is stored in the hit field.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f,0.5f, 0));
		if (Physics.Raycast(ray, out hit)){
			
				var item = hit.collider.tag;
				// The hit collider's tag decides the outcome; any other tag just prints Nothing.
				if( item == "Enemy1")
				{					
					hitEnemy1();
				}
				else if( item == "Enemy2")
				{
					hitEnemy2();					
				}
				else if(item == "Tower" || item == "Cooling")
				{
					audio.PlayOneShot(metalSound, 1);
				}
				else if(item == "Roof")
				{
						GameObject itemTERRAIN;
						// A short-lived impact effect at the hit point, removed after one second.
						itemTERRAIN = (GameObject)Instantiate (prefebTerrain, hit.point, transform.rotation);
		      			Destroy (itemTERRAIN, 1);
					audio.PlayOneShot(concreteSound, 1);
				}
				
				else
				{
					print ("Nothing");
				}
		}

	}
	
	public void hitEnemy1()
	{
		
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point,transform.rotation);
		Destroy(fireEffect, 0.25f);
		// In legacy Animation a higher layer takes priority, so the death clip on layer 4
		// overrides the hit reaction on layer 1.
		hit.collider.gameObject.animation["StandingGetHit"].layer = 1;
		hit.collider.gameObject.animation.Play("StandingGetHit");
		// Score and a voice line are given only if the death clip isn't already playing, so
		// shooting a dying enemy again before it is destroyed adds nothing.
		if( !(hit.collider.gameObject.animation.IsPlaying("daying"))){
			
			// Integer range 0 to 2 picks one of the three lines with equal chance.
			int randomEnemyHitSoundOn = Random.Range(0,3);
			score +=10;
			if(randomEnemyHitSoundOn == 0)
				audio.PlayOneShot(hit1EnemyDownSound, 1);
			else if(randomEnemyHitSoundOn == 1)
				audio.PlayOneShot(hit2GoodShotCommanderSound, 1);
			else
				audio.PlayOneShot(hit3WellDoneSound, 1);
		}
		hit.collider.gameObject.animation["daying"].layer = 4;
		hit.collider.gameObject.animation.Play("daying");
		Destroy(hit.collider.gameObject, 1f);
	}
	
	/// <summary>
	/// Works like hitEnemy1 but plays no hit reaction and uses a different death clip.
	/// </summary>
	public void hitEnemy2()
	{
		Debug.DrawRay(transform.position, hit.point, Color.green);
		print("set");
		
		fireEffect = (GameObject)Instantiate (prefebFireEffect, hit.point,transform.rotation);
		Destroy(fireEffect, 0.25f);
		if( !(hit.collider.gameObject.animation.IsPlaying("Daying_on_back"))){	
		int randomEnemyHitSoundOn = Random.Range(0,3);
		score +=10;
		if(randomEnemyHitSoundOn == 0)
				audio.PlayOneShot(hit1EnemyDownSound, 1);
			else if(randomEnemyHitSoundOn == 1)
				audio.PlayOneShot(hit2GoodShotCommanderSound, 1);
			else
				audio.PlayOneShot(hit3WellDoneSound, 1);
		}
		hit.collider.gameObject.animation["Daying_on_back"].layer = 4;
		hit.collider.gameObject.animation.Play("Daying_on_back");
		Destroy(hit.collider.gameObject, 1f);
	}
}
