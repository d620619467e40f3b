namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// The getApplication folder property class. Currently empty.
    /// </summary>
    public class RGPApplicationsProperty : RGPPropertyBase
    {
        /// <summary>
        /// Holds no settings of its own; it only links the property object to its owner.
        /// </summary>
        public RGPApplicationsProperty(RGPBase owner) : base(owner)
        {
        }
    }
}
