/*
 * Marks a property with resource keys for its display name and description, plus an order and an
 * indent. RGPPropertyDescriptor looks the keys up and prefixes two spaces for each indent level,
 * and PropertyDisplayConverter sorts by Order.
 */
using System;

namespace belnofen.rgp30.RGPObject
{
	[AttributeUsage(AttributeTargets.Property)]
	public class FromResourceAttribute : Attribute
	{
		private string _KeyDisplayName;
		private string _KeyDescription;
        private int _order = 0;
        private int _indent = 0;
        public FromResourceAttribute(string KeyDisplayName, string KeyDescription, int order = 0, int indent = 0)
		{
			_KeyDisplayName = KeyDisplayName;
			_KeyDescription = KeyDescription;
            _order = order;
            _indent = indent;
        }
		public string KeyDisplayName { get { return _KeyDisplayName; } }
		public string KeyDescription { get { return _KeyDescription; } }
        /// <summary>
        /// A property without this attribute sorts as order 0.
        /// </summary>
        public int Order { get { return _order; } }
        public int Indent {  get { return _indent; } }
    }
}
