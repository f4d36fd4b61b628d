/*
 * Controls a normal, rare or barrier enemy tank. It wanders and fires through an IDLE, ROTATION
 * and MOVE cycle and takes three kinds of damage. On death it counts the kill, drops diamonds and
 * destroys itself after a delay. Update is skipped while the level has failed or is paused;
 * otherwise it keeps the tank upright and runs the cycle through MakeMoveDirection and Move.
 * Bullets reach the tank through SendMessageUpwards calls to the ApplyDamage methods, which share
 * one kill path guarded by bKilled.
 */
using UnityEngine;

[System.Serializable]
public class EnemyTank : MonoBehaviour
{

		private Transform target;
		//The target to track
		public Transform FirePoint;
		public Bullet bullet;
		//子弹
		public int distance = 100;
		//开始旋转的距离
		public float moveTime = 3.0f;
		//移动的时间
		public float fireRate = 1.0f;
		//开炮的速率
		public ETankType tankType = ETankType.NORMALTANK;
		public AudioClip fireClip;
		//the tank type of enemy
		private float nextFireTime;
		//the next time to fire
		public int explosionDelay;
		//爆炸的延时
		public EnemyTankMode enemyTank;
		// base Tank Attribute mode that define the main attribute of the tank
		private MoveDirection moveDirection;
		//下一次的移动方向
		private bool bMakeMoveDirection = true;
		//是否要产生新的下一次移动的方向
		private ETankState eTankState;
		//坦克当前的状态
		private float startMoveTime = 0.0f;
		//开始移动的时间
		private bool bKilled;
		//the kill has been counted
		public AudioClip hitClip;
		public AudioClip explosionClip;
		/// <summary>
		/// Start fills this with the collider's height, and Blood uses it to place the health bar
		/// above the tank.
		/// </summary>
		public float npcHeight;

		public virtual void Awake ()
		{
				target = GameObject.FindWithTag ("Player").transform;
				eTankState = ETankState.IDLE;
		}

		public virtual void Start ()
		{
				// The tank listens for the same notification names its damage methods post, so hit
				// and explosion sounds go through NotificationCenter rather than direct calls.
				NotificationCenter.DefaultCenter ().AddObserver (this, "hitEnemy");
				NotificationCenter.DefaultCenter ().AddObserver (this, "explosionEnemy");
				float tempHeight = collider.bounds.size.y;
				npcHeight = tempHeight;
		}
	
		public virtual void Update ()
		{
				if (Game.bLevelFail || Game.bGamePause)
						return;
				//限制敌方的坦克的翻转的角度   如果大于一定值限制他恢复
				if (Mathf.Abs (transform.rotation.z) >= 0.3f) {  
						// This runs once the raw quaternion z component, not an angle, reaches 0.3
						// in magnitude. The z and then the x components are set to 0 to pull the
						// tank back toward upright.
						int tempValue = 0;       
						Quaternion rotation = transform.rotation;       
						rotation.z = tempValue;       
						transform.rotation = rotation;       
						tempValue = 0;       
						rotation = transform.rotation;       
						rotation.x = tempValue;       
						transform.rotation = rotation;
				}
				if (bMakeMoveDirection) {
						MakeMoveDirection ();
				}
				Move ();
		}

		public virtual void hitEnemy ()
		{
				audio.PlayOneShot (hitClip);
		}

		public virtual void explosionEnemy ()
		{
				audio.PlayOneShot (explosionClip);
		}

		public virtual void ApplyDamageAttackForce (float attackForce)
		{
				//当攻击力小于规定的范围 则表明为辅助炮弹  根据坦克的类型进行不会同效果 此处的数据为可以配置  为百分比
				if (attackForce < 0) {
						// A negative value is a fraction of full life. A normal tank dies
						// outright, while a rare or barrier tank with fullLifeValue 100 hit by
						// -0.3 loses 30 life.
						switch (tankType) {
						case ETankType.NORMALTANK:
								enemyTank.lifeValue = 0;
								break;
						case ETankType.RARETANK:
								enemyTank.lifeValue += enemyTank.fullLifeValue * attackForce;
								break; 
						case ETankType.BARRIERSTANK:
								enemyTank.lifeValue += enemyTank.fullLifeValue * attackForce;
								break; 
						default:
								
								break;
						}
				} else {
						// Regular hits scale with Game.Fe and inversely with defense: attackForce
						// 20 against defense 4 removes 5 × Game.Fe life. Defense at or below 0
						// kills at once, which also avoids dividing by zero.
						if (enemyTank.defense > 0)
								enemyTank.lifeValue -= (attackForce * Game.Fe / enemyTank.defense);
						else
								enemyTank.lifeValue = 0;
				}
				if (enemyTank.lifeValue > 0) {
						NotificationCenter.DefaultCenter ().PostNotification (this, "hitEnemy");
				}
				// Invoke delays Destroy by explosionDelay seconds, so more hits can arrive in the
				// meantime. bKilled limits the kill count, the diamond drop and the level check to
				// one per tank.
				if (enemyTank.lifeValue <= 0 && !bKilled) {
						bKilled = true;
						NotificationCenter.DefaultCenter ().PostNotification (this, "explosionEnemy");
						Game.killedTanksCount++;
						LeaveProps ();
						// Once kills reach Game.totalTanksOneLevel, ShowGoNextLevelWindow is
						// posted.
						if (Game.killedTanksCount >= Game.totalTanksOneLevel) {
								NotificationCenter.DefaultCenter ().PostNotification (this, "ShowGoNextLevelWindow");
						}
						Invoke ("EnemyDestroy", explosionDelay);
				}
		}

