/*
 * Drives one enemy soldier: it patrols between waypoints on a NavMeshAgent, stops to shoot at the
 * player's SentryTarget, takes damage and dies. Start picks the mode from isparachute and
 * enemyStrength. Strength 1 and 2 patrol through MoveToNextTarget, and Update hands them to
 * SoldierReachedAtTarget once the agent has moved and then stopped. Strength 3 starts shooting at
 * once. enemyStatus is the shared switch: 0 lets Update animate movement, and 1 keeps the
 * self-rescheduling PerformShooting loop running, which fires EnemyShoot 2.3 seconds after each
 * shot animation starts.
 */
using UnityEngine;
using System;

public class ActivityEnemy : MonoBehaviour {

	public ActivityPlayer ap;
	/// <summary>
	/// The attribute applies to isAlive below, so it shows in the inspector while staying private.
	/// </summary>
	[SerializeField]
	
	private bool isAlive = true;
	/// <summary>
	/// Starts at 100 and only DecreaseHealth lowers it; at zero or below the enemy dies.
	/// </summary>
	private float enemyHealth = 100f;
	/// <summary>
	/// 3 means a stationary shooter pinned to enemyPosition, 2 patrols waypoints 3 to 5, anything
	/// else patrols waypoints 0 to 2; it also scales incoming damage.
	/// </summary>
	public int enemyStrength = 1;

	private int missionNumber = 1;

	/// <summary>
	/// Arms the one-time collider toggle in Update: cleared on entering IdleStanding, set again in
	/// the Shoot state.
	/// </summary>
	private bool ColliderCheck = true;

	private NavMeshAgent agent;
	/// <summary>
	/// Remembers the agent's real speed, because SoldierReachedAtTarget sets speed to 0 and
	/// MoveToNextTarget must restore it.
	/// </summary>
	private float walkSpeed;

	private Animator anim;

	private GameObject playerTarget;
	
	public GameObject enemyShootingPoint;
	
	public GameObject enemyHealthBar;
	
	private Vector3 enemyPosition;
	
	private int targetDestinationCount;
	/// <summary>
	/// Strength 2 uses indices 3 to 5, so the array needs at least six entries for such enemies.
	/// </summary>
	public Transform[] targetDestinations;

    /// <summary>
    /// Set once the agent is clearly moving, so a still agent at the start of a walk is not taken
    /// as arrival.
    /// </summary>
    private bool reachedAtTarget;
	public  enum enemy_Status{none = 0, alive = 1, dead = 2} ;
	/// <summary>
	/// In this code 0 means patrolling and 1 means shooting; it is separate from the enemy_Status
	/// enum.
	/// </summary>
	private int enemyStatus ;
	public GameObject weapons;
	
	public GameObject[] bulletHitEffects;  // 0. Flesh, 1. Concrete, 2. Dirt, 3. Wood, 4. Metal
	
	public GameObject headShotText;
	
	public GameObject headCol;
	
	public GameObject bodyCol;

	public int enemyNumber;
	public GameObject arrow;
	public bool isparachute;
	public enemy_Status enemy_statuss;
	public GameObject grenade;
	public GameObject grenadeThrowPosition;
	
	/// <summary>
	/// Strength 3 enemies are snapped back to this point every frame in Update.
	/// </summary>
	public void EnemyFixedPosition(Vector3 v3)
	{
		enemyPosition = v3;
	}
	
	public int TargetDestinationCount 
	{
		set 
		{     
			targetDestinationCount = value;
		}
	}
	
	void Awake()
	{		
		missionNumber = SettingsGame.GetGameMission();
	}
	
	public int EnemyNumber 
	{
		set 
		{     
			enemyNumber = value;
		}
	}

	void Start() 
	{    


		if (isparachute) {

						print ("isParachute is Active");
						// Parachute enemies skip the agent setup here; ParachuteEnemyStart does it
						// later and goes straight to shooting.
						gameObject.GetComponent<CharacterController> ().enabled = false;
						anim = GetComponent<Animator> ();

						if (anim == null) {
								print ("Enemy Animator is Null");
						}
			
				}else{


						agent = GetComponent<NavMeshAgent> ();
			
						anim = GetComponent<Animator> ();
			
						if (agent == null) {
								print ("Enemy NavMeshAgent is Null");
						}
			
						if (anim == null) {
								print ("Enemy Animator is Null");
						}
			
						// Every shot and LookAt aims at the SentryTarget child of the
						// Player-tagged object.
						playerTarget = GameObject.FindGameObjectWithTag ("Player").transform.Find ("SentryTarget").gameObject;      
		
						if (enemyStrength == 3) {
								SoldierReachedAtTarget ();
			
						} else if (enemyStrength == 2) {
								MoveToNextTarget ();
						} else {
								MoveToNextTarget ();
						}
				}

	}

