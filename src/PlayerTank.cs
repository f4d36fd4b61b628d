/*
 * Drives the player tank each frame from the W/S/A/D keys and then from an on-screen joystick,
 * moving and turning at the speeds held in Game.playerTank. While the game is paused or the level
 * has failed, it ignores input. Each input pass sets the bMoveForword and bRotate flags. A
 * coroutine started in Start reads those flags and switches looping engine or turning sounds. A
 * ResetPlayerPosition notification moves the tank back to the spawn point given by EnemyManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class PlayerTank : MonoBehaviour
{
	public Joystick LeftJoystickScript;

	public AudioClip travelClip;

	public AudioClip rotateClip;

	public bool bMoveForword;

	public bool bRotate;

	/// <summary>
	/// This is static, so it is shared across instances and outlives scene loads. Only W sets it to
	/// a moving value; no input sets it back to none.
	/// </summary>
	[NonSerialized]
	public static MOVEWSAD moveWSAD = MOVEWSAD.MOVENONE;

	/// <summary>
	/// Holds the time the travel clip last started. Starting at -1000 lets the first movement start
	/// the sound at once.
	/// </summary>
	public float usedTime;

	public float usedTime2;

	public virtual void Awake()
	{
	}

	public virtual void Start()
	{
		NotificationCenter.DefaultCenter().AddObserver(this, "ResetPlayerPosition");
		usedTime = -1000;
		StartCoroutine_Auto(PlayFootStepSounds());
	}

	public virtual void Update()
	{
		// Returns before any input is read, so no movement, flag change or sound switch happens
		// while paused or failed.
		if (Game.bLevelFail || Game.bGamePause)
		{
			return;
		}
		// When the rotation quaternion's z part reaches 0.3, which is roughly a 35 degree roll, x
		// and z are zeroed so the tank is set back to its heading.
		if (Mathf.Abs(transform.rotation.z) >= 0.3f)
		{
			Quaternion rotation = transform.rotation;
			transform.rotation = new Quaternion(rotation.x, rotation.y, 0f, rotation.w);
			rotation = transform.rotation;
			transform.rotation = new Quaternion(0f, rotation.y, rotation.z, rotation.w);
		}
		if (Input.GetKey(KeyCode.W))
		{
			moveWSAD = MOVEWSAD.MOVEW;
			transform.Translate(Vector3.forward * Time.deltaTime * Game.playerTank.MoveSpeed);
			if (Input.GetKey(KeyCode.A))
			{
				transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			}
			else if (Input.GetKey(KeyCode.D))
			{
				transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			}
			bMoveForword = true;
			bRotate = false;
		}
		else if (Input.GetKey(KeyCode.S))
		{
			transform.Translate(Vector3.forward * Time.deltaTime * (-Game.playerTank.MoveSpeed));
			if (Input.GetKey(KeyCode.A))
			{
				transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			}
			else if (Input.GetKey(KeyCode.D))
			{
				transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			}
			bMoveForword = true;
			bRotate = false;
		}
		else if (Input.GetKey(KeyCode.A))
		{
			transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			bMoveForword = false;
			bRotate = true;
		}
		else if (Input.GetKey(KeyCode.D))
		{
			transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			bMoveForword = false;
			bRotate = true;
		}
		else
		{
			moveWSAD = MOVEWSAD.MOVENONE;
			bMoveForword = false;
			bRotate = false;
		}
		// The joystick block runs after the keyboard block, and both translate the tank. A centred
		// stick clears the flags only when no key moved the tank. A stick axis counts only beyond
		// ±0.5.
		Vector2 position = LeftJoystickScript.position;
		if (position.y > 0.5f)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * Game.playerTank.MoveSpeed);
			if (position.x > 0.5f)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			}
			else if (position.x < -0.5f)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			}
			bMoveForword = true;
			bRotate = false;
		}
		else if (position.y < -0.5f)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * (-Game.playerTank.MoveSpeed));
			if (position.x > 0.5f)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			}
			else if (position.x < -0.5f)
			{
				transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			}
			bMoveForword = true;
			bRotate = false;
		}
		else if (position.x > 0.5f)
		{
			transform.Rotate(Vector3.up * Time.deltaTime * Game.playerTank.RotateSpeed);
			bMoveForword = false;
			bRotate = true;
		}
		else if (position.x < -0.5f)
		{
			transform.Rotate(Vector3.up * Time.deltaTime * (-Game.playerTank.RotateSpeed));
			bMoveForword = false;
			bRotate = true;
		}
		else if (!bMoveForword && !bRotate)
		{
			moveWSAD = MOVEWSAD.MOVENONE;
			bMoveForword = false;
			bRotate = false;
		}
	}

	/// <summary>
	/// Called by name through the notification registered in Start.
	/// </summary>
	public virtual void ResetPlayerPosition()
	{
		GameObject makeTankPoint = EnemyManager.GetMakeTankPoint();
		transform.position = makeTankPoint.transform.position;
	}

	/// <summary>
	/// Removes the saved stat keys so that later reads fall back to their defaults.
	/// </summary>
	public virtual void DeleteKeys()
	{
		PreviewLabs.PlayerPrefs.DeleteKey("attackForce");
		PreviewLabs.PlayerPrefs.DeleteKey("attackSpeed");
		PreviewLabs.PlayerPrefs.DeleteKey("MoveSpeed");
		PreviewLabs.PlayerPrefs.DeleteKey("defense");
		PreviewLabs.PlayerPrefs.DeleteKey("lifeValue");
		PreviewLabs.PlayerPrefs.DeleteKey("diamond");
		PreviewLabs.PlayerPrefs.DeleteKey("RotateSpeed");
	}

	/// <summary>
	/// Runs once per frame. While moving, it restarts the looping travel clip only after a clip
	/// length has passed since the last start. For example, with a 2 s clip started at t=5, the
	/// next restart is after t=7. Turning uses rotateClip and usedTime2 in the same way. When the
	/// tank is idle, only usedTime2 is reset, so a turn plays at once while travel waits out its
	/// clip length.
	/// </summary>
	public virtual IEnumerator PlayFootStepSounds()
	{
		while (true)
		{
			if (bMoveForword)
			{
				if (Time.time - usedTime <= travelClip.length)
				{
					yield return null;
					continue;
				}
				audio.clip = travelClip;
				audio.loop = true;
				audio.Play();
				usedTime = Time.time;
				yield return null;
				continue;
			}
			if (bRotate)
			{
				if (Time.time - usedTime2 <= rotateClip.length)
				{
					yield return null;
					continue;
				}
				audio.clip = rotateClip;
				audio.loop = true;
				audio.Play();
				usedTime2 = Time.time;
				yield return null;
				continue;
			}
			audio.clip = null;
			usedTime2 = -1000;
			yield return null;
		}
	}

	public PlayerTank()
	{
		usedTime = -1000;
		usedTime2 = -1000;
	}
}
