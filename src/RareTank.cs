/*
 * Runs an enemy tank as a small state machine around the Player-tagged object. When it is idle and
 * within range, it picks a random waypoint 50 units off the player, or the player itself. It then
 * turns toward that point. It fires whenever it faces the player, and then drives for a fixed time
 * before picking again. Damage reduces the shared EnemyTankMode life. A kill raises
 * Game.killedTanksCount and posts GoNextLevel once the level total is reached.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class RareTank : MonoBehaviour
{
	private Transform target;

	public Transform FirePoint;

	public Bullet bullet;

	/// <summary>
	/// This is the range within which a new direction is picked. Beyond it, the tank stays idle and
	/// retries each frame.
	/// </summary>
	public int distance;

	public float moveTime;

	public float fireRate;

	private float nextFireTime;

	public EnemyTankMode enemyTank;

	private MoveDirection moveDirection;

	/// <summary>
	/// Set true whenever the tank returns to IDLE, so that Update picks a new direction.
	/// </summary>
	private bool bMakeMoveDirection;

	/// <summary>
	/// IDLE does nothing in Move. ROTATION turns toward the waypoint. MOVE drives forward for
	/// moveTime seconds.
	/// </summary>
	private ETankState eTankState;

	private float startMoveTime;

	/// <summary>
	/// Set by the first kill, so that later hits before the destroy count no second kill.
	/// </summary>
	private bool bKilled;

	public virtual void Awake()
	{
		// Needs an object tagged Player when this tank wakes; the transform is cached and followed
		// from then on.
		target = GameObject.FindWithTag("Player").transform;
		eTankState = ETankState.IDLE;
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (bMakeMoveDirection)
		{
			MakeMoveDirection();
		}
		Move();
	}

	/// <summary>
	/// An attackForce of -1 skips the subtraction but still runs the death check. Otherwise, for
	/// example, 10 × 25 ÷ defense 5 removes 50 life.
	/// </summary>
	public virtual void ApplyDamage(float attackForce)
	{
		if (attackForce != -1f)
		{
			enemyTank.lifeValue -= attackForce * 25 / enemyTank.defense;
		}
		if (enemyTank.lifeValue <= 0f && !bKilled)
		{
			bKilled = true;
			UnityEngine.Object.Destroy(gameObject);
			Game.killedTanksCount++;
			if (Game.killedTanksCount >= Game.totalTanksOneLevel)
			{
				NotificationCenter.DefaultCenter().PostNotification(this, "GoNextLevel");
			}
		}
		UnityEngine.Debug.Log("EnemyTank js enemyTank.lifeValue :" + enemyTank.lifeValue);
	}

	/// <summary>
	/// The waypoint is recomputed each frame from the player's current position, so it moves as the
	/// player moves. The diagonal directions offset both x and z by 50.
	/// </summary>
	public virtual void Move()
	{
		Vector3 targetPoint;
		if (moveDirection == MoveDirection.EAST)
		{
			targetPoint = new Vector3(target.position.x + 50f, target.position.y, target.position.z);
		}
		else if (moveDirection == MoveDirection.SOUTH)
		{
			targetPoint = new Vector3(target.position.x, target.position.y, target.position.z - 50f);
		}
		else if (moveDirection == MoveDirection.WEST)
		{
			targetPoint = new Vector3(target.position.x - 50f, target.position.y, target.position.z);
		}
		else if (moveDirection == MoveDirection.NORTH)
		{
			targetPoint = new Vector3(target.position.x, target.position.y, target.position.z + 50f);
		}
		else if (moveDirection == MoveDirection.ES)
		{
			targetPoint = new Vector3(target.position.x + 50f, target.position.y, target.position.z - 50f);
		}
		else if (moveDirection == MoveDirection.EN)
		{
			targetPoint = new Vector3(target.position.x + 50f, target.position.y, target.position.z + 50f);
		}
		else if (moveDirection == MoveDirection.WS)
		{
			targetPoint = new Vector3(target.position.x - 50f, target.position.y, target.position.z - 50f);
		}
		else if (moveDirection == MoveDirection.WN)
		{
			targetPoint = new Vector3(target.position.x - 50f, target.position.y, target.position.z + 50f);
		}
		else if (moveDirection == MoveDirection.TARGET)
		{
			targetPoint = target.position;
		}
		else
		{
			targetPoint = target.position;
		}
		if (eTankState == ETankState.ROTATION)
		{
			Quaternion targetRotation = Quaternion.LookRotation(targetPoint - transform.position, Vector3.up);
			// Slerp by deltaTime eases the tank toward the target rotation. The steps shrink as
			// the tank nears it, so the 5 degree check below is what ends the turn.
			transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, Time.deltaTime);
			float angle = Vector3.Angle(targetPoint - transform.position, transform.forward);
			float angle2 = Vector3.Angle(target.position - transform.position, transform.forward);
			if (angle2 < 5f)
			{
				ShootOne();
			}
			// Facing the waypoint ends the turn. For TARGET it fires and goes back to IDLE at
			// once; otherwise it starts the timed drive.
			if (angle <= 5f)
			{
				if (moveDirection == MoveDirection.TARGET)
				{
					ShootOne();
					bMakeMoveDirection = true;
					eTankState = ETankState.IDLE;
				}
				else
				{
					startMoveTime = Time.time;
					eTankState = ETankState.MOVE;
				}
			}
		}
		else if (eTankState == ETankState.MOVE)
		{
			// Drives along its own forward axis. With the default moveTime of 3, the tank stops
			// and picks again after 3 seconds.
			transform.Translate(Vector3.forward * Time.deltaTime * enemyTank.MoveSpeed);
			if (Time.time >= startMoveTime + moveTime)
			{
				bMakeMoveDirection = true;
				eTankState = ETankState.IDLE;
			}
		}
	}

	public virtual void ShootOne()
	{
		if (Time.time > nextFireTime)
		{
			Bullet cloneBullet = (Bullet)UnityEngine.Object.Instantiate(bullet, FirePoint.position, FirePoint.rotation);
			// The bullet carries the enemy's attackForce, which later reaches the target's
			// ApplyDamage.
			cloneBullet.attackForce = enemyTank.attackForce;
			Rigidbody rigidbody = (Rigidbody)cloneBullet.GetComponent("Rigidbody");
			// Sets a speed of 100 units per second along the tank's forward direction.
			rigidbody.velocity = transform.TransformDirection(Vector3.forward * 100);
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void MakeMoveDirection()
	{
		if (!(Vector3.Distance(target.position, transform.position) > distance))
		{
			// Float Range can return 0 to 11, and the cast truncates. Values above 8 keep the
			// previous direction but still start a new turn.
			int direction = (int)UnityEngine.Random.Range(0f, 11f);
			UnityEngine.Debug.Log(MoveDirection.EAST);
			if (direction == 0)
			{
				moveDirection = MoveDirection.EAST;
			}
			else if (direction == 1)
			{
				moveDirection = MoveDirection.SOUTH;
			}
			else if (direction == 2)
			{
				moveDirection = MoveDirection.WEST;
			}
			else if (direction == 3)
			{
				moveDirection = MoveDirection.NORTH;
			}
			else if (direction == 4)
			{
				moveDirection = MoveDirection.ES;
			}
			else if (direction == 5)
			{
				moveDirection = MoveDirection.EN;
			}
			else if (direction == 6)
			{
				moveDirection = MoveDirection.WS;
			}
			else if (direction == 7)
			{
				moveDirection = MoveDirection.WN;
			}
			else if (direction == 8)
			{
				moveDirection = MoveDirection.TARGET;
				UnityEngine.Debug.Log("MoveDirection.TARGET");
			}
			eTankState = ETankState.ROTATION;
			bMakeMoveDirection = false;
		}
	}

	/// <summary>
	/// The defaults are a 100-unit pick range, 3 s drives and a 1 s fire rate. The tank starts
	/// ready to pick a direction.
	/// </summary>
	public RareTank()
	{
		distance = 100;
		moveTime = 3f;
		fireRate = 1f;
		bMakeMoveDirection = true;
	}
}
