/*
 * Wraps a LinkedList<Point> belonging to one part. Every change to the list sets the part's Dirty
 * flag and escalates a property change named "RGPPointList" to that part. The methods hand out
 * RGPPointListNode wrappers around the underlying LinkedListNode, and a fresh wrapper is created
 * on every call, so two wrappers can refer to the same node. A node's X, Y and Location setters
 * replace the stored Point and notify the part in the same way.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace belnofen.rgp30.RGPObject.XXX {
    /// <summary>
    /// ポイントのリストです。
    /// </summary>
    [Serializable]
    public class RGPPointList {

        /// <summary>
        /// Starts empty. If the List setter replaces it, wrappers already handed out still point at
        /// nodes of the old list.
        /// </summary>
        LinkedList<Point> _list = new LinkedList<Point>();
        /// <summary>
        /// Must be non-null for every mutating method, since each one dereferences it after
        /// changing the list.
        /// </summary>
        RGPParts _parts;

        /// <summary>
        /// 初期化
        /// </summary>
        /// <param name="parts"></param>
        public RGPPointList(RGPParts parts) {
            _parts = parts;
        }
        public LinkedList<Point> List {
            get { return _list; }
            set { _list = value; }
        }
        public RGPParts Parts {
            get { return _parts; }
            set { _parts = value; }
        }
        
        public RGPPointListNode AddFirst(Point pt) {
            // The list changes first, then Dirty is set, then the change is escalated, so anything
            // reacting to the escalation sees the new contents.
            RGPPointListNode child = RGPPointListNode.GetInstance(_list.AddFirst(pt), _parts);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            return child;
        }
        public RGPPointListNode AddLast(Point pt) {
            RGPPointListNode child = RGPPointListNode.GetInstance(_list.AddLast(pt), _parts);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            return child;
        }
        public RGPPointListNode AddBefore(RGPPointListNode rgpNodeRef, Point pt) {
            // rgpNodeRef must wrap a node of this same list, or LinkedList.AddBefore throws before
            // Dirty is set.
            RGPPointListNode child = RGPPointListNode.GetInstance(_list.AddBefore(rgpNodeRef.Node, pt), _parts);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            return child;
        }
        public void AddBefore(RGPPointListNode rgpNodeRef, RGPPointListNode rgpNodeNew) {
            // The new wrapper's node must not already belong to any list; LinkedList throws
            // InvalidOperationException if it does.
            _list.AddBefore(rgpNodeRef.Node, rgpNodeNew.Node);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
        }

        public RGPPointListNode AddAfter(RGPPointListNode rgpNodeRef, Point pt) {
            RGPPointListNode child = RGPPointListNode.GetInstance(_list.AddAfter(rgpNodeRef.Node, pt), _parts);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            return child;
        }

        public void AddAfter(RGPPointListNode rgpNodeRef, RGPPointListNode rgpNodeNew) {
            // The same rules as the node-insertion form of AddBefore apply: the reference node
            // must be in this list and the new node must be in none.
            _list.AddAfter(rgpNodeRef.Node, rgpNodeNew.Node);
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
        }

        public void RemoveBefore() {
            // Despite its name, this removes the head element. On an empty list RemoveFirst throws
            // InvalidOperationException, and no notification is sent.
            _list.RemoveFirst();
            _parts.Dirty = true;
            _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
        }
    }

    /// <summary>
    /// RGPPointListに格納するポイントクラスです。
    /// </summary>
    [Serializable]
    public class RGPPointListNode {

        private LinkedListNode<Point> _node;
        private RGPParts _parts = null;

        /// <summary>
        /// Always creates a new wrapper, so comparing wrappers by reference does not tell whether
        /// they share a node.
        /// </summary>
        public static RGPPointListNode GetInstance(LinkedListNode<Point> node, RGPParts parts) {
            return new RGPPointListNode(node, parts);
        }

        private RGPPointListNode(LinkedListNode<Point> node, RGPParts parts) {
            _node = node;
            _parts = parts;
        }

        /// <summary>
        /// Exposed internally so that RGPPointList can pass the raw node to LinkedList's insertion
        /// methods.
        /// </summary>
        internal LinkedListNode<Point> Node {
            get { return _node; }
        }

        public RGPPointListNode Previous {
            // At the head of the list there is no previous node, so this returns null.
            get { return _node.Previous == null ? null : GetInstance(_node.Previous, _parts); }
        }
        public RGPPointListNode Next {
            // Returns null at the tail of the list, matching Previous at the head.
            get { return _node.Next == null ? null : GetInstance(_node.Next, _parts); }
        }

        public int X {
            get { return _node.Value.X; }
            set {
                // Point is a struct, so the node's value is replaced with a new Point that keeps
                // Y. For example, (3,4) with X set to 7 becomes (7,4).
                _node.Value = new Point(value, _node.Value.Y);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            }
        }

        public int Y {
            get { return _node.Value.Y; }
            set {
                // Builds a new Point that keeps the current X, just as the X setter keeps Y.
                _node.Value = new Point(_node.Value.X, value);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            }
        }

        /// <summary>
        /// Excluded from XML serialization, since X and Y already carry the same two values.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Point Location {
            get { return _node.Value; }
            set {
                _node.Value = new Point(value.X, value.Y);
                _parts.Dirty = true;
                _parts.ChildPropertyChangeEscalation(this, new System.ComponentModel.PropertyChangedEventArgs("RGPPointList"));
            }
        }
    }
}
