/// <summary>
/// Two-value enum, numbered by default: ENEMY 0, PLAYER 1.
/// </summary>
[System.Serializable]
public enum BulletFrom
{
	ENEMY,
	PLAYER,
}