		public virtual void EnemyDestroy ()
		{
				Destroy (gameObject);
		}

		public virtual void ApplyDamageDefense (float defense)
		{
				//当攻击力小于规定的范围 则表明为辅助炮弹  根据坦克的类型进行不会同效果 此处的数据为可以配置  为百分比
				switch (tankType) {
				case ETankType.NORMALTANK:
						enemyTank.lifeValue = 0;
						break;
				case ETankType.RARETANK:
						// Lowers defense by a share of fullDefense, floored at 0: with fullDefense
						// 10 and -0.2, defense drops by 2. At 0, the next regular hit kills
						// outright through ApplyDamageAttackForce.
						enemyTank.defense += enemyTank.fullDefense * defense;
						if (enemyTank.defense < 0)
								enemyTank.defense = 0;
						break; 
				case ETankType.BARRIERSTANK:
						enemyTank.defense += enemyTank.fullDefense * defense;
						if (enemyTank.defense < 0)
								enemyTank.defense = 0;
						break; 
				default:
						
						break;
				}
				if (enemyTank.lifeValue > 0) {
						NotificationCenter.DefaultCenter ().PostNotification (this, "hitEnemy");
				}
				if (enemyTank.lifeValue <= 0 && !bKilled) {
						bKilled = true;
						NotificationCenter.DefaultCenter ().PostNotification (this, "explosionEnemy");
						Game.killedTanksCount++;
						LeaveProps ();
						if (Game.killedTanksCount >= Game.totalTanksOneLevel) {
								NotificationCenter.DefaultCenter ().PostNotification (this, "ShowGoNextLevelWindow");
						}
						Invoke ("EnemyDestroy", explosionDelay);
				}
		}

		public virtual void ApplyDamageMoveSpeed (float moveSpeed)
		{
				//当攻击力小于规定的范围 则表明为辅助炮弹  根据坦克的类型进行不会同效果 此处的数据为可以配置
				switch (tankType) {
				case ETankType.NORMALTANK:
						enemyTank.lifeValue = 0;
						break;
				case ETankType.RARETANK:
						// Speed drops by a share of fullMoveSpeed: with fullMoveSpeed 8 and -0.25,
						// it drops by 2. At the floor of 0, MOVE no longer translates the tank,
						// though it still turns and fires.
						enemyTank.MoveSpeed += enemyTank.fullMoveSpeed * moveSpeed;
						if (enemyTank.MoveSpeed < 0)
								enemyTank.MoveSpeed = 0;
						break; 
				case ETankType.BARRIERSTANK:
						enemyTank.MoveSpeed += enemyTank.fullMoveSpeed * moveSpeed;
						if (enemyTank.MoveSpeed < 0)
								enemyTank.MoveSpeed = 0;
						break; 
				default:
						
						break;
				}
				if (enemyTank.lifeValue > 0) {
						NotificationCenter.DefaultCenter ().PostNotification (this, "hitEnemy");
				}
				if (enemyTank.lifeValue <= 0 && !bKilled) {
						bKilled = true;
						NotificationCenter.DefaultCenter ().PostNotification (this, "explosionEnemy");
						Game.killedTanksCount++;
						LeaveProps ();
						if (Game.killedTanksCount >= Game.totalTanksOneLevel) {
								NotificationCenter.DefaultCenter ().PostNotification (this, "ShowGoNextLevelWindow");
						}
						Invoke ("EnemyDestroy", explosionDelay);
				}
		}

		public virtual void LeaveProps ()
		{
				switch (tankType) {
				case ETankType.NORMALTANK:
						float randomValue = Random.value;
						// Random.value lies in 0 to 1, so a normal tank drops 3 diamonds about one
						// time in five; rare and barrier tanks always drop 5.
						if (randomValue >= 0.8f) {
								NotificationCenter.DefaultCenter ().PostNotification (this, "MakeDiamond", 3);
						}
						//留下3个钻石
						break;
				case ETankType.RARETANK:
						//留下5个钻石
						NotificationCenter.DefaultCenter ().PostNotification (this, "MakeDiamond", 5);
						break; 
				case ETankType.BARRIERSTANK:
						//留下5个钻石
						NotificationCenter.DefaultCenter ().PostNotification (this, "MakeDiamond", 5);
						break; 
				default:
						
						break;
				}
		}

