/*
 * Shows a form at the designer-set size of 460×466 titled FTest; on Load it builds a GraphicsPath
 * holding an ellipse and then a Region from that path.
 */
namespace belnofen.rgp30.RGPObject.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	public class FTest : Form
	{
		private System.ComponentModel.IContainer components;

		public FTest()
		{
			this.InitializeComponent();
		}

		private void FTest_Load(object sender, EventArgs e)
		{
			GraphicsPath p = new GraphicsPath();
			// new RectangleF() has zero location and size, so the ellipse is bounded by an empty
			// rectangle at the origin.
			p.AddEllipse(new RectangleF());
			Region r = new Region(p);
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
			this.SuspendLayout();
			// 
			// FTest
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 466);
			this.Margin = new System.Windows.Forms.Padding(2);
			this.Name = "FTest";
			this.Text = "FTest";
			this.Load += new System.EventHandler(this.FTest_Load);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
