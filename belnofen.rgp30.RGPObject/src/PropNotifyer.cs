/*
 * Routes changes of a value object through its owning part. SetProperty writes the field only when
 * the value differs, then marks the part dirty and escalates the change, each gated by the
 * workspace flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Base of the values a part holds (addresses, actions, displays, images): a change marks
	/// the owning part dirty and is passed on through the part.
	/// </summary>
	[Serializable]
	public class PropNotifyer
	{
		/// <summary>
		/// Null after the parameterless constructor; until it is set, changes are stored but
		/// neither mark anything dirty nor notify.
		/// </summary>
		protected RGPParts _rgpParts;

		//---------------------------------
		//
		//---------------------------------
		public PropNotifyer()
		{
		}
		//---------------------------------
		//
		//---------------------------------
		public PropNotifyer(RGPParts p)
		{
			_rgpParts = p;
		}

		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore, Browsable(false)]
		public RGPParts RGPParts
		{
			get { return _rgpParts; }
			set { _rgpParts = value; }
		}

		//---------------------------------
		//
		//---------------------------------
		public virtual bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
		{
			if (EqualityComparer<T>.Default.Equals(field, value))
			{
				return false;
			}
			field = value;
			if (_rgpParts != null)
			{
				if (!RGPWorkspace.InhibitCheck)
				{
					_rgpParts.Dirty = true;
				}
				if (!RGPWorkspace.SuspendPropChange && !RGPWorkspace.SuspendEvent)
				{
					// No PropertyChanged event is raised here, and the sender passed up is this
					// value object, not the part.
					_rgpParts.ChildPropertyChangeEscalation(this, new PropertyChangedEventArgs(propertyName));
				}
			}
			return true;
		}
	}
}
