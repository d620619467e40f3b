/*
 * Designer-side wrapper tree that mirrors a model object tree: each node holds its model object, a
 * designer parent, designer children and an optional tree-view node. Add, Insert and Remove keep
 * three structures in step: the designer Children list, the model object's UID-keyed children and
 * the tree nodes. This way edits made here show in both the model and the parts list.
 * AcceptChanges, RejectChanges and Dispose walk the designer children recursively, and the Find
 * family searches descendants by type.
 */
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.RGPObject;
using System;
using System.Collections.Generic;
using System.Linq;

namespace belnofen.rgp30.designer.RGPDObject
{
    [Serializable]
    public abstract class RGPDBase : IDisposable
    {
        public RGPBase RGPBase { get; protected set; }
        public string PID { get { return RGPBase.PID; } }
        public string UID { get { return RGPBase.UID; } }
        public RGPDBase Parent { get; protected set; }
        public List<RGPDBase> Children { get; protected set; }
        public PartsListNode TreeNode { get; protected set; }
        public RGPDBase(RGPBase rgpBase)
        {
            RGPBase = rgpBase;
            Parent = null;
            Children = new List<RGPDBase>();
            TreeNode = null;
        }

        public virtual void Add(RGPDBase child)
        {
            Children.Add(child);
            child.Parent = this;
            // Skips the model insert when the model already holds this UID, so a wrapper built
            // over a child the model loaded itself is not added twice.
            if (!RGPBase.Children.ContainsKey(child.UID))
            {
                RGPBase.Children.Add(child.UID, child.RGPBase);
            }
            TreeNode?.Add(child.TreeNode);
        }

        public virtual void Remove()
        {
            Parent?.Children.Remove(this);
            Parent = null;
            // The model link is cut through the model's own parent by UID, separately from the
            // designer Parent cleared above.
            RGPBase.Parent?.Children.Remove(this.UID);
            if (TreeNode != null)
            {
                TreeNode.TopSelected = false;
                TreeNode.Remove();
            }
        }
        public virtual void Insert(int index, RGPDBase child)
        {
            Children.Insert(index, child);
            child.Parent = this;
            // When index equals the model's child count the child goes at the end; otherwise it is
            // placed against the key currently at that index, keeping the designer and model
            // orders aligned.
            if (RGPBase.Children.Count == index)
            {
                RGPBase.Children.Add(child.UID, child.RGPBase);
            }
            else
            {
                RGPBase.Children.Insert(RGPBase.Children.Keys[index], child.UID, child.RGPBase);
            }
            TreeNode?.Insert(index, child.TreeNode);
        }
        public virtual void AcceptChanges()
        {
            foreach (var child in Children)
            {
                child.AcceptChanges();
            }
        }
        public virtual void RejectChanges()
        {
            foreach (var child in Children)
            {
                child.RejectChanges();
            }
        }
        public bool Contains<T>(bool recursive, T obj) where T : RGPDBase
        {
            return Exists<T>(recursive, c => c == obj);
        }
        public bool Exists<T>(bool recursive, Predicate<T> match) where T : RGPDBase
        {
            return Find<T>(Children, recursive).Any(c => match(c));
        }
        public List<T> Find<T>(bool recursive, Predicate<T> match = null) where T : RGPDBase
        {
            return Find<T>(Children, recursive).Where(c => match == null || match(c)).ToList<T>();
        }
        /// <summary>
        /// The first nested part, in tree order, that matches; null when none does.
        /// </summary>
        public RGPDParts Find(Predicate<RGPDParts> match)
        {
            return Find<RGPDParts>(Children, true).FirstOrDefault(c => match(c));
        }
        /// <summary>
        /// Depth-first pre-order: each node is listed before its descendants, so children A
        /// (holding B) and C yield A, B, C. Nodes not of type T are left out of the result but are
        /// still searched through when recursive.
        /// </summary>
        private List<T> Find<T>(List<RGPDBase> parents, bool recursive) where T : RGPDBase
        {
            List<T> list = new List<T>();
            foreach (var p in parents)
            {
                if (p is T)
                {
                    list.Add(p as T);
                }
                if (recursive && p.Children.Count > 0)
                {
                    list.AddRange(Find<T>(p.Children, recursive));
                }
            }
            return list;
        }
        /// <summary>
        /// Releases tree nodes and children from here downward without detaching this node from its
        /// Parent or the model.
        /// </summary>
        public virtual void Dispose()
        {
            TreeNode?.Dispose();
            TreeNode = null;
            foreach (var child in Children)
            {
                child.Dispose();
            }
            Children.Clear();
        }
    }
}
