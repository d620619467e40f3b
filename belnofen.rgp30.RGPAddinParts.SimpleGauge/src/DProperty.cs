/*
 * Edits one RGPSGaugeV gauge part in a modal dialog. The constructor copies the part's settings
 * into the controls and makes working copies of its two images. Almost every change handler ends
 * in DrawIndicatorType, which rebuilds the preview bitmap from the current control values through
 * RGPSGaugeV.DrawIndicatorType without touching the part. The part itself changes only when OK or
 * Apply passes validation and Commit copies the control values back into it. _rgpParts, the two
 * temporary images and the _inhibitEvents flag are the state shared across these steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;
using belnofen.rgp30.SlaveDriver.Common;
using belnofen.rgp30.RGPAddinParts.SimpleGauge.Properties;

namespace belnofen.rgp30.RGPAddinParts.SimpleGauge
{
    public partial class DProperty : Form, IPeekMsg
    {
        #region 内部フィールド
        /// <summary>
        /// The part being edited. Only Commit writes to it; every other method only reads its name,
        /// size, UID or XML.
        /// </summary>
        private RGPSGaugeV _rgpParts;
        /// <summary>
        /// Working copies of the part's images, taken in the constructor. Edits go here, and Commit
        /// copies them back so the part never shares an instance with the dialog.
        /// </summary>
        private RGPImage _tmpImgBase;
        private RGPImage _tmpImgPlate;
        /// <summary>
        /// Only cmbGaugeType_OnSelectedChanged checks this flag. The other handlers still run and
        /// redraw the preview while the constructor fills the controls.
        /// </summary>
        private bool _inhibitEvents;		// 他のパーツに影響を与えないために、イベント(OnChanged)を抑制。
        #endregion
        /// <summary>
        /// コンストラクタ
        /// </summary>
		/// <param name="rgpParts">対象パーツ</param>
        public DProperty(RGPSGaugeV rgpParts)
        {
            // Layout is suspended after the designer setup, so the many value assignments below do
            // not trigger a relayout each; ResumeLayout at the end of the constructor undoes it.
            InitializeComponent();
            this.SuspendLayout();

            _inhibitEvents = true;

            _rgpParts = rgpParts;
            // Copy() gives the dialog its own images, so a Cancel leaves the part's images
            // untouched.
            _tmpImgBase = rgpParts.BaseImage.Copy();
            _tmpImgPlate = rgpParts.PlateImage.Copy();
 
            //データタイプ
            cmbDataType.Items.Clear();
            // Binding key/value pairs makes SelectedValue return the DataTypeEnum and the list
            // show the text. The list order also fixes SelectedIndex, which
            // cmbDataType_SelectedIndexChanged uses to derive an access size.
            List<KeyValuePair<DataTypeEnum, string>> dataTypes = new List<KeyValuePair<DataTypeEnum, string>>();
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.I8, "I8"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.U8, "U8"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.I16, "I16"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.U16, "U16"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.I32, "I32"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.U32, "U32"));
            dataTypes.Add(new KeyValuePair<DataTypeEnum, string>(DataTypeEnum.Float, "Float"));
            cmbDataType.DisplayMember = "Value";
            cmbDataType.ValueMember = "Key";
            cmbDataType.DataSource = dataTypes;

            //ゲージタイプ
            cmbGaugeType.Items.Clear();
            // Item order must match GaugeTypeEnum, because the index and the enum are cast into
            // each other here and in Commit.
            cmbGaugeType.Items.Add("Virtical");
            cmbGaugeType.Items.Add("Horizontal");
            cmbGaugeType.Items.Add("Meter");

            // Index order None, I10, I25, I50 is mirrored by the if chains in this constructor, in
            // Commit and in DrawIndicatorType.
            cmbScInterval.Items.Clear();
            cmbScInterval.Items.Add("None");
            cmbScInterval.Items.Add("I10");
            cmbScInterval.Items.Add("I25");
            cmbScInterval.Items.Add("I50");

            //指針タイプ
            cmbIndicatorType.Items.Clear();
            // DrawIndicatorType casts SelectedIndex straight to IndicatorTypeEnum, so this order
            // must match the enum.
            cmbIndicatorType.Items.Add("A");
            cmbIndicatorType.Items.Add("B");
            cmbIndicatorType.Items.Add("C");

            //NumericUpDown相互の最大最小値を互いに設定する
            nudMax.Maximum = nudMin.Maximum = nudHH.Maximum = nudH.Maximum = nudL.Maximum = nudLL.Maximum = new decimal(long.MaxValue);
            // The ranges are widened to the full long range before the stored limits are assigned.
            // NumericUpDown rejects a Value outside Minimum..Maximum, and the designer left
            // Maximum at 10000 and Minimum at its default. The data type handler below narrows
            // them again.
            nudMax.Minimum = nudMin.Minimum = nudHH.Minimum = nudH.Minimum = nudL.Minimum = nudLL.Minimum = new decimal(long.MinValue);

            //コントロールの初期値設定
            txtName.Text = rgpParts.Name;
            cmbGaugeType.SelectedIndex = (int)rgpParts.GaugeType;       //ゲージタイプ
            cmbDataType.SelectedValue = rgpParts.DataType;              //データタイプ
            btnAddrMon.Address = rgpParts.MonitorAddress.Copy();        //数値アドレス
            nudMax.Value = (decimal)rgpParts.Limit.Max;
            nudMin.Value = (decimal)rgpParts.Limit.Min;
            nudHH.Value = (decimal)rgpParts.Limit.HH;
            nudH.Value = (decimal)rgpParts.Limit.H;
            nudL.Value = (decimal)rgpParts.Limit.L;
            nudLL.Value = (decimal)rgpParts.Limit.LL;
            chkHH.Checked = rgpParts.Limit.EnableHH;
            chkH.Checked = rgpParts.Limit.EnableH;
            chkL.Checked = rgpParts.Limit.EnableL;
            chkLL.Checked = rgpParts.Limit.EnableLL;

            chkShowScale.Checked = rgpParts.ShowScale;
            // Resetting to -1 first means an interval that matches none of the four cases leaves
            // nothing selected.
            cmbScInterval.SelectedIndex = -1;
            if (rgpParts.ScaleInterval == ScaleIntervalEnum.None)
            {
                cmbScInterval.SelectedIndex = 0;
            }
            if (rgpParts.ScaleInterval == ScaleIntervalEnum.I10)
            {
                cmbScInterval.SelectedIndex = 1;
            }
            if (rgpParts.ScaleInterval == ScaleIntervalEnum.I25)
            {
                cmbScInterval.SelectedIndex = 2;
            }
            if (rgpParts.ScaleInterval == ScaleIntervalEnum.I50)
            {
                cmbScInterval.SelectedIndex = 3;
            }
            
            btnScLineCol.Color = rgpParts.ScaleLineColor;
            btnLLHHCol.Color = rgpParts.LLHHColor;
            btnLHCol.Color = rgpParts.LHColor;

            nudSttA.Value = (decimal)rgpParts.StartAngle;
            nudDelta.Value = (decimal)rgpParts.DeltaAngle;
            btnIndColor.Color = rgpParts.IndicatorColor;
            
            cmbIndicatorType.SelectedIndex = -1;
            if (rgpParts.IndicatorType == IndicatorTypeEnum.A)
            {
                cmbIndicatorType.SelectedIndex = 0;
            }
            if (rgpParts.IndicatorType == IndicatorTypeEnum.B)
            {
                cmbIndicatorType.SelectedIndex = 1;
            }    
            if (rgpParts.IndicatorType == IndicatorTypeEnum.C)
            {
                cmbIndicatorType.SelectedIndex = 2;
            }           
            //レンジを設定
            cmbDataType_SelectedIndexChanged(null, null);   //nudMax～nudLLの最大最小値・小数点以下桁数を設定する
            // The angle inputs only apply to the meter gauge, so they are enabled only for that
            // type. cmbGaugeType_OnSelectedChanged repeats this test on later changes.
            if (cmbGaugeType.SelectedIndex == (int)GaugeTypeEnum.Meter)
            {
                nudSttA.Enabled = nudDelta.Enabled = true;
            }
            else
            {
                nudSttA.Enabled = nudDelta.Enabled = false;
            }
            _inhibitEvents = false;
            this.ResumeLayout();
        }

        #region イベント

        /// <summary>
        /// 表示時処理 : プレビューを表示する
        /// </summary>
        private void DProperty_Load(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }
        /// <summary>
        /// 色ボタンクリック時処理 : カラーダイアログで色を選択する
        /// </summary>
        private void btnColor_Click(object sender, EventArgs e)
        {
            //クリックしたボタンの色を取る
            dlgColor.Color = (sender as ColorButton).Color;
            //カラーダイアログ表示
            if (dlgColor.ShowDialog(this) == DialogResult.OK)
            {
                //画面に色を設定する
                (sender as ColorButton).Color = dlgColor.Color;
                DrawIndicatorType();
            }
        }

        /// <summary>
        /// Lets the user pick a new plate image from a copy of the current one. The result replaces
        /// _tmpImgPlate only on OK and reaches the part only through Commit.
        /// </summary>
        private void picPlate_DoubleClick(object sender, EventArgs e)
        {
            using (DSelectImage frm = new DSelectImage(_tmpImgPlate.Copy(), Size))
            {
                //イメージ選択リストを表示
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    _tmpImgPlate = frm.Image;
                }
            }
        }
        /// <summary>
        /// Picks a contrasting text colour. 765 is the largest possible R+G+B, and above 382 the
        /// colour counts as light: (200,200,0) sums to 400 and gives Black, while (100,100,100)
        /// sums to 300 and gives White.
        /// </summary>
        private Color GetBW(Color color)
        {
            if ((color.R + color.G + color.B) > 382)
            {
                return Color.Black;
            }
            return Color.White;
        }

        #region ボタン
        private void btnAddrMon_Click(object sender, EventArgs e)
        {
            DevAddrButton btn = sender as DevAddrButton;

            // The address dialog gets a separate gauge rebuilt from the part's XML rather than
            // _rgpParts itself. RGPWorkspace.InhibitCheck is raised only while the copy is built,
            // and the finally block restores the saved value even if deserialisation throws.
            RGPSGaugeV sv = null;
            string tmpData = _rgpParts.GetXml();
            bool _inhibitCheck = RGPWorkspace.InhibitCheck;
            try
            {
                RGPWorkspace.InhibitCheck = true;
                sv = RGPBase.GetObjectFromXml<RGPSGaugeV>(tmpData);
            }
            finally
            {
                RGPWorkspace.InhibitCheck = _inhibitCheck;
            }
            //数値取得アドレス
            DDeviceAddress2 frm = new DDeviceAddress2(sv, btn.Address, false, false, false);
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                btn.Address = frm.Address;
            }
            // This dialog stays open whatever the address dialog returns.
            this.DialogResult = DialogResult.None;

        }

        /// <summary>
        /// [OK]クリック : 入力内容をチェックし、問題がなければ呼び出し元に返すデータを作成する
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK and btnApply carry no DialogResult (Mono closes a modal dialog on a button's
            // DialogResult even when Click resets it): only a passed check below sets OK.
            DialogResult = DialogResult.None;
            try
            {
                //上下限値を整数に変換する
                if ((DataTypeEnum)cmbDataType.SelectedValue != DataTypeEnum.Float)
                {
                    // For integer types each limit is rounded to a whole number through
                    // ToString("0"), so 12.7 becomes 13, before the range check sees it.
                    nudMax.Value=(decimal)double.Parse(nudMax.Value.ToString("0"));
                    nudMin.Value=(decimal)double.Parse(nudMin.Value.ToString("0"));
                    nudHH.Value=(decimal)double.Parse(nudHH.Value.ToString("0"));
                    nudH.Value=(decimal)double.Parse(nudH.Value.ToString("0"));
                    nudL.Value=(decimal)double.Parse(nudL.Value.ToString("0"));
                    nudLL.Value=(decimal)double.Parse(nudLL.Value.ToString("0"));
                }
                // Any exception the check raises skips Commit and lands in the catch blocks below,
                // so the part stays unchanged and the dialog stays open.
                RGPSGaugeV.CheckLimit((double)nudMax.Value, (double)nudMin.Value, (double)nudHH.Value, (double)nudH.Value, (double)nudL.Value, (double)nudLL.Value, chkHH.Checked, chkH.Checked, chkL.Checked, chkLL.Checked, true);

                // The name is normalised first and written back to the text box, so the user sees
                // the exact string that is checked and committed.
                txtName.Text = RGPBase.AdjustString(txtName.Text);
                if (!RGPTools.IsGeneralStr(txtName.Text)) throw new RGPException(Resources.TXT_COMN_NAME + " " + Resources.ERR_NOTSUPPORT_STR);
                Commit();
                // OK and Apply share this handler. Only the control named btnOK closes the dialog;
                // Apply commits and stays open.
                if (((Control)sender).Name == "btnOK")
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    Preview();
                    DialogResult = DialogResult.None;
                }
            }
            catch (RGPException ex)
            {
                // RGPException messages are shown as they are. Any other exception gets the
                // generic error text from the resources in front of it.
                MessageBox.Show(ex.Message, "RGP-Designer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Resources.ERR_EXIST_ERR + "\r\n" + ex.Message, "RGP-Designer", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion



        /// <summary>
        /// 入力した内容を呼び出し元に変換する
        /// </summary>
        private void Commit()
        {
            // Copies every control value into the part. The enums come from casts or if chains on
            // the combo indexes.
            _rgpParts.Name = txtName.Text;
            _rgpParts.GaugeType = (GaugeTypeEnum)cmbGaugeType.SelectedIndex;
            _rgpParts.DataType = (DataTypeEnum)cmbDataType.SelectedValue;
            _rgpParts.MonitorAddress = btnAddrMon.Address;
            // A fresh Limit is filled and then wrapped in another new Limit, so the part does not
            // keep the local instance.
            Limit limit = new Limit();
            if (_rgpParts.DataType == DataTypeEnum.Float)
            {
                limit.Max = (double)nudMax.Value;
                limit.Min = (double)nudMin.Value;
                limit.HH = (double)nudHH.Value;
                limit.H = (double)nudH.Value;
                limit.L = (double)nudL.Value;
                limit.LL = (double)nudLL.Value;
            }
            else
            {
                // For integer types the values are rounded again here as well. Values that came
                // through btnOK_Click are already whole numbers and stay the same.
                limit.Max = double.Parse(nudMax.Value.ToString("0"));
                limit.Min = double.Parse(nudMin.Value.ToString("0"));
                limit.HH = double.Parse(nudHH.Value.ToString("0"));
                limit.H = double.Parse(nudH.Value.ToString("0"));
                limit.L = double.Parse(nudL.Value.ToString("0"));
                limit.LL = double.Parse(nudLL.Value.ToString("0"));
            }
            limit.EnableHH = chkHH.Checked;
            limit.EnableH = chkH.Checked;
            limit.EnableL = chkL.Checked;
            limit.EnableLL = chkLL.Checked;
            _rgpParts.Limit = new Limit(limit);

            _rgpParts.BaseImage = _tmpImgBase.Copy();
            // If no interval is selected (index -1), none of these branches run and the part keeps
            // its previous ScaleInterval.
            if (cmbScInterval.SelectedIndex == 0)
            {
                _rgpParts.ScaleInterval = ScaleIntervalEnum.None;
            }
            if (cmbScInterval.SelectedIndex == 1)
            {
                _rgpParts.ScaleInterval = ScaleIntervalEnum.I10;
            }
            if (cmbScInterval.SelectedIndex == 2)
            {
                _rgpParts.ScaleInterval = ScaleIntervalEnum.I25;
            }
            if (cmbScInterval.SelectedIndex == 3)
            {
                _rgpParts.ScaleInterval = ScaleIntervalEnum.I50;
            }
            _rgpParts.ScaleLineColor = btnScLineCol.Color;
            _rgpParts.LLHHColor = btnLLHHCol.Color;
            _rgpParts.LHColor = btnLHCol.Color;
            _rgpParts.StartAngle = (double)nudSttA.Value;
            _rgpParts.DeltaAngle = (double)nudDelta.Value;
            _rgpParts.IndicatorColor = btnIndColor.Color;

            _rgpParts.PlateImage = _tmpImgPlate.Copy();
            if (cmbIndicatorType.SelectedIndex == 0)
            {
                _rgpParts.IndicatorType = IndicatorTypeEnum.A;
            }
            if (cmbIndicatorType.SelectedIndex == 1)
            {
                _rgpParts.IndicatorType = IndicatorTypeEnum.B;
            }
            if (cmbIndicatorType.SelectedIndex == 2)
            {
                _rgpParts.IndicatorType = IndicatorTypeEnum.C;
            }

            _rgpParts.ShowScale = chkShowScale.Checked;

            _rgpParts.Limit.Dummy = !_rgpParts.Limit.Dummy; 
        }
        #endregion

        private void Preview()
        {
        }

        private void cmbDataType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Float limits get three decimal places and all other types get whole numbers; the
            // same precision applies to all six limit inputs.
            int precision = 0;
            if ((DataTypeEnum)cmbDataType.SelectedValue == DataTypeEnum.Float)
            {
                precision = 3;
            }
            nudMax.DecimalPlaces = nudMin.DecimalPlaces = nudHH.DecimalPlaces =  nudH.DecimalPlaces = nudL.DecimalPlaces = nudLL.DecimalPlaces = precision;
            if ((DataTypeEnum)cmbDataType.SelectedValue != DataTypeEnum.Float)
            {
                nudMax.Value = (decimal)double.Parse(nudMax.Value.ToString("0"));
                nudMin.Value = (decimal)double.Parse(nudMin.Value.ToString("0"));
                nudHH.Value = (decimal)double.Parse(nudHH.Value.ToString("0"));
                nudH.Value = (decimal)double.Parse(nudH.Value.ToString("0"));
                nudL.Value = (decimal)double.Parse(nudL.Value.ToString("0"));
                nudLL.Value = (decimal)double.Parse(nudLL.Value.ToString("0"));
            }
            Limit limit = new Limit();
            limit.Max = (double)nudMax.Value;
            limit.Min = (double)nudMin.Value;
            limit.HH = (double)nudHH.Value;
            limit.H = (double)nudH.Value;
            limit.L = (double)nudL.Value;
            limit.LL = (double)nudLL.Value;
            // SetLimit may adjust the limits through the ref argument and returns the range
            // allowed for the type. The adjusted values are written back first, while the old,
            // wider Minimum and Maximum still accept them, and only then are the ranges narrowed.
            HL upDownLimit = RGPSGaugeV.SetLimit((DataTypeEnum)cmbDataType.SelectedValue, ref limit);
            nudMax.Value = (decimal)limit.Max;
            nudMin.Value = (decimal)limit.Min;
            nudHH.Value = (decimal)limit.HH;
            nudH.Value = (decimal)limit.H;
            nudL.Value = (decimal)limit.L;
            nudLL.Value = (decimal)limit.LL;
            nudMax.Maximum = nudMin.Maximum = nudHH.Maximum = nudH.Maximum = nudL.Maximum = nudLL.Maximum = (decimal)upDownLimit.H;
            nudMax.Minimum = nudMin.Minimum = nudHH.Minimum = nudH.Minimum = nudL.Minimum = nudLL.Minimum = (decimal)upDownLimit.L;

            if (btnAddrMon.Address != null)
            {            
                // Derives the access size from the list position. Index 0 (I8) gives 2^1 = 2, and
                // index 2 (I16) gives 2^3 = 8. That number is cast straight to AccessType.
                int size = (int)Math.Pow(2, cmbDataType.SelectedIndex + 1);
                //数値アドレス
                btnAddrMon.Address.AccessType = (AccessType)size;
            }
            btnAddrMon.Focus();  //UPDNコントロールの入力が有効にならない暫定対応
            DrawIndicatorType();
        }

        private void DProperty_Shown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Apart from the redraw, this repeats the angle enable rule from the constructor. It is
        /// skipped while _inhibitEvents is set.
        /// </summary>
        private void cmbGaugeType_OnSelectedChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            if (_inhibitEvents == false)
            {  
                if (cmbGaugeType.SelectedIndex == (int)GaugeTypeEnum.Meter)
                {
                    nudSttA.Enabled = nudDelta.Enabled = true;
                }
                else
                {
                    nudSttA.Enabled = nudDelta.Enabled = false;
                }
                DrawIndicatorType();
            }
        }
        private void tabProp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The preview box sits on the second tab (tabPage1), so the preview is redrawn only
            // when that tab comes forward.
            if (tabProp.SelectedIndex == 1)
            {
                DrawIndicatorType();
            }
        }
        /// <summary>
        /// Renders the preview purely from the controls' current values. Only the part's UID, size,
        /// width and height are read from the part, so the preview shows unsaved edits.
        /// </summary>
        private void DrawIndicatorType()
        {
            // This chain has no branch for index 0, so both None and no selection give
            // ScaleIntervalEnum.None.
            ScaleIntervalEnum scaleIntervalEnum = ScaleIntervalEnum.None;
            if (cmbScInterval.SelectedIndex == 1)
            {
                scaleIntervalEnum = ScaleIntervalEnum.I10;
            }
            if (cmbScInterval.SelectedIndex == 2)
            {
                scaleIntervalEnum = ScaleIntervalEnum.I25;
            }
            if (cmbScInterval.SelectedIndex == 3)
            {
                scaleIntervalEnum = ScaleIntervalEnum.I50;
            }
            Limit limit = new Limit();
            limit.Max = (double)nudMax.Value;
            limit.Min = (double)nudMin.Value;
            limit.HH = (double)nudHH.Value;
            limit.H = (double)nudH.Value;
            limit.L = (double)nudL.Value;
            limit.LL = (double)nudLL.Value;
            limit.EnableHH = chkHH.Checked;
            limit.EnableH = chkH.Checked;
            limit.EnableL = chkL.Checked;
            limit.EnableLL = chkLL.Checked;
            // Black is the fallback background when no screen is found for the part's UID.
            picPreview.BackColor = Color.Black;
            //スクリーン色
            RGPScreen rgps = RGPWorkspace.GetScreenFromObjectID(_rgpParts.UID);
            if (rgps != null)
            {
                picPreview.BackColor = rgps.BackgroundColor;
            }

            // The margin is 10% of the shorter side. For example a 200×100 part gives a margin of
            // 10.
            int margin = (int)((_rgpParts.Width < _rgpParts.Height ? _rgpParts.Width : _rgpParts.Height) * 0.1);
            int lineWidth = 0;
            // For the vertical gauge the bar width starts at the part's width and, with the scale
            // shown, shrinks by two margins: 200 − 2×10 = 180. A result of zero or less keeps the
            // full width.
            if (cmbGaugeType.SelectedIndex == 0)
            {
                lineWidth = _rgpParts.Width;
                if (chkShowScale.Checked)
                {
                    int v = lineWidth - 2 * margin;
                    if (v > 0)
                    {
                        lineWidth = v;
                    }
                }
            }
            // This if starts a new chain, so index 0 still falls through to the meter test below.
            // That test does not match it, so the width computed above is kept.
            if (cmbGaugeType.SelectedIndex == 1)
            {
                lineWidth = _rgpParts.Height;
                if (chkShowScale.Checked)
                {
                    int v = lineWidth - 2 * margin;
                    if (v > 0)
                    {
                        lineWidth = v;
                    }
                }
            }
            else if (cmbGaugeType.SelectedIndex == (int)GaugeTypeEnum.Meter)
            {
                // For the meter the line width comes from the shorter side. Indicator A uses 3%,
                // capped at 10; other types use 5%, capped at 20. A 500-pixel side gives 15,
                // capped to 10, for A, and 25, capped to 20, otherwise.
                double v = 0;
                double min = (_rgpParts.Width < _rgpParts.Height ? _rgpParts.Width : _rgpParts.Height);
                if (cmbIndicatorType.SelectedIndex == 0)
                {
                    v = min * 0.03;
                    if (v > 10) { v = 10; }
                }
                else
                {
                    v = min * 0.05;
                    if (v > 20) { v = 20; }
                }
                lineWidth = (int)v;
            }
                // The end angle passed is start plus delta. A start of 45 and a delta of 270 give
                // 315. The designer limits the start to 0–360 and the delta to 90–360.
                picPreview.Image = RGPSGaugeV.DrawIndicatorType(_rgpParts.UID, _rgpParts.Size, (GaugeTypeEnum)cmbGaugeType.SelectedIndex,
                limit, Color.Transparent, null, new Padding(0),
                scaleIntervalEnum,
                margin,
                btnLLHHCol.Color, btnLHCol.Color, btnScLineCol.Color,
                (IndicatorTypeEnum)cmbIndicatorType.SelectedIndex, lineWidth,
                (double)nudSttA.Value, (double)nudSttA.Value + (double)nudDelta.Value,
                btnIndColor.Color, chkShowScale.Checked);
        }

		#region 動作確認時に使用
        private void picPreview_DoubleClick(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void btnUpdatePV_Click(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        #endregion 動作確認時に使用


        private void DProperty_KeyDown(object sender, KeyEventArgs e)
        {           
        }
        /// <summary>
        /// Gives the dialog raw window messages through IPeekMsg. For a key-down message WParam
        /// holds the virtual-key code, and F5 redraws the preview.
        /// </summary>
        public void PeekMessage(System.Windows.Forms.Message msg)
        {
            if (msg.Msg == 256)//KeyDown
            {
                if (msg.WParam.ToInt32() == (int)Keys.F5)
                {
                    DrawIndicatorType();
                }
            }
        }

        /// <summary>
        /// Each of the change handlers below only redraws the preview. None of them writes to
        /// _rgpParts.
        /// </summary>
        private void chkEnanleHL_CheckedChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void nudlimit_ValueChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void cmbScInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void cmbIndicatorType_SelectedIndexChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void nudAngle_ValueChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

        private void chkShowScale_CheckedChanged(object sender, EventArgs e)
        {
            DrawIndicatorType();
        }

       



    }
}
