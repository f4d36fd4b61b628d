/*
 * Applies hits to the shared player tank's life value and plays a hit sound.
 */
using System;
using Boo.Lang;
using UnityEngine;


[Serializable]
public class PlayerHit : MonoBehaviour
{
	private PlayerTankMode playerTank;

	public AudioClip hitClip;

	public virtual void Start()
	{
		playerTank = Game.playerTank;
	}

	public virtual void Update()
	{
	}

	public virtual void ApplyDamage(float attackForce)
	{
		// Loss is attackForce × Game.Fp ÷ defense; for example, attackForce 10, Fp 2 and defense 4
		// take away 5 life.
		playerTank.lifeValue -= attackForce * Game.Fp / playerTank.defense;
		audio.PlayOneShot(hitClip);
	}

	public PlayerHit()
	{
	}
}
