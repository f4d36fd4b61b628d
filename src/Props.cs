/*
 * Serializable record for one shop item: price, force, ammo count and type.
 */
using UnityEngine;

[System.Serializable]
public class Props
{
	public string name;
	public float price;
	public float attackForce;
	public float count;
	public string desc;
	public PropsType propsType;
}
