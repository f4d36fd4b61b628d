/*
 * Acts as an armour-shell pickup: when PlayerTank2 touches it, it posts AddArmorBullet with 2 and
 * destroys itself.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class ArmorBulletProp : MonoBehaviour
{
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision obj)
	{
		// Only that exact name counts; other colliders leave the pickup in place.
		if (obj.gameObject.name.Equals("PlayerTank2"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "AddArmorBullet", 2);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public ArmorBulletProp()
	{
	}
}
