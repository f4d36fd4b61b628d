/// <summary>
/// Two-value enum, numbered by default: MOVENONE 0, MOVEW 1.
/// </summary>
[System.Serializable]
public enum MOVEWSAD
{
	MOVENONE,
	MOVEW,
}