	public void ParachuteEnemyStart(){
		print ("Parachute Enemy Strat");

		agent = GetComponent<NavMeshAgent> ();
		
		anim = GetComponent<Animator> ();
		
		if (agent == null) {
			print ("Enemy NavMeshAgent is Null");
		}
		
		if (anim == null) {
			print ("Enemy Animator is Null");
		}
		
		playerTarget = GameObject.FindGameObjectWithTag ("Player").transform.Find ("SentryTarget").gameObject;      
		
		SoldierReachedAtTarget ();
	}
	
	/// <summary>
	/// Damage uses integer division, so strength 3 takes half and strength 2 a quarter. For
	/// example, 30 damage on strength 2 removes 7. Any damage of zero or less empties health
	/// outright.
	/// </summary>
	public void DecreaseHealth(int damage)
	{
		if(isAlive)
		{
			if(damage <= 0)
			{
				enemyHealth -= enemyHealth;
			}
			else if(enemyStrength == 3 )
			{
				enemyHealth -=(damage/2);
			}
			else if(enemyStrength == 2 )
			{
				enemyHealth -=(damage/4);
			}
			else 
			{
				enemyHealth -=	damage;
			}
			
			if(enemyHealth <= 0f)
			{
				// The parachute check comes first so agent is never read for enemies that may not
				// have fetched it.
				if(!isparachute && agent.enabled) agent.speed = 0;
			
				if(!isAlive)
					return;
				
				anim.SetBool("Die", true);
				
				isAlive = false;				               
				
				// The player is told of the kill and asked for new enemies before the body is
				// removed 2.4 seconds later by the added DestroyObject.
				GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<ActivityPlayer>().EnemyKilled();
				GameObject.FindGameObjectWithTag("Player").gameObject.GetComponent<ActivityPlayer>().GenerateOpponentEnemies();				
				DestroyObject eDestroyer = gameObject.AddComponent<DestroyObject>();
				eDestroyer.destroyAfter = (2.4f);
				eDestroyer.auto = true;
			}	
		}		
	}
	
