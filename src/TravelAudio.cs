/*
 * Plays the travel clip in full, over and over, while the shared PlayerTank.moveWSAD shows
 * movement, and clears the clip when it does not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class TravelAudio : MonoBehaviour
{
	public AudioClip travelClip;

	public virtual void Awake()
	{
		// The static field survives scene loads, so it is reset here before the loop first reads
		// it.
		PlayerTank.moveWSAD = MOVEWSAD.MOVENONE;
		StartCoroutine_Auto(PlayMoveSounds());
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator PlayMoveSounds()
	{
		while (true)
		{
			if (PlayerTank.moveWSAD != MOVEWSAD.MOVENONE)
			{
				audio.clip = travelClip;
				audio.Play();
				// Waits for the full clip before checking again, so a clip plays to its end even
				// if movement stops.
				yield return new WaitForSeconds(travelClip.length);
				continue;
			}
			audio.clip = null;
			yield return null;
		}
	}

	public TravelAudio()
	{
	}
}
