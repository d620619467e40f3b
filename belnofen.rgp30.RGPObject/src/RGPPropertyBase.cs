using System.ComponentModel;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// This is the abstract property base that other properties are derived
    /// </summary>
    [TypeConverter(typeof(PropertyDisplayConverter))]
    public abstract class RGPPropertyBase
    {
        /// <summary>
        /// Null when the parameterless constructor is used.
        /// </summary>
        protected RGPBase _owner;

        /// <summary>
        /// The default constructor
        /// </summary>
        protected RGPPropertyBase() { }
        
        /// <summary>
        /// Constructor that takes the object owning the property
        /// </summary>
        /// <param name="owner">The object that owns this property</param>
        protected RGPPropertyBase(RGPBase owner)
        {
            // The owner supplies ID, so it must be set before ID is read.
            _owner = owner;
        }

        /// <summary>
        /// The property's unique ID
        /// </summary>
        [Browsable(false)]
        public virtual string ID { get { return _owner.UID; } }

        /// <summary>
        /// A reference to the object's base
        /// </summary>
        [Browsable(false)]
        public RGPBase Owner { get { return _owner; } }
    }
}