	void MoveToNextTarget()
	{
		
		if(isAlive)
		{		

			if(enemyStrength == 1 || enemyStrength == 2)
			{
				enemyStatus = 0;
				// Stops a pending shot cycle so the enemy does not fire while walking.
				CancelInvoke("PerformShooting");
			
				weapons.SetActive(true);
           
            		// Clears the global warning only if it belongs to this enemy's number.
            		if(SettingsGame.GetMGWarningEnemy() == enemyNumber)
           			{
                		SettingsGame.SetMGWarningOn(0);
               			SettingsGame.SetMGWarningEnemy(0);
           			}
			
				gameObject.GetComponent<CharacterController>().enabled = true;
				gameObject.GetComponent<AnimTriggers>().enabled = true;
			
				gameObject.GetComponent<NavMeshAgent>().enabled = true;
			
				if (anim == null) 
				{
					print("Soldier Animator is Null, assign again: ");

					anim = GetComponent<Animator>();
				}
			
				agent = GetComponent<NavMeshAgent>();
			
				if (agent == null)
				{
					print("PlayerSoldier NavMeshAgent is Null, assign again: ");
					agent = GetComponent<NavMeshAgent>();
				}

				if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
								// When a previous stop set speed to 0, the saved walkSpeed is put
								// back.
								if(agent.speed > 0)
									walkSpeed = agent.speed;
								agent.speed = walkSpeed;
								agent.Resume();
								// The destination uses the index chosen on the previous call; the
								// next index is picked below.
								agent.SetDestination(targetDestinations[targetDestinationCount].position);
								reachedAtTarget = false;
						}
			
				if(enemyStrength == 3)
				{		
					
				}
				else if(enemyStrength == 2)
				{
					targetDestinationCount = ReturnRandomNumberInRange( 3, 6, targetDestinationCount);
				}
				else
				{
					targetDestinationCount = ReturnRandomNumberInRange( 0, 3, targetDestinationCount);
				}

				// Patrol advances every 50 seconds even if the enemy is shooting, since this call
				// resets enemyStatus to 0.
				Invoke("MoveToNextTarget", 50);
			}
		}		
	}
	
	/// <summary>
	/// Returns an integer in [min, max) that differs from current, trying up to 10 random draws.
	/// Then it falls back: current at min gives min + 1 (min 3, max 6, current 3 gives 4), current
	/// at max - 1 gives max - 2, otherwise the middle of the range.
	/// </summary>
	private int ReturnRandomNumberInRange(int min, int max, int current)
	{
		
		int returnNumber = current;
		int countTimes = 0;
		
		for(countTimes = 0; returnNumber == current && countTimes < 10; )
		{
			returnNumber = UnityEngine.Random.Range(min, max);
			
			countTimes++;
		}
		
		if(returnNumber == current && countTimes == 10)
		{
			if(returnNumber == min)   
			{
				returnNumber = min + 1;
			}
			else if(returnNumber == max - 1) 
			{
				returnNumber = max - 2;				
			}
			else 
			{
				returnNumber = (((max - 1) - min)/2) + min;
			}
		}
		
		return returnNumber;
	}



	private void SoldierReachedAtTarget()
	{
		if(!isAlive)
				return;

		agent = GetComponent<NavMeshAgent>();
		if(agent != null && agent.enabled)
		{    
			agent.speed = 0;
		}
		
		print("Enemy-SoldierReachedAtTarget");
		// Must be set before PerformShooting, which only acts when enemyStatus is 1.
		enemyStatus = 1;  

		PerformShooting();

		transform.LookAt(playerTarget.transform);
		
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
			
		reachedAtTarget = false;
			
		// CharacterController and AnimTriggers stay off while shooting; MoveToNextTarget turns
		// them back on.
		gameObject.GetComponent<CharacterController>().enabled = false;
			
		gameObject.GetComponent<AnimTriggers>().enabled = false;

	
	}

	private void GrenadeWarningOff()
	{
		SettingsGame.SetMGWarningOn(0);
		SettingsGame.SetMGWarningEnemy(0);
		grenadeWarnings[0].SetActive(false);
		grenadeWarnings[1].SetActive(false);
	}
	
	/// <summary>
	/// Starts the shot animation, queues EnemyShoot in 2.3 seconds, and re-queues itself with a
	/// level-based delay: below 3, 4.5 to 6 s; 3 to 6, 3 to 5 s; 7 to 20, 2.5 to 4 s; otherwise 4.5
	/// to 6.5 s. Objects with the launcher name do not repeat.
	/// </summary>
	private void PerformShooting()
	{
		if(enemyStatus == 1)
		{
			int numberForGre = 0;
			if(SettingsGame.GetGameLevelM1() < 13)
            {
				numberForGre = 97;
			}
            else
            {
				numberForGre = 80;
			}

			anim.SetBool("Shoot", true);

			Invoke("EnemyShoot", 2.3f);

		    if(SettingsGame.GetGameLevelM1() < 3)
			{
		        print("LEVEL < 3");
            if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
            	Invoke("PerformShooting", UnityEngine.Random.Range(4.5f ,6f));
            }
			}
			else if(3 <= SettingsGame.GetGameLevelM1() && SettingsGame.GetGameLevelM1() < 7)
			{
                if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
				Invoke("PerformShooting", UnityEngine.Random.Range(3f ,5f));
            }
            else
            {
				print("LEVEL < 7");
            }
			}
            else if(7 <= SettingsGame.GetGameLevelM1() && SettingsGame.GetGameLevelM1() < 21)
			{
                if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
				Invoke("PerformShooting", UnityEngine.Random.Range(2.5f ,4f));
				}
                print("LEVEL < 21");
			}
			else			
			{
                if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
				Invoke("PerformShooting", UnityEngine.Random.Range(4.5f ,6.5f));
				}
			}
			if (isparachute) {
				// Parachute enemies drop the Shoot flag after 0.5 seconds so the animation plays
				// once per cycle.
				Invoke("changeAnimForParashootEnemy", 0.5f);
			}
		}			
	}
	

    void canHide()
	{
		anim.SetBool("canHide", true);
	}

    public GameObject[] grenadeWarnings;
    /// <summary>
    /// grenadeWarnings needs at least two entries; index 1 is shown while the weapon is hidden, and
    /// GrenadeWarningOff clears both 2 seconds later.
    /// </summary>
    private void EnemyThrowGrenadeAfterWait()
    {
        grenadeWarnings[0].SetActive(false);
        grenadeWarnings[1].SetActive(true);
        weapons.SetActive(false);
        Invoke("GrenadeWarningOff", 2f);
    }
    private void EnemyThrowingGrenade()
    {
        transform.LookAt(playerTarget.transform);
		
		enemyShootingPoint.transform.LookAt(playerTarget.transform);
        grenadeThrowPosition.transform.LookAt(playerTarget.transform);
        grenadeWarnings[0].SetActive(false);
        grenadeWarnings[1].SetActive(false);

        Transform pos = grenadeThrowPosition.transform;
        var newMissile = Instantiate(grenade, pos.position, Quaternion.identity) as GameObject;
        // The grenade is launched along the throw point's forward axis, which was just turned
        // toward the player.
        newMissile.rigidbody.AddForce(grenadeThrowPosition.transform.forward * 1100);

    }
    private void EnemyThrowingGrenadeEnd()
    {
        grenadeWarnings[0].SetActive(false);
        grenadeWarnings[1].SetActive(false);
        SettingsGame.SetMGWarningOn(0);
        SettingsGame.SetMGWarningEnemy(0);
        weapons.SetActive(true);
    }

	/// <summary>
	/// Casts a 300-unit ray from the shooting point toward the player. A Player hit does damage
	/// only while game status is 2, but the arrow is shown on any Player hit. Other tags spawn the
	/// matching hit effect; index 0 is not used here.
	/// </summary>
	public void EnemyShoot()
	{
		
		int sholderNum = 1;
		print("NUM IS "+ sholderNum);
		
		// Pending Invoke calls can still arrive after death, so a dead enemy never fires.
		if(!isAlive)
			return;
		
		if(sholderNum == 1)
		{
			transform.LookAt(playerTarget.transform);
		
			enemyShootingPoint.transform.LookAt(playerTarget.transform);
			if( gameObject.name !=  "Police_Coustom_Launcher(Clone)"){
		
				Debug.DrawRay(enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward * 300, Color.blue);
	
				RaycastHit hit = new RaycastHit();
				if (Physics.Raycast(enemyShootingPoint.transform.position, enemyShootingPoint.transform.forward, out hit, 300) )
				{
					weapons.GetComponent<GunCollectionEnemy>().GunFiredShowEffects(playerTarget.transform);
				
					if( hit.transform.tag == "Player" )
					{
						if(SettingsGame.GetGameStatus() == 2)
							hit.transform.gameObject.GetComponent<ActivityPlayer>().DecreaseHealth(weapons.GetComponent<GunCollectionEnemy>().BulletDamage);
                        Enable();
                   
					}
					else if(hit.transform.tag == "Concrete")
					{
						Instantiate(bulletHitEffects[1], hit.point, Quaternion.LookRotation(hit.normal));
					}
					else if(hit.transform.tag == "Dirt" || hit.transform.tag == "Terrain")
					{
						Instantiate(bulletHitEffects[2], hit.point, Quaternion.LookRotation(hit.normal));						
					}
					else if(hit.transform.tag == "Wood")
					{
						Instantiate(bulletHitEffects[3], hit.point, Quaternion.LookRotation(hit.normal));
					}
					else if(hit.transform.tag == "Metal")
					{
						Instantiate(bulletHitEffects[4], hit.point, Quaternion.LookRotation(hit.normal));
					}
				}
            }
		}
	}
	
    /// <summary>
    /// Patrolling enemies drive the Speed and Direction animator values from agent velocity. They
    /// call SoldierReachedAtTarget once velocity drops below 0.01 after having passed 0.3.
    /// </summary>
    private void Update()
	{
		if(!isparachute){
		if(enemyStrength == 3)
		{
			transform.position = enemyPosition;
		}
		if(enemyStatus == 0 && isAlive)
		{				
			
			anim.SetFloat("Speed", agent.velocity.magnitude);		
			
			if(agent.velocity.magnitude > 0.3f)
			{
				reachedAtTarget = true;
			}
			if(agent.velocity.magnitude < 0.01f && reachedAtTarget)
			{							
				anim.SetFloat("Speed", 0);
				agent.Stop();
				
				SoldierReachedAtTarget();
				return;
			}						
		
			// The signed angle from -180 to 180 is mapped to 0..1. For example, 90 gives 270/360 =
			// 0.75, -90 gives 0.25, and straight ahead gives 0.5.
			float angle = Vector3.Angle(agent.velocity.normalized, transform.forward);
			
			if(agent.velocity.normalized.x < transform.forward.x)
				angle = angle *-1;
			
			angle = (angle + 180) % 360;			
			angle = angle/360;
		
			anim.SetFloat("Direction",  angle);
			
		}
		}
		// On entering IdleStanding, the box collider is switched off for 0.5 seconds, once per
		// entry, until the Shoot state re-arms it.
		if (gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("IdleStanding")) {
			if (ColliderCheck) {
				GetComponent <BoxCollider>().enabled = false;
				Invoke("EnableCollider",0.5f);
			}
			ColliderCheck =false;
		}
		if (gameObject.GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).IsName ("Shoot")) {
			
			ColliderCheck =true;
		}
	
       
	}
    
    public void EnableCollider(){
		GetComponent <BoxCollider>().enabled = true;
	}
    public void Enable() {
        
        arrow.gameObject.SetActive(true);
    }

    public void Disable()
    {
        arrow.gameObject.SetActive(false);
    }

	private void changeAnimForParashootEnemy(){
		anim.SetBool("Shoot",false);
	}
}
