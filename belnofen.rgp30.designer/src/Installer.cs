/*
 * Registers an installer whose uninstall step, after the base uninstall has run, deletes one file
 * whose path comes from a freshly built Config. The component container exists only so that
 * Dispose has something to release.
 */
using System.Configuration.Install;
using System.Collections;
using belnofen.rgp30.RGPConfig;
using System.ComponentModel;

namespace belnofen.rgp30.designer
{
    /// <summary>
    /// RunInstaller(true) lets installer tools find this class by reflection and call its Uninstall
    /// override.
    /// </summary>
    [RunInstaller(true)]
    public class Installer : System.Configuration.Install.Installer
    {
        private System.ComponentModel.IContainer components = null;
        public Installer()
        {
            InitializeComponent();
        }

        public override void Uninstall(IDictionary savedState) 
        {
            // The base uninstall runs first, so the file is deleted only if that call returns
            // without throwing; a file that is not there is skipped rather than treated as an
            // error.
            base.Uninstall(savedState);
            System.IO.FileInfo fileinf = new System.IO.FileInfo(new Config()._pathRO);
            if (fileinf.Exists)
            {
                fileinf.Delete();
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースは破棄する場合は true、破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }

}
