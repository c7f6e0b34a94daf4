/*
 * Declares three styles, Ghosting, Anamorphic and Combined, numbered zero to two.
 */
using UnityEngine;
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting,
		Anamorphic,
		Combined
	}
}
