using System;

namespace belnofen.rgp30.SlaveDriver.Common
{
    /// <summary>
    /// Raised by the driver helpers when a check or an XML write fails.
    /// </summary>
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message)
        {
        }
    }
}
