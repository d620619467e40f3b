/*
 * Builds the same markup as CLocalXML in memory, appending to the public Value string and ending
 * each tag line with Environment.NewLine.
 */
using System;

namespace belnofen.rgp30.SlaveDriver.LocalXML
{
    public class CStringXML
    {
        /// <summary>
        /// Starts empty, so the result contains no XML declaration.
        /// </summary>
        public string Value = "";

        public CStringXML()
        {  }

        public bool TagOpen(string _tag)
        {
            Value = Value + "<" + _tag + ">" + Environment.NewLine;
            return true;
        }

        public bool TagClose(string _tag)
        {
            Value = Value + "</" + _tag + ">" + Environment.NewLine;
            return true;
        }

        public bool WriteValue(string _tag, string _value)
        {
            Value = Value + "<" + _tag + ">" + _value + "</" + _tag + ">" + Environment.NewLine;
            return true;
        }

        public bool WriteDirect(string _value)
        {
            // Appends without a line break, matching CLocalXML.WriteDirect.
            Value += _value;
            return true;
        }

    }
}
