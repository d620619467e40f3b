namespace belnofen.rgp30.designer.Controls
{
    partial class UVPartsList
    {
        private System.ComponentModel.IContainer components;
        private PartsListTreeView treeView;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UVPartsList));
            this.treeView = new PartsListTreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            resources.ApplyResources(this.treeView, "treeView");
            this.treeView.AllowDrop = true;
            this.treeView.FullRowSelect = true;
            this.treeView.ItemHeight = 16;
            this.treeView.MultiSelect = true;
            this.treeView.Name = "treeView";
            this.treeView.ShowLines = false;
            this.treeView.AfterSelect += new System.Action<object, string[]>(this.treeView_AfterSelect);
            // 
            // UVPartsList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeView);
            this.Name = "UVPartsList";
            this.ResumeLayout(false);
        }
    }
}
