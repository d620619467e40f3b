/*
 * Writes XML-style text line by line to a file. The constructor opens the file and writes a UTF-8
 * declaration, then callers emit markup with TagOpen, TagClose, WriteValue and WriteDirect, and
 * finish with Close. Each writing method checks the enable flag first and throws DriverException
 * once Close has run. When a write fails, the stream is closed through CloseForce and the original
 * exception is rethrown. Tags and values are joined exactly as given, so the caller must pair each
 * open tag with its close.
 */
using System;
using System.IO;
using belnofen.rgp30.SlaveDriver.Common;

namespace belnofen.rgp30.SlaveDriver.LocalXML
{
    /// <summary>
    /// This class pretends to simulate a small XML writing the desired content at char time
    /// </summary>
    public class CLocalXML
    {
        /// <summary>
        /// Writer for the output file; it is null after Close, or after CloseForce has handled a
        /// failed write.
        /// </summary>
        private StreamWriter sw;
        /// <summary>
        /// Set to true only after the declaration line was written; Close resets it to false, and
        /// then every write method throws.
        /// </summary>
        private bool enable;

        public static void NOP()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CLocalXML(string _path)
        {
            try
            {
                // StreamWriter(path) creates the file, or overwrites an existing one.
                sw = new StreamWriter(_path);
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
                enable = true;
            }
            catch (Exception)
            {
                // Releases any handle opened before the failure, then rethrows so the caller sees
                // the original error.
                CloseForce();
                throw;
            }
        }


        /// <summary>
        /// Opens a tag
        /// </summary>
        public bool TagOpen(string _tag)
        {
            Boolean res = false;
            if (!enable)
            {
                throw new DriverException("CLocalXML.cs - TagOpen");
            }

            try
            {
                sw.WriteLine("<" + _tag + ">");
                res = true;
            }
            catch (Exception)
            {
                CloseForce();
                throw;
            }

            // Reached only after a successful write, so the result is true whenever the method
            // returns.
            return res;
        }


        /// <summary>
        /// Closes a tag
        /// </summary>
        public bool TagClose(string _tag)
        {
            Boolean res = false;
            if (!enable)
            {
                throw new DriverException("CLocalXML.cs - TagClose");
            }

            try
            {
                sw.WriteLine("</" + _tag + ">");
                res = true;
            }
            catch (Exception)
            {
                CloseForce();
                throw;
            }

            return res;
        }

        /// <summary>
        /// Writes a tag with it's content
        /// </summary>
        public bool WriteValue(string _tag, string _value)
        {
            Boolean res = false;
            if (!enable)
            {
                throw new DriverException("CLocalXML.cs - WriteValue");
            }

            try
            {
                // For example, WriteValue("id", "7") writes the single line <id>7</id>.
                sw.WriteLine("<" + _tag + ">" + _value + "</" + _tag + ">");
                res = true;
            }
            catch (Exception)
            {
                CloseForce();
                throw;
            }

            return res;
        }

        /// <summary>
        /// Just writes a string directly to the file
        /// </summary>
        public bool WriteDirect(string _value)
        {
            Boolean res = false;
            if (!enable)
            {
                throw new DriverException("CLocalXML.cs - WriteDirect");
            }

            try
            {
                // Uses Write rather than WriteLine, so no line break follows the text.
                sw.Write(_value);
                res = true;
            }
            catch (Exception)
            {
                CloseForce();
                throw;
            }

            return res;
        }

        /// <summary>
        /// Closes the XML
        /// </summary>
        public void Close()
        {
            // The null check lets Close be called more than once.
            if (sw != null)
            {
                sw.Close();
            }
            sw = null;
            enable = false;
        }


        /// <summary>
        /// Method for forcing the file to stop
        /// </summary>
        private void CloseForce()
        {
            // Exceptions from closing are swallowed so they don't replace the exception that led
            // to the forced close.
            try
            {
                if (sw != null)
                {
                    sw.Close();
                    sw = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
