/*
 * Registers in Start for PlayClickButton notifications and plays clickButtonClip through the
 * attached AudioSource each time one is posted.
 */
using UnityEngine;

[System.Serializable]
public class ClickButton : MonoBehaviour
{

		public AudioClip clickButtonClip;

		public virtual void Start ()
		{
				NotificationCenter.DefaultCenter ().AddObserver (this, "PlayClickButton");
		}

		public virtual void Update ()
		{
		}

		public virtual void PlayClickButton ()
		{
				audio.PlayOneShot (clickButtonClip);
		}

		// Required by UnityScript converter
		public virtual void Main ()
		{
		}

}
