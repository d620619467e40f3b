namespace belnofen.rgp30.designer.Controls
{
    partial class UVPartsBox
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("ポインター");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("共通", new System.Windows.Forms.TreeNode[] {
            treeNode1});
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("ランプ");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("スイッチ");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("ベース画面切替");
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("サブ画面切替");
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("ダイアログ画面表示");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("ランプ / スイッチ", new System.Windows.Forms.TreeNode[] {
            treeNode3,
            treeNode4,
            treeNode5,
            treeNode6,
            treeNode7});
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("数値表示");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("テキストリスト");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("データ表示", new System.Windows.Forms.TreeNode[] {
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("タンク");
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("メーター");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("バーグラフ");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("ゲージ", new System.Windows.Forms.TreeNode[] {
            treeNode12,
            treeNode13,
            treeNode14});
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("四角");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("円");
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("直線");
            System.Windows.Forms.TreeNode treeNode19 = new System.Windows.Forms.TreeNode("ラベル");
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("ピクチャ");
            System.Windows.Forms.TreeNode treeNode21 = new System.Windows.Forms.TreeNode("図形", new System.Windows.Forms.TreeNode[] {
            treeNode16,
            treeNode17,
            treeNode18,
            treeNode19,
            treeNode20});
            System.Windows.Forms.TreeNode treeNode22 = new System.Windows.Forms.TreeNode("サブ画面表示枠");
            System.Windows.Forms.TreeNode treeNode23 = new System.Windows.Forms.TreeNode("ダイアログ画面表示枠");
            System.Windows.Forms.TreeNode treeNode24 = new System.Windows.Forms.TreeNode("コンテナ", new System.Windows.Forms.TreeNode[] {
            treeNode22,
            treeNode23});
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UVPartsBox));
            this.treeView = new System.Windows.Forms.TreeView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // treeView
            this.treeView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.treeView.FullRowSelect = true;
            this.treeView.HideSelection = false;
            this.treeView.ImageKey = "Empty";
            this.treeView.ImageList = this.imageList;
            this.treeView.ItemHeight = 35;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.treeView.Name = "treeView";
            treeNode1.ImageKey = "Pointer";
            treeNode1.Name = "Pointer";
            treeNode1.SelectedImageKey = "Pointer";
            treeNode1.Text = "ポインター";
            treeNode2.Name = "Common";
            treeNode2.Text = "共通";
            treeNode3.ImageKey = "Lamp";
            treeNode3.Name = "Lamp";
            treeNode3.SelectedImageKey = "Lamp";
            treeNode3.Text = "ランプ";
            treeNode4.ImageKey = "Switch";
            treeNode4.Name = "Switch";
            treeNode4.SelectedImageKey = "Switch";
            treeNode4.Text = "スイッチ";
            treeNode5.Name = "ChgScreen";
            treeNode5.Text = "ベース画面切替";
            treeNode6.ImageKey = "FrameSwitch";
            treeNode6.Name = "FrameOpen";
            treeNode6.SelectedImageKey = "FrameSwitch";
            treeNode6.Text = "サブ画面切替";
            treeNode7.Name = "ShowDialog";
            treeNode7.Text = "ダイアログ画面表示";
            treeNode8.Name = "LampSwitch";
            treeNode8.Text = "ランプ / スイッチ";
            treeNode9.ImageKey = "NumericDisplay";
            treeNode9.Name = "NumericDisplay";
            treeNode9.SelectedImageKey = "NumericDisplay";
            treeNode9.Text = "数値表示";
            treeNode10.ImageKey = "TextList";
            treeNode10.Name = "TextList";
            treeNode10.SelectedImageKey = "TextList";
            treeNode10.Text = "テキストリスト";
            treeNode11.Name = "DataDisplay";
            treeNode11.Text = "データ表示";
            treeNode12.ImageKey = "Tank";
            treeNode12.Name = "Tank";
            treeNode12.SelectedImageKey = "Tank";
            treeNode12.Text = "タンク";
            treeNode13.Name = "Meter";
            treeNode13.Text = "メーター";
            treeNode14.Name = "BarGauge";
            treeNode14.Text = "バーグラフ";
            treeNode15.Name = "Gauge";
            treeNode15.Text = "ゲージ";
            treeNode16.ImageKey = "Rectangle";
            treeNode16.Name = "Rectangle";
            treeNode16.SelectedImageKey = "Rectangle";
            treeNode16.Text = "四角";
            treeNode17.ImageKey = "Circle";
            treeNode17.Name = "Circle";
            treeNode17.SelectedImageKey = "Circle";
            treeNode17.Text = "円";
            treeNode18.ImageKey = "Line";
            treeNode18.Name = "Line";
            treeNode18.SelectedImageKey = "Line";
            treeNode18.Text = "直線";
            treeNode19.ImageKey = "Label";
            treeNode19.Name = "Label";
            treeNode19.SelectedImageKey = "Label";
            treeNode19.Text = "ラベル";
            treeNode20.ImageKey = "Picture";
            treeNode20.Name = "Picture";
            treeNode20.SelectedImageKey = "Picture";
            treeNode20.Text = "ピクチャ";
            treeNode21.Name = "Shape";
            treeNode21.Text = "図形";
            treeNode22.ImageKey = "TextList";
            treeNode22.Name = "Frame";
            treeNode22.SelectedImageKey = "TextList";
            treeNode22.Text = "サブ画面表示枠";
            treeNode23.Name = "Dialog";
            treeNode23.Text = "ダイアログ画面表示枠";
            treeNode24.Name = "Container";
            treeNode24.Text = "コンテナ";
            this.treeView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode8,
            treeNode11,
            treeNode15,
            treeNode21,
            treeNode24});
            this.treeView.SelectedImageIndex = 0;
            this.treeView.ShowLines = false;
            this.treeView.ShowPlusMinus = false;
            this.treeView.ShowRootLines = false;
            this.treeView.Size = new System.Drawing.Size(150, 150);
            this.treeView.TabIndex = 0;
            this.treeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView_DrawNode);
            this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
            this.treeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_MouseDown);
            // imageList
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // The images and their names are set in the constructor; under Mono the stream holds none to name.
            // UVPartsBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "UVPartsBox";
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TreeView treeView;
        private System.Windows.Forms.ImageList imageList;
    }
}
