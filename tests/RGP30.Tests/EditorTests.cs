/*
 * Exercises the screen editor by calling its private picture box mouse handlers and context menu
 * handlers through reflection, together with its public commands. Each editor works on a screen
 * added to a new project and is shown on a real form. Results are read from the editor's parts
 * tree, whose top-level node order is the drawing order, and from the model part behind each node.
 * UVScreenEditor.AdditionalParts is static, so a part type chosen in one test persists into the
 * next unless placing a part or a reset clears it. The last two tests check the output pane's
 * links and the parts box tree in the same way.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using belnofen.rgp30.designer.Controls;
using belnofen.rgp30.designer.RGPDObject;
using belnofen.rgp30.RGPObject;
using Xunit;

namespace RGP30.Tests
{
    /// <summary>The screen editor on a form, driven through its own mouse handlers and commands.</summary>
    public class EditorTests : IDisposable
    {
        /// <summary>
        /// The form of the current test. xUnit creates a new instance for each test and calls
        /// Dispose after it, which closes that form.
        /// </summary>
        Form _form;

        public void Dispose()
        {
            _form?.Dispose();
        }

        UVScreenEditor NewEditor()
        {
            // Each call starts from a fresh project and adds screen E1 as an ordinary screen, so
            // no parts carry over from earlier tests.
            RGPScreens screens = TestHost.NewProject().Project.Applications.Folders[0].Screens;
            var screen = (RGPScreen)screens.GetChildFromName(screens.AddScreen("E1", ScreenTypeEnum.Screen));
            _form = new Form { Size = new Size(800, 600) };
            var editor = new UVScreenEditor(screen) { Dock = DockStyle.Fill };
            _form.Controls.Add(editor);
            // The form is shown so that the editor is created and laid out before any handler is
            // called.
            _form.Show();
            return editor;
        }

        static void Mouse(UVScreenEditor editor, string handler, int x, int y, MouseButtons button = MouseButtons.Left)
        {
            // Calls pictureBox_<handler> with a null sender and a single click at (x, y). A wrong
            // handler name makes GetMethod return null, and the Invoke then throws.
            typeof(UVScreenEditor).GetMethod("pictureBox_" + handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { null, new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>A context menu item of the editor, clicked.</summary>
        static void Menu(UVScreenEditor editor, string handler)
        {
            // Like Mouse, calls the handler with a null sender, here with empty event arguments.
            typeof(UVScreenEditor).GetMethod(handler + "ToolStripMenuItem_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { null, EventArgs.Empty });
        }

        /// <summary>The parts box's choice, then a press and release on the canvas.</summary>
        static RGPDParts Place(UVScreenEditor editor, UVScreenEditor.AdditionalPartsType type, int x, int y)
        {
            // The press and release use up the chosen type; the first test checks that it is back
            // to None afterwards.
            UVScreenEditor.AdditionalParts.PartsType = type;
            Mouse(editor, "MouseDown", x, y);
            Mouse(editor, "MouseUp", x, y);
            // The newest part is the last top-level node.
            return Parts(editor).Last();
        }

        static RGPDParts[] Parts(UVScreenEditor editor)
        {
            // Only top-level nodes are read, so parts inside a group are not listed on their own.
            return editor.TreeView.Nodes.Cast<PartsListNode>().Select(n => n.RGPDParts).ToArray();
        }

        [Fact]
        public void PlacingAPart_GivesItItsDefaultSize_AndUndoRedoRemoveAndRestoreIt()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts rect = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 50, 40);

            Assert.IsType<RGPShapeRect>(rect.RGPParts);
            // A rectangle lands with its top-left corner at the press point and a size of 60 by
            // 60.
            Assert.Equal(new Rectangle(50, 40, 60, 60), rect.RGPParts.Bounds);
            Assert.Equal(UVScreenEditor.AdditionalPartsType.None, UVScreenEditor.AdditionalParts.PartsType);
            Assert.True(rect.Selected);

            editor.Undo();
            Assert.Empty(Parts(editor));
            editor.Redo();
            Assert.Single(Parts(editor));
            // A base screen takes a frame.
            Assert.IsType<RGPFrame>(Place(editor, UVScreenEditor.AdditionalPartsType.Frame, 300, 40).RGPParts);
        }

        [Fact]
        public void DraggingAPart_MovesIt_SnappedToTheGrid_AsOneUndoStep()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts rect = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 100, 100);

            // A rectangle without fill is taken by its outline.
            Mouse(editor, "MouseDown", 102, 130);
            Mouse(editor, "MouseMove", 136, 147);
            Mouse(editor, "MouseUp", 136, 147);
            // The drag offset is (34, 17), which would put the corner at (134, 117). The expected
            // (130, 120) is that point rounded to the nearest multiple of 10 on each axis.
            Assert.Equal(new Point(130, 120), rect.RGPParts.Bounds.Location);

            editor.Undo();
            // One undo reverts the whole drag and restores both the model bounds and the bounds of
            // the displayed part.
            Assert.Equal(new Point(100, 100), rect.RGPParts.Bounds.Location);
            Assert.Equal(new Point(100, 100), rect.Bounds.Location);
        }

        [Fact]
        public void EqualSpacing_NeedsThreeParts_ThenMovesTheMiddleOne()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts a = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 0, 200);
            RGPDParts b = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 100, 200);
            editor.SelectAll();
            editor.Spacing(SpacingType.MakeHorizontalSpaceingEqual);
            // With only two parts there is no middle one, so b stays at 100.
            Assert.Equal(100, b.RGPParts.Bounds.X);

            RGPDParts c = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 300, 200);
            editor.SelectAll();
            editor.Spacing(SpacingType.MakeHorizontalSpaceingEqual);
            // Free space 300 - 60 - 60 over two gaps: the middle part starts at 60 + 90.
            Assert.Equal(150, b.RGPParts.Bounds.X);
            Assert.Equal(0, a.RGPParts.Bounds.X);
            Assert.Equal(300, c.RGPParts.Bounds.X);
            editor.Undo();
            Assert.Equal(100, b.RGPParts.Bounds.X);
        }

        [Fact]
        public void GroupThenUngroup_NestsThePartsAndGivesThemBack()
        {
            UVScreenEditor editor = NewEditor();
            Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 0, 0);
            Place(editor, UVScreenEditor.AdditionalPartsType.Circle, 100, 0);
            editor.SelectAll();
            editor.Group();
            RGPDParts group = Assert.Single(Parts(editor));
            Assert.IsType<RGPDPartsGroup>(group);
            // The group covers the union of its parts: the rectangle from 0 and the circle from
            // 100 to 160, both 60 high.
            Assert.Equal(new Rectangle(0, 0, 160, 60), group.Bounds);

            editor.SelectAll();
            editor.UnGroup();
            Assert.Equal(2, Parts(editor).Length);
        }

        [Fact]
        public void BringToFront_PutsTheSelectedPartLast_AndUndoPutsItBack()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts rect = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 0, 0);
            RGPDParts circle = Place(editor, UVScreenEditor.AdditionalPartsType.Circle, 100, 0);

            editor.Select(rect.UID);
            editor.BringToFront();
            // The part in front is drawn last, so rect moves to the end of the list.
            Assert.Equal(new[] { circle, rect }, Parts(editor));
            editor.Undo();
            Assert.Equal(new[] { rect, circle }, Parts(editor));
        }

        [Fact]
        public void RubberBand_SelectsThePartsInside_DeleteRemovesThem_AndUndoGivesThemBack()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts a = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 20, 100);
            RGPDParts b = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 100, 100);
            RGPDParts c = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 300, 100);

            // From the background around the first two.
            Mouse(editor, "MouseDown", 10, 250);
            // The band runs from (10, 250) to (200, 90), covering x 10 to 200 and y 90 to 250.
            // That holds a (x 20 to 80) and b (x 100 to 160) but not c at 300.
            Mouse(editor, "MouseMove", 100, 150);
            Mouse(editor, "MouseMove", 200, 90);
            Mouse(editor, "MouseUp", 200, 90);
            Assert.Equal(new[] { a, b }, Parts(editor).Where(p => p.Selected));

            editor.Delete();
            Assert.Equal(new[] { c }, Parts(editor));
            editor.Undo();
            Assert.Equal(new[] { a, b, c }, Parts(editor));

            // One part that can't be deleted keeps the whole selection.
            typeof(UVScreenEditor).GetMethod("AddParts", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor,
                new object[] { new System.Collections.Generic.List<RGPDParts> { RGPDScreen.CreateRGPDParts(new Fixed(editor.RGPScreen, "SP0009")) } });
            // AddParts is private and takes a list of display parts. The Fixed part refuses
            // deletion, so all four parts remain after Delete.
            editor.SelectAll();
            editor.Delete();
            Assert.Equal(4, Parts(editor).Length);
        }

        [Fact]
        public void UndoOfDeletingTheTopPart_PutsItBackOnTop()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts a = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 0, 0);
            RGPDParts b = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 100, 0);

            editor.Delete();
            editor.Undo();
            // Delete removes b, the part that Place left selected, and undo puts it back at the
            // end of the list rather than the start.
            Assert.Equal(new[] { a, b }, Parts(editor));
            // The screen's own order, the one saved, too.
            Assert.Equal(new[] { a.UID, b.UID }, editor.RGPScreen.Children.Values.Select(c => c.UID));
        }

        class Fixed : RGPShapeRect
        {
            /// <summary>
            /// Set apart from the test's other parts at (400, 100). CanDelete is false, which gives
            /// Delete a part it has to refuse.
            /// </summary>
            public Fixed(RGPBase parent, string name) : base(parent, name) { Bounds = new Rectangle(400, 100, 60, 60); }
            public override bool CanDelete => false;
        }

        [Fact]
        public void CopyPaste_AddsAShiftedCopyWithANewUID_CutTakesThePartAway()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts rect = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 100, 100);

            // Both pastes come from this one copy of rect, and each gets a UID of its own.
            editor.Copy();
            editor.Paste();
            editor.Paste();
            RGPDParts[] parts = Parts(editor);
            Assert.Equal(3, parts.Length);
            Assert.Equal(3, parts.Select(p => p.UID).Distinct().Count());
            // The second paste lands 8 px off the first, which covers the same place.
            Assert.Equal(parts[1].Bounds.Location + new Size(8, 8), parts[2].Bounds.Location);

            editor.Select(rect.UID);
            // Cut takes rect away but keeps it for pasting, which brings the count back to three.
            editor.Cut();
            Assert.DoesNotContain(rect, Parts(editor));
            editor.Paste();
            Assert.Equal(3, Parts(editor).Length);
        }

        [Fact]
        public void Polygon_TakesClickedPoints_AndTheMenuAddsAndDeletesAVertex()
        {
            UVScreenEditor editor = NewEditor();
            UVScreenEditor.AdditionalParts.PartsType = UVScreenEditor.AdditionalPartsType.Polygon;
            // With Polygon chosen, the press starts the shape at (100, 100) and each click adds a
            // point. The double click on the last point ends the shape without adding that point
            // again.
            Mouse(editor, "MouseDown", 100, 100);
            Mouse(editor, "MouseClick", 300, 100);
            Mouse(editor, "MouseClick", 300, 300);
            Mouse(editor, "MouseDoubleClick", 300, 300);
            var polygon = Assert.IsType<RGPDShapePath>(Assert.Single(Parts(editor)));
            Assert.Equal(new[] { new Point(100, 100), new Point(300, 100), new Point(300, 300) }, ((RGPShapePath)polygon.RGPParts).PathPoints);

            // A polyline (open): the new vertex goes on the nearest edge, the second one.
            editor.Select(polygon.UID);
            // A right press at (300, 200) lies on the edge from (300, 100) to (300, 300), and the
            // menu item inserts the vertex there.
            Mouse(editor, "MouseDown", 300, 200, MouseButtons.Right);
            Menu(editor, "addVertex");
            Assert.Equal(new[] { new Point(100, 100), new Point(300, 100), new Point(300, 200), new Point(300, 300) }, ((RGPShapePath)polygon.RGPParts).PathPoints);

            // A right press on the vertex (300, 100) picks it for deletion.
            Mouse(editor, "MouseDown", 300, 100, MouseButtons.Right);
            Menu(editor, "deleteVertex");
            Assert.Equal(new[] { new Point(100, 100), new Point(300, 200), new Point(300, 300) }, ((RGPShapePath)polygon.RGPParts).PathPoints);
            editor.Undo();
            // Undo brings back the deleted vertex, leaving four points again.
            Assert.Equal(4, ((RGPShapePath)polygon.RGPParts).PathPoints.Count);
        }

        [Fact]
        public void Zoom_IsHeldBetween10And300Percent_AndReported()
        {
            UVScreenEditor editor = NewEditor();
            int reported = 0;
            // The event reports the value actually held, not the one requested.
            editor.RatioChanged += (s, r) => reported = r;
            editor.Ratio = 500;
            Assert.Equal(300, editor.Ratio);
            Assert.Equal(300, reported);
            editor.Ratio = 5;
            Assert.Equal(10, editor.Ratio);
        }

        [Fact]
        public void OutputLink_KeepsItsText_IsUnderlined_AndTheNextLineIsNot()
        {
            var output = new UVOutput { Dock = DockStyle.Fill };
            _form = new Form();
            _form.Controls.Add(output);
            _form.Show();
            output.AppendText("始め");
            output.AppendLink("  部品 LS0001" + Environment.NewLine, "U1");
            output.AppendText("後");
            // The private rich text box is read so the test can inspect its lines and fonts.
            var box = (RichTextBox)typeof(UVOutput).GetField("richTextBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(output);
            Assert.Equal(new[] { "始め", "  部品 LS0001", "後" }, box.Lines.Take(3).ToArray());
            box.Select(box.GetFirstCharIndexFromLine(1), box.Lines[1].Length);
            Assert.True(box.SelectionFont.Underline);
            box.Select(box.GetFirstCharIndexFromLine(2), 1);
            Assert.False(box.SelectionFont.Underline);
        }

        [Fact]
        public void PartsBox_OffersThePolygon_AndChoosingItSetsThePartToPlace()
        {
            var box = new UVPartsBox();
            _form = new Form { Size = new Size(300, 1000) };
            _form.Controls.Add(box);
            box.Dock = DockStyle.Fill;
            _form.Show();
            // The private tree is fetched before Initialize fills it.
            var tree = (TreeView)typeof(UVPartsBox).GetField("treeView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
            box.Initialize();
            // Nodes are looked up by key, and a missing key gives null rather than throwing.
            TreeNode polygon = tree.Nodes["Shape"].Nodes["Polygon"];
            Assert.NotNull(polygon);
            // A left press two pixels inside the node's bounds acts as the user's click on it.
            typeof(UVPartsBox).GetMethod("treeView_MouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, polygon.Bounds.X + 2, polygon.Bounds.Y + 2, 0) });
            Assert.Equal(UVScreenEditor.AdditionalPartsType.Polygon, UVScreenEditor.AdditionalParts.PartsType);
            // Resets the static choice so later tests do not start with a Polygon pending.
            UVScreenEditor.AdditionalParts = UVScreenEditor.AdditionalPartsTypeStruct.New();
        }
    }
}
