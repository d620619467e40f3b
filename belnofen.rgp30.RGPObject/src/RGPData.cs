/*
 * Stores one object as XML text plus its type name, with a tree of child RGPData nodes, and
 * rebuilds a live RGPBase from it on demand. GetRGPObject resolves the type name through
 * RGPWorkspace, deserializes the XML and gives the result a fresh UID. The children are only held
 * here; that call does not rebuild them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
	[Serializable()]
	public class RGPData
	{
		string _xml = "";
		List<RGPData> _child = new List<RGPData>();
		string _typeName = "";

		//---------------------------------
		//
		//---------------------------------
		public RGPData()
		{}
		//---------------------------------
		//
		//---------------------------------
		public RGPData(string xml, string typeName)
		{
			_xml = xml;
			_typeName = typeName;
		}
		//---------------------------------
		//
		//---------------------------------
		public string Xml
		{
			get { return _xml; }
			set { _xml = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		public List<RGPData> Children
		{
			get { return _child; }
			set { _child = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		public string TypeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}
		//---------------------------------
		//
		//---------------------------------
		public void Append(RGPData child)
		{
			_child.Add(child);
		}
		//---------------------------------
		//
		//---------------------------------
		public RGPBase GetRGPObject()
		{
			Type type = RGPWorkspace.GetType(_typeName);
			RGPBase rgp = (RGPBase)RGPBase.GetRGPObjectFromXml(_xml, type);
			// A new GUID replaces whatever UID the XML held, so repeated calls yield objects with
			// distinct UIDs.
			rgp.UID = Guid.NewGuid().ToString();

			return rgp;
		}
	}
}
