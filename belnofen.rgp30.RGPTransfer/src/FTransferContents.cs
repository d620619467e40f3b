/*
 * A modal dialog that connects to a unit and, depending on the mode chosen at construction,
 * uploads a local project, compares it with the unit's copy, or fetches project information from
 * both sides. btnOK_Click checks the inputs, locks the controls and starts one of four workers on
 * the thread pool. Each worker fills an RGPXferErr and always hands it to ResultCalback from a
 * finally block, which marshals to the UI thread, re-enables the controls and sets DialogResult.
 * During a bulk upload the worker blocks on _wait until PutCallback reports a final state, and
 * PutCallback also carries out any abort the user asked for. The recent address list and port are
 * read from the config on open and written back on close.
 */
namespace belnofen.rgp30.RGPTransfer {
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.ComponentModel;
	using System.Drawing;
	using System.Threading;
	using RGPObject;
	using RGPObject.UI;
	using RGPUtil;
	using RGPTransfer.Properties;
	
	public class FTransferContents : Form {
		private RGPCfg _cfg;
		private DialogTypeEnum _dlgType;
		private string _pathLocal = "";
		private string _pathTmp = "";
		/// <summary>
		/// Total number of files under _pathLocal, subfolders included; used as the progress bar
		/// maximum and as the cap in Progress.
		/// </summary>
		private int _fileCount;
		/// <summary>
		/// Last value from PutCallback, written on the callback's thread and read by the worker
		/// only after _wait is released, so the worker sees the final state.
		/// </summary>
		private int _putState;
		/// <summary>
		/// Created signalled; each upload calls Reset before PutA and WaitOne after it, and
		/// PutCallback sets it on states 3, 4 and 5.
		/// </summary>
		private readonly ManualResetEvent _wait = new ManualResetEvent(true);
		/// <summary>
		/// Stored in a field so the same delegate instance is passed to every PutA call.
		/// </summary>
		private RGPXfer.CallbackFuncDelegate _callback;
		private int _modelNo;
		/// <summary>
		/// Filled by InfosAsync and read by the caller once the dialog closes with OK.
		/// </summary>
		public ProjectInformation _piLocal = new ProjectInformation();
		public ProjectInformation _piServer = new ProjectInformation();
		
		private IContainer components;
		private Label label1;
		private Label label2;
		private Button btnOK;
		private Button btnCancel;
		private ComboBox cmbIPAddr;
		private IntegerUpDown iudPort;
		private GroupBox groupBox1;
		private TextBox txtPassword;
		private TextBox txtUserID;
		private Label label5;
		private Label label6;
		private ImageList imgList;
		private StatusStrip ssMain;
		private ToolStripProgressBar prgsBar;
		private Label lblDescription;
		private Button btnAbort;
		private CheckBox chkOP;
		
		public enum DialogTypeEnum {
			Transfer = 0,
			Confirm = 1,
			Information = 2,
		}
		
		private FTransferContents() {
			InitializeComponent();
			cmbIPAddr.MaxLength = 255;
			cmbIPAddr.Text = "192.168.0.1";
			Init();
		}
		
		/// <summary>
		/// Init runs after InitializeComponent, so the saved port and credentials replace the
		/// designer defaults.
		/// </summary>
		public FTransferContents(string pathLocal, string pathTmp, DialogTypeEnum dlgType, int modelNo) {
			InitializeComponent();
			cmbIPAddr.Text = "192.168.0.1";
			Init();
			_pathLocal = pathLocal;
			_pathTmp = pathTmp;
			_dlgType = dlgType;
			_modelNo = modelNo;
			switch (_dlgType) {
				case DialogTypeEnum.Transfer:
					btnAbort.Visible = true;
					this.Text = Resources.CAP_TRANPRJ;
					this.btnOK.Text = "OK";
					lblDescription.Text = Resources.MSG_TRANPRJ;
					// This needs _pathLocal, which is assigned just above; in Transfer mode the
					// bar then advances once per file.
					_fileCount = GetFileCount(_pathLocal);
					this.prgsBar.Maximum = _fileCount;
					
					this.chkOP.Checked = this.chkOP.Visible = false;
					break;
				case DialogTypeEnum.Confirm:
					btnAbort.Visible = false;
					this.Text = Resources.CAP_COMPPRJ;
					this.btnOK.Text = Resources.CAP_COMP;
					lblDescription.Text = Resources.MSG_COMPPRJ;
					
					this.chkOP.Checked = this.chkOP.Visible = false;
					break;
				case DialogTypeEnum.Information:
					btnAbort.Visible = false;
					this.Text = Resources.CAP_INFOPRJ;
					this.btnOK.Text = Resources.CAP_INFO;
					lblDescription.Text = Resources.MSG_INFOPRJ;
					
					this.chkOP.Checked = this.chkOP.Visible = false;
					break;
			}
			_callback = new RGPXfer.CallbackFuncDelegate(PutCallback);
		}
		
