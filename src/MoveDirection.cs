/// <summary>
/// Nine-value enum numbered 0 to 8: four compass points, four diagonals, then TARGET.
/// </summary>
[System.Serializable]
public enum MoveDirection
{
	EAST,
	SOUTH,
	WEST,
	NORTH,
	ES,
	EN,
	WS,
	WN,
	TARGET,
}
