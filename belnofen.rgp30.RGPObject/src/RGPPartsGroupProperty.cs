/*
 * Property-grid wrapper for a parts group that shows its size and location as read-only.
 */
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using belnofen.rgp30.RGPObject.UI;

namespace belnofen.rgp30.RGPObject
{
	public class RGPPartsGroupProperty : RGPPartsProperty
	{
		public RGPPartsGroupProperty(RGPBase owner) : base(owner){}

		/// <summary>
		/// A group's bounds come from the union of its children, so the grid does not edit them.
		/// </summary>
		[ReadOnly(true)]
		public override Size Size
		{
			get { return ((RGPParts)_owner).Size; }
			set{((RGPParts)_owner).Size = value;}
		}

		[ReadOnly(true)]
		public override Point Location
		{
			get { return ((RGPParts)_owner).Location; }
			set{((RGPParts)_owner).Location = value;}
		}

	}
}