		/// <summary>
		/// Set only when a comparison succeeds, to the same-or-different result text.
		/// </summary>
		public string ConfirmString {
			get;
			set;
		}
		
		private void Init() {
			_cfg = RGPWorkspace.ReadConfig();
			// The config list keeps the newest address last, so walking it backwards puts the
			// newest first in the drop-down; with [a, b, c] the items become c, b, a and the text
			// is c.
			for (int i = _cfg.RGPIPAddrs.Count - 1;i >= 0;i--) {
				cmbIPAddr.Items.Add(_cfg.RGPIPAddrs[i]);
			}
			if (_cfg.RGPIPAddrs.Count > 0) {
				cmbIPAddr.Text = _cfg.RGPIPAddrs[_cfg.RGPIPAddrs.Count - 1];
			}
			iudPort.Value = _cfg.Port;
			txtUserID.Text = RGPXfer.UserID;
			txtPassword.Text = RGPXfer.Pass;
		}
		
		/// <summary>
		/// Counts recursively; a folder that does not exist gives 0, which leaves the progress bar
		/// with a maximum of 0.
		/// </summary>
		private int GetFileCount(string pathDir) {
			int count = 0;
			DirectoryInfo d = new DirectoryInfo(pathDir);
			if (d.Exists) {
				count = d.GetFiles().Length;
				foreach (DirectoryInfo subDir in d.GetDirectories()) {
					count = count + GetFileCount(subDir.FullName);
				}
			}
			return count;
		}
		
		/// <summary>
		/// Rebuilds an empty tmpTable\Table\Images folder under the temp path and copies only the
		/// files directly in the local Table\images folder into it. It returns the tmpTable root,
		/// which TransTableAsync passes to RGPXfer.Init so the bulk upload sends just the images.
		/// </summary>
		private string CopyImage() {
			string pathDest = Path.Combine(_pathTmp, "tmpTable");
			// The old staging folder is removed first; otherwise CopyTo would throw on any file
			// name that is already there.
			if (Directory.Exists(pathDest)) {
				RGPTools.DeleteDirRecursive(pathDest);
			}
			if (!Directory.Exists(pathDest)) {
				Directory.CreateDirectory(pathDest);
			}
			string pathDest2 = Path.Combine(pathDest, "Table");
			if (!Directory.Exists(pathDest2)) {
				Directory.CreateDirectory(pathDest2);
			}
			string pathDest3 = Path.Combine(pathDest2, "Images");
			if (!Directory.Exists(pathDest3)) {
				Directory.CreateDirectory(pathDest3);
			}
			
			string src = Path.Combine(_pathLocal, "Table\\images");
			DirectoryInfo d = new DirectoryInfo(src);
			if (d.Exists) {
				foreach (FileInfo f in d.GetFiles()) {
					f.CopyTo(Path.Combine(pathDest3, f.Name));
				}
			}
			return pathDest;
		}
		
