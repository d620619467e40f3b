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
    public class EditorTests
    {
        static UVScreenEditor NewEditor()
        {
            RGPScreens screens = TestHost.NewProject().Project.Applications.Folders[0].Screens;
            var screen = (RGPScreen)screens.GetChildFromName(screens.AddScreen("E1", ScreenTypeEnum.Screen));
            var form = new Form { Size = new Size(800, 600) };
            var editor = new UVScreenEditor(screen) { Dock = DockStyle.Fill };
            form.Controls.Add(editor);
            form.Show();
            return editor;
        }

        static void Mouse(UVScreenEditor editor, string handler, int x, int y)
        {
            typeof(UVScreenEditor).GetMethod("pictureBox_" + handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(editor, new object[] { null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>The parts box's choice, then a press and release on the canvas.</summary>
        static RGPDParts Place(UVScreenEditor editor, UVScreenEditor.AdditionalPartsType type, int x, int y)
        {
            UVScreenEditor.AdditionalParts.PartsType = type;
            Mouse(editor, "MouseDown", x, y);
            Mouse(editor, "MouseUp", x, y);
            return Parts(editor).Last();
        }

        static RGPDParts[] Parts(UVScreenEditor editor)
        {
            return editor.TreeView.Nodes.Cast<PartsListNode>().Select(n => n.RGPDParts).ToArray();
        }

        [Fact]
        public void PlacingAPart_GivesItItsDefaultSize_AndUndoRedoRemoveAndRestoreIt()
        {
            UVScreenEditor editor = NewEditor();
            RGPDParts rect = Place(editor, UVScreenEditor.AdditionalPartsType.Rectangle, 50, 40);

            Assert.IsType<RGPShapeRect>(rect.RGPParts);
            Assert.Equal(new Rectangle(50, 40, 60, 60), rect.RGPParts.Bounds);
            Assert.Equal(UVScreenEditor.AdditionalPartsType.None, UVScreenEditor.AdditionalParts.PartsType);
            Assert.True(rect.Selected);

            editor.Undo();
            Assert.Empty(Parts(editor));
            editor.Redo();
            Assert.Single(Parts(editor));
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
            Assert.Equal(new Point(130, 120), rect.RGPParts.Bounds.Location);

            editor.Undo();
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
            Assert.Equal(new[] { circle, rect }, Parts(editor));
            editor.Undo();
            Assert.Equal(new[] { rect, circle }, Parts(editor));
        }

        [Fact]
        public void Zoom_IsHeldBetween10And300Percent_AndReported()
        {
            UVScreenEditor editor = NewEditor();
            int reported = 0;
            editor.RatioChanged += (s, r) => reported = r;
            editor.Ratio = 500;
            Assert.Equal(300, editor.Ratio);
            Assert.Equal(300, reported);
            editor.Ratio = 5;
            Assert.Equal(10, editor.Ratio);
        }
    }
}
