/*
 * Shows one text chosen by a monitored device value, from either a per-value list of string
 * displays or a text table. Setting Value, or calling UpdatePartsView, picks the StringDisp and
 * passes it to DisplayData.SetStringDisp. Without the table, Value indexes Disps; with the table,
 * the shared Disp is used. MonitorType sets the address access type and rebuilds the Disps list
 * with length argument 2, or 16 for Word. RGPTextListProperty forwards these settings to the part
 * for the property display.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Drawing.Design;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    [Serializable()]
    public class RGPTextList : RGPParts
    {
        #region ◇メンバ
        /// <summary>
        /// The single device address this part reads, returned by GetReadAddresses.
        /// </summary>
        private DevAddress _monitorAddress;
        /// <summary>
        /// Per-value displays, rebuilt each time MonitorType is set.
        /// </summary>
        private SupList<StringDisp> _disps;
        private MonitorType _monitorType = MonitorType.Bit;
        private bool _enableTextTable;
        private int _tableNo;
        /// <summary>
        /// Display used in text-table mode; UpdatePartsView overwrites its Text with the table
        /// entry.
        /// </summary>
        private StringDisp _disp;
        private bool _pictureText;
        #endregion
        public static RGPTextList DefaultParts(RGPBase parent, string name, Point location, int value, params object[] args)
        {
            RGPTextList parts = new RGPTextList(parent, name);
            parts.Location = location;
            parts.Size = new System.Drawing.Size(120, 30);
            // MonitorType is set before Disps[0] and Disps[1] are touched, because its setter
            // rebuilds the list with length argument 2.
            parts.MonitorType = MonitorType.Bit;
            parts.MonitorAddress = RGPWorkspace.GetDefaultAddress(true, 0, parts);
            parts.Disps[0].BackColor = RGPTools.ConvColor(System.Drawing.Color.Black);
            parts.Disps[0].BorderColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disps[0].BorderSize = 1;
            parts.Disps[0].ForeColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disps[0].Font = RGPTools.DefaultFont();
            parts.Disps[0].TextAlign = RGPObject.TextAlign.Center;
            parts.Disps[0].Text = "";
            parts.Disps[1].BackColor = RGPTools.ConvColor(System.Drawing.Color.Black);
            parts.Disps[1].BorderColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disps[1].BorderSize = 1;
            parts.Disps[1].ForeColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disps[1].Font = RGPTools.DefaultFont();
            parts.Disps[1].TextAlign = RGPObject.TextAlign.Center;
            parts.Disps[1].Text = "";
            parts.Disp.BackColor = RGPTools.ConvColor(System.Drawing.Color.Black);
            parts.Disp.BorderColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disp.BorderSize = 1;
            parts.Disp.ForeColor = RGPTools.ConvColor(System.Drawing.Color.White);
            parts.Disp.Font = RGPTools.DefaultFont();
            parts.Disp.TextAlign = RGPObject.TextAlign.Center;
            parts.Disp.Text = "";
            // Value is set last so its setter selects from the displays that were just filled in.
            parts.Value = value;
            parts.Name = ((RGPScreen)parent).GetDefaultName("DD");
            return parts;
        }
        #region ◇プロパティ
        /// <summary>
        /// Only the property wrapper is created here; the monitor address and display lists are
        /// left unset.
        /// </summary>
        public RGPTextList()
        {
            _prop = new RGPTextListProperty(this);
        }
        public RGPTextList(RGPBase parent, string name)
            : base(parent, name)
        {
            _disps = new SupList<StringDisp>(this);
            _monitorAddress = new DevAddress(this);
            _disp = new StringDisp(this);
            _prop = new RGPTextListProperty(this);
        }
        public RGPTextList(RGPBase parent, string name, RGPTextList tmp)
            : base(parent, name, tmp)
        {
            _disps = new SupList<StringDisp>(this);
            _monitorAddress = new DevAddress(this);
            _disp = new StringDisp(this);

            // UIDのみは別処理
            this.UID = tmp.UID;

            // MonitorAddress is copied first so that the MonitorType setter writes the access type
            // onto the address now held.
            this.MonitorAddress = tmp.MonitorAddress;
            this.MonitorType = tmp.MonitorType;
            // Disps comes after MonitorType because that setter replaces _disps; copied the other
            // way round, the rebuild would follow the copy.
            this.Disps = tmp.Disps;
            this.EnableTextTable = tmp.EnableTextTable;
            this.TableNo = tmp.TableNo;
            this.Disp = tmp.Disp;
            // Assigned to the field directly, so no change notice is raised for it.
            this._pictureText = tmp._pictureText;

            _prop = new RGPTextListProperty(this);
        }


        /// <summary>
        /// モニタアドレス情報
        /// </summary>
        public DevAddress MonitorAddress
        {
            get { return _monitorAddress; }
            set { SetProperty(ref _monitorAddress, value, "MonitorAddress"); }
        }
        /// <summary>
        /// 表示文字列
        /// </summary>
        public StringDisp[] Disps
        {
            get
            {
                // Returns an array copy: replacing an element of it does not change the stored
                // list, while assigning a whole array through the setter does.
                return _disps.ToArray();
            }
            set
            {
                SetProperty(ref _disps, SupList<StringDisp>.ToList(value, this), "Disps");
            }
        }
        /// <summary>
        /// モニタタイプ
        /// </summary>
        public MonitorType MonitorType
        {
            get { return _monitorType; }
            set
            {
                // The enum value is cast to the driver's access type, so the two enums must keep
                // matching values.
                _monitorAddress.AccessType = (SlaveDriver.Common.AccessType)value;
                // 値を変更
                SetProperty(ref _monitorType, value, "MonitorType");

                // Any type other than Word gets list length argument 2, and Word gets 16. The list
                // is rebuilt even when the type is unchanged.
                int l = 2;
                if (_monitorType == MonitorType.Word)
                { l = 16; }
                _disps = new SupList<StringDisp>(_disps, l);

            }
        }
        /// <summary>
        /// 文字列テーブルを使用するか否か
        /// </summary>
        public bool EnableTextTable
        {
            get { return _enableTextTable; }
            set { SetProperty(ref _enableTextTable, value, "EnableTextTable"); }
        }
        /// <summary>
        /// テーブルNo
        /// </summary>
        public int TableNo
        {
            get { return 0; }
            set { SetProperty(ref _tableNo, value, "TableNo"); }
        }
        /// <summary>
        /// 表示データ
        /// </summary>
        public StringDisp Disp
        {
            get { return _disp; }
            set { SetProperty(ref _disp, value, "Disp"); }
        }
        /// <summary>
        /// 文字列テーブルで画像表示を使用するか否か
        /// </summary>
        public bool PictureText
        {
            get { return _pictureText; }
            set { SetProperty(ref _pictureText, value, "PictureText"); }
        }






        #endregion
        #region ◇Value

        /// <summary>
        /// 値
        /// </summary>
        [XmlIgnore()]
        public override int Value
        {
            get
            {
                return base.Value; // As Integer
            }
            set
            {
                // 基本処理
                base.Value = value;
                // 表示データ更新
                if (_enableTextTable)
                {
                    // テーブルの値を表示
                    DisplayData.SetStringDisp(this._disp);
                }
                else
                {
                    // 設定値を番号に変換
                    if (value >= 0 && this.Disps.Length > value)
                    {
                        // In range, Value picks its own display. For example, with 16 Word entries
                        // and Value 3, Disps[3] is shown.
                        DisplayData.SetStringDisp(this.Disps[value]);
                    }
                    else
                    {
                        // A negative or too-large Value falls back to Disps[0]; UpdatePartsView
                        // handles the same case with an empty StringDisp instead.
                        DisplayData.SetStringDisp(this.Disps[0]);
                    }
                }
            }
        }
        #endregion

        #region ◇メソッド

        /// <summary>
        /// パーツ表示用の監視用アドレスを取得
/// </summary>
        public override DevAddress[] GetReadAddresses()
        {
            // Returns exactly one address, the monitor address.
            return (new List<DevAddress>() { this.MonitorAddress }).ToArray();
        }

        /// <summary>
        /// 連動監視アドレスの取得
        /// </summary>
        public override DevAddress GetInterlockAddresse()
        {
            return null;
        }

        /// <summary>
        /// パーツコントロールが書き込みに使用する可能性があるアドレスを取得
        /// (継承要)
        /// </summary>
        public override DevAddress[] GetWriteAddresses()
        {
            return new DevAddress[] { };
        }

        /// <summary>
        /// 表示形態更新
        /// </summary>
        public override void UpdatePartsView()
        {
            if (!_enableTextTable)
            {
                // _value is bounds-checked against the list count, as in the Value setter.
                if (_value >= 0 && _disps.Count > _value)
                {
                    // 文字列を作成
                    DisplayData.SetStringDisp(_disps[_value]);
                }
                else
                {
                    // Out of range, an empty display is shown here rather than Disps[0].
                    DisplayData.SetStringDisp(new StringDisp());
                }
                
            }
            else
            {
                //文字列テーブルから内容を取得し_dispに格納する
                _disp.Text = (string)RGPWorkspace.GetStringFromTable(0, _value);
                // After the table lookup, the shared Disp holds the last table text with its own
                // colours and font.
                DisplayData.SetStringDisp(_disp);
            }
        }
        #endregion
    }

    /// <summary>
    /// プロパティ表示＆設定情報へのインターフェース
    /// </summary>
    [TypeConverter(typeof(PropAttrTextListConverter))]
    public class RGPTextListProperty : RGPPartsProperty
    {
        public RGPTextListProperty(RGPBase owner)
            : base(owner)
        {
        }

        /// <summary>
        /// モニタアドレス情報
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("MonitorAddress")]
        [FromResource("PROP_MONADDR", "DESC_MONADDR")]
        public DevAddress MonitorAddress
        {
            // Each forwarder casts _owner to RGPTextList; any other owner type throws
            // InvalidCastException.
            get { return ((RGPTextList)_owner).MonitorAddress; }
            set { ((RGPTextList)_owner).MonitorAddress = value; }
        }

        /// <summary>
        /// モニタタイプ
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("MonitorType")]
        [FromResource("PROP_MONITORTYPE", "DESC_MONITORTYPE")]
        public MonitorType MonitorType
        {
            get { return ((RGPTextList)_owner).MonitorType; }
            set { ((RGPTextList)_owner).MonitorType = value; }
        }

        /// <summary>
        /// 表示文字列
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("Disps")]
        [FromResource("PROP_FIGURE_VALUE", "DESC_PARTSFIGURE")]
        [Editor(typeof(CollectionEditorStringDisp), typeof(UITypeEditor))]
        public StringDisp[] Disps
        {
            // The collection editor works on the array copy, and its result is written back
            // through the part's Disps setter.
            get { return ((RGPTextList)_owner).Disps; }
            set { ((RGPTextList)_owner).Disps = value; }
        }

        /// <summary>
        /// 文字列テーブルを使用するか
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("EnableTextTable")]
        [FromResource("PROP_TEXTTABLE", "DESC_TEXTTABLE")]
        public bool EnableTextTable
        {
            get { return ((RGPTextList)_owner).EnableTextTable; }
            set { ((RGPTextList)_owner).EnableTextTable = value; }
        }
        /// <summary>
        /// テーブルNo
        /// </summary>
        [RGPCategory("Common")]
        [Hidden("TableNo")]
        public int TableNo
        {
            get { return ((RGPTextList)_owner).TableNo; }
            set { ((RGPTextList)_owner).TableNo = value; }
        }

        /// <summary>
        /// 表示データ
        /// </summary>
        [RGPCategory("Display")]
        [Hidden("Disp")]
        [FromResource("PROP_FIGURE_TABLE", "DESC_PARTSFIGURE")]
        public StringDisp Disp
        {
            get { return ((RGPTextList)_owner).Disp; }
            set { ((RGPTextList)_owner).Disp = value; }
        }
    }
}
