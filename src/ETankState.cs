/// <summary>
/// Three-value enum, numbered by default: IDLE 0, ROTATION 1, MOVE 2.
/// </summary>
[System.Serializable]
public enum ETankState
{
	IDLE,
	ROTATION,
	MOVE,
}
