namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Property class of an add-in part: it decides the visibility of its own properties and gives
	/// their captions from its own resources.
	/// </summary>
	public interface IAddinProp
	{
		bool GetVisibilityA(HiddenAttribute attrHidden);
		string GetStringFromRM(string key);
	}

	/// <summary>
	/// Called when an editor form has changed the data it edits.
	/// </summary>
	public delegate void UpdatedDelegate();

	/// <summary>
	/// A pair of high and low values. Both fields default to 0.
	/// </summary>
	public struct HL
	{
		public double H;
		public double L;
	}

	/// <summary>
	/// Modes (SlaveDriver.Common.Mode as int) of default read and write addresses.
	/// </summary>
	public static class RGPDefaultAddresses
	{
		public const int Read = (int)belnofen.rgp30.SlaveDriver.Common.Mode.Input;
		public const int Write = (int)belnofen.rgp30.SlaveDriver.Common.Mode.Output;
	}
}
