/*
 * Keeps an open project in a randomly named work folder under a temp root, and moves it to and
 * from an archive file. GetInstance makes one shared loader, and its constructor picks the root
 * and creates a first work folder. NewProject and OpenProject each delete the current work folder
 * and fill a new one, either from the master database or by extracting the archive; WorkPath then
 * points at it. SaveProject copies the folder, rebuilds its database from an open Database,
 * compresses the copy to the target and deletes it. Dispose removes the work folder and disposes
 * the archiver.
 */
using belnofen.rgp30.RGPArchive;
using belnofen.rgp30.RGPData;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using belnofen.rgp30.RGPConfig;
namespace belnofen.rgp30.RGPObject
{
    public class ProjectLoader : IDisposable
    {
        #region Member variables
        const string RGPDFOLDER = "rgpd";
        /// <summary>
        /// Shared instance. GetInstance creates it on the first call, and later calls ignore their
        /// config argument.
        /// </summary>
        private static ProjectLoader _loader;
        DirectoryInfo _diTmpRoot;
        /// <summary>
        /// Replaced by a new random folder on each NewProject and OpenProject. WorkPath and
        /// DeleteTemp always follow the current one.
        /// </summary>
        DirectoryInfo _diTmpProject;
        Archiver _archiver;
        #endregion

