/*
 * Drives a barrier enemy tank that circles the player and fires at it through a three-state loop.
 * While the tank is IDLE, Update calls MakeMoveDirection, which picks a heading once the player is
 * within distance. Move then turns the tank toward a point 50 units from the player, or toward the
 * player itself, and fires whenever it faces the player within 5 degrees. Once lined up, the tank
 * either fires and goes IDLE again or drives forward for moveTime seconds. ApplyDamage removes the
 * tank and advances the shared Game kill count.
 */
using UnityEngine;

[System.Serializable]
public class BarriersTank : MonoBehaviour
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
		private float nextFireTime;
		//the next time to fire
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
		// Use this for initialization

		public virtual void Awake ()
		{
				// An object tagged Player must exist at Awake. The tank starts IDLE with
				// bMakeMoveDirection set, so its first Update picks a heading.
				target = GameObject.FindWithTag ("Player").transform;
				eTankState = ETankState.IDLE;
		}

		public virtual void Start ()
		{
		}
	
		public virtual void Update ()
		{
				if (bMakeMoveDirection) {
						MakeMoveDirection ();
				}
				Move ();
		}

		public virtual void ApplyDamage (float attackForce)
		{
				// Acts only when the stored life value is already zero or below. Destroy takes
				// effect only at the end of the frame, so bKilled stops a second message in the
				// same frame from counting the kill twice.
				if (enemyTank.lifeValue <= 0 && !bKilled) {
						bKilled = true;
						Destroy (gameObject);
						Game.killedTanksCount++;
						// When the kill count reaches the level total, for example the 10th kill
						// in a 10-tank level, GoNextLevel is posted.
						if (Game.killedTanksCount >= Game.totalTanksOneLevel) {
								NotificationCenter.DefaultCenter ().PostNotification (this, "GoNextLevel");
						}

				}
				Debug.Log (("EnemyTank js enemyTank.lifeValue :" + enemyTank.lifeValue));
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
				// Slerp by Time.deltaTime covers only a fraction of the remaining turn each frame,
				// so the turn slows near the heading and only the 5 degree tolerance below ends
				// it.
				if (eTankState == ETankState.ROTATION) {
						Quaternion targetRotation = Quaternion.LookRotation (targetPoint - transform.position, Vector3.up);
						transform.rotation = Quaternion.Slerp (transform.rotation, targetRotation, Time.deltaTime);
						float angle = Vector3.Angle (targetPoint - transform.position, transform.forward);
						float angle2 = Vector3.Angle (target.position - transform.position, transform.forward);
						// This test uses the player's direction, not the heading, so a tank
						// swinging past the player still gets a shot off; ShootOne's cooldown
						// limits the rate.
						if (angle2 < 5)
								ShootOne ();
						if (angle <= 5) {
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
						transform.Translate (Vector3.forward * Time.deltaTime * enemyTank.MoveSpeed);
						// The drive is timed from startMoveTime: with moveTime 3, a drive that
						// began at 10 s ends on the first frame at or after 13 s.
						if (Time.time >= startMoveTime + moveTime) {
								bMakeMoveDirection = true;
								eTankState = ETankState.IDLE;
						}
				}
		}

		public virtual void ShootOne ()
		{
				// nextFireTime starts at 0, so the first call fires at once. With fireRate 1, a
				// shot at 4.2 s blocks further shots until after 5.2 s.
				if (Time.time > nextFireTime) {
						Bullet cloneBullet = (Bullet)Instantiate (bullet, FirePoint.position, FirePoint.rotation);
						//设置子弹的相关的属性  含有attackForce
						cloneBullet.attackForce = enemyTank.attackForce;
						Rigidbody rigidbody = (Rigidbody)cloneBullet.GetComponent ("Rigidbody");
						rigidbody.velocity = transform.TransformDirection (Vector3.forward * 100);
						nextFireTime = Time.time + fireRate;
				}
				
		}

		public virtual void MakeMoveDirection ()
		{
				// Outside distance nothing changes: the tank stays IDLE and retries every frame
				// until the player comes close.
				if (Vector3.Distance (target.position, transform.position) <= distance) {
						// The cast gives 0 to 10. Values 9 and 10 reach the default case, which
						// keeps the previous heading but still restarts ROTATION.
						int direction = (int)Random.Range (0f, 11f);
						Debug.Log (MoveDirection.EAST);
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
								Debug.Log ("MoveDirection.TARGET");       
								break; 
						default:       
								break;
						}
						eTankState = ETankState.ROTATION;
						bMakeMoveDirection = false;
				}
		}
	

		// Required by UnityScript converter
		public virtual void Main ()
		{
		}

}
