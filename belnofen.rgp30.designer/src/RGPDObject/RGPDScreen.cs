/*
 * Root of the designer tree for one screen: it wraps every model part on the screen, owns the tree
 * view that lists them, and runs editing commands with bounded undo and redo history.
 * CreateRGPDParts maps each model part type to its designer class and is also used when
 * deserialized parts are rebuilt. Do records a command, clears redo, then executes it. Undo and
 * Redo move the newest command between the two linked lists before running it, so each list's last
 * entry is the next to replay.
 */
using belnofen.rgp30.designer.Commands;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.Properties;
using belnofen.rgp30.designer.Util;
using belnofen.rgp30.RGPAddinParts;
using belnofen.rgp30.RGPObject;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace belnofen.rgp30.designer.RGPDObject
{
    [Serializable]
    public class RGPDScreen : RGPDBase, IDisposable
    {
        /// <summary>
        /// Upper bound on stored undo entries; past it the oldest is dropped.
        /// </summary>
        private const int REDO_UNDO_MAX = 10;
        /// <summary>
        /// Type tests run in order and the first match wins, so an object matching more than one
        /// test takes the earliest; an unlisted type throws instead of returning null.
        /// </summary>
        public static RGPDParts CreateRGPDParts(RGPBase rgpParts)
        {
            RGPDParts rgpdParts = null;
            if (rgpParts is RGPLampSwitch)
            {
                rgpdParts = new RGPDLampSwitch(rgpParts as RGPLampSwitch);
            }
            else if (rgpParts is RGPPartsGroup)
            {
                rgpdParts = new RGPDPartsGroup(rgpParts as RGPPartsGroup);
            }
            else if (rgpParts is RGPNumericDisplay)
            {
                rgpdParts = new RGPDNumericDisplay(rgpParts as RGPNumericDisplay);
            }
            else if (rgpParts is RGPTextList)
            {
                rgpdParts = new RGPDTextList(rgpParts as RGPTextList);
            }
            else if (rgpParts is RGPGauge)
            {
                rgpdParts = new RGPDGauge(rgpParts as RGPGauge);
            }
            else if (rgpParts is RGPShapeRect)
            {
                rgpdParts = new RGPDShapeRect(rgpParts as RGPShapeRect);
            }
            else if (rgpParts is RGPShapeCircle)
            {
                rgpdParts = new RGPDShapeCircle(rgpParts as RGPShapeCircle);
            }
            else if (rgpParts is RGPShapeLine)
            {
                rgpdParts = new RGPDShapeLine(rgpParts as RGPShapeLine);
            }
            else if (rgpParts is RGPShapePath)
            {
                rgpdParts = new RGPDShapePath(rgpParts as RGPShapePath);
            }
            else if (rgpParts is RGPShapePicture)
            {
                rgpdParts = new RGPDShapePicture(rgpParts as RGPShapePicture);
            }
            else if (rgpParts is RGPShapeText)
            {
                rgpdParts = new RGPDShapeText(rgpParts as RGPShapeText);
            }
            else if (rgpParts is RGPFrame)
            {
                rgpdParts = new RGPDFrame(rgpParts as RGPFrame);
            }
            else if (rgpParts is IAddinParts)
            {
                rgpdParts = new RGPDAddin(rgpParts as IAddinParts);
            }
            else
            {
                throw new Exception("Unknown RGPObject type!!");
            }
            return rgpdParts;
        }
        public RGPScreen RGPScreen { get { return RGPBase as RGPScreen; } }
        public PartsListTreeView TreeView { get; private set; }
        private LinkedList<Command> UndoCommands { get; set; }
        private LinkedList<Command> RedoCommands { get; set; }
        public bool CanUndo { get { return (UndoCommands.Count > 0); } }
        public bool CanRedo { get { return (RedoCommands.Count > 0); } }

        public RGPDScreen(RGPScreen rgpScreen) : base(rgpScreen)
        {
            this.UndoCommands = new LinkedList<Command>();
            this.RedoCommands = new LinkedList<Command>();

            this.TreeView = new PartsListTreeView {
                AllowDrop = true,
                FullRowSelect = true,
                Dock = System.Windows.Forms.DockStyle.Fill,
                ShowLines = false,
                TraceInsertionMark = true,
                MultiSelect = true
            };
            // Iterates a snapshot of the model's children; base.Add finds each UID already present
            // in the model and only links the designer side and the tree view.
            foreach (var child in ((RGPBase)rgpScreen).Children.Values.ToList())
            {
                var partsD = CreateRGPDParts(child);
                if (partsD != null)
                {
                    this.Add(partsD);
                }
            }
        }

        public void Do(Command command)
        {
            try
            {
                // The command is pushed before it runs so a failure can pop it back off; past
                // REDO_UNDO_MAX the oldest is evicted, e.g. the eleventh Do drops the first.
                UndoCommands.AddLast(command);
                if (UndoCommands.Count > REDO_UNDO_MAX) UndoCommands.RemoveFirst();
                // A new command invalidates redo history, which is cleared even if the command
                // then fails.
                RedoCommands.Clear();
                command.Do();
            }
            catch (Exception ex)
            {
                UndoCommands.RemoveLast();
                Log.Error(ex);
                // Out-of-memory failures are rethrown with a localized hint appended to the
                // innermost message; other exceptions rethrow unchanged.
                if (ex.GetBaseException() is OutOfMemoryException) throw new OutOfMemoryException(ex.GetBaseException().Message + Environment.NewLine + Resources.ERR_OOM_ON_DO);
                throw;
            }
        }
        public void Redo()
        {
            try
            {
                if (RedoCommands.Count > 0)
                {
                    // Moves the newest redo entry back onto undo before replaying it.
                    var command = RedoCommands.Last.Value;
                    RedoCommands.RemoveLast();
                    UndoCommands.AddLast(command);
                    command.Redo();
                }
            }
            catch (Exception ex)
            {
                // On failure the command is taken off undo again, leaving it in neither list.
                UndoCommands.RemoveLast();
                if (ex.GetBaseException() is OutOfMemoryException) throw new OutOfMemoryException(ex.GetBaseException().Message + Environment.NewLine + Resources.ERR_OOM_ON_DO);
                throw;
            }
        }
        public void Undo()
        {
            try
            {
                if (UndoCommands.Count > 0)
                {
                    var command = UndoCommands.Last.Value;
                    UndoCommands.RemoveLast();
                    RedoCommands.AddLast(command);
                    command.Undo();
                }
            }
            catch (Exception ex)
            {
                // A failed undo is dropped from redo, so it too leaves both histories.
                RedoCommands.RemoveLast();
                if (ex.GetBaseException() is OutOfMemoryException) throw new OutOfMemoryException(ex.GetBaseException().Message + Environment.NewLine + Resources.ERR_OOM_ON_UNDO);
                throw ex;
            }
        }
        public override void Add(RGPDBase child)
        {
            base.Add(child);

            // The screen has no tree node of its own, so base.Add's tree step does nothing; the
            // child's node becomes a root of TreeView with its colours reset.
            child.TreeNode.BackColor = Color.Transparent;
            child.TreeNode.ForeColor = Color.Black;
            TreeView.Nodes.Add(child.TreeNode);
        }
        public override void Remove()
        {
            // ignored
        }
        public override void Insert(int index, RGPDBase child)
        {
            base.Insert(index, child);

            child.TreeNode.BackColor = Color.Transparent;
            child.TreeNode.ForeColor = Color.Black;
            // Uses the same index as the designer and model insertion so all three orders match.
            TreeView.Nodes.Insert(index, child.TreeNode);
        }
        public override void Dispose()
        {
            // Children and their tree nodes are disposed before the view that hosts them.
            base.Dispose();
            TreeView.Dispose();
            TreeView = null;
            UndoCommands.Clear();
            RedoCommands.Clear();
        }

        public override string ToString()
        {
            // Prefixes the name with a folder found two model levels up, e.g. folder text Plant
            // and screen Main give "Plant: Main"; otherwise only the name, or an empty string when
            // there is no model screen.
            var owner = (this.RGPBase as RGPScreen)?.Parent.Parent as RGPFolder;
            return owner != null
                ? owner.ToString() + ": " + RGPScreen.Name : RGPScreen?.Name ?? "";
        }
    }
}
