/*
 * Selects one of three custom dimensions, numbered from 1 rather than 0.
 */
namespace HutongGames.PlayMaker.Actions
{
	public enum CustomDimensionNumber
	{
		CustomDimension01 = 1,
		CustomDimension02 = 2,
		CustomDimension03 = 3
	}
}
