/*
 * Acts as a diamond pickup: when PlayerTank2 touches it, it posts AddDimand with its count and
 * destroys itself.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class Diamond : MonoBehaviour
{
	/// <summary>
	/// This is the amount sent with the notification; it is zero unless set on the component.
	/// </summary>
	public int count;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision obj)
	{
		if (obj.gameObject.name.Equals("PlayerTank2"))
		{
			NotificationCenter.DefaultCenter().PostNotification(this, "AddDimand", count);
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public Diamond()
	{
	}
}
