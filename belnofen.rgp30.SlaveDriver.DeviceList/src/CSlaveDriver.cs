/*
 * Declares the calls a slave driver answers: load its device definition, take the group, slave
 * number, page count and per-page device memories, describe and check its devices, register screen
 * devices per page, and write the scan list. In the Modbus/TCP implementation, DRV_LoadXML must
 * succeed before DRV_Initialize, and screen devices must be registered before DRV_CreateScanList.
 */
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.DeviceMemory;
using belnofen.rgp30.SlaveDriver.ControlDeviceAddress;

namespace belnofen.rgp30.SlaveDriver.Interface
{
	/// <summary>
	/// スレーブドライバインターフェース: what CDeviceList asks of every driver it loads.
	/// </summary>
	public interface CSlaveDriver
	{
		bool DRV_LoadXML(string xml_path);
		bool DRV_Initialize(int _gpno, int _slaveno, int _pages, CDeviceMemory[] _dm);
		DriverInformation DRV_GetDriverInformation();
		DeviceInformation[] DRV_GetDeviceInformation();
		CtlDeviceAddress DRV_GetDeviceAddressControl();
		bool DRV_GetDeviceDefault(Mode _mode, AccessType _accesstype, out int _devicecode, out int _no);
		string DRV_GetDeviceString(int _slaveno, AccessType _accesstype, int _devicecode, int _deviceno, int _bitno);
		bool DRV_CheckDevice(Mode _mode, Device _device);
		bool DRV_RegisterScreenDevice(int _pageno, Mode _mode, Device _device);
		bool DRV_CreateScanList(string _path);
	}
}
