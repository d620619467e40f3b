/*
 * Maps each preset display resolution in MountItemEnum to its pixel Size and back. GetMountSize
 * looks an id up in the table, GetMountID searches the table for a matching size, and
 * MountItemEnum.Custom stands for any size the table lacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace belnofen.rgp30.RGPObject
{
	public static class Mount
	{
		//---------------------------------
		//
		//---------------------------------
		internal static SortedDictionary<MountItemEnum, Size>	_mountItems = new SortedDictionary<MountItemEnum, Size>() {
				{ MountItemEnum.VGA_640_480,	  new Size(640, 480)},
				{ MountItemEnum.SVGA_800_600,	  new Size(800, 600)},
				{ MountItemEnum.XGA_1024_768,	  new Size(1024, 768)},
				{ MountItemEnum.SXGA_1280_1024,	  new Size(1280, 1024)},
				{ MountItemEnum.HD_1280_720,	  new Size(1280, 720)},
				{ MountItemEnum.FHD_1920_1080,	  new Size(1920, 1080)},
		};
		//---------------------------------
		//
		//---------------------------------
		public static Size GetMountSize(MountItemEnum id, Size sizeDef)
		{
			Size size = sizeDef;

			// Custom, and any other id absent from the table, returns sizeDef unchanged.
			if (_mountItems.ContainsKey(id)) {
				size = _mountItems[id];
			}
			return size;
		}
		//---------------------------------
		//
		//---------------------------------
		public static MountItemEnum GetMountID(Size size)
		{
			MountItemEnum message = MountItemEnum.Custom;

			// Keys come out in enum order, so Size(1280, 720) returns HD_1280_720, while
			// Size(1366, 768) matches nothing and stays Custom.
			foreach (MountItemEnum id in _mountItems.Keys) {
				if (_mountItems[id].Equals(size)) {
					message = id;
					break;
				}
			}
			return message;
		}
	}
}
