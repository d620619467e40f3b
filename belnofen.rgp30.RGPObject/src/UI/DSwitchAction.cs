/*
 * Edits the ordered list of switch actions for a lamp-switch part in a modal dialog. The
 * constructor copies the part through XML into a new RGPLampSwitch and builds _action over that
 * copy, so edits here never touch the rgpParts object passed in. It then fills the type list and
 * _actionList according to the kind of screen the part sits on. Load fills the list view and
 * selects a row; add, delete, up and down change _action and then call RefreshItem. Selecting a
 * row shows its action in the property grid, and the edited list is exposed through SwitchActions.
 */
namespace belnofen.rgp30.RGPObject.UI
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using belnofen.rgp30.RGPObject;
	using belnofen.rgp30.RGPObject.Properties;
	using belnofen.rgp30.RGPUtil;
	using belnofen.rgp30.SlaveDriver.Common;

	public class DSwitchAction : Form
	{
		/// <summary>
		/// Pairs an action type with a dialog flag, because FrameOpenAction is offered twice, once
		/// for sub-screens and once for dialogs, and only the flag tells the two entries apart.
		/// </summary>
		public struct ActionTypeStruct
		{
			public SwitchActionType ActionType;
			public bool IsDialog;

			public ActionTypeStruct(SwitchActionType ActionType, bool IsDialog)
			{
				this.ActionType = ActionType;
				this.IsDialog = IsDialog;
			}
		}

		/// <summary>
		/// The actions being edited, built over the copied part; after RefreshItem each list view
		/// row index equals the index of its action here.
		/// </summary>
		private SupList<SwitchAction> _action;
		/// <summary>
		/// Row to select on Load; -1 means the caller gave none.
		/// </summary>
		private int _selectIdx = -1;
		/// <summary>
		/// Maps a type-list row to its action type; keys are numbered in the same order the rows
		/// are added, so lstSwitchActionType.SelectedIndex can be used directly as the key.
		/// </summary>
		private SortedList<int, ActionTypeStruct> _actionList = new SortedList<int, ActionTypeStruct>();
		/// <summary>
		/// Holds the XML copy made in the constructor, not the object the caller passed.
		/// </summary>
		public RGPParts _rgpParts;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Button btnCancel;

		private System.Windows.Forms.Button btnOK;

		private System.Windows.Forms.ListBox lstSwitchActionType;

		private System.Windows.Forms.Button btnAdd;

		private System.Windows.Forms.Button btnDel;

		private System.Windows.Forms.ListView lvSwitchAction;

		private System.Windows.Forms.ColumnHeader columnHeader1;

		private System.Windows.Forms.ColumnHeader columnHeader2;

		private System.Windows.Forms.PropertyGrid gridProp;

		private System.Windows.Forms.Button btnUp;

		private System.Windows.Forms.Button btnDown;

		public DSwitchAction(RGPParts rgpParts, int selectIdx)
		{
			this.InitializeComponent();
			// Clearing the text leaves only the glyph images on the up and down buttons.
			this.btnDown.Text = string.Empty;
			this.btnUp.Text = string.Empty;
			this.btnDown.Image = Properties.ResImg.GlyphDown_16x;
			this.btnUp.Image = Properties.ResImg.GlyphUp_16x;
			// InhibitCheck is set only while the copy is deserialized, and the finally block
			// resets it even if that throws; the exception is handed to DebugUtil.ExceptionHolder
			// rather than propagated.
			string xml = RGPBase.GetXml<RGPParts>(rgpParts);
			RGPWorkspace.InhibitCheck = true;
			try
			{
				this._rgpParts = RGPBase.GetObjectFromXml<RGPLampSwitch>(xml);
			}
			catch (Exception e)
			{
				DebugUtil.ExceptionHolder(e);
			}
			finally
			{
				RGPWorkspace.InhibitCheck = false;
			}

			this._action = new SupList<SwitchAction>(this._rgpParts);
			RGPLampSwitch rgpPar = (RGPLampSwitch)this._rgpParts;
			// Only the priority and simple switch types allow editing; any other type disables the
			// type list and every edit button, leaving _actionList empty.
			if (rgpPar.LampSwitchType == LSTypeEnum.SwitchPriority || rgpPar.LampSwitchType == LSTypeEnum.SwitchSimple)
			{
				this.btnAdd.Enabled = true;
				this.btnDel.Enabled = true;
				this.btnDown.Enabled = true;
				this.btnUp.Enabled = true;
				// The screen that owns the part, looked up by UID, decides which action types are
				// offered.
				RGPScreen rgpCtlTag = RGPWorkspace.GetScreenFromObjectID(rgpPar.UID);
				this._actionList.Clear();
				// A base screen offers six types, a dialog three, and sub-screens and popups two.
				// If no branch matches, the designer's default rows stay in the list box but
				// _actionList stays empty, so btnAdd_Click returns at its range check.
				if (rgpCtlTag.ScreenType == ScreenTypeEnum.Screen)
				{
					// 操作対象が基本画面
					this.lstSwitchActionType.Items.Clear();
					int idx = 0;
					// ビット操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_BIT_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.BitAction, false));
					// ワード操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_WORD_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.WordAction, false));
					// 基本画面変更
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_CHG_SCRN);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.ScreenChangeAction, false));
					// サブ画面表示
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_CHG_SUB);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.FrameOpenAction, false));
					// ダイアログ表示
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_CHG_DLG);
					// Same action type as the sub-screen entry above; only IsDialog = true marks
					// it as opening a dialog.
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.FrameOpenAction, true));
					// CGI起動
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_CALL_CGI);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.WebApiAction, false));
				}
				else if (rgpCtlTag.ScreenType == ScreenTypeEnum.Window && rgpCtlTag.IsDialog == false)
				{
					// 操作対象がサブ画面
					this.lstSwitchActionType.Items.Clear();
					int idx = 0;
					// ビット操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_BIT_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.BitAction, false));
					// ワード操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_WORD_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.WordAction, false));
				}
				else if (rgpCtlTag.ScreenType == ScreenTypeEnum.Window && rgpCtlTag.IsDialog == true)
				{
					// 操作対象がダイアログ
					this.lstSwitchActionType.Items.Clear();
					int idx = 0;
					// ビット操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_BIT_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.BitAction, false));
					// ワード操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_WORD_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.WordAction, false));
					// ダイアログを閉じる
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_CLOSE_DLG);
					// btnAdd_Click does not read the flag for FrameCloseAction.
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.FrameCloseAction, true));
				}
				else if (rgpCtlTag.ScreenType == ScreenTypeEnum.Popup)
				{
					// 操作対象がポップアップ
					this.lstSwitchActionType.Items.Clear();
					int idx = 0;
					// ビット操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_BIT_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.BitAction, false));
					// ワード操作
					this.lstSwitchActionType.Items.Add(Properties.Resources.TXT_WORD_OPE);
					this._actionList.Add(idx++, new ActionTypeStruct(SwitchActionType.WordAction, false));
				}
			}
			else
			{
				this.lstSwitchActionType.Enabled = false;
				this.btnAdd.Enabled = false;
				this.btnDel.Enabled = false;
				this.btnDown.Enabled = false;
				this.btnUp.Enabled = false;
			}

			// Applied in DSwitchAction_Load, once the list view has rows to select.
			this._selectIdx = selectIdx;
		}

		public SupList<SwitchAction> SwitchActions
		{
			get { return this._action; }
			set { this._action = value; }
		}

		private void DSwitchAction_Load(object sender, EventArgs e)
		{
			this.RefreshItem();

			// With no row requested and at least one action present, the first row is selected, so
			// the property grid starts with an action shown.
			if (this._selectIdx == -1 && this.lvSwitchAction.Items.Count > 0)
			{
				this._selectIdx = 0;
			}

			if (this._selectIdx != -1)
			{
				this.lvSwitchAction.Items[this._selectIdx].Selected = true;
			}

			this.lvSwitchAction.Focus();
		}

		/// <summary>
		/// Rebuilds every row from _action: row i shows i + 1 and act.ToString(), and Tag holds the
		/// action. Clearing the rows also drops the selection, so callers reselect afterwards.
		/// </summary>
		private void RefreshItem()
		{
			this.lvSwitchAction.Items.Clear();

			for (int cnt = 0; cnt < this._action.Count; cnt++)
			{
				SwitchAction act;
				ListViewItem lvItem;

				act = this._action[cnt];
				lvItem = new ListViewItem();

				lvItem.Text = (cnt + 1).ToString();
				lvItem.SubItems.Add(act.ToString());
				lvItem.Tag = act;

				this.lvSwitchAction.Items.Add(lvItem);
			}

			// Needed because the selection handler only ever sets the grid and never clears it.
			if (this._action.Count == 0)
			{
				this.gridProp.SelectedObject = null;
			}
		} // RefreshItem()

		/// <summary>
		/// Builds a new action of the chosen type, checks the count and per-type limits, and then
		/// appends it to _action or shows an error.
		/// </summary>
		private void btnAdd_Click(object sender, EventArgs e)
		{
			SwitchAction act = null;

			// Also catches SelectedIndex -1 when nothing is selected in the type list.
			if (this.lstSwitchActionType.SelectedIndex < 0 || this.lstSwitchActionType.SelectedIndex > this._actionList.Count - 1)
			{
				return;
			}

			ActionTypeStruct actType = this._actionList[this.lstSwitchActionType.SelectedIndex];

			if (actType.ActionType == SwitchActionType.BitAction) 
			{
				// ビット操作
				act = new BitAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.BitAction;
				((BitAction)act).TargetAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I8;

				// The most recently added bit action serves as the template. For example, if the
				// list holds bit, word, bit, the third entry's mode and address are used, and the
				// address is taken through Copy() rather than as the same reference.
				SwitchAction findObj = this._action.FindLast(a => a.SwitchActionType == SwitchActionType.BitAction);
				if (findObj != null)
				{
					((BitAction)act).BitActionType = ((BitAction)findObj).BitActionType;
					((BitAction)act).TargetAddress = ((BitAction)findObj).TargetAddress.Copy();
				}
				else
				{
					((BitAction)act).BitActionType = BitActionEnum.Alternate;
					((BitAction)act).TargetAddress = RGPWorkspace.GetDefaultAddress(true, 1, this._rgpParts);
				}
			}
			else if (actType.ActionType == SwitchActionType.WordAction) 
			{
				// ワード操作
				act = new WordAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.WordAction;
				((WordAction)act).TargetAddress.AccessType = belnofen.rgp30.SlaveDriver.Common.AccessType.I16;

				// Same rule for word actions. With no earlier word action, the defaults are Write
				// mode, a write value of 0 and default target and source addresses.
				SwitchAction findObj = this._action.FindLast(a => a.SwitchActionType == SwitchActionType.WordAction);
				if (findObj != null)
				{
					((WordAction)act).WordActionType = ((WordAction)findObj).WordActionType;
					((WordAction)act).WriteValue = ((WordAction)findObj).WriteValue;
					((WordAction)act).TargetAddress = ((WordAction)findObj).TargetAddress.Copy();
					((WordAction)act).SourceAddress = ((WordAction)findObj).SourceAddress.Copy();
				}
				else
				{
					((WordAction)act).WordActionType = WordActionEnum.Write;
					((WordAction)act).WriteValue = 0;
					((WordAction)act).TargetAddress = RGPWorkspace.GetDefaultAddress(false, 1, this._rgpParts);
					((WordAction)act).SourceAddress = RGPWorkspace.GetDefaultAddress(false, 0, this._rgpParts);
				}
			}
			else if (actType.ActionType == SwitchActionType.ScreenChangeAction)
			{
				// 基本画面変更
				act = new ScreenChangeAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.ScreenChangeAction;
			}
			else if (actType.ActionType == SwitchActionType.FrameOpenAction && actType.IsDialog == false)
			{
				// サブ画面表示
				act = new FrameOpenAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.FrameOpenAction;
				((FrameOpenAction)act).IsDialog = false;
			}
			else if (actType.ActionType == SwitchActionType.FrameOpenAction && actType.IsDialog == true)
			{
				// ダイアログ表示
				act = new FrameOpenAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.FrameOpenAction;
				((FrameOpenAction)act).IsDialog = true;
			}
			else if (actType.ActionType == SwitchActionType.FrameCloseAction)
			{
				// ダイアログを閉じる
				act = new FrameCloseAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.FrameCloseAction;
			}
			else if (actType.ActionType == SwitchActionType.WebApiAction)
			{
				// CGI起動
				act = new WebApiAction(this._rgpParts);
				act.SwitchActionType = SwitchActionType.WebApiAction;
			}


			// act stays null when the selected type matches no branch, and nothing is added.
			if (act != null)
			{
				// The count is checked before adding, so at most 8 actions are kept: with 7
				// present the add succeeds, and with 8 the error is shown.
				if (this._action.Count > 7)
				{
					MessageBox.Show(this, Resources.ERR_ACTION_LIMIT);
				}
				else if (act is ScreenChangeAction && IsDupScreenChangeAction(act))
				{
					// 基本画面への操作は１つのみ設定可能とする。
					MessageBox.Show(this, Resources.ERR_BASE_LIMIT);
				}
				else if (act is FrameOpenAction && IsDupFrameOpenAction(act))
				{
					// 画面表示の同時設定上限数を超えたらエラー
					if (((FrameOpenAction)act).IsDialog)
					{
						MessageBox.Show(this, Resources.ERR_DIALOG_LIMIT);
					}
					else
					{
						MessageBox.Show(this, Resources.ERR__SUB_LIMIT);
					}
				}
				else if (act is FrameCloseAction && IsDupFrameCloseAction(act))
				{
					// 子画面のクローズは１つのみ設定可能とする。
					MessageBox.Show(this, Resources.ERR_ENDDIALOG_LIMIT);
				}
				else
				{
					this._action.Add(act);
				}
			}

			// Runs even when the add was refused, so the list view selection is cleared either
			// way.
			this.RefreshItem();

		} // btnAdd_Click()

		/// <summary>
		/// Returns true as soon as any ScreenChangeAction already exists, which allows only one per
		/// switch.
		/// </summary>
		private bool IsDupScreenChangeAction(SwitchAction act)
		{
			bool ret = false;

			if (act is ScreenChangeAction)
			{
				foreach (SwitchAction item in this._action)
				{
					if (item is ScreenChangeAction)
					{
						ret = true;
						break;
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// Counts existing FrameOpenActions with the same IsDialog value as act, up to a limit of 3
		/// for sub-screens or 1 for dialogs. With two sub-screen opens present, cnt is 2 and 2 &gt;
		/// 2 is false, so the add is allowed; a third makes cnt 3 and returns true. The cast comes
		/// before the type check, so act must be a FrameOpenAction, which is the only case
		/// btnAdd_Click passes.
		/// </summary>
		private bool IsDupFrameOpenAction(SwitchAction act)
		{
			bool ret = false;
			int cnt = 0;
			int baseCnt = 3;	//子画面表示の上限数

			if (((FrameOpenAction)act).IsDialog)
			{
				baseCnt = 1;	//ダイアログ表示の上限数
			}

			if (act is FrameOpenAction)
			{
				foreach (SwitchAction item in this._action)
				{
					if (item is FrameOpenAction && ((FrameOpenAction)act).IsDialog == ((FrameOpenAction)item).IsDialog)
					{
						cnt++;

						if (cnt > baseCnt - 1)
						{
							break;
						}
					}
				}
			}

			if (cnt > baseCnt - 1)
			{
				ret = true;
			}
			else
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// Returns true on the first existing FrameCloseAction, which allows only one per switch.
		/// </summary>
		private bool IsDupFrameCloseAction(SwitchAction act)
		{
			bool ret = false;
			int cnt = 0;

			if (act is FrameCloseAction)
			{
				foreach (SwitchAction item in this._action)
				{
					if (item is FrameCloseAction)
					{
						cnt++;

						// ダイアログの終了は1つのみ
						if (cnt > 0)
						{
							break;
						}
					}
				}
			}

			if (cnt > 0)
			{
				ret = true;
			}
			else
			{
				ret = false;
			}
			return ret;
		}

		/// <summary>
		/// The selected row index is used directly as the _action index. After removal the previous
		/// row is selected: deleting index 2 of 4 selects index 1, and deleting index 0 selects the
		/// new first row.
		/// </summary>
		private void btnDel_Click(object sender, EventArgs e)
		{
			SwitchAction act = null;

			if (this.lvSwitchAction.SelectedItems.Count == 1)
			{
				int cnt = this.lvSwitchAction.SelectedItems[0].Index;
				act = this._action[cnt];
				if (act != null)
				{
					this._action.Remove(act);
					this.RefreshItem();

					// With the list empty there is no row to select, so the grid is cleared here.
					if (this.lvSwitchAction.Items.Count == 0)
					{
						this.gridProp.SelectedObject = null;
						return;
					}

					if (cnt > 0)
					{
						this.lvSwitchAction.Items[cnt - 1].Selected = true;
					}
					else
					{
						this.lvSwitchAction.Items[0].Selected = true;
					}
				}
			}
		} // btnDel_Click()

		/// <summary>
		/// After MovePrev the selection moves to the row above the old index; at the top, sel
		/// becomes -1 and row 0 is selected instead.
		/// </summary>
		private void btnUp_Click(object sender, EventArgs e)
		{
			SwitchAction act = null;

			if (this.lvSwitchAction.SelectedItems.Count == 1)
			{
				act = this._action[this.lvSwitchAction.SelectedItems[0].Index];
				if (act != null)
				{
					int sel = this.lvSwitchAction.SelectedItems[0].Index;

					this._action.MovePrev(act);
					this.RefreshItem();

					sel--;
					if (sel >= 0)
					{
						this.lvSwitchAction.Items[sel].Selected = true;
						this.lvSwitchAction.Items[sel].EnsureVisible();
					}
					else
					{
						this.lvSwitchAction.Items[0].Selected = true;
						this.lvSwitchAction.Items[0].EnsureVisible();
					}
				}
			}
		} // btnUp_Click()

		/// <summary>
		/// Mirrors btnUp_Click: the selection moves to the row below the old index, and at the
		/// bottom it stays on the last row.
		/// </summary>
		private void btnDown_Click(object sender, EventArgs e)
		{
			SwitchAction act = null;

			if (this.lvSwitchAction.SelectedItems.Count == 1)
			{
				act = this._action[this.lvSwitchAction.SelectedItems[0].Index];
				if (act != null)
				{
					int sel = this.lvSwitchAction.SelectedItems[0].Index;

					this._action.MoveNext(act);
					this.RefreshItem();

					sel++;
					if (sel < this.lvSwitchAction.Items.Count)
					{
						this.lvSwitchAction.Items[sel].Selected = true;
						this.lvSwitchAction.Items[sel].EnsureVisible();
					}
					else
					{
						this.lvSwitchAction.Items[this.lvSwitchAction.Items.Count - 1].Selected = true;
						this.lvSwitchAction.Items[this.lvSwitchAction.Items.Count - 1].EnsureVisible();
					}
				}
			}
		}

		/// <summary>
		/// SelectedItems[0] throws when no row is selected, for example while RefreshItem clears
		/// the rows. The empty catch leaves act null, so the grid keeps its current object.
		/// </summary>
		private void lvSwitchAction_SelectedIndexChanged(object sender, EventArgs e)
		{
			SwitchAction act = null;

			try
			{
				act = this._action[this.lvSwitchAction.SelectedItems[0].Index];
			}
			catch
			{
			}

			if (act != null)
			{
				this.gridProp.SelectedObject = act;
			}
		} // lvSwitchAction_SelectedIndexChanged()

		/// <summary>
		/// Redraws the whole grid after an edit so other displayed property values are repainted.
		/// </summary>
		private void gridProp_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			this.gridProp.Refresh();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// The designer also gives btnOK DialogResult.OK, so either path closes the modal form
			// with OK.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Double-clicking a type row acts like pressing Add for that type.
		/// </summary>
		private void lstSwitchActionType_DoubleClick(object sender, EventArgs e)
		{
			if (this.lstSwitchActionType.SelectedIndex != -1)
			{
				this.btnAdd_Click(sender, e);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DSwitchAction));
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lstSwitchActionType = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnDel = new System.Windows.Forms.Button();
			this.lvSwitchAction = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.gridProp = new System.Windows.Forms.PropertyGrid();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnDown = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.FlatAppearance.BorderSize = 0;
			this.btnOK.Name = "btnOK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lstSwitchActionType
			// 
			this.lstSwitchActionType.FormattingEnabled = true;
			resources.ApplyResources(this.lstSwitchActionType, "lstSwitchActionType");
			this.lstSwitchActionType.Items.AddRange(new object[] {
            resources.GetString("lstSwitchActionType.Items"),
            resources.GetString("lstSwitchActionType.Items1"),
            resources.GetString("lstSwitchActionType.Items2")});
			this.lstSwitchActionType.Name = "lstSwitchActionType";
			this.lstSwitchActionType.DoubleClick += new System.EventHandler(this.lstSwitchActionType_DoubleClick);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnDel
			// 
			resources.ApplyResources(this.btnDel, "btnDel");
			this.btnDel.Name = "btnDel";
			this.btnDel.UseVisualStyleBackColor = true;
			this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
			// 
			// lvSwitchAction
			// 
			this.lvSwitchAction.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.lvSwitchAction.FullRowSelect = true;
			this.lvSwitchAction.HideSelection = false;
			resources.ApplyResources(this.lvSwitchAction, "lvSwitchAction");
			this.lvSwitchAction.MultiSelect = false;
			this.lvSwitchAction.Name = "lvSwitchAction";
			this.lvSwitchAction.UseCompatibleStateImageBehavior = false;
			this.lvSwitchAction.View = System.Windows.Forms.View.Details;
			this.lvSwitchAction.SelectedIndexChanged += new System.EventHandler(this.lvSwitchAction_SelectedIndexChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// gridProp
			// 
			this.gridProp.LineColor = System.Drawing.SystemColors.ControlDark;
			resources.ApplyResources(this.gridProp, "gridProp");
			this.gridProp.Name = "gridProp";
			this.gridProp.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.gridProp_PropertyValueChanged);
			// 
			// btnUp
			// 
			resources.ApplyResources(this.btnUp, "btnUp");
			this.btnUp.Name = "btnUp";
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnDown
			// 
			resources.ApplyResources(this.btnDown, "btnDown");
			this.btnDown.Name = "btnDown";
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// DSwitchAction
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.btnDown);
			this.Controls.Add(this.btnUp);
			this.Controls.Add(this.gridProp);
			this.Controls.Add(this.lvSwitchAction);
			this.Controls.Add(this.btnDel);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lstSwitchActionType);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DSwitchAction";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.DSwitchAction_Load);
			this.ResumeLayout(false);

		}

		#endregion
	} // DSwitchAction

} // namespace
