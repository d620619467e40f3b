/*
 * Base for helpers that keep the RGPBase passed at construction in rgpBase; the parameterless
 * constructor leaves it null.
 */
namespace belnofen.rgp30.RGPObject
{
	public class PropertyHelper
	{
		//---------------------------------
		//
		//---------------------------------
		protected RGPBase	rgpBase;

		//---------------------------------
		//
		//---------------------------------
		public PropertyHelper()
		{}
		//---------------------------------
		//
		//---------------------------------
		public PropertyHelper(RGPBase rgpBase)
		{
			this.rgpBase = rgpBase;
		}
	}
}
