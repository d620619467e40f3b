/*
 * Holds a project's top-level settings and its two child containers, devices and applications, and
 * checks every device address the project uses. RGPProject keeps the values and normalizes or
 * rejects input in its setters. RGPProjectProperty forwards each value to its owner project so a
 * property grid can show it with categories and resource-keyed labels, and its Model setter adds
 * confirmation prompts before the change reaches the project. CheckProject walks the project, then
 * each folder, screen and part. It checks read addresses as input and write addresses as output,
 * reports each failure through a callback and ends with a summary result.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.ComponentModel;
using System.Xml.Serialization;
using System.IO;

using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.SlaveDriver.ScanList;
using belnofen.rgp30.RGPUtil;

using Properties = belnofen.rgp30.RGPObject.Properties;

namespace belnofen.rgp30.RGPObject
{
	#region RGPProject
	/// <summary>
	/// Root of the object tree. The constructors taking a workspace register two children, devices
	/// first and applications second, and the Devices and Applications getters read them back by
	/// position. The parameterless constructor does none of this setup itself: it adds no children,
	/// creates no property wrapper and leaves both special addresses null.
	/// </summary>
	[Serializable]
	public sealed class RGPProject : RGPBase
	{
		#region private members

		private DateTime _createTime = DateTime.Now;
		private DateTime _lastUpdate = DateTime.Now;
		private String _comment = "";
		private String _name = "";
		private ProjectLangEnum _projectLang = ProjectLangEnum.ja;

		private ModelEnum _model;
		private Boolean _enableAutoShutdown;
		/// <summary>
		/// The shutdown address keeps Device.Purpose 1 and the reboot address keeps 2; the
		/// constructors and the property setters both stamp these values.
		/// </summary>
		private DevAddress _autoShutdownAddress;
		private Boolean _enableAutoReboot;
		private DevAddress _autoRebootAddress;
		/// <summary>
		/// The default of 10 lies inside the 0 to 1000 range that the IntervalDevice setter
		/// accepts.
		/// </summary>
		private int _intervalDevice =10;

		#endregion

		/// <summary>
		/// Generic constructor
		/// </summary>
		public RGPProject()
		{

		}

		/// <summary>
		/// Constructor as a new parent object
		/// </summary>
		/// <param name="ws">Parent Workspace</param>
		public RGPProject(RGPWorkspace ws) : base(null)
		{
			// Builds the grid wrapper, then default addresses with I16 access, giving Purpose 1 to
			// the shutdown address and Purpose 2 to the reboot address.
			_prop = new RGPProjectProperty(this);
			_autoShutdownAddress = new DevAddress();
			_autoShutdownAddress.AccessType = AccessType.I16;
			_autoShutdownAddress.Device.Purpose = 1;

			_autoRebootAddress = new DevAddress();
			_autoRebootAddress.AccessType = AccessType.I16;
			_autoRebootAddress.Device.Purpose = 2;

			// Add order matters: Devices reads _children.Values[0] and Applications reads
			// Values[1].
			RGPDevices devices = new RGPDevices(this);
			_children.Add(devices.UID, devices);

			RGPApplications applications = new RGPApplications(this);
			_children.Add(applications.UID, applications);
		}

		/// <summary>
		/// Create a clone object
		/// </summary>
		/// <param name="ws">Parent workspace</param>
		/// <param name="tmp">The object from which copy data</param>
		public RGPProject(RGPWorkspace ws, RGPProject tmp) : base(null)
		{
			// Copies settings field by field. When an address in tmp is null, it is replaced by
			// the same I16 default that the other constructor builds.
			_prop = new RGPProjectProperty(this);
			UID = tmp.UID;
			this.Name = tmp.Name;
			this.CreateTime = tmp.CreateTime;
			this.LastUpdate = tmp.LastUpdate;
			this.Comment = tmp.Comment;
			_projectLang = tmp._projectLang;

			_model = tmp._model;
			_enableAutoShutdown = tmp._enableAutoShutdown;

			if (tmp._autoShutdownAddress == null)
			{
				_autoShutdownAddress = new DevAddress();
				_autoShutdownAddress.AccessType = AccessType.I16;
				_autoShutdownAddress.Device.Purpose = 1;
			}
			else
			{
				_autoShutdownAddress = tmp._autoShutdownAddress;
			}

			_enableAutoReboot = tmp._enableAutoReboot;
			if (tmp._autoRebootAddress == null)
			{
				_autoRebootAddress = new DevAddress();
				_autoRebootAddress.AccessType = AccessType.I16;
				_autoRebootAddress.Device.Purpose = 2;
			}
			else
			{
				_autoRebootAddress = tmp._autoRebootAddress;
			}

			_intervalDevice = tmp._intervalDevice;

			// Children are not taken from tmp. Fresh Devices and Applications objects are created
			// with this project as parent, in the order the positional getters expect.
			RGPDevices devices = new RGPDevices(this);
			_children.Add(devices.UID, devices);

			RGPApplications applications = new RGPApplications(this);
			_children.Add(applications.UID, applications);
		}

		/// <summary>
		/// Unique ID
		/// </summary>
		override public String UID
		{
			// Every project returns the same fixed identifier. The setter discards whatever is
			// assigned, so the assignment in the copy constructor leaves the identifier unchanged.
			get
			{
				return "080DD087-6708-4542-8585-3EC81442FC04";
			}
			set
			{
			}
		}

		/// <summary>
		/// Devices object
		/// </summary>
		[XmlIgnore]
		public RGPDevices Devices
		{
			get
			{
				// Positional cast: this fails if another child type occupies slot 0 or if no
				// children were added, as after the parameterless constructor.
				return (RGPDevices)_children.Values[0];
			}
		}

		/// <summary>
		/// Applications object
		/// </summary>
		[XmlIgnore]
		public RGPApplications Applications
		{
			get
			{
				return (RGPApplications)_children.Values[1];
			}
		}

		/// <summary>
		/// <see cref="RGPBase.ObjectType"/> 
		/// </summary>
		[XmlIgnore]
		override public int ObjectType
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// path of this file
		/// </summary>
		[XmlIgnore]
		public string path { get; set; }

		/// <summary>
		/// Name property accesser
		/// </summary>
		public String Name
		{
			get
			{
				return _name;
			}
			set
			{
				// With checks enabled, the text is adjusted and then validated. An unsupported
				// string shows an error box and reverts to the current name, so SetProperty stores
				// the old value again. With RGPWorkspace.InhibitCheck set, the text skips this
				// step.
				if (RGPWorkspace.InhibitCheck == false)
				{
					value = AdjustString(value);
					if (RGPTools.IsGeneralStr(value) == false)
					{
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						value = _name;
					}
				}
				// RTrim with 80 runs on both paths, including when checks are inhibited.
				RGPTools.RTrim(80, ref value);
				SetProperty(ref _name, value, "Name");
			}
		}

		/// <summary>
		/// CreateTime property accesser
		/// </summary>
		public DateTime CreateTime
		{
			get
			{
				return _createTime;
			}
			set
			{
                // Unlike the other setters, this one writes the field directly instead of going
                // through SetProperty.
                _createTime = value;
			}
		}

		/// <summary>
		/// LastUpdate property accesser
		/// </summary>
		public DateTime LastUpdate
		{
			get
			{
				return _lastUpdate;
			}
			set
			{
				SetProperty(ref _lastUpdate, value, "LastUpdate");
			}
		}

		/// <summary>
		/// Comment property accesser
		/// </summary>
		public String Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				if (RGPWorkspace.InhibitCheck == false)
				{
					value = AdjustString(value);
					if (RGPTools.IsGeneralStr(value) == false)
					{
						DProperty.ShowErrorBox(null, Properties.Resources.ERR_NOTSUPPORT_STR);
						value = _comment;
					}
				}
				// Same validation as Name, but the bound passed to RTrim is 255.
				RGPTools.RTrim(255, ref value);
				SetProperty(ref _comment, value, "Comment");
			}
		}

		public ProjectLangEnum ProjectLang
		{
			get
			{
				return _projectLang;
			}
			set
			{
				// none is never stored; it is mapped to ja, so setting none always stores ja.
				if (value == ProjectLangEnum.none)
				{
					value = ProjectLangEnum.ja;
				}

				SetProperty(ref _projectLang, value, "ProjectLang");
			}
		}

		#region for RGP80

		/// <summary>
		/// Model property accesser
		/// </summary>
		public ModelEnum Model
		{
			get 
			{ 
				return _model; 
			}
			set 
			{
				SetProperty(ref _model, value, "Model");
			}
		}

		/// <summary>
		/// EnableAutoShutdown property accesser
		/// </summary>
		public Boolean EnableAutoShutdown
		{
			get
			{
				return _enableAutoShutdown;
			}
			set
			{
				SetProperty(ref _enableAutoShutdown, value, "EnableAutoShutdown");
			}
		}

		/// <summary>
		/// AutoShutdownAddress property accesser
		/// </summary>
		public DevAddress AutoShutdownAddress
		{
			get
			{
				return _autoShutdownAddress;
			}
			set
			{
				// Stamps Purpose 1 on the incoming address before storing it, so an address built
				// elsewhere is still marked for shutdown. The value must be non-null because
				// Device is read first.
				value.Device.Purpose = 1;
				SetProperty(ref _autoShutdownAddress, value, "AutoShutdownAddress");
			}
		}

		/// <summary>
		/// EnableAutoReboot property accesser
		/// </summary>
		public Boolean EnableAutoReboot
		{
			get
			{
				return _enableAutoReboot;
			}
			set
			{
				SetProperty(ref _enableAutoReboot, value, "EnableAutoReboot");
			}
		}

		/// <summary>
		/// AutoRebootAddress property accesser
		/// </summary>
		public DevAddress AutoRebootAddress
		{
			get
			{
				return _autoRebootAddress;
			}
			set
			{
				// Same as AutoShutdownAddress, but stamps Purpose 2.
				value.Device.Purpose = 2;
				SetProperty(ref _autoRebootAddress, value, "AutoRebootAddress");
			}
		}

		/// <summary>
		/// IntervalDevice property accesser
		/// </summary>
		public int IntervalDevice
		{
			get
			{
				return _intervalDevice;
			}
			set
			{
				// Accepts 0 to 1000 inclusive, and anything outside keeps the current value. For
				// example, setting 1500 when the value is 10 stores 10 again.
				if (value < 0 || value > 1000)
				{
					value = _intervalDevice;
				}
				SetProperty(ref _intervalDevice, value, "IntervalDevice");
			}
		}
		#endregion

		/// <summary>
		/// Return the reference addresses which destined to check.
		/// </summary>
		/// <returns>The reference addresses</returns>
		public DevAddress[] GetReadAddresses()
		{
			// The shutdown address comes first, then the reboot address. With both disabled, the
			// result is an empty array, not null, and disabled addresses are left out even when
			// they exist.
			List<DevAddress> readList = new List<DevAddress>();
			if (this.EnableAutoShutdown)
			{
				readList.Add(this.AutoShutdownAddress);
			}
			if (_enableAutoReboot)
			{
				readList.Add(this.AutoRebootAddress);
			}

			return readList.ToArray();
		}

		/// <summary>
		/// Removes any properties which is no longer in RGP8.
		/// </summary>
		public void RemoveRGP6Prop()
		{
			// Each folder's HTTPProto is forced back to HTTP, and each screen in that folder then
			// removes its own properties.
			foreach(RGPFolder folder in this.Applications.Folders)
			{
				folder.HTTPProto = HTTPProtoEnum.HTTP;
				foreach (RGPScreen screen in folder.Screens.Children.Values)
				{
					screen.RemoveRGP6Prop();
				}
			}
		}

		/// <summary>
		/// reason is the outcome, and UID names the project, folder, screen or part that failed, or
		/// is empty for the final summary. In this file's calls, e is set only with
		/// InvalidExpression.
		/// </summary>
		public delegate void CheckResult(ReasonEnum reason, String UID, Exception e);

		/// <summary>
		/// Checks the device addresses of the project on a background task.
		/// </summary>
		/// <param name="resultCallback">Check Result.</param>
		public void CheckProject(CheckResult resultCallback)
		{
			// Fire-and-forget: the method returns at once and the callback runs on a thread-pool
			// thread, so a UI handler has to marshal back to its own thread. The Task is not kept,
			// so an exception escaping the check is not observed here.
			Task.Run(() => CheckProjectAsync(resultCallback));
		}

		private void CheckProjectAsync(CheckResult resultCallback)
		{
			// result collects failures. It starts false, becomes true on the first error, and
			// stays true because every update uses |=.
			const bool NG = true;
			// Expression.ResetCntObj runs once, before any RecalcAddress call in this pass.
			Expression.ResetCntObj();
			bool result = false;

			// Auto shutdown
			if (this._enableAutoShutdown)
			{
				// Project-level addresses are checked only when enabled, as input, against the
				// driver chosen by the address's ConnectDeviceNo. Each address is recalculated
				// before its Device is checked, and a failure is reported with the project's UID.
				DevAddress tmp = this._autoShutdownAddress;
				tmp.RecalcAddress();
				if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(tmp.ConnectDeviceNo), Mode.Input, tmp.Device) == false)
				{
					result |= NG;
					if (resultCallback != null)
					{
						resultCallback(ReasonEnum.InvalidDriverParam, this.UID, null);
					}
				}
			}

			// Auto reboot
			if (this._enableAutoReboot)
			{
				DevAddress tmp = this._autoRebootAddress;
				tmp.RecalcAddress();
				if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(tmp.ConnectDeviceNo), Mode.Input, tmp.Device) == false)
				{
					result |= NG;
					if (resultCallback != null)
					{
						resultCallback(ReasonEnum.InvalidDriverParam, this.UID, null);
					}
				}
			}

			foreach (RGPFolder folder in this.Applications.Folders)
			{
				// The folder's own check can report details through the same callback. A false
				// Result marks the run as failed without stopping the walk.
				result |= !folder.Check(resultCallback).Result;

				// Read addresses are split by DevicesSplitter.Split, and each piece is checked as
				// input. An exception from recalculation or splitting is reported as
				// InvalidExpression against the folder, and the loop moves on to the next address.
				foreach (DevAddress address in folder.GetReadAddresses())
				{
					try
					{
						address.RecalcAddress();
						foreach (DevAddress curAddress in DevicesSplitter.Split(address))
						{
							curAddress.RecalcAddress();

							if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(curAddress.ConnectDeviceNo), Mode.Input, curAddress.Device) == false)
							{
								result |= NG;
								if (resultCallback != null)
								{
									resultCallback(ReasonEnum.InvalidDriverParam, folder.UID, null);
								}
							}
						}
					}
					catch(Exception e)
					{
						result |= NG;
						if (resultCallback != null)
						{
							resultCallback(ReasonEnum.InvalidExpression, folder.UID, e);
						}
					}
				}

				// Write addresses are checked whole, without splitting, in Mode.Output.
				foreach (DevAddress address in folder.GetWriteAddresses())
				{
					address.RecalcAddress();
					if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode (address.ConnectDeviceNo), Mode.Output, address.Device) == false)
					{
						result |= NG;
						if (resultCallback != null)
						{
							resultCallback(ReasonEnum.InvalidDriverParam, folder.UID, null);
						}
					}
				}

				// Each screen repeats the folder pattern: its own Check, then split read addresses
				// as input and whole write addresses as output, all reported with the screen's
				// UID.
				foreach (RGPScreen screen in folder.Screens.Children.Values)
				{
					RGPCheckResult r = screen.Check(resultCallback);
					result |= !r.Result;

					//ここから各パーツのチェック
					foreach (DevAddress address in screen.GetReadAddresses())
					{
						try
						{
							address.RecalcAddress();
							foreach (DevAddress curAddress in DevicesSplitter.Split(address))
							{
								curAddress.RecalcAddress();

								if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(curAddress.ConnectDeviceNo), Mode.Input, curAddress.Device) == false)
								{
									result |= NG;
									if (resultCallback != null)
									{
										resultCallback(ReasonEnum.InvalidDriverParam, screen.UID, null);
									}
								}
							}
						}
						catch (Exception e)
						{
							result |= NG;
							if (resultCallback != null)
							{
								resultCallback(ReasonEnum.InvalidExpression, screen.UID, e);
							}
						}
					}
					foreach (DevAddress address in screen.GetWriteAddresses())
					{
						address.RecalcAddress();
						if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(address.ConnectDeviceNo), Mode.Output, address.Device) == false)
						{
							result |= NG;
							if (resultCallback != null)
							{
								resultCallback(ReasonEnum.InvalidDriverParam, screen.UID, null);
							}
						}
					}
					// Each part from GetPartsList(false) has its read and write addresses checked
					// as the screen's are. Its interlock address, if any, is then checked as
					// input, and the part's own Check runs last.
					foreach (RGPParts part in screen.GetPartsList(false))
					{
						foreach (DevAddress address in part.GetReadAddresses())
						{
							try
							{
								address.RecalcAddress();
								foreach (DevAddress curAddress in DevicesSplitter.Split(address))
								{
									curAddress.RecalcAddress();

									if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(curAddress.ConnectDeviceNo), Mode.Input, curAddress.Device) == false)
									{
										result |= NG;
										if (resultCallback != null)
										{
											resultCallback(ReasonEnum.InvalidDriverParam, part.UID, null);
										}
									}
								}
							}
							catch (Exception e)
							{
								result |= NG;
								if (resultCallback != null)
								{
									resultCallback(ReasonEnum.InvalidExpression, part.UID, e);
								}
							}
						}
						foreach (DevAddress address in part.GetWriteAddresses())
						{
							address.RecalcAddress();
							if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(address.ConnectDeviceNo), Mode.Output, address.Device) == false)
							{
								result |= NG;
								if (resultCallback != null)
								{
									resultCallback(ReasonEnum.InvalidDriverParam, part.UID, null);
								}
							}
						}

						// A null interlock is skipped.
						DevAddress il = part.GetInterlockAddresse();
						if(il != null)
						{
							il.RecalcAddress();
							if (DriverInfo.CheckDevice(RGPWorkspace.GetDriverCode(il.ConnectDeviceNo), Mode.Input, il.Device) == false)
							{
								result |= NG;
								if (resultCallback != null)
								{
									resultCallback(ReasonEnum.InvalidDriverParam, part.UID, null);
								}
							}
						}

						RGPCheckResult r2 = part.Check(resultCallback);
						result |= !r2.Result;
					}

				}
			}

			// After the whole walk, a single summary follows: HasError if any step failed,
			// otherwise Success, both with an empty UID. For example, one bad part write address
			// produces that part's InvalidDriverParam report, followed by HasError.
			if (result)
			{
				if (resultCallback != null)
					resultCallback(ReasonEnum.HasError, "", null);
			}
			else
			{
				if (resultCallback != null)
					resultCallback(ReasonEnum.Success, "", null);
			}

			return;
		}
		/// <summary>
		/// Raised for property changes escalated from children; subscribers get the original
		/// sender, not this project.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler AllPropertyChanged;

		public override void ChildPropertyChangeEscalation(Object sender, PropertyChangedEventArgs e)
		{
			// The null check skips the call when nobody has subscribed.
			if (AllPropertyChanged != null)
			{
				this.AllPropertyChanged(sender, e);
			}
		}

		public override String ToString()
		{
			// An unsaved project has no path and shows a resource text. Otherwise the file name
			// with its extension is shown, so a path ending in projects/line1.rgp gives line1.rgp.
			if (path == null)
			{
				return Properties.Resources.TXT_NEW_PROJECT;
			}
			else
			{
				FileInfo info = new FileInfo(path);
				return info.Name;
			}
		}
	}
	#endregion

	#region RGPProjectProperty
	/// <summary>
	/// Grid-facing view of an RGPProject. Each property forwards to the owner's property, so the
	/// owner's validation still applies, and the attributes supply category and resource-keyed
	/// label and description. The owner must be an RGPProject, because every accessor casts _owner
	/// to it.
	/// </summary>
	[TypeConverter(typeof(PropAttrProjectConverter))]
	public class RGPProjectProperty : RGPPropertyBase
	{
		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"><see cref="RGPPropertyBase.RGPPropertyBase"/></param>
		public RGPProjectProperty(RGPProject owner)
			: base(owner)
		{
		}
		#endregion

		#region Properties
		//## Property

		/// <summary>
		/// CreateTime property
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		[RGPCategory("Common")]
		[FromResource("PROP_CREATETIME", "DESC_CREATETIME", 0, 0)]
		public DateTime CreateTime
		{
			get
			{
				return ((RGPProject)_owner).CreateTime;
			}
			// ReadOnly affects editing in the grid only; code can still set the value here, and it
			// reaches the owner's setter.
			set
			{
				((RGPProject)_owner).CreateTime = value;
			}
		}

		/// <summary>
		/// LastUpdate property
		/// </summary>
		[System.ComponentModel.ReadOnly(true)]
		[RGPCategory("Common")]
		[FromResource("PROP_LASTUPDATE", "DESC_LASTUPDATE", 0, 0)]
		public DateTime LastUpdate
		{
			get
			{
				return ((RGPProject)_owner).LastUpdate;
			}
			set
			{
				((RGPProject)_owner).LastUpdate = value;
			}
		}

		/// <summary>
		/// Comment property
		/// </summary>
		[RGPCategory("Common")]
		[FromResource("PROP_COMMENT", "DESC_COMMENT", 0, 0)]
		public String Comment
		{
			get
			{
				return ((RGPProject)_owner).Comment;
			}
			set
			{
				((RGPProject)_owner).Comment = value;
			}
		}

		/// <summary>
		/// Name property
		/// </summary>
		[RGPCategory("Common")]
		[FromResource("PROP_PRJID", "DESC_PRJID", 0, 0)]
		public String Name
		{
			get
			{
				return ((RGPProject)_owner).Name;
			}
			set
			{
				((RGPProject)_owner).Name = value;
			}
		}

		/// <summary>
		/// ProjectLang property
		/// </summary>
		[RGPCategory("Common")]
		[FromResource("PROP_PRJLANG", "DESC_PRJLANG", 0, 0)]
		[Hidden("ProjectLang")]
		[TypeConverter(typeof(ListContentLangConverter))]
		public ProjectLangEnum ProjectLang
		{
			get
			{
				return ((RGPProject)_owner).ProjectLang;
			}
			// The owner turns none into ja, so reading back after setting none gives ja.
			set
			{
				((RGPProject)_owner).ProjectLang = value;
			}
		}

		#region RGP80世代項目

		/// <summary>
		/// Model property
		/// </summary>
		[RGPCategory("Common")]
		[FromResource("PROP_MODEL", "DESC_MODEL", 0, 0)]
		[TypeConverter(typeof(ListModelConverter))]
		public ModelEnum Model
		{
			get
			{
				return ((RGPProject)_owner).Model;
			}
			set
			{
				// Prompts appear only while checks are enabled. With InhibitCheck set, the model
				// is stored directly and no RGP6 properties are removed.
				if (RGPWorkspace.InhibitCheck == false)
				{
					// ModelがRGP6_N以下で、新しい値がRGP80_N2以上なら確認
					if( (this.Model == ModelEnum.RGP30_N || this.Model == ModelEnum.RGP6_N) && ((value == ModelEnum.RGP30_N2 || value == ModelEnum.RGP6_N2)) )
					{
						// キャンセルされたら、値を抜ける
						if (System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_MODEL_UPGRADE, "RGP-Designer", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
						{
							// Cancel leaves the model unchanged and also skips the removal below.
							return;
						}
					}

					// ModelがRGP6_Nから非RGP6モデルへの変更なら確認
					if (this.Model == ModelEnum.RGP6_N && value == ModelEnum.RGP30_N)
					{
						// キャンセルされたら、値を抜ける
						if (System.Windows.Forms.MessageBox.Show(Properties.Resources.MSG_CHG_MODEL, "RGP-Designer", System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
						{
							return;
						}
					}

					// Switching to RGP30_N strips RGP6 properties before the model changes, even
					// when the model already is RGP30_N. For example, going from RGP6_N to RGP30_N
					// skips the first prompt and shows the second; on OK, the properties are
					// removed and RGP30_N is stored. Going from RGP30_N to RGP6_N2 shows only the
					// first prompt.
					if (value == ModelEnum.RGP30_N)
					{
						((RGPProject)_owner).RemoveRGP6Prop();
					}
				}
				((RGPProject)_owner).Model = value;
			}
		}

		/// <summary>
		/// EnableAutoShutdown property
		/// </summary>
		[RGPCategory("Behavior")]
		[FromResource("PROP_AUTOSHUTDOWN", "DESC_AUTOSHUTDOWN", 1, 0)]
		[Hidden("EnableAutoShutdown")]
		public Boolean EnableAutoShutdown
		{
			get
			{
				return ((RGPProject)_owner).EnableAutoShutdown;
			}
			set
			{
				((RGPProject)_owner).EnableAutoShutdown = value;
			}
		}

		/// <summary>
		/// AutoShutdownAddress property
		/// </summary>
		[RGPCategory("Behavior")]
		[FromResource("PROP_AUTOSHUTDOWNADDR", "DESC_AUTOSHUTDOWNADDR", 2, 1)]
		[Hidden("AutoShutdownAddress")]
		[IgnoreExpression]
		[IgnoreSystem]
		public DevAddress AutoShutdownAddress
		{
			get
			{
				return ((RGPProject)_owner).AutoShutdownAddress;
			}
			// Goes through the owner's setter, where the assigned address is given Purpose 1.
			set
			{
				((RGPProject)_owner).AutoShutdownAddress = value;
			}
		}

		/// <summary>
		/// EnableAutoReboot property
		/// </summary>
		[RGPCategory("Behavior")]
		[FromResource("PROP_AUTOREBOOT", "DESC_AUTOREBOOT", 3, 0)]
		[Hidden("EnableAutoReboot")]
		public Boolean EnableAutoReboot
		{
			get
			{
				return ((RGPProject)_owner).EnableAutoReboot;
			}
			set
			{
				((RGPProject)_owner).EnableAutoReboot = value;
			}
		}

		/// <summary>
		/// AutoRebootAddress property
		/// </summary>
		[RGPCategory("Behavior")]
		[FromResource("PROP_AUTOREBOOTADDR", "DESC_AUTOREBOOTADDR", 4, 1)]
		[Hidden("AutoRebootAddress")]
		[IgnoreExpression]
		[IgnoreSystem]
		public DevAddress AutoRebootAddress
		{
			get
			{
				return ((RGPProject)_owner).AutoRebootAddress;
			}
			// Goes through the owner's setter, where the assigned address is given Purpose 2.
			set
			{
				((RGPProject)_owner).AutoRebootAddress = value;
			}
		}
		/// <summary>
		/// IntervalDevice property
		/// </summary>
		[RGPCategory("Behavior")]
		[FromResource("PROP_INTERVALDEVICE", "DESC_INTERVALDEVICE", 5, 0)]
		[Hidden("IntervalDevice")]
		public int IntervalDevice
		{
			get
			{
				return ((RGPProject)_owner).IntervalDevice;
			}
			// The owner rejects values outside 0 to 1000 and keeps its current value, so reading
			// back returns the old number.
			set
			{
				((RGPProject)_owner).IntervalDevice = value;
			}
		}
		#endregion

		#endregion
	}
	#endregion

}
