// The court surfaces, as GameRule.WorldTourGroud numbers them: 1 grass, 2 clay, 0 and 3 the hard courts.
public enum WorldTourGameGroundState
{
	HardLand = 0,
	SoftLand = 1,
	ClayLand = 2,
	Space = 3,
}
