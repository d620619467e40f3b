using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.designer.Windows;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
	/// <summary>
	/// Screen edit form.
	/// </summary>
	public partial class UVScreenEditor : UserControl
	{
		/// <summary>
		/// The screen
		/// </summary>
		private RGPDScreen _screen = null;
		private int _displayRatio = 100;

		private Rectangle _screenClipBounds;
		private MouseOperationStatus _status;
		private bool _isMouseDown;
		private Point _mouseDownLocation;
		private Rectangle _mouseSelectionRectangle;
		private ContentAlignment _resizeAlignment;
		private RGPDParts _partsUnderCursor;
		private float _ratio;
		private List<Point> _linePoints;
		private object _drawLockObject;
		private Bitmap _bufferfg;
		private Bitmap _bufferbg;
		private bool _drawSelectedBounds;
		private float _bufferRatio;
		private Rectangle _bufferClipBounds;
		private bool _isBuffering;
		private bool _redrawRequired;
		private const int DRAG_COPY_DEAD_ZONE = 20;

		#region Controls
		private IContainer components;
		private VScrollBar vScrollBar;
		private Panel panel4HScrollBar;
		private HScrollBar hScrollBar;
		private ContextMenuStrip contextMenuStripEdit;
		private ToolStripMenuItem undoUToolStripMenuItem;
		private ToolStripMenuItem redoBToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem cutTToolStripMenuItem;
		private ToolStripMenuItem copyCToolStripMenuItem;
		private ToolStripMenuItem pastePToolStripMenuItem;
		private ToolStripMenuItem deleteDToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem selectAllLToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem groupGToolStripMenuItem;
		private ToolStripMenuItem groupEToolStripMenuItem;
		private ToolStripMenuItem unGroupUToolStripMenuItem;
		private ToolStripMenuItem orderOToolStripMenuItem;
		private ToolStripMenuItem bringToFrontToolStripMenuItem;
		private ToolStripMenuItem sendToBackToolStripMenuItem;
		private ToolStripMenuItem alignToolStripMenuItem;
		private ToolStripMenuItem leftsToolStripMenuItem;
		private ToolStripMenuItem centersToolStripMenuItem;
		private ToolStripMenuItem rightsToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripMenuItem topsToolStripMenuItem;
		private ToolStripMenuItem middlesToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator10;
		private ToolStripMenuItem fitToGridToolStripMenuItem;
		private ToolStripMenuItem rotateFlipRToolStripMenuItem;
		private ToolStripMenuItem rotateToolStripMenuItem;
		private ToolStripMenuItem flipToolStripMenuItem;
		private ToolStripMenuItem bottomsToolStripMenuItem;
		private ToolStripMenuItem editVerticesToolStripMenuItem;
		private ToolStripMenuItem addVertexToolStripMenuItem;
		private ToolStripMenuItem deleteVertexToolStripMenuItem;
		private ToolStripMenuItem spacingEqualToolStripMenuItem;
		private ToolStripMenuItem makeHorizontalSpacingEqualToolStripMenuItem;
		private ToolStripMenuItem makeVerticalSpacingEqualToolStripMenuItem;
		internal PictureBox pictureBox;
		#endregion

		#region Event delegates
		public event Action<object, string[]> AfterSelect;
		public event Action<object, string[]> PartsPropertyValueChanged;
		public event Action<object, string[]> ScreenPropertyValueChanged;
		public event Action<object, int> RatioChanged;
		public event Action<object> AdditionalPartsCleared;

		public new event EventHandler GotFocus;
		public new event EventHandler LostFocus;
		#endregion

		#region PublicProperties

		/// <summary>
		/// Get the RGP screen
		/// </summary>
		public RGPScreen RGPScreen
		{
			get
			{
				return this._screen.RGPScreen;
			}
		}
		/// <summary>
		/// Get properties of selected parts.
		/// </summary>
		/// <remarks>Get the screen properties if there are no parts selected</remarks>
		public RGPPropertyBase[] SelectedRGPProperties
		{
			get
			{
				List<RGPDParts> selected = _screen.Find<RGPDParts>(true, c => c.Selected);
				if (selected.Count == 0)
				{
					return new RGPPropertyBase[] { this._screen.RGPScreen.RGPProperty };
				}
				return selected.Select(c => c.RGPParts.RGPProperty).ToArray();
			}
		}

		/// <summary>
		/// Gets UIDs of selected parts.
		/// </summary>
		public string[] SelectedUIDs
		{
			get
			{
				List<RGPDParts> selected = _screen.Find<RGPDParts>(true, c => c.Selected);
				if (selected.Count == 0)
				{
					return new string[] { _screen.UID };
				}
				return selected.Select(r => r.RGPParts.UID).ToArray();
			}
		}

		/// <summary>
		/// Get or set the display ratio.
		/// </summary>
		public int Ratio
		{
			get { return this._displayRatio; }
			set 
			{
				// The screen point under the control's centre is taken before and after the zoom
				// change so the clip offset can be shifted by the difference and the same screen
				// point stays centred.
				Point fromPoint = this.PointToRGPScreen(new Point(this.Width / 2, this.Height / 2));
				_displayRatio = value;
				// Zoom is clamped to 10..300 percent; out-of-range values are stored clamped, so
				// reading Ratio back can differ from what was set.
				if (_displayRatio > 300)
				{
					_displayRatio = 300;
				}
				if (_displayRatio < 10)
				{
					_displayRatio = 10;
				}
				// Rounded to two decimals, so 125 becomes 1.25 and 10 becomes 0.1.
				_ratio = (float)Math.Round(_displayRatio / 100f, 2, MidpointRounding.AwayFromZero);

				// Clip size is the screen's original size scaled, e.g. 800 wide at 1.25 gives
				// 1000.
				_screenClipBounds.Width = (int)(_screen.RGPScreen.SizeOrigin.Width * _ratio);
				_screenClipBounds.Height = (int)(_screen.RGPScreen.SizeOrigin.Height * _ratio);

				// Clip centering
				Point toPoint = this.PointToRGPScreen(new Point(this.Width / 2, this.Height / 2));
				// The shift is in screen units, so it is scaled back to pixels; a 40 unit drift at
				// 1.25 moves the clip by 50 pixels.
				_screenClipBounds.X += (int)Math.Round((toPoint.X - fromPoint.X) * _ratio);
				_screenClipBounds.Y += (int)Math.Round((toPoint.Y - fromPoint.Y) * _ratio);

				AdjustScrollbars();
				RefreshBuffer(true);
				RatioChanged?.Invoke(this, _displayRatio);
			}
		}

		public int Value { get; private set; }

		/// <summary>
		/// Get the value that indicates whether an undo can be performed.
		/// </summary>
		/// <returns>True if the undo can be performed. Otherwise, false.</returns>
		public bool CanUndo
		{
			get { return this.undoUToolStripMenuItem.Enabled; }
		}
		/// <summary>
		/// Get the value that indicates whether a redo can be performed.
		/// </summary>
		/// <returns>True if the redo can be performed. Otherwise, false.</returns>
		public bool CanRedo
		{
			get { return this.redoBToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a cut can be performed.
		/// </summary>
		/// <returns>True if the cut can be performed. Otherwise, false.</returns>
		public bool CanCut
		{
			get { return this.cutTToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a copy can be performed.
		/// </summary>
		/// <returns>True if the copy can be performed. Otherwise, false.</returns>
		public bool CanCopy
		{
			get { return this.copyCToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether an order change can be performed.
		/// </summary>
		/// <returns>True if the order change can be performed. Otherwise, false.</returns>
		public bool CanOrder
		{
			get { return this.orderOToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a delete can be performed.
		/// </summary>
		/// <returns>True if the delete can be performed. Otherwise, false.</returns>
		public bool CanDelete
		{
			get { return this.deleteDToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a paste can be performed.
		/// </summary>
		/// <returns>True if the paste can be performed. Otherwise, false.</returns>
		public bool CanPaste
		{
			get
			{
				return this.pastePToolStripMenuItem.Enabled;
			}
		}

		/// <summary>
		/// Get the value that indicates whether an align can be performed.
		/// </summary>
		/// <returns>True if the align can be performed. Otherwise, false.</returns>
		public bool CanAlign
		{
			get { return this.bottomsToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a fit to grid can be performed.
		/// </summary>
		/// <returns>True if the fit to grid can be performed. Otherwise, false.</returns>
		public bool CanFitToGrid
		{
			get { return this.fitToGridToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a spacing can be performed.
		/// </summary>
		/// <returns>True if the spacing can be performed. Otherwise, false.</returns>
		public bool CanSpacing
		{
			get { return this.spacingEqualToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether a group can be performed.
		/// </summary>
		/// <returns>True if the group can be performed. Otherwise, false.</returns>
		public bool CanGroup
		{
			get { return this.groupEToolStripMenuItem.Enabled; }
		}

		/// <summary>
		/// Get the value that indicates whether an ungroup can be performed.
		/// </summary>
		/// <returns>True if the ungroup can be performed. Otherwise, false.</returns>
		public bool CanUnGroup
		{
			get { return this.unGroupUToolStripMenuItem.Enabled; }
		}

		#endregion
		#region PublicProperties
		/// <summary>
		/// Gets the parts list tree view.
		/// </summary>
		public PartsListTreeView TreeView
		{
			get { return _screen.TreeView; }
		}
		/// <summary>
		/// Get the value that indicates the layout is suspended.
		/// </summary>
		public bool IsLayoutSuspended { get; private set; }

		public override bool Focused
		{
			get
			{
				return this.pictureBox.Focused;
			}
		}
		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="UVScreenEditor"/> class.
		/// </summary>
		/// <param name="screen">The instance of the RGPScreen.</param>
		public UVScreenEditor(RGPScreen screen)
		{
			this.InitializeComponent();
			// Scroll bars are made non-selectable through the protected SetStyle so they never
			// take keyboard focus away from the drawing surface.
			typeof(Control).InvokeMember(
							// Set notification to make TabStop False
							"SetStyle",
								BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
								null, this.vScrollBar, new object[] { ControlStyles.Selectable, false });
			typeof(Control).InvokeMember(
							// Set notification to make TabStop False
							"SetStyle",
								BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
								null, this.hScrollBar, new object[] { ControlStyles.Selectable, false });
			this.vScrollBar.GotFocus += new EventHandler(this.ScrollBar_GotFocus);
			this.hScrollBar.GotFocus += new EventHandler(this.ScrollBar_GotFocus);

			// The picture box is made selectable so it can hold focus and receive keys; Focused
			// and Focus both go through it.
			typeof(Control).InvokeMember(
							"SetStyle",
								BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod,
								null, this.pictureBox, new object[] { ControlStyles.Selectable, true });
			this.pictureBox.GotFocus += new EventHandler(this.PictureBox_GotFocus);
			this.pictureBox.LostFocus += new EventHandler(this.PictureBox_LostFocus);
			this.pictureBox.TabStop = true;
			this.pictureBox.AllowDrop = true;
			this.Focus();
			this.IsLayoutSuspended = false;

			// Initialize.
			this._screen = new RGPDScreen(screen);
			_screen.TreeView.AfterSelect += this.TreeView_AfterSelect;
			_screen.TreeView.DragDropParts += this.TreeView_DragDropParts;
			_screen.TreeView.NodeMouseDoubleClick += this.TreeView_NodeMouseDoubleClick;
			this._ratio = 1.0f;
			this._status = MouseOperationStatus.None;
			this._screenClipBounds = new Rectangle(0, 0,
				this._screen.RGPScreen.SizeOrigin.Width, this._screen.RGPScreen.SizeOrigin.Height);
			this._bufferClipBounds = this._screenClipBounds;
			this._resizeAlignment = default(ContentAlignment);
			this._partsUnderCursor = null;
			this._linePoints = new List<Point>();
			this._isMouseDown = false;

			// Buffers are sized to the largest working area of any attached monitor so any visible
			// region fits without reallocating on resize.
			int maxWidth = Screen.AllScreens.Max(s => s.WorkingArea.Width);
			int maxHeigth = Screen.AllScreens.Max(s => s.WorkingArea.Height);
			this._bufferfg = new Bitmap(maxWidth, maxHeigth);
			// The background copy holds the drawing without selection bounds; the foreground is
			// restored from it when those bounds must be cleared.
			this._bufferbg = _bufferfg.Clone() as Bitmap;
			this._drawSelectedBounds = true;
			this._bufferRatio = 1.0f;
			this._drawLockObject = new object();
			this.UpdateContextMenu();

			this.SetValue(0);
			// Screen properties are backed up at start so later changes have a baseline to compare
			// or restore against.
			this.BackupProperties(new RGPDBase[]{this._screen});

			// Make event handler.
			this.Disposed += new EventHandler(this.UVScreenEditor_Disposed);
		}

		#region PublicMethods
		/// <summary>
		/// Suspend the moving layout processing.
		/// </summary>
		public void SuspendLayout()
		{
			this.IsLayoutSuspended = true;
		}

		/// <summary>
		/// Resume the moving layout processing.
		/// </summary>
		public void ResumeLayout()
		{
			this.IsLayoutSuspended = false;
		}

		public bool Focus()
		{
			return this.pictureBox.Focus();
		}

		/// <summary>
		/// Refreshes the buffer and displays the screen.
		/// </summary>
		/// <param name="drawBuffer">if set to <c>true</c> [draw buffer].</param>
		public void RefreshBuffer(bool drawBuffer)
		{
			// While layout is suspended only a log entry is written; execution still continues
			// into the redraw below, unlike the detached case which returns.
			if (this.IsLayoutSuspended)
			{
				Log.Info("RefreshBuffer Skip in Layout suspending");
			}
			else if (this.FindForm() == null)
			{
				// EditForm が非アクティブな場合 return する
				Log.Info("RefreshBuffer Skip in Floting");
				return;
			}

			// Clear selected bounds境界線を描き直す前に、選択の状態の境界線を削除
			if (!this._drawSelectedBounds)
			{
				// The flag is set before copying so the background is copied over the foreground
				// only once until bounds are drawn again.
				this._drawSelectedBounds = true;
				// The lock keeps this copy from overlapping a buffer draw on the worker thread.
				lock (_drawLockObject)
				{
					using (Graphics g = Graphics.FromImage(this._bufferfg))
					{
						g.DrawImage(this._bufferbg, 0, 0);
					}
				}
			}

			// 画像バッファーを描き直す場合
			if (drawBuffer)
			{
				// バッファー中の場合、後方再描画フラグを立てて return する
				if (this._isBuffering)
				{
					this._redrawRequired = true;
					return;
				}

				// バッファー描画
				this._isBuffering = true;// バッファー中フラグを立てる
				// Ratio and clip bounds are captured here so the worker draws one consistent view
				// even if zoom or scroll change meanwhile.
				float ratio = this._ratio;
				Rectangle screenClipBounds = this._screenClipBounds;
				Task.Run(() => { this.DrawBuffer(ratio, screenClipBounds); })
				// The rest runs on the UI thread; Mono's synchronization-context scheduler never ran it.
				.ContinueWith(task => this.BeginInvoke(new Action(() =>
				{
					this._isBuffering = false;// バッファー中フラグを下げる
					this.AdjustScrollbars();
					// After disposal no further redraw is started, which ends the chain of
					// continuations.
					if (this.IsDisposed == false)
					{
						if (this._redrawRequired)
						{
							this._redrawRequired = false;
							// A pending request triggers a full redraw with the latest ratio and
							// bounds; otherwise the finished buffer is just shown.
							this.RefreshBuffer(true);
						}
						else
						{
							this.RefreshBuffer(false);
						}
					}
				})));
			}
			// 画像バッファーを描き直さない場合
			else
			{
				// 画像バッファーを描画して再描画
				base.Refresh();
			}
		}

		/// <summary>
		/// Cancel the mouse operation.
		/// </summary>
		/// <remarks>
		/// ESCキーをハンドリングできないため、UVScreenEditor から呼び出すようにしています
		/// 
		/// ※本来はこちらで　ProcessCmdKey でハンドリングしたかったが、子コントロールを持つコントロールは Key イベントを発生させないらしい
		/// HsaRepeatEvents を UVScreenEditor に設けることで、ScreenPropertyGrid から直接ESCが通知され対処しています
		/// </remarks>
		public bool CancelMouseOperation()
		{
			Log.Trace();
			try
			{
				// The cursor and resize alignment are recomputed first so the pointer shape is
				// right after the cancel, whatever state was active.
				var point = this.PointToClient(Cursor.Position);
				this._partsUnderCursor = this.GetHitParts(point);
				
				if (this._partsUnderCursor == null)
				{
					this.pictureBox.Cursor = Cursors.Default;
				}
				else
				{
					this._resizeAlignment = this._partsUnderCursor.GetCursorAlignment(point);
					this.pictureBox.Cursor = this._partsUnderCursor.GetCursor(point);
				}
				

				// 移動・変形操作キャンセル
				if (this._status != MouseOperationStatus.None)
				{
					Log.Info(string.Format("[{0}] cancel {1}", this._screen, this._status));
					foreach (RGPDParts item in this._screen.Find<RGPDParts>(true, c => c.Selected))
					{
						item.RejectChanges();
					}
					this._linePoints.Clear();
					AdditionalParts.PartsType = AdditionalPartsType.None;
					AdditionalPartsCleared?.Invoke(this);
					this._status = MouseOperationStatus.None;
					this._mouseDownLocation = this.PointToRGPScreen(this.PointToClient(Cursor.Position));
					this.RefreshBuffer(true);
					return true;
				}
				// 追加処理キャンセル
				else if (AdditionalParts.PartsType != AdditionalPartsType.None)
				{
					this._linePoints.Clear();
					AdditionalParts.PartsType = AdditionalPartsType.None;
					AdditionalPartsCleared?.Invoke(this);
					return true;
				}
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			// False means there was nothing to cancel, or cancelling failed.
			return false;
		}
		#endregion

		#region Selection
		/// <summary>
		/// Unselect all parts.
		/// </summary>
		public void UnselectAll()
		{
			// Tree layout is suspended so the tree does not raise its own select notice for each
			// part; one notification is sent at the end.
			this.TreeView.SuspendLayout();// After select suppression
			try
			{
				foreach (var p in this._screen.Find<RGPDParts>(true, c => c.Selected))
				{
					p.Select(false);
				}
				this.RefreshBuffer(false);
				this.NotifyAfterSelect();
			}
			catch (Exception ex)
			{
				Log.Error(ex);
				MessageBox.Show(ex.GetBaseException().Message, Properties.Resources.CAP_ERROR, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				this.TreeView.ResumeLayout();// After select able
			}
		}

		/// <summary>
		/// Select all parts.
		/// </summary>
		public void SelectAll()
		{
			this.TreeView.BeginUpdate();
			this.TreeView.SuspendLayout();// After select suppression
			try
			{
				List<RGPDParts> cList = _screen.Find<RGPDParts>(true, null);
				// With no parts the method returns early, so the parent does not get focus in that
				// case.
				if (cList.Count == 0)
				{
					return;
				}
				foreach (var c in cList)
				{
					// Only top-level parts are selected; nested parts are deselected so a group
					// moves as one.
					if (c.Level == 0)
					{
						c.Select(true);
					}
					else
					{
						c.Select(false);
					}
				}

				this.RefreshBuffer(false);
				this.NotifyAfterSelect();
			}
			finally
			{
				this.TreeView.ResumeLayout();// After select able
				this.TreeView.EndUpdate();
			}
			// Focus moves to the parent after selecting.
			this.Parent.Focus();
		}
		#endregion

		#region Edit
		/// <summary>
		/// 指定した UID のパーツを選択します。
		/// </summary>
		/// <param name="uid"></param>
		public void Select(string uid)
		{
			// Any current selection is cleared first, so an unknown uid leaves nothing selected.
			foreach (var p in this._screen.Find<RGPDParts>(true, c => c.Selected))
			{
				p.Select(false);
			}
			var parts = this._screen.Find<RGPDParts>(true, c => c.UID == uid).FirstOrDefault();
			if (parts != null)
			{
				parts.Select(true);
				// スクロールバーの位置を直す
				this._screenClipBounds.X = -(int)Math.Round((parts.Bounds.X + parts.Bounds.Width / 2) * _ratio) + pictureBox.Width / 2;
				this._screenClipBounds.Y = -(int)Math.Round((parts.Bounds.Y + parts.Bounds.Height / 2) * _ratio) + pictureBox.Height / 2;
			}
			AdjustScrollbars();
			this.RefreshBuffer(true);
		}

		/// <summary>
		/// Cut the selected parts.
		/// </summary>
		public void Cut()
		{
			Log.Trace();
			// Copy runs first so the clipboard is filled before the parts are removed.
			this.Copy();
			this.Delete();
		}

		/// <summary>
		/// Copy the selected parts.
		/// </summary>
		public void Copy()
		{
			Log.Trace();
			// Get the selected parts.
			var selectedChildren = this._screen.Find<RGPDParts>(true, c => c.Selected);

			List<RGPParts> rgpPartsList = new List<RGPParts>();
			foreach (var item in selectedChildren)
			{
				rgpPartsList.Add(item.RGPParts);
			}
			// Set relations.
			this._screen.RGPScreen.SetRelation(rgpPartsList);
			if (selectedChildren.Count > 0)
			{
				DWait.Execute(() =>
				{
					//Level 0 以下のパーツは、Level 0 のパーツがコピーされた時に自動的にコピーされるから除外する
					foreach (RGPDParts child in selectedChildren.Where(c => (c.Level > 0)).ToList())
					{
						selectedChildren.Remove(child);
						// First throws if no top-level part contains the child.
						RGPDParts topParts = this._screen.Find<RGPDParts>(true, c => (c.Level == 0 && c.Contains<RGPDParts>(true, child))).First<RGPDParts>();
						if (selectedChildren.Contains(topParts) == false)
						{
							selectedChildren.Add(topParts);
						}
					}

					var data = RGPDSerializer.Serialize(selectedChildren.Cast<RGPDBase>().ToList());
					//コントロールを作成したスレッドからのコールとなる必要がある
					this.Invoke(new Action(() =>
					{
						// Copy the data to the clipboard (as a DataObject: Mono keeps no format for a bare object).
						Clipboard.SetDataObject(new DataObject(data), true);
					}));
				});

				this.UpdateContextMenu();
				// Checks an event registration.
				AfterSelect?.Invoke(this, this.SelectedUIDs);
			}
		}

        /// <summary>
        /// Paste the parts from the clipboard.
        /// </summary>
        public void Paste()
		{
			Log.Trace();
			// Get data from the clipboard.
			IDataObject iData = Clipboard.GetDataObject();
			// Only data of this editor's own serialized type is pasted; anything else is logged
			// and ignored.
			if (iData != null && iData.GetDataPresent(typeof(List<RGPDSerializedData>)))
			{
				// Parsing the clipboard data.
				var dataList = iData.GetData(typeof(List<RGPDSerializedData>)) as List<RGPDSerializedData>;
				if (dataList == null)
				{
					return;
				}

				List<RGPDParts> pastes = new List<RGPDParts>();

				DWait.Execute(() =>
				{
					// Workspace checks and loading mode are switched on only for deserializing and
					// always switched off again, even if it throws.
					RGPWorkspace.InhibitCheck = true;
					RGPWorkspace.IsLoading = true;
					try
					{
						pastes = RGPDSerializer.Deserialize(dataList);
					}
					finally
					{
						RGPWorkspace.InhibitCheck = false;
						RGPWorkspace.IsLoading = false;
					}

					// The union of all pasted bounds gives the block's centre; First throws if the
					// list is empty.
					var region = pastes.Aggregate(pastes.First().Bounds, (n, elm) => Rectangle.Union(n, elm.Bounds));
					var regionCenter = new Point(region.Left + region.Width / 2, region.Top + region.Height / 2);

					//貼付けはスクリーンの中央で行う
					Point pasteCenter = this.PointToRGPScreen(
						_screenClipBounds.Width < pictureBox.Width ? pictureBox.Left + _screenClipBounds.Width / 2 : pictureBox.Left + pictureBox.Width / 2,
						_screenClipBounds.Height < pictureBox.Height ? pictureBox.Top + _screenClipBounds.Height / 2 : pictureBox.Top + pictureBox.Height / 2);

					var diffY = pasteCenter.X - regionCenter.X;
					var diffX = pasteCenter.Y - regionCenter.Y;
					foreach (var parts in pastes)
					{
						// The first value is the X offset and the second the Y offset, despite the
						// variable names.
						parts.OffsetBounds(diffY, diffX);
						parts.AcceptChanges();
					}

					this.SetValue(this.Value);

					// 前回の貼り付け位置と同じなら少しずらす
					while (pastes.All(p => this._screen.Exists<RGPDParts>(true, c => c.Bounds == p.Bounds)))
					{
						foreach (var parts in pastes)
						{
							parts.OffsetBounds(8, 8);
							parts.AcceptChanges();
						}
					}
					foreach (var parts in pastes)
					{
						parts.AcceptChanges();
						// Nested children accept changes too, so their shifted positions become
						// the baseline for later cancels.
						foreach (RGPDParts child in parts.Find<RGPDParts>(true, null))
						{
							child.AcceptChanges();
						}
					}
				});

				// Parts are added to the screen before relations are applied so the relation
				// targets exist.
				this.AddParts(pastes);

				List<RGPParts> rgpPartsList = new List<RGPParts>();
				foreach (var item in pastes)
				{
					rgpPartsList.Add(item.RGPParts);
				}
				this._screen.RGPScreen.ApplyRelation(rgpPartsList);
			}
			else
			{
				Log.Error("Unknown data type.");
			}
		}
		#endregion
		#region
		private Dictionary<string, RGPBase> _backupProperties = new Dictionary<string, RGPBase>();
		#endregion
	}
}
