/*
 * Keeps a read-only, non-wrapping log to which plain lines and underlined link text are appended,
 * and turns a left double-click on a link line into the LinkDoubleClicked event carrying an id
 * string. AppendText and AppendLink both follow new output only when the caret was already at the
 * end, and both save the box's RTF into Tag after each change. AppendLink records in _idList the
 * line indexes its text occupies against the given uid, and the double-click handler reads that
 * map back. When the inner box's font changes, the RTF saved in Tag is written back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
    /// <summary>
    /// 出力メッセージ表示用のコントロール
    /// </summary>
    public partial class UVOutput : UserControl
    {
        #region 定数
        
        /// <summary>
        /// 出力情報見えない文字
        /// </summary>
        private const char DLM_INVISIBLE = ';';

        #endregion

        #region メンバー

        /// <summary>
        /// 出力情報キーリスト
        /// </summary>
        private Dictionary<int, string> _idList;

        #endregion

        #region プロパティ

        /// <summary>
        /// WS_EX_COMPOSITED(透過処理)設定
        /// </summary>
        protected override CreateParams CreateParams
        {
            // Setting the WS_EX_COMPOSITED bit makes Windows paint the window and its children
            // bottom-to-top with double buffering, which cuts flicker while lines are appended.
            get
            {
                var result = base.CreateParams;
                result.ExStyle |= 0x02000000;
                return result;
            }
        }

        [Category("UVOutput")]
        [DefaultValue(typeof(Color), "Highlight")]
        [Description("ノードのドラッグ時に表示される挿入マークの色です。")]
        public Color HyperLinkForeColor { get; set; }

        /// <summary>
        /// ハイパーリンクがダブルクリックされたときに発生します。
        /// 第1引数はダブルクリックされたオブジェクトの参照、
        /// 第2引数はハイパーリンクに埋め込まれたUID文字列
        /// </summary>
        [Category("UVOutput")]
        [Description("ハイパーリンクがダブルクリックされたときに発生します。")]
        public event Action<object, string> LinkDoubleClicked;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UVOutput()
        {
            // コンポーネント初期化呼び出し
            this.InitializeComponent();

            // ハイパーリンク文字色設定
            this.HyperLinkForeColor = SystemColors.Highlight;

            // 出力情報キーリスト初期化
            _idList = new Dictionary<int, string>();
        }

        #endregion

        #region メソッド

        /// <summary>
        /// テキスト追加
        /// </summary>
        /// <param name="text">追加するテキスト</param>
        public void AppendText(string text)
        {
            // クロススレッド操作時の例外エラー防止
            if (this.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the nested call, which then takes the
                // direct path below; the early return keeps this thread from touching the box.
                this.Invoke(
                    new MethodInvoker(() =>
                        {
                            this.AppendText(text);
                        })
                    );

                return;
            }

            // 表示中の位置保存
            var start = this.richTextBox.SelectionStart;
            // The caret is at the end only when the user has not moved it, e.g. 120 characters
            // with SelectionStart 120; that case scrolls to follow new output, and any other
            // position is put back afterwards.
            var isLastVisible
                = (this.richTextBox.TextLength == start);

            // テキスト末尾に追加
            this.richTextBox.AppendText(text + Environment.NewLine);

            // リッチテキストボックスの末尾に表示行を保持していたとき
            if (isLastVisible)
            {
                // 最下行に自動スクロール
                this.richTextBox.ScrollToCaret();
            }
            else
            {
                // もともと表示していた場所へ復元
                this.richTextBox.SelectionStart = start;
            }

            // richTextBox_FontChanged writes this RTF snapshot back, so it has to be taken after
            // every append.
            this.Tag = this.richTextBox.Rtf.ToString();
        }

        /// <summary>
        /// テキストリンク追加
        /// </summary>
        /// <param name="text">追加するリンクのテキスト</param>
        /// <param name="uid">リンクに埋め込むUID文字列</param>
        public void AppendLink(string text, string uid)
        {
            // Null or empty text adds nothing, registers no id and leaves Tag as it was.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            // イベントハンドラ用の出力情報キー情報登録用
            var oldLineCount = this.richTextBox.Lines.Length;

            // 表示中の位置保存
            var start = this.richTextBox.SelectionStart;
            var isLastVisible = (this.richTextBox.TextLength == start);

            // リッチテキストボックス作成
            var rtb = new RichTextBox { Font = this.richTextBox.Font };

            // リッチテキストボックス幅確保のため、作業用で使用し次第破棄
            using (rtb)
            {
                // 作業用のリッチテキストボックスにテキスト追加
                rtb.AppendText(text);
                // Selecting all of the work box's text makes the font and color set next cover
                // every character, so reading SelectionFont and SelectionColor back in the copy
                // step returns exactly those values; the underline font is built from this
                // control's Font, not the inner box's.
                rtb.SelectAll();

                // フォントを下線付きにする
                rtb.SelectionFont
                    = new Font(this.Font, FontStyle.Underline);

                // 文字の色を青にする
                rtb.SelectionColor = SystemColors.Highlight;

                // リンクを表示するリッチテキストボックスの位置を末尾に
                this.richTextBox.SelectionStart = this.richTextBox.TextLength;

                // RTF書き込み
                // Mono's RichTextBox writes non-ASCII characters into its RTF wrongly, so the
                // text goes in as plain text and takes the work box's underline and color there.
                var linkStart = this.richTextBox.TextLength;
                this.richTextBox.AppendText(text);
                // The length leaves out trailing CR and LF, so for "Err\r\n" only the 3 visible
                // characters are underlined and colored; unlike AppendText, no newline is added
                // here.
                this.richTextBox.Select(linkStart, text.TrimEnd('\r', '\n').Length);
                this.richTextBox.SelectionFont = rtb.SelectionFont;
                this.richTextBox.SelectionColor = rtb.SelectionColor;
                // Collapsing the selection to an empty caret at the very end leaves nothing
                // highlighted and puts the caret where ScrollToCaret below scrolls to.
                this.richTextBox.Select(this.richTextBox.TextLength, 0);
            }

            // リッチテキストボックスの末尾に表示行を保持していたとき
            if (isLastVisible)
            {
                // 最下行に自動スクロール
                this.richTextBox.ScrollToCaret();
            }
            else
            {
                // もともと表示していた場所へ復元
                this.richTextBox.SelectionStart = start;
            }

            // 表示した行番号分出力情報キー情報登録
            var mN = this.richTextBox.Lines.Length;
            // Each line index from the count before the append up to the new count minus one maps
            // to uid; e.g. 4 lines before and 5 after registers index 4. An index already present
            // keeps its first uid, since Dictionary.Add would throw on a duplicate key.
            for (var i = oldLineCount; i < mN; i++)
            {
                // 行番号と出力キー保持
                if (!this._idList.Keys.Contains(i))
                {
                    this._idList.Add(i, uid);
                }
            }

            this.Tag = this.richTextBox.Rtf.ToString();
        }

        /// <summary>
        /// 全テキスト削除
        /// </summary>
        public void Clear()
        {
            // Line indexes restart at 0 for new text, so the id map is emptied along with it.
            this.richTextBox.Clear();

            // イベントハンドラ用の出力情報キー情報登録クリア
            this._idList.Clear();
        }

        /// <summary>
        /// 表示行テキスト取得処理
        /// </summary>
        /// <param name="mouseLocation">マウスカーソル位置情報のポインタ</param>
        /// <param name="lineIndex">表示行検索結果</param>
        /// <returns>表示行テキスト</returns>
        private string GetLineFromPosition(
            Point mouseLocation, out int lineIndex)
        {
            // マウスカーソル位置の判定結果
            string str = null;

            // マウスカーソルからリッチテキストボックスの文字列位置取得
            var charIndex
                = this.richTextBox.GetCharIndexFromPosition(mouseLocation);

            // 判定結果が存在するとき
            lineIndex = richTextBox.GetLineFromCharIndex(charIndex);

            // When the computed index has no entry in Lines, null is returned while lineIndex
            // still holds the index.
            if (lineIndex < this.richTextBox.Lines.Length)
            {
                str = this.richTextBox.Lines[lineIndex];
            }

            return str;
        }

        /// <summary>
        /// 表示行テキスト選択処理
        /// </summary>
        /// <param name="mouseLocation">マウスカーソル位置情報のポインタ</param>
        private void SelectLineFromPosition(Point mouseLocation)
        {
            var charIndex
                = this.richTextBox.GetCharIndexFromPosition(mouseLocation);

            // The whole line under the pointer is selected, not just the clicked word, so the
            // handler's font test covers the entire line.
            var lineIndex
                = richTextBox.GetLineFromCharIndex(charIndex);

            // 表示行結果行の選択処理
            if (lineIndex < this.richTextBox.Lines.Length)
            {
                // 表示行の文字を選択
                this.richTextBox.Select(
                    this.richTextBox.GetFirstCharIndexFromLine(lineIndex),
                    this.richTextBox.Lines[lineIndex].Length);
            }
        }

        #endregion

        #region イベントハンドラー

        /// <summary> 
        /// マウス左ダブルクリックイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBox_MouseDoubleClick(
            object sender, MouseEventArgs e)
        {
            // 左ボタンによるクリックのときの処理
            // 末尾の出力結果から表示行テキストを取得
            if ((e.Button == MouseButtons.Left)
                && (this.LinkDoubleClicked != null))
            {
                // 表示行テキスト取得
                int lineIndex;
                // The event fires only when this line has text and the selected line's
                // SelectionFont is underlined; SelectionFont is null when a selection spans more
                // than one font, so a line mixing link and plain text does not fire. The id is
                // looked up under lineIndex + 1, and an empty string is passed when no entry
                // exists.
                var str = this.GetLineFromPosition(e.Location, out lineIndex);

                // 表示行テキスト選択処理
                this.SelectLineFromPosition(e.Location);

                // 選択した文字の表示指定取得
                var font = this.richTextBox.SelectionFont;

                // 文章中の出力情報判定情報取得
                // 出力情報の行番号は1始まりであるため1加算
                string key
                    = this._idList.Keys.Contains(lineIndex + 1) ?
                        this._idList[lineIndex + 1] : "";

                // 選択した文字列結果としてハイパーリンクの判定結果取得
                // プロポーショナルフォントの場合入力位置が中心がずれて判定され
                // 選択した文字だけでなくそれ以降も含んだ判定となるため
                // 行先頭がハイパーリンク文字列かどうかで判定する
                if ((!string.IsNullOrEmpty(str)) && (font != null) && (font.Underline))
                {
                    // 文章中のハイパーリンクをダブルクリックしたとき
                    this.LinkDoubleClicked(sender, key);
                }
            }
        }

        /// <summary>
        /// リッチテキストボックスのフォントチェンジ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBox_FontChanged(object sender, EventArgs e)
        {
            // 一度復元したテキストに対して再度WYSIWYGを有効化する場合
            // 回線色とフォント指定が取り除かれてしまう仕様があるため再指定
            var rtf = this.Tag as string;
            // Setting Rtf replaces the whole content with the snapshot from the last append,
            // bringing back the underline and color of each run.
            this.richTextBox.Rtf = rtf;
        }

        #endregion
    }
}
