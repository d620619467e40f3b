using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace belnofen.rgp30.designer.Views
{
	#region InsertionMarkTreeNode definition

	/// <summary>
	/// 挿入マーク表示ツリーノード
	/// </summary>
	[Serializable]
	public class InsertionMarkTreeNode : TreeNode
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="InsertionMarkTreeNode"/> class.
		/// </summary>
		public InsertionMarkTreeNode()
		{
			// By default a node can be dragged, accept drops and move freely.
			Drag = true;
			Drop = true;
			ParentFixed = false;
			LevelFixed = false;
			AllowToInsert = true;
		}

		/// <summary>
		/// Serializeから呼ばれるコンストラクタ
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		public InsertionMarkTreeNode(SerializationInfo si, StreamingContext context) : base(si, context)
		{
			// Keys must match those written in Serialize; base(si, context) restores the TreeNode
			// state.
			Drag = si.GetBoolean("Drag");
			Drop = si.GetBoolean("Drop");
			ParentFixed = si.GetBoolean("ParentFixed");
			LevelFixed = si.GetBoolean("LevelFixed");
			AllowToInsert = si.GetBoolean("AllowToInsert");
		}

		/// <summary>
		/// シリアライズ化
		/// </summary>
		/// <param name="si"></param>
		/// <param name="context"></param>
		protected override void Serialize(SerializationInfo si, StreamingContext context)
		{
			base.Serialize(si, context);
			// Writes the five flags under the keys the deserialization constructor reads back.
			si.AddValue("Drag", Drag);
			si.AddValue("Drop", Drop);
			si.AddValue("ParentFixed", ParentFixed);
			si.AddValue("LevelFixed", LevelFixed);
			si.AddValue("AllowToInsert", AllowToInsert);
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="InsertionMarkTreeNode"/> is to be dragged.
		/// </summary>
		/// <value><c>true</c> if drag; otherwise, <c>false</c>.</value>
		public bool Drag { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="InsertionMarkTreeNode"/> is to be dropped.
		/// </summary>
		/// <value><c>true</c> if drop; otherwise, <c>false</c>.</value>
		public bool Drop { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [parent fixed].
		/// </summary>
		/// <value><c>true</c> if [parent fixed]; otherwise, <c>false</c>.</value>
		public bool ParentFixed { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [level fixed].
		/// </summary>
		/// <value><c>true</c> if [level fixed]; otherwise, <c>false</c>.</value>
		public bool LevelFixed { get; set; }
		/// <summary>
		/// Gets or sets a value indicating whether [allow to insert].
		/// </summary>
		/// <value><c>true</c> if [allow to insert]; otherwise, <c>false</c>.</value>
		public bool AllowToInsert { get; set; }
	}
	#endregion

	#region PartsBoxTreeNode class definition
	/// <summary>
	/// パーツボックス表示ツリーノード
	/// </summary>
	public class PartsBoxTreeNode : TreeNode
	{
		/// <summary>
		/// Gets or sets the name of the class.
		/// </summary>
		/// <value>The name of the class.</value>
		public string ClassName { get; set; } = "";

		/// <summary>
		/// Initializes a new instance of the <see cref="PartsBoxTreeNode"/> class.
		/// </summary>
		public PartsBoxTreeNode()
		{

		}
	}
	#endregion
}
