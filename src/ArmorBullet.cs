using UnityEngine;

[System.Serializable]
public class ArmorBullet : MonoBehaviour
{
	// Explosion effect prefab
	public Transform explosionPrefab;
	
	// Here is the new function which will take care of the hit
	public virtual void OnCollisionEnter (Collision obj)
	{
		// Destroy the missile
		Destroy (gameObject);
		
		// Instantiate the explosion wherever the missile was
		Instantiate (explosionPrefab, transform.position, Quaternion.identity);
		
		// Send a damage message to the parent
		obj.collider.SendMessageUpwards ("ApplyDamage", -1, SendMessageOptions.DontRequireReceiver);
	}
	
	public virtual void Update ()
	{
	}

	// Required by UnityScript converter
	public virtual void Main ()
	{
	}

}