		private void btnOK_Click(object sender, EventArgs e) {
			// Clears any abort left over from an earlier run before a new operation starts.
			RGPXfer.AbortRequest = false;
			string addr = NetHelper.GetIPAddressString(cmbIPAddr.Text);
			if (addr == "") {
				MessageBox.Show(this, Resources.ERR_INVALID_IPADDR, "RGP-Designer");
				return;
			}
			if (!RGPTools.IsUidPass(txtUserID.Text) || !RGPTools.IsUidPass(txtPassword.Text)) {
				MessageBox.Show(this, Resources.ERR_INVALID_ACCCHAR, "RGP-Designer");
				return;
			}
			// The controls stay locked until ResultCalback unlocks them, so only one worker runs
			// at a time.
			RGPXfer.PrevIPAddr = cmbIPAddr.Text;
			btnOK.Enabled = false;
			btnCancel.Enabled = false;
			cmbIPAddr.Enabled = false;
			iudPort.Enabled = false;
			txtUserID.Enabled = false;
			txtPassword.Enabled = false;
			btnAbort.Enabled = true;
			this.chkOP.Enabled = false;
			
			switch (_dlgType) {
				case DialogTypeEnum.Transfer:
					if (this.chkOP.Checked) {
						System.Threading.Tasks.Task.Run(() => {TransTableAsync(addr, new TransResult(ResultCalback));});
					} else {
						System.Threading.Tasks.Task.Run(() => {TransAsync(addr, new TransResult(ResultCalback));});
					}
					break;
				case DialogTypeEnum.Confirm:
					System.Threading.Tasks.Task.Run(() => {ConfirmAsync(addr, new TransResult(ResultCalback));});
					break;
				case DialogTypeEnum.Information:
					System.Threading.Tasks.Task.Run(() => {InfosAsync(addr, new TransResult(ResultCalback));});
					break;
			}
		}
		
		/// <summary>
		/// Runs on whatever thread RGPXfer uses for callbacks. State 2 advances the bar by one,
		/// state 1 resets it, and states 3, 4 and 5 reset it and release the waiting worker.
		/// </summary>
		private void PutCallback(int val) {
			_putState = val;
			switch (val) {
				case 1:
					Progress(true);
					break;
				case 2:
					Progress(false);
					break;
				case 3:
					Progress(true);
					_wait.Set();
					break;
				case 4:
					Progress(true);
					_wait.Set();
					break;
				case 5:
					Progress(true);
					_wait.Set();
					break;
			}
			// An abort is acted on only while the upload is still running (state 1 or 2). The
			// request is cleared in every case, so it is handled at most once.
			if (RGPXfer.AbortRequest) {
				if (val == 1 || val == 2) {
					try {
						AbortPut();
					} catch (Exception) {
						_putState = 5;
						Progress(true);
						_wait.Set();
					}
				}
				RGPXfer.AbortRequest = false;
			}
		}
		
		/// <summary>
		/// May be called from any thread; Invoke re-enters on the UI thread before the bar is
		/// touched. Growth stops at _fileCount, so more callbacks than counted files cannot push
		/// Value past Maximum.
		/// </summary>
		private void Progress(bool reset) {
			if (this.InvokeRequired) {
				this.Invoke(new MethodInvoker(() => {Progress(reset);}));
				return;
			}
			if (reset) {
				prgsBar.Value = 0;
			} else {
				if (prgsBar.Value < _fileCount) {
					prgsBar.Value = prgsBar.Value + 1;
				}
			}
		}
		
