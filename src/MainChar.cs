/*
 * Drives the player character: it reads keyboard keys and on-screen button flags, moves the body,
 * picks and fires nine weapon slots, and mounts or leaves a mech and a bike. The selected weapon
 * lives only in the animator's "Weapon" float; Update, HandleWpns and ShootUp decode it into a
 * slot and spend ammo through UpdateBullets. Mounting re-parents the character and turns its own
 * physics off, and dismounting reverses every step. Trigger and collision callbacks set the flags
 * (ladder, teleport, switch, vehicle, ground) that Jump and the movement code read.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainChar : MonoBehaviour {
	public float speed;
	private bool walking;
	public float jumpForce;
	private bool jumping;
	private bool canJump;
	/// <summary>
	/// Animator parameter ids, cached in Start so each frame avoids string lookups.
	/// </summary>
	private int hashWpn;
	private int hashRun;
	private Animator anim;
	private Vector3 initialScale;
	private bool canClimb;
	private bool climbing;
	private bool grounded;
	private bool isFalling;
	private float y;
	private float groundedCounter;
	private bool attachMech;
	private bool attached;
	/// <summary>
	/// Renderers whose sorting layer is switched between "Mech" and "MainChar" when mounting and
	/// dismounting the mech.
	/// </summary>
	public SpriteRenderer[] part;
	public Transform mechBody;
	public Transform mech;
	public Transform FX;
	public Bazooka bazooka;
	private bool aiming;
	public Transform armR;
	private float angle;
	public Transform missile;
	public bool guiding;
	public Transform plasmaFX;
	public Transform plasmaShoot;
	/// <summary>
	/// Ring-buffer cursors into the pooled projectile arrays; each is advanced before use, so the
	/// first shot uses element 1.
	/// </summary>
	private int plasmaShootIndex;
	public Transform[] shoot;
	public Transform buster;
	public Transform[] glue;
	private int glueIndex;
	public Transform[] boxgun;
	public Transform boxgunparent;
	private int boxgunindex;
	public Transform drone;
	public bool droneDone;
	public Transform mineParent;
	public Transform[] mine;
	/// <summary>
	/// Unlike the other pools, this only ever grows; once it reaches mine.Length no more mines are
	/// placed.
	/// </summary>
	private int mineIndex;
	private bool magnet;
	public Transform magnetPoint;
	private float magnetTime = 1000f;
	public bool satelite;
	public bool waitSat;
	private float sat;
	public Transform satObj;
	public Transform earth;
	public MyCamera myCam;
	private Transform teleportObj;
	private bool teleport;
	private bool switchBtn;
	private Transform targetSwitch;
	public Transform checkPoints;
	/// <summary>
	/// Per-slot ammo, indexed like the weapon slots 0..8; SetBullets scales it by the saved level
	/// once at start.
	/// </summary>
	public int[] initialBullets;
	public int[] wpnLevel;
	public string[] wpnName;
	/// <summary>
	/// Held-direction flags set by on-screen buttons; the movement code ORs them with the arrow
	/// keys.
	/// </summary>
	private bool right;
	private bool left;
	private bool up;
	private bool down;
	private bool shootingDown;
	private bool plasmaCharge;
	public Transform shootBtn;
	public Transform downBtn;
	public bool jetpack;
	public Slider jetPackBattery;
	public float jetPackforce;
	/// <summary>
	/// Seconds left before the weapon panel hides; counted down only while activeDelay is true.
	/// </summary>
	private float delayGuiWpns;
	private bool activeDelay;
	public Text bulletTxt;
	public Transform wpnGui;
	public Transform curWpn;
	public Sounds sounds;
	public bool onbike;
	public Transform bike;
	public bool attachedBike;
	public Transform wpns;

	/// <summary>
	/// Spawns at the saved checkpoint; PlayerPrefs.GetInt returns 0 when the key is missing, so a
	/// new game starts at the first child of checkPoints.
	/// </summary>
	void Start () {
		int index = PlayerPrefs.GetInt("CheckPoint");
		transform.position = checkPoints.GetChild(index).transform.position;
		// Checkpoints far to the left lie in the area that the Map3 trigger also clamps the camera
		// to, so the same range is applied here.
		if(transform.position.x<-80f){
			myCam.clampMax = -86f;
			myCam.clampMin = -139f;
		}
		hashWpn = Animator.StringToHash("Weapon");
		hashRun = Animator.StringToHash("Run");
		anim = transform.GetChild(0).GetComponent<Animator>();
		initialScale = transform.localScale;
		canJump = true;
		// Puts the animator in Idle and clears the jump and climb flags before the first frame.
		SetGrounded();
		SetBullets();
	}
	
	/// <summary>
	/// Multiplies each slot's ammo by its saved level, keyed by wpnName; a missing or zero level
	/// counts as 1. Example: base 5 with level 3 gives 15. Calling it twice would multiply again.
	/// </summary>
	void SetBullets(){
		for(int i=0;i<wpnLevel.Length;i++){
			wpnLevel[i] = PlayerPrefs.GetInt(wpnName[i]);
			if(wpnLevel[i]==0){
				wpnLevel[i] = 1;
			}
			initialBullets[i] = initialBullets[i] * wpnLevel[i] ;
		}
	}

	void Update () {
		// canJump is true only in the last 30% of the Jump animation.
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Jump")){
			if(anim.GetCurrentAnimatorStateInfo(0).normalizedTime>0.7f){
				canJump = true;
			}else{
				canJump = false;
			}
		}	
		if(Input.GetKeyDown(KeyCode.Tab)){
			Time.timeScale = 0.1f;
		}
		// Normal on-foot controls run only when no mode (mech, missile aim or guide, satellite,
		// jetpack) has taken over the input.
		if(!attached && !aiming && !guiding && !satelite && !jetpack){
			if(Input.GetKeyDown(KeyCode.Alpha1)){
				// Slot n is stored as n*0.125 in the Weapon float; the code that reads it
				// multiplies by 1000 and casts to int, giving 0, 125, ... 1000.
				anim.SetFloat(hashWpn,0);
				SetSelection(0);
			}
			if(Input.GetKeyDown(KeyCode.Alpha2)){
				anim.SetFloat(hashWpn,0.125f);
				SetSelection(1);
			}
			if(Input.GetKeyDown(KeyCode.Alpha3)){
				anim.SetFloat(hashWpn,0.25f);
				SetSelection(2);
			}
			if(Input.GetKeyDown(KeyCode.Alpha4)){
				anim.SetFloat(hashWpn,0.375f);
				SetSelection(3);
			}
			if(Input.GetKeyDown(KeyCode.Alpha5)){
				anim.SetFloat(hashWpn,0.5f);
				SetSelection(4);
			}
			if(Input.GetKeyDown(KeyCode.Alpha6)){
				anim.SetFloat(hashWpn,0.625f);
				SetSelection(5);
			}
			if(Input.GetKeyDown(KeyCode.Alpha7)){
				anim.SetFloat(hashWpn,0.75f);
				SetSelection(6);
			}
			if(Input.GetKeyDown(KeyCode.Alpha8)){
				anim.SetFloat(hashWpn,0.875f);
				SetSelection(7);
			}
			if(Input.GetKeyDown(KeyCode.Alpha9)){
				anim.SetFloat(hashWpn,1);
				SetSelection(8);
			}
			if(Input.GetKey(KeyCode.RightArrow) || right){
				transform.localScale = initialScale;
				anim.SetBool(hashRun,true);
			}
			if(Input.GetKey(KeyCode.LeftArrow) || left){
				transform.localScale = new Vector3(-initialScale.x,initialScale.y,initialScale.z);
				anim.SetBool(hashRun,true);
			}
			// Releasing either arrow key stops the run animation even if the other key is still
			// held.
			if(Input.GetKeyUp(KeyCode.LeftArrow)){
				anim.SetBool(hashRun,false);
			}
			if(Input.GetKeyUp(KeyCode.RightArrow)){
				anim.SetBool(hashRun,false);
			}
			if(Input.GetKeyDown(KeyCode.D)){
				anim.Play("Die",0,0);
			}
			if(Input.GetKeyDown(KeyCode.Space)){
				HandleWpns();
			}
			if(Input.GetKeyUp(KeyCode.Space)){
				ShootUp();
			}
			// Holding fire feeds continuous weapons: plasma charges while held, and ShootUp fires
			// it on release.
			if(Input.GetKey(KeyCode.Space) || shootingDown){
				int index = (int)(anim.GetFloat(hashWpn) * 1000);
				if(index == 250){
					if(plasmaCharge){
						// Growth is per frame, not per second. The clamp uses the x scale for both
						// axes, keeping the charge orb square and at most 3.
						plasmaFX.localScale += new Vector3(0.01f,0.01f,0);
						plasmaFX.localScale = new Vector3(Mathf.Clamp(plasmaFX.localScale.x,0,3),Mathf.Clamp(plasmaFX.localScale.x,0,3),0);
					}
				}
				if(index == 875){ //magneto
					magnetTime -= 0.5f;
				}
			}
			if(canClimb){
				// Starting to climb makes the body kinematic so gravity does not pull it off the
				// ladder; OnTriggerExit2D undoes this.
				if(Input.GetKey(KeyCode.UpArrow) || up){
					if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Ladder")){
						anim.Play("Ladder",0,0);
						GetComponent<Rigidbody2D>().isKinematic = true;
					}
				}
				if(Input.GetKeyUp(KeyCode.UpArrow)){
					anim.Play("LadderDown",0,0);
				}
				if(Input.GetKeyDown(KeyCode.DownArrow)){
					anim.Play("LadderDown",0,0);
				}
			}
		}else{
			// Space both leaves the mech here and fires on foot, because the attached branch is
			// separate from the on-foot branch.
			if(attached && Input.GetKeyDown(KeyCode.Space)){
				Detach();
			}
			if(aiming){
				if(!guiding){
					if(Input.GetKey(KeyCode.LeftArrow) || left){
						// Left raises the aim and right lowers it; the angle stays within -60..90
						// degrees.
						angle++;
					}
					if(Input.GetKey(KeyCode.RightArrow) || right){
						angle--;
					}
					angle = Mathf.Clamp(angle,-60,90);
					armR.rotation = Quaternion.Euler(new Vector3(0,0,angle));
					if(Input.GetKeyDown(KeyCode.Space)){
						// Launching the missile: slot 1 ammo is spent, the missile is unparented
						// from the arm so it flies freely, and the camera follows it. guiding then
						// blocks the on-foot controls.
						UpdateBullets(1);
						sounds.Missile();
						missile.gameObject.SetActive(true);
						missile.parent = null;
						missile.GetComponent<Missile>().enabled = true;
						missile.GetComponent<BoxCollider2D>().enabled =true;
						myCam.target = missile;
						aiming = false;
						guiding = true;
					}
				}
			}
			if(satelite){
				if(!waitSat){
					// Moves the satellite marker within ±50 local units; Space then activates the
					// earth object and waitSat stops further steering.
					if(Input.GetKey(KeyCode.LeftArrow) || left){
						sat--;
					}
					if(Input.GetKey(KeyCode.RightArrow) || right){
						sat++;
					}
					sat = Mathf.Clamp(sat,-50,50);
					satObj.transform.localPosition = new Vector3(sat,0,0);
					if(Input.GetKeyDown(KeyCode.Space)){
						earth.gameObject.SetActive(true);
						waitSat = true;
					}
				}
			}
			if(jetpack){
				// Thrust and battery drain are applied every rendered frame, so their rates follow
				// the frame rate. Example: a battery at 1 empties after 2000 frames.
				GetComponent<Rigidbody2D>().AddForce(Vector2.up*jetPackforce);
				jetPackBattery.value-=0.0005f;
				if(jetPackBattery.value<=0){
					JetPackUp();
				}
			}
		}

		// Runs the weapon panel's auto-hide: the hide animation starts with half a second left,
		// and the panel is deactivated at zero.
		if(activeDelay){
			delayGuiWpns-=Time.deltaTime;
			if(delayGuiWpns<=0.5f){
				if(!wpns.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("HideWpns")){
					wpns.GetComponent<Animator>().Play("HideWpns",0,0);
				}
				if(delayGuiWpns<=0){
					activeDelay = false;
					wpns.gameObject.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Entry points for on-screen buttons. The flags stay set until CancelRun or CancelLader clears
	/// them.
	/// </summary>
	public void SetLeft(){
		right=false;
		left=true;
	}

	public void SetRight(){
		right=true;
		left=false;
	}
	
	public void CancelRun(){
		right=false;
		left=false;
		anim.SetBool(hashRun,false);
	}

	public void SetUp(){
		up = true;
	}
	
	public void SetDown(){
		down=true;
	}

	public void CancelLader(){
		up = false;
		down = false;
		if(climbing){
			anim.Play("LadderDown",0,0);
		}
	}

	/// <summary>
	/// One action button with context priority: ladder, teleport, switch, mech, bike, and only then
	/// a real jump. Earlier matches return before the later ones are checked.
	/// </summary>
	public void Jump(){
		if(canClimb){
			up = true;
			downBtn.gameObject.SetActive(true);
			shootBtn.gameObject.SetActive(false);
			return;
		}
		if(teleport){
			transform.position = teleportObj.position;
			return;
		}
		if(switchBtn){
			targetSwitch.GetComponent<Switch>().Activate();
			return;
		}
		if(attachMech){
			Attach();
			return;
		}
		if(onbike){
			AttachBike();
			return;
		}
		// jumping stays true until OnCollisionStay2D sees the Jump animation more than 75% done.
		// This blocks a second jump while the character is still touching ground at takeoff.
		if(grounded && !jumping){
			jumping = true;
			anim.Play("Jump",0,0);
			GetComponent<Rigidbody2D>().AddForce(Vector2.up*jumpForce);
		}
	}

	/// <summary>
	/// Release of the fire button (key or UI), the counterpart of HandleWpns.
	/// </summary>
	public void ShootUp(){
		shootingDown = false;
		if(!attached && !aiming && !guiding && !satelite){
			int index = (int)(anim.GetFloat(hashWpn) * 1000);
			if(index == 250){
				if(plasmaCharge){
					plasmaCharge = false;
					// Slot 2 ammo is spent only when a charged shot is released, not when charging
					// starts.
					UpdateBullets(2);
					plasmaShootIndex++;
					if(plasmaShootIndex == shoot.Length){
						plasmaShootIndex = 0;
					}
					// A pooled shot is deactivated, moved to the muzzle by parenting and zeroing
					// its position, then detached and reactivated, so it restarts from the muzzle
					// in world space.
					shoot[plasmaShootIndex].gameObject.SetActive(false);
					shoot[plasmaShootIndex].SetParent(plasmaShoot);
					shoot[plasmaShootIndex].transform.localPosition = Vector3.zero;
					shoot[plasmaShootIndex].SetParent(null);
					// Damage comes from the charge size. Example: scale 2.4 gives (int)2.4 + 1 =
					// 3; the clamp caps it at 4.
					shoot[plasmaShootIndex].GetComponent<Shoot>().damage = (int)plasmaFX.localScale.x+1;
					shoot[plasmaShootIndex].gameObject.SetActive(true);
					plasmaFX.localScale = Vector3.zero;
				}
			}
			if(index == 875){ //magneto
				// Clearing magnet makes the CheckNPCs coroutine release the NPCs and end on its
				// next pass.
				magnet = false;
				magnetPoint.GetChild(0).gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// On-screen fire press: it fires on foot, or does the mode action (dismount, launch missile,
	/// drop satellite) that Space does in Update.
	/// </summary>
	public void ShootDown(){
		shootingDown = true;
		if(!attached && !aiming && !guiding && !satelite){
			HandleWpns();
		}else{
			if(attached){
				Detach();
			}
			if(aiming){
				if(!guiding){
					UpdateBullets(1);
					sounds.Missile();
					missile.gameObject.SetActive(true);
					missile.parent = null;
					missile.GetComponent<Missile>().enabled = true;
					missile.GetComponent<BoxCollider2D>().enabled =true;
					myCam.target = missile;
					aiming = false;
					guiding = true;
				}
			}
			if(satelite){
				if(!waitSat){
					earth.gameObject.SetActive(true);
					waitSat = true;
				}
			}
		}
	}

	/// <summary>
	/// Spends one round of a slot and refreshes the counter. The count may go below zero; callers
	/// check for ammo &gt; 0 first, except the missile launch.
	/// </summary>
	public void UpdateBullets(int index){
		initialBullets[index]--;
		bulletTxt.text = string.Empty+initialBullets[index];
		if(initialBullets[index]<=0){
			bulletTxt.color = Color.red;
		}else{
			bulletTxt.color = Color.white;
		}
	}

	/// <summary>
	/// Starts the jetpack only while the battery has charge; Update applies thrust until JetPackUp
	/// or an empty battery.
	/// </summary>
	public void JetPackDown(){
		if(jetPackBattery.value>0){
			jetpack = true;
			anim.Play("JetPack",0,0);
			jetPackBattery.gameObject.SetActive(true);
		}
	}

	public void JetPackUp(){
		jetpack = false;
	}

	public void SetHash(float hash){
		anim.SetFloat(hashWpn, hash);
	}

	/// <summary>
	/// Highlights the chosen slot in the panel and the current-weapon icon, and shows its ammo. The
	/// loop runs over wpnGui's children, so curWpn needs at least as many. It resets the hide timer
	/// but does not start it.
	/// </summary>
	public void SetSelection(int index){
		sounds.Click();
		delayGuiWpns = 5;		
		for(int i=0;i<wpnGui.childCount;i++){
			wpnGui.GetChild(i).GetChild(1).gameObject.SetActive(false);
			curWpn.GetChild(i).gameObject.SetActive(false);
		}
		wpnGui.GetChild (index).GetChild(1).gameObject.SetActive(true);
		curWpn.GetChild (index).gameObject.SetActive(true);
		bulletTxt.text = string.Empty + initialBullets[index];
		if(initialBullets[index] > 0){
			bulletTxt.color = Color.white;
		}else{
			bulletTxt.color = Color.red;
		}
	}

	/// <summary>
	/// Fire press on foot. The cases are the decoded Weapon values, one per slot; a value not in
	/// the list does nothing.
	/// </summary>
	void HandleWpns(){		
		int index = (int)(anim.GetFloat(hashWpn) * 1000);
		switch(index){
			case 0:
				// Slot 0 spends no ammo.
				sounds.Kamikaze();
				FX.GetChild(0).gameObject.SetActive(true);
			break;
			case 125:
				if(initialBullets[1]>0){
					// The bazooka only enters aim mode here; ammo is spent when the missile is
					// launched.
					aiming = true;
					anim.Play("BazookaAim",0,0);
					bazooka.gameObject.SetActive(true);
				}
			break;
			case 250:
				if(initialBullets[2]>0){
					// Starts charging: the four orbiting parts get the same animation at quarter
					// offsets, and the orb starts at scale zero for Update to grow.
					plasmaCharge = true;
					plasmaFX.GetComponent<SpriteRenderer>().enabled = true;
					plasmaFX.GetChild(0).gameObject.SetActive(true);
					plasmaFX.GetChild(1).gameObject.SetActive(true);
					plasmaFX.GetChild(2).gameObject.SetActive(true);
					plasmaFX.GetChild(3).gameObject.SetActive(true);
					plasmaFX.GetChild(0).GetComponent<Animator>().Play("Rotate",0,0);
					plasmaFX.GetChild(1).GetComponent<Animator>().Play("Rotate",0,0.25f);
					plasmaFX.GetChild(2).GetComponent<Animator>().Play("Rotate",0,0.5f);
					plasmaFX.GetChild(3).GetComponent<Animator>().Play("Rotate",0,0.75f);
					plasmaFX.localScale = Vector3.zero;
				}
			break;
			case 375:
				if(initialBullets[3]>0){
					UpdateBullets(3);
					glueIndex++;
					if(glueIndex == glue.Length){
						glueIndex =0 ;
					}
					glue[glueIndex].gameObject.SetActive(false);
					glue[glueIndex].SetParent(buster);
					glue[glueIndex].transform.localPosition = Vector3.zero;
					glue[glueIndex].SetParent(null);
					glue[glueIndex].gameObject.SetActive(true);
					// Thrown forward in the facing direction, taken from the sign of the x scale,
					// with some lift and spin.
					glue[glueIndex].GetComponent<Rigidbody2D>().AddForce(Vector2.right*Mathf.Sign(transform.localScale.x)*500);
					glue[glueIndex].GetComponent<Rigidbody2D>().AddForce(Vector2.up*100);
					glue[glueIndex].GetComponent<Rigidbody2D>().AddTorque(100f);
				}
			break;
			case 500:
				if(initialBullets[4]>0){
					UpdateBullets(4);
					boxgunindex++;
					if(boxgunindex == boxgun.Length){
						boxgunindex = 0;
					}
					boxgun[boxgunindex].gameObject.SetActive(false);
					boxgun[boxgunindex].SetParent(boxgunparent);
					boxgun[boxgunindex].localPosition = Vector3.zero;
					boxgun[boxgunindex].gameObject.SetActive(true);
					boxgun[boxgunindex].SetParent(null);
					boxgun[boxgunindex].GetComponent<Rigidbody2D>().AddForce(Vector2.right*Mathf.Sign(transform.localScale.x)*150);
					boxgun[boxgunindex].GetComponent<Rigidbody2D>().AddForce(Vector2.up*200);
				}
			break;
			case 625:
				if(initialBullets[5]>0){
					UpdateBullets(5);
					// Ammo is spent even when droneDone keeps the drone from appearing.
					if(!droneDone){
						drone.gameObject.SetActive(true);
					}
				}
			break;
			case 750:
				if(initialBullets[6]>0){
					if(mineIndex<mine.Length){
						UpdateBullets(6);						
						mineParent.gameObject.SetActive(true);
						mine[mineIndex].gameObject.SetActive(true);
						mineIndex++;
					}
				}
			break;
			case 875:
				if(initialBullets[7]>0){
					magnet = true;
					magnetPoint.GetChild(0).gameObject.SetActive(true);
					// Each fire press starts a new coroutine; ammo is spent there, once per second
					// while held.
					StartCoroutine(CheckNPCs());
				}
			break;
			case 1000:
				if(initialBullets[8]>0){
					UpdateBullets(8);
					// satelite takes over input in Update until something else clears it.
					satelite = true;
					satObj.gameObject.SetActive(true);
				}
			break;
		}
	}

	/// <summary>
	/// Magnet loop. The NPC list is taken once at start. Every second while the button is held and
	/// slot 7 has ammo, it spends one round and sets magnet on each living NPC within 5 units.
	/// Otherwise it clears magnet on living NPCs and ends.
	/// </summary>
	IEnumerator CheckNPCs(){
		GameObject[] npcs = GameObject.FindGameObjectsWithTag("NPC");
		while(true){
			if(magnet && initialBullets[7]>0){
				UpdateBullets(7);
				float distance = 0f;
				for(int i=0;i<npcs.Length;i++){
					if(npcs[i].GetComponent<NPC>().life>0){
						distance = Vector2.Distance(transform.position,npcs[i].transform.position);
						if(distance<5){
							npcs[i].GetComponent<NPC>().SetMagnet(true);
						}
					}				
				}
				yield return new WaitForSeconds(1);
			}else{
				for(int i=0;i<npcs.Length;i++){
					if(npcs[i].GetComponent<NPC>().life>0){
						npcs[i].GetComponent<NPC>().SetMagnet(false);
					}				
				}
				break;
			}
		}
	}

	/// <summary>
	/// Walking and climbing move the transform directly by speed per physics step, not through the
	/// rigidbody. Example: speed 0.05 at 50 steps per second is 2.5 units per second.
	/// </summary>
	void FixedUpdate () {
		if(!attached && !aiming && !guiding && !satelite){
			if(Input.GetKey(KeyCode.RightArrow) || right){
				transform.position = transform.position + new Vector3(speed,0,0);
			}
			if(Input.GetKey(KeyCode.LeftArrow) || left){
				transform.position = transform.position + new Vector3(-speed,0,0);
			}
			if(canClimb){
				if(Input.GetKey(KeyCode.UpArrow) || up){
					transform.position = transform.position + new Vector3(0,speed,0);
					climbing = true;
				}
				if(Input.GetKey(KeyCode.DownArrow) || down){
					transform.position = transform.position + new Vector3(0,-speed,0);
					climbing = true;
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D col){
		// Proximity flags used by Jump; most also show a prompt object on the trigger, which
		// OnTriggerExit2D hides.
		if(col.gameObject.tag.Equals("Lader")){
			canClimb = true;
		}
		if(col.tag.Equals("Mech")){
			col.transform.GetChild(1).gameObject.SetActive(true);
			attachMech = true;
		}
		if(col.gameObject.tag.Equals("Teleport")){
			teleport = true;
			teleportObj = col.gameObject.GetComponent<Teleport>().target;
			col.transform.GetComponent<Teleport>().x.gameObject.SetActive(true);
		}

		if(col.gameObject.tag.Equals("Switch")){
			switchBtn = true;
			targetSwitch = col.transform;
			col.transform.GetChild(2).gameObject.SetActive(true);
		}
		// Area change: the player is moved to the trigger's third child and the camera clamp range
		// is set for that area.
		if(col.gameObject.tag.Equals("Map3")){
			transform.position = col.transform.GetChild(2).position;
			myCam.clampMin = -139;
			myCam.clampMax = -86;
		}
		if(col.gameObject.tag.Equals("Map1")){
			transform.position = col.transform.GetChild(2).position;
			myCam.clampMin = -60;
			myCam.clampMax = 60;
		}
		if(col.gameObject.tag.Equals("Bike")){
			onbike = true;
			bike = col.transform.GetChild(0);
			col.transform.GetChild(1).gameObject.SetActive(true);
		}
		// Touching a checkpoint saves its index, which Start uses as the next spawn.
		if(col.gameObject.tag.Equals("CheckPoint")){
			int index = col.gameObject.GetComponent<CheckPoint>().index;
			PlayerPrefs.SetInt("CheckPoint",index);
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag.Equals("Lader")){
			canClimb = false;
			// Leaving the ladder mid-climb plays Jump and gives physics back, so the character
			// falls onto the ground and OnCollisionStay2D can ground it.
			if(climbing){
				climbing = false;
				anim.SetBool(hashRun,false);
				anim.Play("Jump",0,0);
				GetComponent<Rigidbody2D>().isKinematic = false;
			}
			downBtn.gameObject.SetActive(false);
			shootBtn.gameObject.SetActive(true);
		}
		if(col.tag.Equals("Mech")){
			col.transform.GetChild(1).gameObject.SetActive(false);
			attachMech = false;
		}
		if(col.tag.Equals("Bike")){
			col.transform.GetChild(1).gameObject.SetActive(false);
			onbike = false;
		}
		if(col.gameObject.tag.Equals("Teleport")){
			teleport = false;
			col.transform.GetComponent<Teleport>().x.gameObject.SetActive(false);
		}
		if(col.gameObject.tag.Equals("Switch")){
			switchBtn = false;
			col.transform.GetChild(2).gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Mounts the mech. The character becomes a kinematic, collider-less child of mechBody, and the
	/// mech turns solid and active. The camera follows the mech with its direction flipped. The
	/// facing is set from the mech's x scale, negated.
	/// </summary>
	public void Attach(){
		attached = true;
		transform.localScale = new Vector3(-mech.transform.localScale.x*initialScale.x,initialScale.y,initialScale.z);
		transform.parent = mechBody;
		transform.localPosition = new Vector3(0,-0.37f,0);
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<CircleCollider2D>().enabled = false;
		anim.Play("Mech",0,0);
		mech.GetChild(0).GetComponent<Animator>().Play("WakeUp",0,0);
		mech.GetComponent<Rigidbody2D>().isKinematic = false;
		mech.GetComponent<CircleCollider2D>().isTrigger = false;
		mech.GetComponent<Mech>().enabled = true;
		mech.GetChild(1).gameObject.SetActive(false);
		myCam.yoffset = 0;
		myCam.target = mech;
		myCam.dir = -1;		
		downBtn.gameObject.SetActive(true);
		shootBtn.gameObject.SetActive(false);
		for(int i=0;i<part.Length;i++){
			part[i].sortingLayerName = "Mech";
		}
	}

	//metodos de controlador bike
	public void SetBikeRight(){
		if(attachedBike){
			bike.parent.GetComponent<Bike>().SetRight();
		}
	}

	public void SetBikeLeft(){
		if(attachedBike){
			bike.parent.GetComponent<Bike>().SetLeft();
		}
	}

	public void CancelBike(){
		if(attachedBike){
			bike.parent.GetComponent<Bike>().Cancel();
		}
	}
	
	/// <summary>
	/// Mounts the bike, whose rider seat is its first child. Disabling this component stops Update
	/// and FixedUpdate, so input goes only through the bike methods until DetachBike re-enables it.
	/// </summary>
	public void AttachBike(){
		sounds.Bike();
		attachedBike = true;
		transform.localScale = new Vector3(bike.parent.transform.localScale.x*initialScale.x,initialScale.y,initialScale.z);
		transform.parent = bike;
		transform.localPosition = new Vector3(-0.33f,0.71f,0);
		GetComponent<Rigidbody2D>().isKinematic = true;
		GetComponent<CircleCollider2D>().enabled = false;
		anim.Play("OnBike",0,0);
		bike.parent.GetComponent<Animator>().Play("WakeUp",0,0);
		bike.parent.GetComponent<Rigidbody2D>().isKinematic = false;
		bike.parent.GetComponent<CircleCollider2D>().isTrigger = false;
		bike.parent.GetComponent<Bike>().enabled = true;
		bike.parent.GetComponent<Bike>().riding = true;
		bike.parent.GetChild(1).gameObject.SetActive(false);
		downBtn.gameObject.SetActive(true);
		shootBtn.gameObject.SetActive(false);
		enabled=false;			
	}
	
	/// <summary>
	/// Reverses each step of Attach, and the camera returns to the player with the on-foot offset.
	/// </summary>
	public void Detach(){
		if(attached){
			attached = false;
			transform.parent = null;
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<CircleCollider2D>().enabled = true;
			anim.Play("Idle",0,0);
			mech.GetChild(0).GetComponent<Animator>().Play("Sleep",0,0);
			mech.GetComponent<Rigidbody2D>().isKinematic = true;
			mech.GetComponent<CircleCollider2D>().isTrigger = true;
			mech.GetComponent<Mech>().enabled = false;
			mech.GetChild(1).gameObject.SetActive(true);
			downBtn.gameObject.SetActive(false);
			shootBtn.gameObject.SetActive(true);
			myCam.yoffset = 0.8f;
			myCam.target = transform;
			myCam.dir = 1;
			for(int i=0;i<part.Length;i++){
				part[i].sortingLayerName = "MainChar";
			}
		}
	}

	/// <summary>
	/// Reverses AttachBike. It is public because this component's own Update is off while riding.
	/// </summary>
	public void DetachBike(){
		if(attachedBike){
			sounds.StopBike();
			attachedBike = false;
			onbike = false;
			transform.parent = null;
			GetComponent<Rigidbody2D>().isKinematic = false;
			GetComponent<CircleCollider2D>().enabled = true;
			anim.Play("Idle",0,0);
			bike.parent.GetComponent<Animator>().Play("Sleep",0,0);
			bike.parent.GetComponent<Rigidbody2D>().isKinematic = true;
			bike.parent.GetComponent<CircleCollider2D>().isTrigger = true;
			bike.parent.GetComponent<Bike>().enabled = false;
			bike.parent.GetComponent<Bike>().riding = false;
			bike.parent.GetChild(1).gameObject.SetActive(true);
			downBtn.gameObject.SetActive(false);
			shootBtn.gameObject.SetActive(true);
			enabled = true;
		}
	}

	/// <summary>
	/// Touching ground during the late part of a jump lands fully (SetGrounded); otherwise only
	/// grounded is set, leaving jumping and the animation alone.
	/// </summary>
	void OnCollisionStay2D(Collision2D col){
		if(col.gameObject.tag.Equals("Ground")){
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Jump") && anim.GetCurrentAnimatorStateInfo(0).normalizedTime>0.75f){
				SetGrounded();
			}else{
				grounded = true;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D col){
		// Landing ends the jetpack even if the battery is not empty, and hides the battery bar.
		if(col.gameObject.tag.Equals("Ground")){ //jetpack bug
			if (anim.GetCurrentAnimatorStateInfo(0).IsName("JetPack")) {
				jetpack = false;
				jetPackBattery.gameObject.SetActive(false);
				SetGrounded();
			}
		}
	}

	/// <summary>
	/// Clears the climb and jump flags and plays Idle or Run to match the Run parameter, without
	/// restarting a clip already playing.
	/// </summary>
	void SetGrounded(){
		climbing = false;
		grounded = true;
		jumping = false;
		if(!anim.GetBool(hashRun)){
			if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
				anim.Play("Idle",0,0);
			}
		}else{
			 if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Run")){
				anim.Play("Run",0,0);
			}
		}
	}

	void OnCollisionExit2D(Collision2D col){
		if(col.gameObject.tag.Equals("Ground")){
			grounded = false;
		}
	}

	/// <summary>
	/// Shows the weapon panel and starts the 5-second auto-hide that Update counts down.
	/// </summary>
	public void EnableWpns(){
		sounds.Click();
		wpns.gameObject.SetActive(true);
		delayGuiWpns = 5;
		activeDelay = true;
	}

}
