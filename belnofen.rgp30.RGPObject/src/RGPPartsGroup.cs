/*
 * Groups parts into one part that keeps its children in Children, keyed by UID, with each child's
 * PID pointing back to the group. Adding or removing a child recomputes the group's Bounds as the
 * union of the children's bounds. Setting Value, refreshing the view and disposing are each passed
 * on to every child.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel.Design.Serialization;
using System.Linq;

using System.Xml.Serialization;
using System.Drawing;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace belnofen.rgp30.RGPObject {
	/// <summary>
	/// Description of RGPPartsGroup.
	/// </summary>
	[Serializable()]
	public class RGPPartsGroup : RGPParts {

		public RGPPartsGroup() {
			_prop = new RGPPartsGroupProperty(this);
		}
		
		public RGPPartsGroup(RGPBase parent, string name) : base(parent, name) {
			_prop = new RGPPartsGroupProperty(this);
		}
		
		/// <summary>
		/// Takes the template's UID on top of what the base copy constructor copies.
		/// </summary>
		public RGPPartsGroup(RGPBase parent, string name, RGPPartsGroup tmp) : base(parent, name, (RGPParts)tmp) {
			this.UID = tmp.UID;
			_prop = new RGPPartsGroupProperty(this);
		}

		public override int Width {
			get {
				return base.Width;
			}
			set {
				//&#x521D;&#x671F;&#x5024;&#x3067;-1&#x306E;&#x5834;&#x5408;&#x3001;&#x5143;&#x306E;&#x5024;&#x3092;&#x9069;&#x7528;
				if (value < 0 || 7680 < value) value = this._width;
				// Values outside 0..7680 are replaced by the current width, so 8000 leaves the
				// width unchanged while 640 is stored; Height follows the same rule.
				this._width = value;
			}
		}

		public override int Height {
			get {
				return base.Height;
			}
			set {
				//&#x521D;&#x671F;&#x5024;&#x3067;-1&#x306E;&#x5834;&#x5408;&#x3001;&#x5143;&#x306E;&#x5024;&#x3092;&#x9069;&#x7528;
				if (value < 0 || 7680 < value) value = this._height;
				this._height = value;
			}
		}

		[XmlIgnore]
		public override int Value {
			get {
				return base.Value;
			}
			set {
				base.Value = value;
				// A child that is itself a group passes the value further down through this same
				// setter.
				foreach(RGPParts r in this.Children.Values) {
					r.Value = value;
				}
			}
		}

		public void Add(RGPParts parts) {
			parts.PID = UID;
			this.Children.Add(parts.UID, parts);
			this.SetBounds();
		}

		public void Remove(RGPParts parts) {
			this.Children.Remove(parts.UID);
			// The removed part moves up to the group's own parent by taking the group's PID.
			parts.PID = PID;
			this.SetBounds();
		}
		
		[Obsolete("Not Support.")]
		public override void GResize(Rectangle newRect) {
			base.GResize(newRect);
			this.SetBounds();
		}

		public override DevAddress[] GetReadAddresses() {
			return new DevAddress[0];
		}
		
		public override DevAddress GetInterlockAddresse() {
			return null;
		}

		public override void UpdatePartsView() {
			foreach(RGPParts r in this.Children.Values) {
				r.UpdatePartsView();
			}
		}

		public override DevAddress[] GetWriteAddresses() {
			return new DevAddress[0];
		}

		public override void Dispose() {
			foreach(RGPParts r in _children.Values) {
				r.Dispose();
			}
			base.Dispose();
		}

		private void SetBounds() {
			Rectangle r = new Rectangle();
			// With no children the loop never runs and Bounds keeps its old value. Otherwise
			// children at (0,0,10,10) and (20,5,10,10) give Bounds of (0,0,30,15).
			for(int i = 0; i < this.Children.Count; i++) {
				if(i==0) {
					r = ((RGPParts)this.Children.Values[i]).Bounds;
				}
				else {
					r = Rectangle.Union(r,((RGPParts)this.Children.Values[i]).Bounds);
				}
				this.Bounds = r;
			}
		}
	}
}
