/*
 * Copies parts through XML. Serialize flattens each given part and all its nested parts into
 * records that hold the type name, the model object's XML and the parent UID. Deserialize rebuilds
 * designer trees from those records, then gives fresh UIDs to any that clash with the workspace.
 * DeepCopy and CopyProperties are general helpers for cloning through XML and copying public
 * properties.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPAddinParts;

namespace belnofen.rgp30.designer.RGPDObject
{
    public static class RGPDSerializer
    {
        public static List<RGPDSerializedData> Serialize(List<RGPDBase> partsList)
        {
            var list = new List<RGPDSerializedData>();
            foreach (var parts in partsList)
            {
                // Top-level entries are flagged Selected; their descendants follow in pre-order
                // with Selected false, so each parent record precedes its children.
                list.Add(new RGPDSerializedData(parts.RGPBase.GetType().AssemblyQualifiedName, Serialize(parts.RGPBase), parts.PID, true));
                foreach (var child in parts.Find<RGPDParts>(true))
                {
                    list.Add(new RGPDSerializedData(child.RGPParts.GetType().AssemblyQualifiedName, Serialize(child.RGPParts), child.PID, false));
                }
            }
            return list;
        }
        public static List<RGPDParts> Deserialize(List<RGPDSerializedData> dataList)
        {
            var list = new List<RGPDParts>();
            foreach (var data in dataList)
            {
                // The XML is read back as the recorded type. A new instance is then built through
                // that type's constructor taking null, the name and the read object, and wrapped
                // by CreateRGPDParts.
                var rgpParts = Deserialize(RGPWorkspace.GetType(data.Type), data.Xml) as RGPParts;
                var copy = RGPDScreen.CreateRGPDParts(Activator.CreateInstance(rgpParts.GetType(), null, rgpParts.Name, rgpParts) as RGPParts);
                RGPDParts parent = null;
                // A non-selected record attaches to the part whose UID equals its PID, looked up
                // first among top-level copies, then among their descendants; if none is found it
                // stays top-level.
                if (!data.Selected)
                {
                    parent = list.Find(p => p.UID == data.PID);
                    if (parent == null)
                    {
                        var grandparent = list.FirstOrDefault(p => p.Exists<RGPDParts>(true, c => c.UID == data.PID));
                        parent = grandparent?.Find<RGPDParts>(true).FirstOrDefault(p => p.UID == data.PID);
                    }
                }
                if (parent != null)
                {
                    parent.Add(copy);
                }
                else
                {
                    list.Add(copy);
                }
            }
            // UIDs are checked only after the whole tree is rebuilt, because the parent lookup
            // above matches on the original UIDs.
            foreach (var parts in list)
            {
                ReUID(parts);
            }
            return list;
        }
        private static string Serialize(object obj)
        {
#pragma warning disable
            string xml = "";
            using (var ms = new MemoryStream())
            {
                var serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(ms, obj);
                xml = Encoding.UTF8.GetString(ms.ToArray());
            }
            return xml;
#pragma warning restore
        }

        private static object Deserialize(Type type, string xml)
        {
#pragma warning disable
            object obj = null;
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(xml)))
            {
                var serializer = new XmlSerializer(type);
                obj = serializer.Deserialize(ms);
            }
            return obj;
#pragma warning restore
        }
        private static void ReUID(RGPDParts parts)
        {
            // Re Guid
            if (RGPWorkspace.GetRGPObject(parts.UID) != null)
            {
                // A new GUID is assigned only when the workspace already has an object with this
                // UID.
                parts.RGPParts.UID = Guid.NewGuid().ToString();
            }
            foreach (var child in parts.Children.ToList())
            {
                // Each child is removed and re-added so the parent's UID-keyed model children pick
                // up a changed key.
                child.Remove();
                ReUID(child as RGPDParts);
                parts.Add(child);
            }
        }

        public static T DeepCopy<T>(this T obj) where T : class
        {
            if (obj == null) return null;
            T copy = default(T);
            using (var ms = new MemoryStream())
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(ms, obj);
                // Rewinds the stream so deserialization reads from the start of what was just
                // written.
                ms.Position = 0;
                copy = serializer.Deserialize(ms) as T;
            }
            return copy;
        }

        /// <summary>
        /// Copies each public writable property not marked XmlIgnore, using the source's runtime
        /// type. Reference values are shared, not cloned, and dest must expose the same properties
        /// or SetValue throws.
        /// </summary>
        public static void CopyProperties(this object src, object dest)
        {
            // PropertyCopy
            foreach (var prop in src.GetType().GetProperties()
                 .Where(p => p.CanWrite && p.GetCustomAttributes(false).All(a => !(a is XmlIgnoreAttribute))))
            {
                prop.SetValue(dest, prop.GetValue(src));
            }
        }
    }

    [Serializable]
    public class RGPDSerializedData
    {
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; the defaults mark the record as a
        /// top-level part.
        /// </summary>
        public RGPDSerializedData()
        {
            Type = "";
            Xml = "";
            PID = "";
            Selected = true;
        }
        public RGPDSerializedData(string type, string xml, string pid, bool selected)
        {
            Type = type;
            Xml = xml;
            PID = pid;
            Selected = selected;
        }
        public string Type { get; set; }
        public string Xml { get; set; }
        public string PID { get; set; }
        public bool Selected { get; set; }
    }
}
