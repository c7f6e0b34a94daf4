/*
 * Declares two modes, Basic and Complex, with default values zero and one.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum TweakMode34
	{
		Basic,
		Complex
	}
}
