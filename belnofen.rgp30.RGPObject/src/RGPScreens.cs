/*
 * Container of a folder's screens, kept in the inherited _children list and keyed by screen UID.
 * AddScreen places new base screens ahead of the other types. SortedScreens and AlignmentScreens
 * regroup children by type while keeping their relative order, CanAdd checks a screen limit across
 * every folder, and GetExtString numbers base screens as HTML pages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	[Serializable()]
	public class RGPScreens : RGPBase
	{
		/// <summary>
		/// Limit on the number of screens summed over all folders; CanAdd checks it.
		/// </summary>
		const int MAX_SCREENS = 1024;

		//---------------------------------
		//
		//---------------------------------
		public RGPScreens()
		{
			_prop = new RGPScreensProperty(this);
		}
		//---------------------------------
		//
		//---------------------------------
		public RGPScreens(RGPBase parent) : base(parent)
		{
			// This constructor needs a parent RGPFolder, whose Index chooses the fixed UID from
			// RGPWorkspace.UID_RGP_SCREENS.
			RGPFolder folder = (RGPFolder)parent;

			_uid = RGPWorkspace.UID_RGP_SCREENS[folder.Index];
			_prop = new RGPScreensProperty(this);

			//---
			RGPBase[] scr = RGPWorkspace.CreateRGPTmps(this, (int)RGPBaseTypeIDs.RGPScreen);
			for (int i = 0; i < scr.Length; i++) {
				RGPScreen screen = new RGPScreen((RGPBase)this, ((RGPScreen)scr[i]).Name, (RGPScreen)scr[i]);
				_children.Add(screen.UID, screen);
			}
		}
		//---------------------------------
		//
		//---------------------------------
		public override int ObjectType
		{
			get { return (int)RGPBaseTypeIDs.RGPScreens; }
		}

		#region Children


		//---------------------------------
		//
		//---------------------------------
		public int CanAdd(int cnt)
		{
			// Assumes the grandparent is an RGPApplications; any other type throws
			// InvalidCastException.
			RGPApplications a = (RGPApplications)Parent.Parent;
			int s = 0;

			foreach (RGPFolder f in a.Folders) {
				s += f.Screens.Children.Count;
			}

			// Returns 1 when adding cnt would pass the limit and 0 otherwise: with 1020 screens,
			// cnt 4 gives 1024 and returns 0, while cnt 5 gives 1025 and returns 1.
			if (s + cnt > MAX_SCREENS) {
				return 1;
			}

			return 0;
		}
		//---------------------------------
		//
		//---------------------------------
		[Obsolete("Not Support.")]
		public string AddScreen(string name)
		{
			return AddScreen(name, ScreenTypeEnum.Screen);
		}
		//---------------------------------
		//
		//---------------------------------
		public string AddScreen(string name, ScreenTypeEnum screenType)
		{
			RGPScreen screen = new RGPScreen((RGPBase)this, name);

			// InsertIdx returns the UID to insert before, or an empty string to append; in this
			// method screenType only picks the position.
			string keyBase = InsertIdx(screenType);
			if (keyBase == "") {
				_children.Add(screen.UID, screen);
			} else {
				_children.Insert(keyBase, screen.UID, screen);
			}
			Dirty = true;

			return screen.UID;
		}
		//---------------------------------
		//
		//---------------------------------
		private string InsertIdx(ScreenTypeEnum screenType)
		{
			// For Screen, the result is the UID of the first child that is not a Screen, which
			// keeps base screens ahead of the rest. For other types, or when no such child exists,
			// it stays empty.
			string key= "";

			foreach (RGPScreen s in _children.Values) {
				if (screenType == ScreenTypeEnum.Screen) {
					if (s.ScreenType == ScreenTypeEnum.Screen) {
						continue;
					}
					key = s.UID;
					break;
				}

				if (screenType == ScreenTypeEnum.Window) {
					if (screenType == ScreenTypeEnum.Screen &&
						s.ScreenType != ScreenTypeEnum.Screen &&
						s.ScreenType != ScreenTypeEnum.Window) {
						key = s.UID;
						break;
					}
					continue;
				}

				//Popup
				key = "";
				break;
			}
			return key;
		}
		//---------------------------------
		//
		//---------------------------------
		public void DeleteScreen(string id)
		{
			if (_children.ContainsKey(id)) {
				_children.Remove(id);
				Dirty = true;
			}

		}
		//---------------------------------
		//
		//---------------------------------
		public RGPScreen[] SortedScreens()
		{
			SortedList<int, RGPScreen> list = new SortedList<int, RGPScreen>();

			int idx = 0;
			foreach (RGPScreen s in _children.Values) {
				// The key is the type value shifted left by 16 plus the position, so children sort
				// by type and keep their order within a type. For example, a type-1 screen at
				// position 3 gets 65539, which places it after every type-0 screen.
				list.Add(((int)s.ScreenType << 16) + idx++, s);
			}
			return list.Values.ToArray();
		}
		//----------------------------------
		//
		//----------------------------------
		public void AlignmentScreens()
		{
			RGPScreen[] scrs = SortedScreens();

			_children.Crear();
			foreach (RGPScreen s in scrs) {
				_children.Add(s.UID, s);
			}
		}

		#endregion

		//---------------------------------
		//
		//---------------------------------
		public string GetExtString(RGPScreen rgpScreen)
		{
			string ext = "";
			int sc = 0;

			if (rgpScreen.ScreenType == ScreenTypeEnum.Screen) {
				// Counts only Screen-type children in list order, so the third base screen gets
				// (page3.html); other types get an empty string.
				for (int i = 0; i < this.Children.Count; i++) {
					if (((RGPScreen)Children.Values[i]).ScreenType == ScreenTypeEnum.Screen) {
						sc++;
						if (this.Children.Values[i].UID == rgpScreen.UID) {
							ext = string.Format("(page{0}.html)", sc);
							break;
						}
					}
				}
			}
			return ext;
		}
		//---------------------------------
		//
		//---------------------------------
		public override string ToString()
		{
			return Resources.TXT_Screens;
		}

	}
}
