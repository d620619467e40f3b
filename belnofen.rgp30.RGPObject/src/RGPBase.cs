using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	/// <summary>
	/// Base of every object of the project tree (project, devices, folders, screens, parts). It
	/// holds the UID, the parent and the children, the dirty flag, the property wrapper shown in
	/// the property grid, and the change notification that goes up the tree to the workspace.
	/// </summary>
	[Serializable]
	public abstract class RGPBase : IDisposable, INotifyPropertyChanged
	{
		//---------------------------------
		//
		//---------------------------------
		protected string _uid = Guid.NewGuid().ToString();
		protected RGPList _children;
		protected RGPPropertyBase _prop;

		private string _pid = "";
		private string _rid = "";
		[NonSerialized]
		private RGPBase _parent;
		private bool _dirty;
		private bool _suspendEvent;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		//---------------------------------
		//
		//---------------------------------
		public RGPBase()
		{
			_children = new RGPList(this);
		}
		//---------------------------------
		//
		//---------------------------------
		public RGPBase(RGPBase parent) : this()
		{
			_parent = parent;
		}

		//---------------------------------
		//
		//---------------------------------
		public virtual string UID
		{
			get { return _uid; }
			set { _uid = value; }
		}
		/// <summary>
		/// UID of the parent; it follows the parent while there is one (stored in RGPObjects.PID).
		/// </summary>
		public string PID
		{
			get { return _parent != null ? _parent.UID : _pid; }
			set { _pid = value ?? ""; }
		}
		//---------------------------------
		//
		//---------------------------------
		public virtual string RID
		{
			get { return _rid; }
			set { _rid = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore, Browsable(false)]
		public RGPBase Parent
		{
			get { return _parent; }
			set { _parent = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore, Browsable(false)]
		public RGPList Children
		{
			get { return _children; }
		}
		/// <summary>
		/// Setting true also marks the parents, so the project sees every change below it.
		/// </summary>
		[XmlIgnore, Browsable(false)]
		public bool Dirty
		{
			get { return _dirty; }
			set
			{
				_dirty = value;
				if (value && _parent != null)
				{
					_parent.Dirty = true;
				}
			}
		}
		//---------------------------------
		//
		//---------------------------------
		[XmlIgnore, Browsable(false)]
		public RGPPropertyBase RGPProperty
		{
			get { return _prop; }
		}
		/// <summary>
		/// The TypeNo of the object in table RGPObjects (RGPBaseTypeIDs).
		/// </summary>
		public virtual int ObjectType
		{
			get { return 0; }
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
			if (!RGPWorkspace.InhibitCheck)
			{
				Dirty = true;
			}
			if (!RGPWorkspace.SuspendPropChange && !RGPWorkspace.SuspendEvent && !_suspendEvent)
			{
				PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
				PropertyChanged?.Invoke(this, e);
				ChildPropertyChangeEscalation(this, e);
			}
			return true;
		}
		//---------------------------------
		//
		//---------------------------------
		public void SuspendEvent()
		{
			_suspendEvent = true;
		}
		//---------------------------------
		//
		//---------------------------------
		public void ResumeEvent()
		{
			_suspendEvent = false;
		}
		/// <summary>
		/// Passes a change up to the parent; the top of the tree hands it to the workspace.
		/// </summary>
		public virtual void ChildPropertyChangeEscalation(object sender, PropertyChangedEventArgs e)
		{
			if (_parent != null)
			{
				_parent.ChildPropertyChangeEscalation(sender, e);
			}
			else if (RGPWorkspace.PropertyChangedReceiver != null)
			{
				RGPWorkspace.PropertyChangedReceiver(sender, e);
			}
		}
		/// <summary>
		/// Looks a UID up among the children and, when recursive, below them.
		/// </summary>
		public RGPBase GetChildFromName(string uid, bool recursive = false)
		{
			RGPBase ret = _children.GetItem(uid);
			if (ret == null && recursive)
			{
				foreach (RGPBase child in _children.Values)
				{
					ret = child.GetChildFromName(uid, true);
					if (ret != null)
					{
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Input normalisation: null gives "", CR, LF and TAB are removed, and the rest is trimmed.
		/// </summary>
		public static string AdjustString(string s)
		{
			if (s == null)
			{
				return "";
			}
			return s.Replace("\r", "").Replace("\n", "").Replace("\t", "").Trim();
		}

		//---------------------------------
		// XML (XmlSerializer on the runtime type)
		//---------------------------------
		public string GetXml()
		{
			return RGPWorkspace.Serialize(this);
		}
		public static string GetXml<T>(T obj)
		{
			return RGPWorkspace.Serialize<T>(obj);
		}
		public static T GetObjectFromXml<T>(string xml)
		{
			return RGPWorkspace.Deserialize<T>(xml);
		}
		public static object GetRGPObjectFromXml(string xml, Type type)
		{
			return RGPWorkspace.Deserialize(xml, type);
		}
		/// <summary>
		/// The object and its children as clipboard data.
		/// </summary>
		public RGPData GetRGPData()
		{
			RGPData data = new RGPData(GetXml(), GetType().FullName);
			foreach (RGPBase child in _children.Values)
			{
				data.Append(child.GetRGPData());
			}
			return data;
		}

		//---------------------------------
		//
		//---------------------------------
		public virtual RGPCheckResult Check(RGPProject.CheckResult resultCallback)
		{
			return new RGPCheckResult { Result = true };
		}
		//---------------------------------
		//
		//---------------------------------
		public virtual string[] GetImagePath()
		{
			return new string[0];
		}
		//---------------------------------
		//
		//---------------------------------
		public virtual void Dispose()
		{
		}
	}
}
