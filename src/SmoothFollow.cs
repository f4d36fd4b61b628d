/*
 * Places the camera behind and above a target each frame, easing both its yaw and its height
 * toward the target's. The same file declares the plain stat records for the player tank and the
 * enemy tanks.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;

	public float distance;

	public float height;

	public float heightDamping;

	public float rotationDamping;

	public virtual void Update()
	{
		if (!target)
		{
			return;
		}
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// Damping times deltaTime is the fraction of the gap closed each frame. For example, 3 ×
		// 0.02 closes 6% of the yaw difference per frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		transform.position = target.position;
		// Steps back distance units against the damped yaw. Only the height is then replaced with
		// the eased value, so the horizontal distance stays exact.
		transform.position = transform.position - currentRotation * Vector3.forward * distance;
		Vector3 position = transform.position;
		transform.position = new Vector3(position.x, currentHeight, position.z);
		transform.LookAt(target);
	}

	public SmoothFollow()
	{
		distance = 10f;
		height = 5f;
		heightDamping = 2f;
		rotationDamping = 3f;
	}
}

/// <summary>
/// PlayerHit lowers lifeValue, and PlayerTank reads MoveSpeed and RotateSpeed through
/// Game.playerTank.
/// </summary>
[Serializable]
public class PlayerTankMode
{
	public float attackForce;

	public float attackSpeed;

	public float MoveSpeed;

	public float defense;

	public float lifeValue;

	public float RotateSpeed;

	public float diamond;
}

/// <summary>
/// RareTank reads attackForce and MoveSpeed, and lowers lifeValue by damage divided by defense.
/// </summary>
[Serializable]
public class EnemyTankMode
{
	public float attackForce;

	public float attackSpeed;

	public float MoveSpeed;

	public float defense;

	public float lifeValue;

	public float RotateSpeed;

	public float fullLifeValue;

	public float fullDefense;

	public float fullMoveSpeed;
}
