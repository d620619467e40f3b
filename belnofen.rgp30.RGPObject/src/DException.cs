/*
 * Exception types for the object model; RGPPartsException also carries the RGPParts it concerns,
 * set only through its constructor.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
    public class RGPException : Exception
    {
        public RGPException(string message) : base(message)
        { }
    }

    public class RGPPartsException : RGPException
    {
        public RGPPartsException(string message, RGPParts parts) : base(message)
        {
            this.Parts = parts;
        }
        public RGPParts Parts { get; private set; }
    }

}