		/*
		 * 根据移动方向进行向对应方向移动  
		 * 当转动过程中即将动平方向夹角小于某值的时候才开始进行移动  
		 * 到了设定的时间就停止  
		 */
		public virtual void Move ()
		{
				Vector3 targetPoint = new Vector3 ();  
				
				switch (moveDirection) {
				case MoveDirection.EAST:      
						targetPoint = new Vector3 (target.position.x + 50, target.position.y, target.position.z);
						break;
				case MoveDirection.SOUTH:      
						targetPoint = new Vector3 (target.position.x, target.position.y, target.position.z - 50);
						break;
				case MoveDirection.WEST:      
						targetPoint = new Vector3 (target.position.x - 50, target.position.y, target.position.z);
						break;
				case MoveDirection.NORTH:      
						targetPoint = new Vector3 (target.position.x, target.position.y, target.position.z + 50);
						break;
				case MoveDirection.ES:     
						targetPoint = new Vector3 (target.position.x + 50, target.position.y, target.position.z - 50);
						break;
				case MoveDirection.EN:      
						targetPoint = new Vector3 (target.position.x + 50, target.position.y, target.position.z + 50);
						break;
				case MoveDirection.WS:      
						targetPoint = new Vector3 (target.position.x - 50, target.position.y, target.position.z - 50);
						break;
				case MoveDirection.WN:      
						targetPoint = new Vector3 (target.position.x - 50, target.position.y, target.position.z + 50);
						break;
				case MoveDirection.TARGET:      
						targetPoint = target.position;
						break;
				default:      
						targetPoint = target.position;
						break;
				}
				// Slerp by Time.deltaTime covers a fraction of the remaining turn each frame, so
				// only the 3 degree tolerance ends ROTATION.
				if (eTankState == ETankState.ROTATION) {
						Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
						transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime);
						float angle = Vector3.Angle (targetPoint - transform.position, transform.forward);
						float angle2 = Vector3.Angle (target.position - transform.position, transform.forward);
						// This test uses the player's direction, so the tank also fires when it
						// swings past the player on its way to a wander point.
						if (angle2 < 3)
								ShootOne ();
						if (angle <= 3) {
								// A TARGET heading ends in one shot and a return to IDLE; any
								// other heading starts a timed drive of moveTime seconds.
								if (moveDirection == MoveDirection.TARGET) {
										ShootOne ();
										bMakeMoveDirection = true;
										eTankState = ETankState.IDLE;
								} else {
										startMoveTime = Time.time;
										eTankState = ETankState.MOVE;
								}
						}
				} else if (eTankState == ETankState.MOVE) {
						// Translate works in local space, so the tank drives along the heading it
						// just turned to, at MoveSpeed units per second.
						transform.Translate (Vector3.forward * Time.deltaTime * enemyTank.MoveSpeed);
						if (Time.time >= startMoveTime + moveTime) {
								bMakeMoveDirection = true;
								eTankState = ETankState.IDLE;
						}
				}
		}
		
		public virtual void ShootOne ()
		{
				if (Time.time > nextFireTime) {
						Bullet cloneBullet = (Bullet)Instantiate (bullet, FirePoint.position, FirePoint.rotation);
						//设置子弹的相关的属性  含有attackForce
						cloneBullet.attackForce = enemyTank.attackForce;
						Rigidbody rigidbody = (Rigidbody)cloneBullet.GetComponent ("Rigidbody");
						// The bullet travels at 50 units per second along the tank's forward
						// direction. Tagging it ENEMY makes Bullet send ApplyDamage with this
						// tank's attackForce on impact.
						rigidbody.velocity = transform.TransformDirection (Vector3.forward * 50);
						cloneBullet.bulletFrom = BulletFrom.ENEMY;
						audio.PlayOneShot (fireClip);
						// The first shot fires at once because nextFireTime starts at 0. With
						// fireRate 1, a shot at 4.2 s blocks others until after 5.2 s.
						nextFireTime = Time.time + fireRate;
				}
				
		}

		public virtual void MakeMoveDirection ()
		{
				// Beyond distance, the tank stays IDLE and retries every frame until the player
				// comes within range.
				if (Vector3.Distance (target.position, transform.position) <= distance) {
						//需要随机获得下一次的方向 
						//产生随机数
						int direction = (int)Random.Range (0f, 11f);
						// The cast yields 0 to 10. Values 9 and 10 fall to default, which repeats
						// the previous heading but still restarts ROTATION.
						switch (direction) {
						case 0:  
								moveDirection = MoveDirection.EAST;       
								break;
						case 1:       
								moveDirection = MoveDirection.SOUTH;       
								break;
						case 2:       
								moveDirection = MoveDirection.WEST;       
								break;
						case 3:       
								moveDirection = MoveDirection.NORTH;       
								break;
						case 4:       
								moveDirection = MoveDirection.ES;       
								break;
						case 5:       
								moveDirection = MoveDirection.EN;       
								break;
						case 6:       
								moveDirection = MoveDirection.WS;       
								break;
						case 7:       
								moveDirection = MoveDirection.WN;       
								break; 
						case 8:       
								moveDirection = MoveDirection.TARGET;       
								break; 
						default:       
								break;
						}
						eTankState = ETankState.ROTATION;
						bMakeMoveDirection = false;
				}
		}
	

		public virtual void Main ()
		{
		}

}
