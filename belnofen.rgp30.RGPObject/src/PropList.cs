/*
 * A List that the grid can expand; Lists copies the items into a new array on each read.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace belnofen.rgp30.RGPObject
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class PropList<T> : List<T>
    {
        public T[] Lists
        {
            get { return this.ToArray(); }
        }
    }
}
