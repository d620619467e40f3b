/*
 * Declares two enums nested in the editor control: a private one for the kind of mouse operation,
 * and a public one for part kinds with fixed numbers.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.RGPObject;

namespace belnofen.rgp30.designer.Controls
{
	/// <summary>
	/// UV
	/// </summary>
	public partial class UVScreenEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Private, so only code inside UVScreenEditor can use these states.
		/// </summary>
		private enum MouseOperationStatus
		{
			None,
			Add,
			AddLine,
			AddPolygon,
			Move,
			MovePoint,
			DragCopy,
			Resize,
			Select
		}

		public enum AdditionalPartsType
		{
			/// <summary>
			/// Each member has an explicit number from 0 to 21, so reordering members keeps their
			/// values.
			/// </summary>
			None = 0,
			Lamp = 1, 
			Switch = 2,
			Lamp1024 = 3, 
			FrameOpen = 4, 
			FrameClose = 5, 
			ChgScreen = 6,
			ShowDialog = 7,
			NumericDisplay = 8,
			TextList = 9,
			Tank = 10,
			Meter = 11,
			BarGauge = 12,
			Rectangle = 13, 
			Circle = 14, 
			Line = 15,
			Polygon = 16, 
			Label = 17, 
			Picture = 18,
			Frame = 19, 
			Dialog = 20, 
			Addin = 21,
		}
	}

}
