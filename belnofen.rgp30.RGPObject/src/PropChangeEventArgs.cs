using System;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// The event argment class that's used to notify property changes
    /// </summary>
    public class PropChangeEventArgs : EventArgs
    {
        /// <summary>
        /// Public fields are assigned once by the constructor.
        /// </summary>
        public string PropertyName;
        /// <summary>
        /// An RGPBaseTypeIDs value converted to int, as returned by ObjectType.
        /// </summary>
        public int ObjectType;
        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="PropertyName">The name of the property that's changed</param>
        /// <param name="ObjectType">The type of the object that's observed</param>
        public PropChangeEventArgs(string PropertyName, int ObjectType)
        {
            this.PropertyName = PropertyName;
            this.ObjectType = ObjectType;
        }
    }

    /// <summary>
    /// The event argument class for the Selection changed event
    /// </summary>
    public class SelectChangeEventArgs : EventArgs
    {
        /// <summary>
        /// True when the object has just been selected, false when it has been deselected.
        /// </summary>
        public bool Selected;

        /// <summary>
        /// The default constructor
        /// </summary>
        /// <param name="Selected">If this object is selected</param>
        public SelectChangeEventArgs(bool Selected)
        {
            this.Selected = Selected;
        }
    }
}
