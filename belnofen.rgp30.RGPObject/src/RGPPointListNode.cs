/*
 * Wraps one node of a shape's vertex linked list, together with the part that owns it, so a caller
 * can read or move a single vertex and the owner is marked Dirty and sent a change notice.
 * Instances come only from GetInstance. RGPShapePath hands them out from First, Last and its Add
 * methods, and takes the inner node back through Node for the list's own insert calls.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace belnofen.rgp30.RGPObject
{
    /// <summary>
    /// ラッパークラス。
    /// </summary>
    [Serializable]
    public class RGPPointListNode
    {
        /// <summary>
        /// The raw list node, which every coordinate property reads and replaces. It can be null
        /// when the wrapper came from Previous or Next past an end, or from First or Last on an
        /// empty list.
        /// </summary>
        private LinkedListNode<Point> _node;
        /// <summary>
        /// The owning part; each setter sets its Dirty flag and raises the change notice through
        /// it.
        /// </summary>
        private RGPParts _parts;

        // コンストラクタはプライベート扱いにして
        // このクラス内でのみ生成の権限を与える
        private RGPPointListNode(LinkedListNode<Point> node, RGPParts parts)
        {
            _node = node;
            _parts = parts;
        }
        // 外部からは、こちらの方を使用してインスタンス取得
        public static RGPPointListNode GetInstance(LinkedListNode<Point> node, RGPParts parts)
        {
            return new RGPPointListNode(node, parts);
        }

        /// <summary>
        /// Internal so RGPShapePath can hand the raw node to LinkedList AddBefore and AddAfter.
        /// </summary>
        internal LinkedListNode<Point> Node
        {
            get { return _node; }
        }

        /// <summary>
        /// 前の頂点へのノードを取得する。
        /// </summary>
        public RGPPointListNode Previous
        {
            // Always returns a new wrapper and never null. At the first node the wrapped node is
            // null, so reading X or Y on the result throws NullReferenceException.
            get { return RGPPointListNode.GetInstance(_node.Previous, _parts); }
        }
        /// <summary>
        /// 次の頂点へのノードを取得する。
        /// </summary>
        public RGPPointListNode Next
        {
            get { return RGPPointListNode.GetInstance(_node.Next, _parts); }
        }
      
        /// <summary>
        /// X座標
        /// </summary>
        public int X
        {
            get
            {
                return _node.Value.X;
            }
            set
            {
                // Point is a value type, so a new Point keeping the old Y replaces the node's
                // value. The owner's BuildBounds is not called here; only Dirty and the notice
                // follow.
                _node.Value = new Point(value, _node.Value.Y);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointListNode"));    //変更通知
            }
        }
        /// <summary>
        /// Y座標
        /// </summary>
        public int Y
        {
            get
            {
                return _node.Value.Y;
            }
            set
            {
                _node.Value = new Point(_node.Value.X, value);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointListNode"));    //変更通知
            }
        }
        /// <summary>
        /// 配置座標
        /// </summary>
        [XmlIgnore()]
        public Point Location
        {
            get { return _node.Value; }
            set
            {
                _node.Value = new Point(value.X, value.Y);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointListNode"));    //変更通知
            }
        }
    }
}
