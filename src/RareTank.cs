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
		if (attackForce == -1f)
		{
		}
		else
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
		UnityEngine.Debug.Log(Boo.Lang.Runtime.RuntimeServices.op_Addition("EnemyTank js enemyTank.lifeValue :", enemyTank.lifeValue));
	}

	/// <summary>
	/// The waypoint is recomputed each frame from the player's current position, so it moves as the
	/// player moves. The diagonal directions offset both x and z by 50.
	/// </summary>
	public virtual void Move()
	{
		Vector3 vector = default(Vector3);
		MoveDirection moveDirection = this.moveDirection;
		Quaternion quaternion;
		if (moveDirection == MoveDirection.EAST)
		{
			float x = target.position.x + 50f;
			float y = target.position.y;
			Vector3 position = target.position;
			vector = new Vector3(x, y, position.z);
		}
		else if (moveDirection == MoveDirection.SOUTH)
		{
			float x2 = target.position.x;
			float y2 = target.position.y;
			Vector3 position2 = target.position;
			vector = new Vector3(x2, y2, position2.z - 50f);
		}
		else if (moveDirection == MoveDirection.WEST)
		{
			float x3 = target.position.x - 50f;
			float y3 = target.position.y;
			Vector3 position3 = target.position;
			vector = new Vector3(x3, y3, position3.z);
		}
		else if (moveDirection == MoveDirection.NORTH)
		{
			float x4 = target.position.x;
			float y4 = target.position.y;
			Vector3 position4 = target.position;
			vector = new Vector3(x4, y4, position4.z + 50f);
		}
		else if (moveDirection == MoveDirection.ES)
		{
			float x5 = target.position.x + 50f;
			float y5 = target.position.y;
			Vector3 position5 = target.position;
			vector = new Vector3(x5, y5, position5.z - 50f);
		}
		else if (moveDirection == MoveDirection.EN)
		{
			float x6 = target.position.x + 50f;
			float y6 = target.position.y;
			Vector3 position6 = target.position;
			vector = new Vector3(x6, y6, position6.z + 50f);
		}
		else if (moveDirection == MoveDirection.WS)
		{
			float x7 = target.position.x - 50f;
			float y7 = target.position.y;
			Vector3 position7 = target.position;
			vector = new Vector3(x7, y7, position7.z - 50f);
		}
		else if (moveDirection == MoveDirection.WN)
		{
			float x8 = target.position.x - 50f;
			float y8 = target.position.y;
			Vector3 position8 = target.position;
			vector = new Vector3(x8, y8, position8.z + 50f);
		}
		else if (moveDirection == MoveDirection.TARGET)
		{
			vector = target.position;
		}
		else
		{
			vector = target.position;
		}
		if (eTankState == ETankState.ROTATION)
		{
			quaternion = Quaternion.LookRotation(vector - transform.position, Vector3.up);
			// Slerp by deltaTime eases the tank toward the target rotation. The steps shrink as
			// the tank nears it, so the 5 degree check below is what ends the turn.
			transform.rotation = Quaternion.Slerp(transform.rotation, quaternion, Time.deltaTime);
			float num = Vector3.Angle(vector - transform.position, transform.forward);
			float num2 = Vector3.Angle(target.position - transform.position, transform.forward);
			if (num2 < 5f)
			{
				ShootOne();
			}
			// Facing the waypoint ends the turn. For TARGET it fires and goes back to IDLE at
			// once; otherwise it starts the timed drive.
			if (num <= 5f)
			{
				if (this.moveDirection == MoveDirection.TARGET)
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
			Bullet bullet = null;
			bullet = (Bullet)UnityEngine.Object.Instantiate(this.bullet, FirePoint.position, FirePoint.rotation);
			// The bullet carries the enemy's attackForce, which later reaches the target's
			// ApplyDamage.
			bullet.attackForce = enemyTank.attackForce;
			Rigidbody component = (Rigidbody)bullet.GetComponent("Rigidbody");
			// Sets a speed of 100 units per second along the tank's forward direction.
			component.velocity = transform.TransformDirection(Vector3.forward * 100);
			nextFireTime = Time.time + fireRate;
		}
	}

	public virtual void MakeMoveDirection()
	{
		if (!(Vector3.Distance(target.position, transform.position) > (float)distance))
		{
			// Float Range can return 0 to 11, and the cast truncates. Values above 8 keep the
			// previous direction but still start a new turn.
			int num = (int)UnityEngine.Random.Range(0f, 11f);
			UnityEngine.Debug.Log(MoveDirection.EAST);
			int num2 = num;
			if (num2 == 0)
			{
				moveDirection = MoveDirection.EAST;
			}
			else if (num2 == 1)
			{
				moveDirection = MoveDirection.SOUTH;
			}
			else if (num2 == 2)
			{
				moveDirection = MoveDirection.WEST;
			}
			else if (num2 == 3)
			{
				moveDirection = MoveDirection.NORTH;
			}
			else if (num2 == 4)
			{
				moveDirection = MoveDirection.ES;
			}
			else if (num2 == 5)
			{
				moveDirection = MoveDirection.EN;
			}
			else if (num2 == 6)
			{
				moveDirection = MoveDirection.WS;
			}
			else if (num2 == 7)
			{
				moveDirection = MoveDirection.WN;
			}
			else if (num2 == 8)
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
