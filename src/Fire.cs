/*
 * Fires one projectile each time a "FireOneShot" notification arrives, choosing the bullet prefab
 * by the type of the prop selected through Game.curUsedPropIndex. Start registers the observer,
 * and FireButton posts that notification. A shot that spawns a bullet plays the fire sound, tags
 * the bullet as the player's, spends one from the prop's count, spawns an explosion effect at
 * explosePoint and reports the new count to Game.setBulletCount. With no ammo left it sets the
 * shop-window flag and posts "ShowMsg" instead.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
	public Transform FirePoint;
	public Transform explosePoint;
	public Bullet bullet;
	public Bullet armorbullet;
	public Bullet fsbullet;
	public Bullet jsbullet;
	public float startFireTime;
	public AudioClip fireAudio;
	public float zforce;
	public float yforce;
	public Transform explosionPrefab;

	void Start ()
	{
	    // The notification name matches both this component's FireOneShot method and the name
	    // FireButton posts.
	    NotificationCenter.DefaultCenter().AddObserver(this, "FireOneShot");
	}
	
	void Update ()
	{
	
	}
	
	void FireOneShot()
	{
		Rigidbody rb;
		Bullet bulletclone = null;
		// Because count is a float, anything at or below zero counts as empty, so nothing is
		// spawned or spent.
		if(Game.propsArray[(int)Game.curUsedPropIndex].count <= 0)
		{
			Player.bShowShopWindow = true;
			NotificationCenter.DefaultCenter().PostNotification(this, "ShowMsg");
			return;
		}
		if(Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.NORMALBULLET)
		{
			bulletclone = (Bullet)Instantiate(bullet, FirePoint.position, FirePoint.rotation);
			bulletclone.prop = Game.propsArray[(int)Game.curUsedPropIndex];
			rb = (Rigidbody)bulletclone.GetComponent("Rigidbody");
			// The speed is 50 units per second along this object's own forward axis, not
			// FirePoint's.
			rb.velocity = transform.TransformDirection(Vector3.forward * 50);
		}
		else if(Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.ARMORBULLET1 ||
			Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.ARMORBULLET2 ||
			Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.ARMORBULLET3)
		{
			bulletclone = (Bullet)Instantiate(armorbullet, FirePoint.position, FirePoint.rotation);
			bulletclone.prop = Game.propsArray[(int)Game.curUsedPropIndex];
			rb = (Rigidbody)bulletclone.GetComponent("Rigidbody");
			rb.velocity = transform.TransformDirection(Vector3.forward * 50);
		}
		else if(Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.CORROSIONBULLET1 ||
			Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.CORROSIONBULLET2 ||
			Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.CORROSIONBULLET3)
		{
			bulletclone = (Bullet)Instantiate(fsbullet, FirePoint.position, FirePoint.rotation);
			bulletclone.prop = Game.propsArray[(int)Game.curUsedPropIndex];
			rb = (Rigidbody)bulletclone.GetComponent("Rigidbody");
			rb.velocity = transform.TransformDirection(Vector3.forward * 50);
		}
		else if(Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.SLOWDOWNBULLET1 ||
			Game.propsArray[(int)Game.curUsedPropIndex].propsType == PropsType.SLOWDOWNBULLET2)
		{
			bulletclone = (Bullet)Instantiate(jsbullet, FirePoint.position, FirePoint.rotation);
			bulletclone.prop = Game.propsArray[(int)Game.curUsedPropIndex];
			rb = (Rigidbody)bulletclone.GetComponent("Rigidbody");
			rb.velocity = transform.TransformDirection(Vector3.forward * 50);
		}
		
		// For any prop type not matched above, bulletclone stays null, so nothing fires and the
		// count is kept.
		if(bulletclone != null)
		{
			audio.PlayOneShot(fireAudio);
			bulletclone.bulletFrom = BulletFrom.PLAYER;
			Game.propsArray[(int)Game.curUsedPropIndex].count--;
			Instantiate (explosionPrefab, explosePoint.position, explosePoint.rotation);
			// The decremented count is reported, so a prop holding 3 reports 2.
			Game.setBulletCount(Game.propsArray[(int)Game.curUsedPropIndex].count, Game.curUsedPropIndex);
		}
	}
}
