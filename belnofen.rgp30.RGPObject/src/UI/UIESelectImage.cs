/*
 * Edits an image property through a modal dialog: EditValue opens DSelectImage with the current
 * RGPImage and the size of the edited screen, part or Disp object, and returns the chosen image on
 * OK.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPUtil;
using Svg;

namespace belnofen.rgp30.RGPObject.UI
{
	//=================================================================
	//
	//  機能概要：
	//	イメージ選択イベントハンドラ
	//
	//=================================================================
	public class UIESelectImage : UITypeEditor
	{
		//-----------------------
		//% 画像種別欄の選択
		//-----------------------
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		//-----------------------
		//% 画像種別欄の選択（クリック時動作）
		//-----------------------
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService ws = null;
			if (provider != null)
			{
				ws = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			}
			// Without the editor service no dialog can be shown, so the value is returned
			// unchanged.
			if (ws == null)
			{
				return value;
			}

			// A null value becomes a new RGPImage, giving the dialog an image to start from.
			if (value == null)
			{
				value = new RGPImage();
			}

			// Stays 0 by 0 when the edited object is none of the three known types.
			Size s = new Size();
			if (context.Instance is RGPScreenProperty)
			{
				s = (context.Instance as RGPScreenProperty).Size;
			}
			else if (context.Instance is RGPPartsProperty)
			{
				s = (context.Instance as RGPPartsProperty).Size;
			}
			else if (context.Instance is Disp)
			{
				s = (context.Instance as Disp).Size;
			}
			using (DSelectImage d = new DSelectImage(((RGPImage)value), s))
			{
				if (ws.ShowDialog(d) == DialogResult.OK)
				{
					return d.Image;
				}
				// Any result other than OK returns the value the dialog was given.
				return value;
			}
		}
	}
}
