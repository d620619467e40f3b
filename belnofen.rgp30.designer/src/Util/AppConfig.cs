/*
 * Reads and writes settings in one exe-style configuration file chosen at startup, either as flat
 * appSettings strings or as XML-serialized objects inside named client settings sections.
 * Initialize must run first, because every other method opens the file through the map it stores.
 * Each call reopens the file from disk, then does its lookup or update and save inside a named
 * mutex shared by every process that uses this class. Reads swallow their errors and fall back to
 * the caller's default.
 */
using System;
using System.Configuration;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using belnofen.rgp30.designer.Properties;

namespace belnofen.rgp30.designer.Util
{
    /// <summary>
    /// アプリケーションコンフィグ処理
    /// </summary>
    public static class AppConfig
    {
        private static string appConfigFile;
        /// <summary>
        /// Points the configuration manager at the chosen file; it stays null until Initialize
        /// runs.
        /// </summary>
        private static ExeConfigurationFileMap appFileMap;
        /// <summary>
        /// MutexSection adds the Global prefix, so this lock is shared across all sessions.
        /// </summary>
        private static string MUTEX_NAME = "RGPDesigner.AppConfig";

        /// <summary>
        /// アプリケーションコンフィグファイル設定
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        public static void Initialize(string filePath)
        {
            appConfigFile = filePath;

            // A missing file is created from the embedded default configuration text, so the first
            // open finds the default settings.
            if (!File.Exists(appConfigFile))
            {
                File.WriteAllText(appConfigFile, Resources.app_config);
            }

            appFileMap = new ExeConfigurationFileMap();
            appFileMap.ExeConfigFilename = appConfigFile;
        }

        /// <summary>
        /// 設定値読み込み
        /// </summary>
        /// <typeparam name="T">読み込む設定値の型</typeparam>
        /// <param name="key">キー</param>
        /// <param name="def">デフォルト値</param>
        /// <returns>キーに対応する値</returns>
        public static T Read<T>(string key, T def)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                try
                {
                    // A missing key, a failed enum parse or a failed conversion all end in the
                    // default below.
                    if (config.AppSettings.Settings[key] != null)
                    {
                        if (typeof(T).IsEnum)
                        {
                            // Enums are parsed from the stored string by member name or number;
                            // Write stores value.ToString(), e.g. "Fill" for DockStyle.Fill, which
                            // parses back.
                            return (T)Enum.Parse(typeof(T), config.AppSettings.Settings[key].Value);
                        }
                        else
                        {
                            // Other types go through Convert.ChangeType, e.g. "12" becomes 12 for
                            // T=int; a type with no conversion from string throws, and the default
                            // is returned.
                            return (T)Convert.ChangeType(config.AppSettings.Settings[key].Value, typeof(T));
                        }
                    }
                }
                catch
                {
                }
            }

