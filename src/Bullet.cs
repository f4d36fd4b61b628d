using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour
{
	// Explosion effect prefab
	public Transform explosionPrefab;
	public float attackForce;
	public Props prop;
	public BulletFrom bulletFrom;
	
	// Here is the new function which will take care of the hit
	public virtual void OnCollisionEnter (Collision obj)
	{
		// Destroy the missile
		Destroy (gameObject);
		
		// Instantiate the explosion wherever the missile was
		Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		if (bulletFrom == BulletFrom.ENEMY) {
			// Send a damage message to the parent
			obj.collider.SendMessageUpwards ("ApplyDamage", attackForce, SendMessageOptions.DontRequireReceiver);
		} else {
			switch (prop.propsType) {
			case PropsType.NORMALBULLET:
			case PropsType.ARMORBULLET1:
			case PropsType.ARMORBULLET2:
			case PropsType.ARMORBULLET3:
					obj.collider.SendMessageUpwards ("ApplyDamageAttackForce", prop.attackForce, SendMessageOptions.DontRequireReceiver);
					return;
			case PropsType.CORROSIONBULLET1:
			case PropsType.CORROSIONBULLET2:
			case PropsType.CORROSIONBULLET3:
					obj.collider.SendMessageUpwards ("ApplyDamageDefense", prop.attackForce, SendMessageOptions.DontRequireReceiver);
					
					return;
			case PropsType.SLOWDOWNBULLET1:
			case PropsType.SLOWDOWNBULLET2:
					obj.collider.SendMessageUpwards ("ApplyDamageMoveSpeed", prop.attackForce, SendMessageOptions.DontRequireReceiver);
					break;
			default:
					break;
			}
		}
	}
	
	public virtual void Update ()
	{
		rigidbody.AddForce (rigidbody.mass * 5 * Vector3.up);
	}

	// Required by UnityScript converter
	public virtual void Main ()
	{
	}

}