		public delegate void TransResult(RGPXferErr rslt);
		/// <summary>
		/// Marshals to the UI thread with the synchronous Invoke. A non-None DialogResult closes
		/// the modal dialog, while None keeps it open with the controls enabled so the user can
		/// retry.
		/// </summary>
		private void ResultCalback(RGPXferErr rslt) {
			if (this.InvokeRequired) {
				TransResult foo = new TransResult(ResultCalback);
				this.Invoke(foo, new object[] {rslt});
				return;
			}
			// Interrupt asks the user whether to go on, and a No answer sets Cancel on the result;
			// the bar is left unchanged in this case.
			if (rslt.State == XferStateEnum.Interrupt) {
				rslt.State = XferStateEnum.None;
				if (MessageBox.Show(this, Resources.MSG_SAMEPRJ, "RGP-Designer", MessageBoxButtons.YesNo) == DialogResult.No) {
					rslt.Cancel = true;
				}
			} else if (rslt.State == XferStateEnum.Same) {
				btnOK.Enabled = true;
				btnCancel.Enabled = true;
				cmbIPAddr.Enabled = true;
				iudPort.Enabled = true;
				txtUserID.Enabled = true;
				txtPassword.Enabled = true;
				btnAbort.Enabled = false;
				this.chkOP.Enabled = true;
				if (rslt.Code == 0) {
					string msg = string.Format(Resources.MSG_SAMETGT, cmbIPAddr.Text);
					MessageBox.Show(this, msg, "RGP-Designer");
					this.ConfirmString = string.Format(Resources.MSG_RSLT_SAMETGT);
					DialogResult = DialogResult.OK;
				} else {
					MessageBox.Show(this, rslt.Message, "RGP-Designer");
					DialogResult = DialogResult.None;
				}
			} else if (rslt.State == XferStateEnum.NotSame) {
				btnOK.Enabled = true;
				btnCancel.Enabled = true;
				cmbIPAddr.Enabled = true;
				iudPort.Enabled = true;
				txtUserID.Enabled = true;
				txtPassword.Enabled = true;
				btnAbort.Enabled = false;
				this.chkOP.Enabled = true;
				if (rslt.Code == 0) {
					string msg = string.Format(Resources.MSG_NSAMETGT, cmbIPAddr.Text);
					MessageBox.Show(this, msg, "RGP-Designer");
					this.ConfirmString = string.Format(Resources.MSG_RSLT_NSAMETGT);
					DialogResult = DialogResult.OK;
				} else {
					MessageBox.Show(this, rslt.Message, "RGP-Designer");
					DialogResult = DialogResult.None;
				}
			} else if (rslt.State == XferStateEnum.Info) {
				DialogResult = DialogResult.OK;
			} else {
				btnOK.Enabled = true;
				btnCancel.Enabled = true;
				cmbIPAddr.Enabled = true;
				iudPort.Enabled = true;
				txtUserID.Enabled = true;
				txtPassword.Enabled = true;
				btnAbort.Enabled = false;
				this.chkOP.Enabled = true;
				if (rslt.Code == 0) {
					DialogResult = DialogResult.OK;
				} else {
					MessageBox.Show(this, rslt.Message, "RGP-Designer");
					DialogResult = DialogResult.None;
				}
			}
			if (rslt.State != XferStateEnum.Interrupt) {
				prgsBar.Value = 0;
			}
		}
		
