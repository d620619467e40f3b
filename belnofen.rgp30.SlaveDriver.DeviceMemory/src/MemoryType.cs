/*
 * Memory kinds for ListInput entries; DM uses the DM_MAX bound.
 */
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.DeviceMemory
{
	/// <summary>
	///	ﾘｽﾄの参照種類を注釈します：DM/PG内部ｺﾝﾃﾝﾂ
	/// </summary>
	public enum MemoryType {
		DM = 0,
		GB = 2,
		GW = 3,
		GL = 4,
		GF = 5,
		SW = 6
	}
}
