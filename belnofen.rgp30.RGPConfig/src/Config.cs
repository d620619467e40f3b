/*
 * Loads and saves generator settings as an XML file in the shared application-data folder.
 * Constructing Config reads that file into an RO instance. If the file is missing, it first writes
 * RO defaults and then reads them back. Read failures fall back to defaults and save errors are
 * swallowed, so neither step throws to callers.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPConfig
{
    /// <summary>
    /// Klasa z danymi konfiguracyjnymi dotyczącymi generatora.
    /// </summary>
    public class Config
    {
        private RO _ro;
        public RO RO { get { return _ro; } }

        // Ścieżki

        public string _pathRO =
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\Northwind\\RGP Designer\\designer.cfg";

        public Config()
        {
            LoadCfg();
        }

        private void LoadCfg()
        {
            FileInfo fi = new FileInfo(_pathRO);
            if (!fi.Exists)
            {
                // A missing file is written with defaults so the read below has XML to parse.
                _ro = new RO();
                SaveCfg();
            }
            XmlSerializer xsRO = new XmlSerializer(typeof(RO));
            try
            {
                using (StreamReader srRO = new StreamReader(_pathRO))
                {
                    _ro = (RO)xsRO.Deserialize(srRO);
                }
            }
            catch { 
                // Unreadable or malformed XML yields defaults in memory only; the file itself is
                // left unchanged.
                _ro = new RO(); 
            }
        }
        public void SaveCfg()
        {
            if (_ro == null) _ro = new RO();

            XmlSerializer xsRO = new XmlSerializer(typeof(RO));
            try
            {
                // This builds the folder tree on first save and does nothing when it already
                // exists.
                Directory.CreateDirectory(Path.GetDirectoryName(_pathRO));
                using (StreamWriter srRO = new StreamWriter(_pathRO))
                {
                    xsRO.Serialize(srRO, _ro);
                }
            }
            catch { }
        }
    }

    [Serializable]
    public class RO
    {
        // Pola

        private bool _requireComp = true;
        /// <summary>
        /// These initial values are what a new or unreadable config gives. XmlSerializer stores
        /// each value only through its public get/set property.
        /// </summary>
        private string _pathWork = "";
        private int _modelDefault = 0;
        private string _langApp = "";

        // Właściwości

        public bool RequireComp { get { return _requireComp; } set { _requireComp = value; } }
        public string PathWork { get { return _pathWork; } set { _pathWork = value; } }
        public int ModelDefault { get { return _modelDefault; } set { _modelDefault = value; } }
        public string LangApp { get { return _langApp; } set { _langApp = value; } }
    }

    [Serializable]
    public class RW
    {
    }
}
