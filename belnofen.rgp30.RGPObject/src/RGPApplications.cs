using System;
using System.Collections.Generic;
using belnofen.rgp30.RGPArchive;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// The Application folder class
    /// </summary>
    public class RGPApplications : RGPBase
    {
        /// <summary>
        /// The parameterless constructor creates no property object and no folders.
        /// </summary>
        public RGPApplications() : base() { }
        public RGPApplications(RGPBase parent)
            : base(parent)
        {
            _prop = new RGPApplicationsProperty(this);

            // The folders are sorted by their own Index before being added, so the child order
            // follows Index and not creation order.
            SortedList<int, RGPFolder> sl = new SortedList<int, RGPFolder>();
            // Always creates exactly eight folders, numbered 0 to 7.
            for (int i = 0; i < 8; i++)
            {
                RGPFolder folder = RGPWorkspace.CreateFolder(this, i);
                // Add throws if CreateFolder returns two folders with the same Index.
                sl.Add(folder.Index, folder);
            }

            foreach (RGPFolder folder in sl.Values)
                _children.Add(folder.UID, folder);
        }

        /// <summary>
        /// The fixed unique ID of an getApplication
        /// </summary>
        public override string UID
        {
            // Every application object shares this fixed UID, so it can always be found by ID.
            get { return "19859FAF-57B1-4314-ADCA-7854FB0EFFE6"; }
            // Assignments are ignored so that the UID stays fixed.
            set { }
        }

        /// <summary>
        /// The list of folders under an application
        /// </summary>
        public RGPFolder[] Folders
        {
            get
            {
                List<RGPFolder> folders = new List<RGPFolder>();
                // Every child must be an RGPFolder, or the cast throws.
                foreach (RGPBase folder in _children.Values)
                    folders.Add((RGPFolder)folder);
                return folders.ToArray();
            }
        }

        /// <summary>
        /// The application type: RGPBaseTypeIDs.RGPApplications
        /// </summary>
        public override int ObjectType
        {
            get { return (int)RGPBaseTypeIDs.RGPApplications; }
        }

        /// <summary>
        /// Returns the string that identifies this object. 
        /// </summary>
        /// <returns>Localized &quot;Applications&quot;</returns>
        public override string ToString()
        {
            return Properties.Resources.TXT_Application;
        }
    }
}
