/*
 * Declares three modes, Auto, On and Off, numbered zero to two.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off
	}
}