		/// <summary>
		/// Each step runs only while rslt.Code is still 0, so the first failure skips the rest and
		/// the finally block reports it; exceptions are turned into codes by the catch blocks.
		/// </summary>
		private void TransAsync(string addr, TransResult resultCallback) {
			RGPXferErr rslt = new RGPXferErr();
			rslt.Code = 0;
			rslt.Message = "";
			try {
				RGPVerInfo ver = RGPVerInfo.NewValue();
				TransCommon.InitAndGetUnitVer(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text ,ref ver);
				if (ver.model != _modelNo) {
					rslt.Message = string.Format(Resources.ERR_MODELMISMUTCH, RGPWorkspace.GetModelName(ver.model), RGPWorkspace.GetModelName(_modelNo));
					rslt.Code = -1;
				}
				// An error leaves rslt.Code non-zero, which skips the later steps; the finally block
				// reports it.
				if (rslt.Code == 0 && !RGPHash.DeleteHash(_pathTmp + "\\project.hash")) {
					rslt.Message = Resources.ERR_TMPFILE;
					rslt.Code = 257;
				}
				if (rslt.Code == 0) {
					FileInfo fi = new FileInfo(_pathLocal + "\\serverprj.xml");
					try {
						if (fi.Exists) {
							fi.Delete();
						}
					} catch {
						rslt.Message = Resources.ERR_TMPFILE;
						rslt.Code = 257;
					}
				}
				// Writes the hash of the local project to the temp folder; it is uploaded last,
				// after the bulk upload has succeeded.
				if (rslt.Code == 0 && !RGPHash.CreateHash(_pathLocal, _pathTmp + "\\project.hash", false)) {
					rslt.Message = Resources.ERR_ENCPRJ;
					rslt.Code = 256;
				}
				if (rslt.Code == 0 && !RGPWorkspace.CreateLocalInformation(_pathLocal + "\\serverprj.xml")) {
					rslt.Message = Resources.ERR_CEATINFO;
					rslt.Code = 256;
				}
				if (rslt.Code == 0) {
					// The first Init points at the local project folder for the bulk upload; the
					// second, below, points at the temp folder so that only project.hash is sent
					// from there.
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathLocal, _modelNo);
					RGPXfer.Delete();
					_wait.Reset();
					_putState = 0;
					RGPXfer.PutA(null, _callback);
					_wait.WaitOne();
					// Only state 3 counts as success. States 4 and 5 raise the transfer library's
					// last error, and any other value raises a generic error.
					if (_putState != 3) {
						if (_putState == 4) {
							throw new RGPXferException(RGPXfer.GetLastError());
						} else if (_putState == 5) {
							throw new RGPXferException(RGPXfer.GetLastError());
						} else {
							throw new RGPException("Unknown");
						}
					}
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathTmp, (int) RGPWorkspace.GetContext().Project.Model);
					RGPXfer.Put("project.hash");
					System.Threading.Thread.Sleep(1000);
					RGPXfer.ApplySettings();
					// Credentials are kept for the next dialog only after the whole sequence has
					// succeeded.
					RGPXfer.UserID = txtUserID.Text;
					RGPXfer.Pass = txtPassword.Text;
				}
			} catch (RGPXferException re) {
				rslt.Code = re.Code;
				rslt.Message = re.Message;
			} catch (Exception) {
				rslt.Code = -1;
				rslt.Message = Resources.ERR_UNKNOWN;
			} finally {
				resultCallback(rslt);
			}
		}
		
		/// <summary>
		/// Table-only variant of TransAsync. It hashes with the flag set to true, deletes
		/// project.hash, table.xml and Table/ on the unit, puts table.xml, then uploads the staged
		/// images and finally the new hash. Unlike TransAsync it does not call ApplySettings.
		/// </summary>
		private void TransTableAsync(string addr, TransResult resultCallback) {
			RGPXferErr rslt = new RGPXferErr();
			rslt.Code = 0;
			rslt.Message = "";
			try {
				RGPVerInfo ver = RGPVerInfo.NewValue();
				TransCommon.InitAndGetUnitVer(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text ,ref ver);
				if (ver.model != _modelNo) {
					rslt.Message = string.Format(Resources.ERR_MODELMISMUTCH, RGPWorkspace.GetModelName(ver.model), RGPWorkspace.GetModelName(_modelNo));
					rslt.Code = -1;
				}
				if (rslt.Code == 0 && !RGPHash.DeleteHash(_pathTmp + "\\project.hash")) {
					rslt.Message = Resources.ERR_TMPFILE;
					rslt.Code = 257;
				}
				if (rslt.Code == 0 && !RGPHash.CreateHash(_pathLocal, _pathTmp + "\\project.hash", true)) {
					rslt.Message = Resources.ERR_ENCPRJ;
					rslt.Code = 256;
				}
				if (rslt.Code == 0) {
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathLocal, (int) RGPWorkspace.GetContext().Project.Model);
					RGPXfer.Delete("project.hash");
					RGPXfer.Delete("table.xml");
					RGPXfer.Delete("Table/");
					RGPXfer.Put("table.xml");
					string pathTmpTable = CopyImage();
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, pathTmpTable, (int) RGPWorkspace.GetContext().Project.Model);
					_wait.Reset();
					_putState = 0;
					RGPXfer.PutA(null, _callback);
					_wait.WaitOne();
					if (_putState != 3) {
						if (_putState == 4) {
							throw new RGPXferException(RGPXfer.GetLastError());
						} else if (_putState == 5) {
							throw new RGPXferException(RGPXfer.GetLastError());
						} else {
							throw new RGPException("Unknown");
						}
					}
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathTmp, (int) RGPWorkspace.GetContext().Project.Model);
					RGPXfer.Put("project.hash");
					System.Threading.Thread.Sleep(1000);
					RGPXfer.UserID = txtUserID.Text;
					RGPXfer.Pass = txtPassword.Text;
				}
			} catch (RGPXferException re) {
				rslt.Code = re.Code;
				rslt.Message = re.Message;
			} catch (Exception) {
				rslt.Code = -1;
				rslt.Message = Resources.ERR_UNKNOWN;
			} finally {
				resultCallback(rslt);
			}
		}
		
		/// <summary>
		/// Compares the unit's project.hash with a hash freshly computed from the local project
		/// into tmp.hash, and reports Same or NotSame in rslt.State.
		/// </summary>
		private void ConfirmAsync(string addr, TransResult resultCallback) {
			RGPXferErr rslt = new RGPXferErr();
			rslt.Code = 0;
			rslt.Message = "";
			string str1 = "";
			string str2 = "";
			try {
				// unitver
				RGPVerInfo ver = RGPVerInfo.NewValue();
				TransCommon.InitAndGetUnitVer(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text ,ref ver);
				if (ver.model != _modelNo) {
					rslt.Message = string.Format(Resources.ERR_MODELMISMUTCH, RGPWorkspace.GetModelName(ver.model), RGPWorkspace.GetModelName(_modelNo));
					rslt.Code = -1;
				}
				if (rslt.Code == 0) {
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathTmp, (int) RGPWorkspace.GetContext().Project.Model);
					bool isRemoteHashExist = false;
					try {
						// Get writes into the temp folder given to Init, replacing any earlier
						// project.hash there.
						RGPXfer.Get("project.hash");
						isRemoteHashExist = true;
					} catch (RGPXferException re) {
						// Only this one error code is taken to mean the unit has no hash; any
						// other transfer error is passed on to the outer catch.
						if (re.Code == 16973842) {
							isRemoteHashExist = false;
						} else {
							throw re;
						}
					}
					// When there is no remote hash, str1 stays empty, so the result is NotSame
					// unless the local hash text is also empty.
					if (isRemoteHashExist) {
						try {
							using (StreamReader sr = new StreamReader(_pathTmp + "\\project.hash")) {
								str1 = sr.ReadToEnd().Trim();
							}
						} catch (Exception ex) {
							throw ex;
						}
					}
					FileInfo fi = new FileInfo(_pathLocal + "\\serverprj.xml");
					try {
						if (fi.Exists) {
							fi.Delete();
						}
					} catch {
						rslt.Message = Resources.ERR_TMPFILE;
						rslt.Code = 257;
					}
				}
				if (rslt.Code == 0 && !RGPHash.DeleteHash(_pathTmp + "\\tmp.hash")) {
					rslt.Message = Resources.ERR_TMPFILE;
					rslt.Code = 257;
				}
				if (rslt.Code == 0 && !RGPHash.CreateHash(_pathLocal, _pathTmp + "\\tmp.hash", false)) {
					rslt.Message = Resources.ERR_ENCPRJ;
					rslt.Code = 256;
				}
				if (rslt.Code == 0) {
					try {
						using (StreamReader sr = new StreamReader(_pathTmp + "\\tmp.hash")) {
							str2 = sr.ReadToEnd().Trim();
						}
					} catch (Exception ex) {
						throw ex;
					}
					if (str2.Equals(str1)) {
						rslt.State = XferStateEnum.Same;
					} else {
						rslt.State = XferStateEnum.NotSame;
					}
					RGPXfer.UserID = txtUserID.Text;
					RGPXfer.Pass = txtPassword.Text;
				}
			} catch (RGPXferException re) {
				rslt.Code = re.Code;
				rslt.Message = re.Message;
			} catch (Exception) {
				rslt.Code = -1;
				rslt.Message = Resources.ERR_UNKNOWN;
			} finally {
				resultCallback(rslt);
			}
		}
		
		/// <summary>
		/// Builds localprj.xml from the local project and downloads the unit's serverprj.xml into
		/// the temp folder, then parses both into _piLocal and _piServer. The unit's own model
		/// number from ver is passed to Init.
		/// </summary>
		private void InfosAsync(string addr, TransResult resultCallback) {
			RGPXferErr rslt = new RGPXferErr();
			rslt.Code = 0;
			rslt.Message = "";
			try {
				// unitver
				RGPVerInfo ver = RGPVerInfo.NewValue();
				TransCommon.InitAndGetUnitVer(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text ,ref ver);
				if (rslt.Code == 0) {
					// Old copies are deleted first so stale information from an earlier run is
					// never parsed if creation or download fails.
					FileInfo fi = new FileInfo(_pathTmp + "\\localprj.xml");
					if (fi.Exists) {
						fi.Delete();
					}
					RGPWorkspace.CreateLocalInformation(fi.FullName);
					_piLocal = ProjectInformation.FromXml(fi.FullName);
					fi = new FileInfo(_pathTmp + "\\serverprj.xml");
					if (fi.Exists) {
						fi.Delete();
					}
				}
				if (rslt.Code == 0) {
					RGPXfer.Init(addr, (ushort) iudPort.Value, txtUserID.Text, txtPassword.Text, _pathTmp, ver.model);
					RGPXfer.Get("serverprj.xml");
					_piServer = ProjectInformation.FromXml(_pathTmp + "\\serverprj.xml");
					RGPXfer.UserID = txtUserID.Text;
					RGPXfer.Pass = txtPassword.Text;
					rslt.State = XferStateEnum.Info;
				}
			} catch (RGPXferException re) {
				rslt.Code = re.Code;
				rslt.Message = re.Message;
			} catch (Exception) {
				rslt.Code = -1;
				rslt.Message = Resources.ERR_UNKNOWN;
			} finally {
				resultCallback(rslt);
			}
		}
		
		/// <summary>
		/// Rethrows every failure so that PutCallback can force state 5 and release the waiting
		/// worker.
		/// </summary>
		private void AbortPut() {
			RGPXferErr rslt = new RGPXferErr();
			rslt.Code = 0;
			rslt.Message = "";
			try {
				RGPXfer.Abort();
			} catch (RGPXferException re) {
				rslt.Code = re.Code;
				rslt.Message = re.Message;
				throw;
			} catch (Exception) {
				rslt.Code = -1;
				rslt.Message = Resources.ERR_UNKNOWN;
				throw;
			}
		}
		
		private void tmr_Tick(object sender, EventArgs e) {
		}
		
		/// <summary>
		/// Keeps up to 8 recent addresses with the newest last: the current text is removed if
		/// present and appended again, and the oldest is dropped past 8. For example, [a, b, c]
		/// closed on b becomes [a, c, b]. This runs on every close, Cancel included.
		/// </summary>
		private void FTransferContents_FormClosing(object sender, FormClosingEventArgs e) {
			if (_cfg.RGPIPAddrs.Contains(cmbIPAddr.Text)) {
				_cfg.RGPIPAddrs.Remove(cmbIPAddr.Text);
			}
			_cfg.RGPIPAddrs.Add(cmbIPAddr.Text);
			if (_cfg.RGPIPAddrs.Count > 8) {
				_cfg.RGPIPAddrs.RemoveAt(0);
			}
			_cfg.Port = (int) iudPort.Value;
			RGPWorkspace.WriteConfig(_cfg);
		}
		
		private void btnAbort_Click(object sender, EventArgs e) {
			RGPXfer.AbortRequest = true;
		}
		
		/// <summary>
		/// If the user clears the number box, its text is put back from the current Value when
		/// focus leaves.
		/// </summary>
		private void iud_Leave(object sender, EventArgs e) {
			if (sender is NumericUpDown) {
				NumericUpDown tgt = sender as NumericUpDown;
				if (tgt.Text.Length == 0) {
					tgt.Text = tgt.Value.ToString();
				}
			}
		}
		
		private void FTransferContents_Load(object sender, EventArgs e) {
		}
		
		/// <summary>
		/// The wait handle is disposed along with the designer components, and any error from
		/// disposing it is ignored.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
				if (_wait != null) {
					try {
						_wait.Dispose();
					} catch {
					}
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Designer layout; the port defaults to 30559 within 0 to 65535, but Init later replaces
		/// it with the saved port.
		/// </summary>
		private void InitializeComponent() {
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FTransferContents));
			this.label1 = new Label();
			this.label2 = new Label();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.cmbIPAddr = new ComboBox();
			this.groupBox1 = new GroupBox();
			this.txtPassword = new TextBox();
			this.txtUserID = new TextBox();
			this.label5 = new Label();
			this.label6 = new Label();
			this.imgList = new ImageList(this.components);
			this.ssMain = new StatusStrip();
			this.prgsBar = new ToolStripProgressBar();
			this.lblDescription = new Label();
			this.btnAbort = new Button();
			this.chkOP = new CheckBox();
			this.iudPort = new IntegerUpDown();
			this.groupBox1.SuspendLayout();
			this.ssMain.SuspendLayout();
			((ISupportInitialize) this.iudPort).BeginInit();
			this.SuspendLayout();
			
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			
			resources.ApplyResources(this.cmbIPAddr, "cmbIPAddr");
			this.cmbIPAddr.FormattingEnabled = true;
			this.cmbIPAddr.Name = "cmbIPAddr";
			
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.txtPassword);
			this.groupBox1.Controls.Add(this.txtUserID);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			
			resources.ApplyResources(this.txtPassword, "txtPassword");
			this.txtPassword.Name = "txtPassword";
			
			resources.ApplyResources(this.txtUserID, "txtUserID");
			this.txtUserID.Name = "txtUserID";
			
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			
			this.imgList.ImageStream = (ImageListStreamer) resources.GetObject("imgList.ImageStream");
			this.imgList.TransparentColor = Color.Transparent;
			this.imgList.Images.SetKeyName(0, "0.png");
			this.imgList.Images.SetKeyName(1, "1.png");
			this.imgList.Images.SetKeyName(2, "2.png");
			this.imgList.Images.SetKeyName(3, "3.png");
			this.imgList.Images.SetKeyName(4, "4.png");
			this.imgList.Images.SetKeyName(5, "5.png");
			
			resources.ApplyResources(this.ssMain, "ssMain");
			this.ssMain.ImageScalingSize = new Size(20, 20);
			this.ssMain.Items.AddRange(new ToolStripItem[] {this.prgsBar});
			this.ssMain.Name = "ssMain";
			this.ssMain.SizingGrip = false;
			
			resources.ApplyResources(this.prgsBar, "prgsBar");
			this.prgsBar.Name = "prgsBar";
			
			resources.ApplyResources(this.lblDescription, "lblDescription");
			this.lblDescription.BackColor = Color.White;
			this.lblDescription.Name = "lblDescription";
			
			resources.ApplyResources(this.btnAbort, "btnAbort");
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new EventHandler(this.btnAbort_Click);
			
			resources.ApplyResources(this.chkOP, "chkOP");
			this.chkOP.Name = "chkOP";
			this.chkOP.UseVisualStyleBackColor = true;
			
			resources.ApplyResources(this.iudPort, "iudPort");
			this.iudPort.Maximum = 65535;
			this.iudPort.Minimum = 0;
			this.iudPort.Name = "iudPort";
			this.iudPort.Value = 30559;
			this.iudPort.Leave += new EventHandler(this.iud_Leave);
			
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ControlBox = false;
			this.Controls.Add(this.chkOP);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.ssMain);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.iudPort);
			this.Controls.Add(this.cmbIPAddr);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FTransferContents";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new FormClosingEventHandler(this.FTransferContents_FormClosing);
			this.Load += new EventHandler(this.FTransferContents_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ssMain.ResumeLayout(false);
			this.ssMain.PerformLayout();
			((ISupportInitialize) this.iudPort).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