        #region Constructor
        public static ProjectLoader GetInstance(Config config) 
        {
            if(_loader == null) 
            {
                _loader = new ProjectLoader(config);    
            }
            return _loader;
        }
        private ProjectLoader(Config config)
        {
            _archiver = new Archiver();
            var strPath = config.RO.PathWork;
            // An empty or nonexistent configured work path falls back to the system temp folder
            // plus "rgpd". The configured folder is used only when it already exists.
            if (strPath == "" || new DirectoryInfo(strPath).Exists == false)
            {
                strPath = Path.GetTempPath() + RGPDFOLDER;
            }
            // rgpdファイルのルートTMPフォルダ確認
            var diTemp = new DirectoryInfo(strPath);
            if (diTemp.Exists == false)
                diTemp.Create();
            _diTmpRoot = diTemp;

            // rgpdファイルの編集用TMPフォルダ
            var diTmpProject = new DirectoryInfo(_diTmpRoot.FullName + @"\" + Path.GetRandomFileName());
            diTmpProject.Create();
            _diTmpProject = diTmpProject;
        }
        #endregion

        #region Public Properties
        public string WorkPath
        {
            get { return _diTmpProject.FullName; }
        }
        #endregion

        /// <summary>
        /// 新規プロジェクトの作成
        /// </summary>
        public void NewProject()
        {
            // テンポラリフォルダを空にする
			if(_diTmpProject.Exists)
			{
                // A delete failure is shown to the user and not rethrown. A new folder is created
                // anyway, and the old one may stay on disk.
                try
                {
					RGPTools.DeleteDirRecursive(_diTmpProject.FullName);
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}
			// 空いてるTMPフォルダをコピー先フォルダとして設定する
			var diTmpProject = new DirectoryInfo(_diTmpRoot.FullName + @"\" + Path.GetRandomFileName());
			diTmpProject.Create();
			_diTmpProject = diTmpProject;

			// 新規ファイルをコピーする
			var strSrc = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Master").FullName + @"\Project\rgp30.mdb";
            var fi = new FileInfo(strSrc);
            fi.CopyTo(_diTmpProject.FullName + @"\rgpd15.mdb");

            _archiver.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// プロジェクトファイルを開く
        /// </summary>
        public string OpenProject(string pathPrj)
        {
            //新しいフォルダを作り、渡されたファイルを展開して保持する
            string strRes = "";
            if (_diTmpProject.Exists)
            {
                try
                {
                    RGPTools.DeleteDirRecursive(_diTmpProject.FullName);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
			var diTmpProject = new DirectoryInfo(_diTmpRoot.FullName + @"\" + Path.GetRandomFileName());
            diTmpProject.Create();
			_diTmpProject = diTmpProject;

            // ファイルを展開する
            if (_archiver.Extract(new FileInfo(pathPrj), _diTmpProject.FullName)) {
                GC.Collect();
                strRes = _diTmpProject.FullName;
            }

            return strRes;
        }
        /// <summary>
        /// プロジェクトの読み込みを中止
        /// </summary>
        public void AbortOpen()
        {
            _archiver.Dispose();
        }

        /// <summary>
        /// プロジェクトをファイルに保存する
        /// </summary>
        public void SaveProject(string pathPrj, Database dbSrc)
        {
            //最新のmdbをアーカイブに詰める処理
            //保存時にフォルダをコピーして、アーカイブ対象を作る
            var diTmpSrc = new DirectoryInfo(_diTmpRoot.FullName + @"\" + Path.GetRandomFileName());
            diTmpSrc.Create();

            // With IsSave true, this copies every file except .mdb and .ldb, skips the contents
            // and tmp folders, and keeps only the images that screens list.
            CopyAll(_diTmpProject, diTmpSrc, true);
 
            var strSrc = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory + "Master").FullName + @"\Project\rgp30.mdb";
            var fi = new FileInfo(strSrc);
            // The work database was left out by CopyAll. A fresh master copy takes its place, and
            // the tables below refill it from dbSrc.
            fi.CopyTo(diTmpSrc.FullName + @"\rgpd15.mdb");

            using (Database dbDst = new Database())
            {
                dbDst.Open(diTmpSrc.FullName + @"\rgpd15.mdb");

                try
                {
                    CopyTable(dbSrc, dbDst, "Account");
					CopyTable(dbSrc, dbDst, "Symbol");
					CopyTable(dbSrc, dbDst, "StringTable");
					CopyTable(dbSrc, dbDst, "RGPObjects");
                    // Tables depend on dbSrc.Version: RGPProperty is copied only at 1 or above,
                    // and PictureTable only above 1.4. For example, version 1.2 copies five tables
                    // and skips PictureTable.
                    if (dbSrc.Version >= 1) { CopyTable(dbSrc, dbDst, "RGPProperty"); }
                    if (dbSrc.Version > (decimal)1.4) { CopyTable(dbSrc, dbDst, "PictureTable"); }
				}
				catch
				{
					throw;
				}
				finally 
                { 
                    // Closing in finally releases the destination database before compression,
                    // even when a table copy throws.
                    dbDst.Close(); 
                }
			}

			// 保存先にファイルを保存する
			if (!_archiver.Compress(diTmpSrc, pathPrj, RGPWorkspace.GetContext().Config.RO.RequireComp))
			{
				// If compression fails, this throws with the target path as the message, and the
				// temporary copy is not deleted.
				throw new IOException(pathPrj);
			}
            try
            {
				RGPTools.DeleteDirRecursive(diTmpSrc.FullName);
			}
			catch (Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			GC.Collect();
        }
        /// <summary>
        /// Replaces every row of tblName in dbDst with the rows from dbSrc, matching columns by
        /// name. Each source column must exist in the destination, or the row indexer throws.
        /// </summary>
        private void CopyTable(Database dbSrc, Database dbDst, string tblName)
        {
			try
			{
				using (var cSrc = dbSrc.GetCursorEx($"select * from {tblName}", false))
				using (var cDst = dbDst.GetCursorEx($"select * from {tblName}", false))
				{
					// The first Update saves the deletions before any row is added, so the new
					// rows go into an empty table.
					foreach (DataRow rowDel in cDst.Table.Select()) { rowDel.Delete(); }
					cDst.Update();
					foreach (DataRow rowSrc in cSrc.Table.Rows)
					{
						var rowDst = cDst.Table.NewRow();
                        foreach (DataColumn column in cSrc.Table.Columns)
                        {
                            rowDst[column.ColumnName] = rowSrc[column.ColumnName];
                        }
                        cDst.Table.Rows.Add(rowDst);
					}
					cDst.Update();
				}
			}
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// アプリを終了時にはテンポラリフォルダーをクリアする
        /// </summary>
        public void DeleteTemp() 
        {
            try
            {
                // テンポラリフォルダ存在確認
                if (_diTmpProject.Exists)
                {
					RGPTools.DeleteDirRecursive(_diTmpProject.FullName);
					System.Threading.Thread.Sleep(100);
				}
            }
            catch (Exception ex)
			{
                // A FileNotFoundException is ignored silently; any other error is shown to the
                // user.
                if (ex.GetType() != typeof(FileNotFoundException))
				{
					System.Windows.Forms.MessageBox.Show(ex.Message);
				}
			}

		}

		#region IDisposable
		public void Dispose()
        {
            this.DeleteTemp();
            _archiver.Dispose();
        }
        #endregion

        /// <summary>
        /// フォルダコピー
        /// </summary>
        private void CopyAll(DirectoryInfo diSrc, DirectoryInfo diDst, bool IsSave)
        {
            var listImageName = new List<string>();

            // Image names come from every screen of every folder in the current workspace. With no
            // workspace the list stays empty, and no image is copied.
            var work = RGPWorkspace.GetContext();
            if (work != null)
            {
                foreach (RGPFolder folder in work.Project.Applications.Folders)
                {
                    foreach (RGPScreen screen in folder.Screens.Children.Values)
                    {
                        listImageName.AddRange(screen.GetImagePath());
                    }
                }
            }

            foreach (var file in diSrc.GetFiles())
            {
                // Files at this level are copied only when IsSave is true and the extension,
                // compared in upper case, is neither .MDB nor .LDB.
                if ((file.Extension.ToUpper() != ".MDB" && file.Extension.ToUpper() != ".LDB") & IsSave)
                {
                    file.CopyTo(diDst.FullName + "\\" + file.Name);
                }
            }
            foreach (var dir in diSrc.GetDirectories())
            {
                // Folders named contents or tmp are left out with everything inside them.
                if (dir.Name != "contents" && dir.Name != "tmp")
                {
                    if (dir.Name == "Images")
                    {
                        var diNew = diDst.CreateSubdirectory("Images");
                        foreach (var file in dir.GetFiles())
                        {
                            // An image is kept only when its upper-cased file name appears in the
                            // collected list.
                            if (listImageName.Contains(file.Name.ToUpper()))
                            {
                                file.CopyTo(diNew.FullName + @"\" + file.Name);
                            }
                        }
                    }
                    else
                    {
                        // Other folders are copied recursively with the same rules, so an Images
                        // folder at any depth is filtered as well.
                        CopyAll(dir, diDst.CreateSubdirectory(dir.Name), IsSave);
                    }
                }
            }
        }
    }
}
