/*
 * Describes a project's metadata and saves or loads it as UTF-8 XML text through
 * RGPWorkspace.Serialize and Deserialize. The metadata is a name, a comment, creation and
 * last-update strings, an application version, and lists of module and driver name/version pairs.
 * FromXml reads the whole file into one string and deserializes it. ToXml serializes this instance
 * and overwrites the target file. DrvInformation and FileInformation are both plain name/version
 * pairs; only FileInformation is marked serializable and has a parameterless constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace belnofen.rgp30.RGPObject {
    #region "DrvInformation"
    /// <summary>
    /// Name/version pair that can only be built with both values, though its setters remain public.
    /// </summary>
    public class DrvInformation {
        public DrvInformation(string Name, string Version) {
            this.Name = Name;
            this.Version = Version;
        }
        public String Name { get; set; }
        public String Version { get; set; }
    }
    #endregion

    #region "FileInformation"
    [Serializable]
    public class FileInformation {
        /// <summary>
        /// Leaves Name and Ver null until they are set.
        /// </summary>
        public FileInformation() { }
        public FileInformation(string name, string ver) {
            this.Name = name;
            this.Ver = ver;
        }
        public String Name { get; set; }
        public String Ver { get; set; }
    }
    #endregion

    #region "ProjectInformation"
    [Serializable]
    public class ProjectInformation {
        /// <summary>
        /// Xmlファイルからオブジェクトをロードします。
        /// </summary>
        /// <param name="path"></param>
        public static ProjectInformation FromXml(string path) {
            // Stays null unless reading and deserialization both complete, so any failure surfaces
            // as an exception rather than a null return.
            ProjectInformation pi = null;
            try {
                // The entire file is read into memory as one string before deserialization starts.
                using (System.IO.StreamReader reader = new System.IO.StreamReader(path, System.Text.Encoding.UTF8)) {
                    pi = RGPWorkspace.Deserialize<ProjectInformation>(reader.ReadToEnd());
                }
            } catch (Exception ex) {
                throw ex;
            }
            return (pi);
        }
        /// <summary>
        /// プロジェクト名を取得、設定します。
        /// </summary>
        public String ProjectName { get; set; }
        /// <summary>
        /// プロジェクトコメントを取得、設定します。
        /// </summary>
        public String ProjectComment { get; set; }
        /// <summary>
        /// プロジェクト生成日を取得、設定します。
        /// </summary>
        public String ProjectCreate { get; set; }
        /// <summary>
        /// プロジェクト最終更新日を取得、設定します。
        /// </summary>
        public String ProjectLastUpdate { get; set; }
        /// <summary>
        /// Redundancy Graph Programming で生成したアプリケーションのバージョンを取得、設定します。
        /// </summary>
        public String ApplicationVersion { get; set; }
        /// <summary>
        /// ＦＢＤモジュールの情報リストを取得、設定します。
        /// </summary>
        public List<FileInformation> ModuleList {
            // Returns the live list, so callers that add entries change this object directly.
            get { return _modList; }
            set { _modList = value; }
        }
        /// <summary>
        /// ドライバの情報リストを取得、設定します。
        /// </summary>
        public List<FileInformation> DriverList {
            get { return _drvList; }
            set { _drvList = value; }
        }
        /// <summary>
        /// オブジェクトをＸＭＬ形式でファイルに保存します。
        /// </summary>
        /// <param name="path"></param>
        public void ToXml(string path) {
            try {
                // The false argument truncates an existing file, so each save replaces the
                // previous contents entirely.
                using (System.IO.StreamWriter writer = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8)) {
                    writer.Write(RGPWorkspace.Serialize<ProjectInformation>(this));
                }
            } catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Both lists start empty rather than null, although the public setters can still replace
        /// them with null.
        /// </summary>
        List<FileInformation> _modList = new List<FileInformation>();
        List<FileInformation> _drvList = new List<FileInformation>();
    }
    #endregion
}
