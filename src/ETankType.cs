/// <summary>
/// Three-value enum, numbered by default: NORMALTANK 0, RARETANK 1, BARRIERSTANK 2.
/// </summary>
[System.Serializable]
public enum ETankType
{
	NORMALTANK,
	RARETANK,
	BARRIERSTANK,
}