            return def;
        }

        /// <summary>
        /// 設定値書き込み
        /// </summary>
        /// <typeparam name="T">書き込む設定値の型</typeparam>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public static void Write<T>(string key, T value)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                // Removing first makes the key end up holding only the new text.
                config.AppSettings.Settings.Remove(key);
                // value must not be null, since ToString is called on it; the stored form is
                // whatever ToString returns.
                config.AppSettings.Settings.Add(key, value.ToString());

                config.Save();
            }
        }

        /// <summary>
        /// 設定値読み込み（セクション指定）
        /// </summary>
        /// <typeparam name="T">読み込む設定値の型</typeparam>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <param name="def">デフォルト値</param>
        /// <returns>キーに対応する値</returns>
        public static T Read<T>(string section, string key, T def)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                try
                {
                    // A section of another type, or a missing one, gives null and therefore the
                    // default.
                    ClientSettingsSection cs = config.GetSection(section) as ClientSettingsSection;
                    if (cs != null)
                    {
                        SettingElement element = cs.Settings.Get(key);
                        if (element != null)
                        {
                            // ValueXml is the wrapping value element, so its InnerXml is the
                            // serialized object's root element as written by the sectioned Write.
                            using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(element.Value.ValueXml.InnerXml)))
                            {
                                XmlSerializer xml = new XmlSerializer(typeof(T));
                                // A mismatched type or malformed XML throws here and is swallowed,
                                // so the default is returned.
                                return (T)xml.Deserialize(ms);
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return def;
        }

        /// <summary>
        /// 設定値書き込み（セクション指定）
        /// </summary>
        /// <typeparam name="T">書き込む設定値の型</typeparam>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        /// <param name="value">値</param>
        public static void Write<T>(string section, string key, T value)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                ClientSettingsSection cs = config.GetSection(section) as ClientSettingsSection;
                if (cs == null)
                {
                    // New sections are ClientSettingsSection so that the sectioned Read can cast
                    // them back.
                    config.Sections.Add(section, new ClientSettingsSection());
                    cs = config.GetSection(section) as ClientSettingsSection;
                }

                SettingElement element = cs.Settings.Get(key);
                if (element == null)
                {
                    // The setting is marked to serialize as XML, matching how the value is stored
                    // below.
                    cs.Settings.Add(new SettingElement(key, SettingsSerializeAs.Xml));
                    element = cs.Settings.Get(key);
                }

                XmlDocument xmlDoc;

                string xmlString = "";
                using (MemoryStream ms = new MemoryStream())
                {
                    XmlSerializer xml = new XmlSerializer(typeof(T));
                    XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                    // An empty prefix and namespace pair keeps the xsi and xsd namespace
                    // declarations off the root element.
                    namespaces.Add("", "");
                    xml.Serialize(ms, value, namespaces);
                    xmlString = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                }

                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(xmlString);

                XmlDocument doc = new XmlDocument();
                XmlElement valueElement = doc.CreateElement("value");
                // LastChild skips the XML declaration and takes the root element; e.g. a
                // List<string> becomes <ArrayOfString>...</ArrayOfString> wrapped in <value>.
                valueElement.InnerXml = xmlDoc.LastChild.OuterXml;

                // Replacing ValueXml overwrites any earlier value for this key.
                element.Value.ValueXml = valueElement;

                config.Save();
            }
        }

        /// <summary>
        /// セクション削除
        /// </summary>
        /// <param name="section">セクション</param>
        public static void RemoveSction(string section)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                if (config.GetSection(section) != null)
                {
                    config.Sections.Remove(section);
                }

                // The file is saved even when there was no section to remove.
                config.Save();
            }
        }

        /// <summary>
        /// キー削除
        /// </summary>
        /// <param name="key">キー</param>
        public static void RemoveKey(string key)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                // Only the flat appSettings list is touched; keys inside sections need the
                // two-argument overload.
                config.AppSettings.Settings.Remove(key);

                config.Save();
            }
        }

        /// <summary>
        /// キー削除（セクション指定）
        /// </summary>
        /// <param name="section">セクション</param>
        /// <param name="key">キー</param>
        public static void RemoveKey(string section, string key)
        {
            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appFileMap, ConfigurationUserLevel.None);

            using (MutexSection mutex = new MutexSection(MUTEX_NAME))
            {
                try
                {
                    // A section written by the sectioned Write is a ClientSettingsSection, whose
                    // key is removed through its setting element.
                    AppSettingsSection sec = config.GetSection(section) as AppSettingsSection;
                    if (sec != null)
                    {
                        sec.Settings.Remove(key);
                    }
                    ClientSettingsSection cs = config.GetSection(section) as ClientSettingsSection;
                    if (cs != null && cs.Settings.Get(key) != null)
                    {
                        cs.Settings.Remove(cs.Settings.Get(key));
                    }
                }
                catch
                {
                }
                // The save runs even if a removal step threw, because the catch above is empty.
                config.Save();
            }
        }
    }
}
