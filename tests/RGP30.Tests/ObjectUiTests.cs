using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using belnofen.rgp30.RGPConfig;
using belnofen.rgp30.RGPObject;
using belnofen.rgp30.RGPObject.UI;
using Xunit;

namespace RGP30.Tests
{
    // The property dialog of RGPObject (DProperty hosting CtlPropLampSwitch/CtlPropGauge) and the
    // resources its forms and the designer load. The workspace is one per process, so these
    // tests share the collection of the other workspace tests.
    [Collection("Drivers")]
    public class ObjectUiTests
    {
        static RGPWorkspace NewProject()
        {
            return TestHost.NewProject();
        }

        // A new screen in folder GP1, as the designer adds one.
        static RGPScreen NewScreen()
        {
            RGPScreens screens = NewProject().Project.Applications.Folders[0].Screens;
            return (RGPScreen)screens.GetChildFromName(screens.AddScreen("S1", ScreenTypeEnum.Screen));
        }

        static DialogResult ClickOK(Form dlg)
        {
            dlg.Show();
            ((Button)dlg.AcceptButton).PerformClick();
            return dlg.DialogResult;
        }

        [Fact]
        public void PropertyDialog_OnALampSwitch_EditsACopyAndCommitsOnOK()
        {
            RGPLampSwitch ls = RGPLampSwitch.DefaultParts(NewScreen(), "LS0001", new Point(10, 10), 0, "SL_LAMP");
            var prop = (RGPLampSwitchProperty)ls.RGPProperty;
            using (Form dlg = DProperty.CreateDialog(ls))
            {
                Assert.Single(dlg.Controls.Find("tabpLamp", true));
                dlg.Controls.Find("txtName", true).Single().Text = "Lamp42";
                string before = prop.Name;
                Assert.NotEqual("Lamp42", before);

                Assert.Equal(DialogResult.OK, ClickOK(dlg));
                Assert.Equal("Lamp42", prop.Name);
            }
        }

        [Fact]
        public void PropertyDialog_OnAGauge_CommitsTheLimits()
        {
            RGPGauge g = RGPGauge.DefaultParts(NewScreen(), "GG0001", new Point(0, 0), 0, "", "GG_TANK");
            using (var dlg = new DProperty(g))
            {
                var max = (NumberTextBox)dlg.Controls.Find("ntxtMax", true).Single();
                max.Text = "150";
                Assert.False(max.HasError);

                Assert.Equal(DialogResult.OK, ClickOK(dlg));
                Assert.Equal(150m, ((RGPGaugeProperty)g.RGPProperty).MaxD);
            }
        }

        // The grid's editor service: types max/min into the limit dialog's grid and closes it.
        sealed class LimitTyped : IServiceProvider, IWindowsFormsEditorService
        {
            readonly DialogResult result; readonly double max, min;
            public LimitTyped(DialogResult r, double mx, double mn) { result = r; max = mx; min = mn; }
            public object GetService(Type t) { return this; }
            public void CloseDropDown() { }
            public void DropDownControl(Control c) { }
            public DialogResult ShowDialog(Form dlg)
            {
                var l = (Limit)dlg.Controls.OfType<PropertyGrid>().Single().SelectedObject;
                l.MaxValue = max;
                l.MinValue = min;
                return result;
            }
        }

        [Fact]
        public void LimitEditor_OnAnIntegerNumericDisplay_ChangesItsLimitOnOKOnly()
        {
            RGPNumericDisplay nd = RGPNumericDisplay.DefaultParts(NewScreen(), "DD0001", new Point(0, 0), 0, new object[] { 0 });
            // An I16 display shows its limit as LimitD; the grid sets what the editor returns.
            PropertyDescriptor pd = TypeDescriptor.GetProperties(nd.RGPProperty)["LimitD"];
            var editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
            pd.SetValue(nd.RGPProperty, editor.EditValue(null, new LimitTyped(DialogResult.OK, 1000, 10), pd.GetValue(nd.RGPProperty)));
            Assert.Equal(new[] { 1000.0, 10.0 }, new[] { nd.LimitF.MaxValue, nd.LimitF.MinValue });

            pd.SetValue(nd.RGPProperty, editor.EditValue(null, new LimitTyped(DialogResult.Cancel, 5, 1), pd.GetValue(nd.RGPProperty)));
            Assert.Equal(new[] { 1000.0, 10.0 }, new[] { nd.LimitF.MaxValue, nd.LimitF.MinValue });
        }

        // Mono's grid sets an element edited under an array row into the array it read (a copy)
        // through the descriptor that the row's converter gives, and sets nothing back.
        [Fact]
        public void PropertyGrid_AnElementSetUnderMonitorAddressReachesTheLamp()
        {
            RGPLampSwitch ls = RGPLampSwitch.DefaultParts(NewScreen(), "LS0001", new Point(10, 10), 0, "SL_LAMP");
            ls.BitNumber = 2;
            object prop = ls.RGPProperty;
            PropertyDescriptor pd = TypeDescriptor.GetConverter(prop).GetProperties(null, prop, null)["MonitorAddressBit"];
            object array = pd.GetValue(prop);
            var address = new DevAddress(ls);
            pd.Converter.GetProperties(null, array, null)["[1]"].SetValue(array, address);
            Assert.Same(address, ls.MonitorAddressBit[1]);
        }

        // The grid's context and editor service: edits the first item in the collection editor and
        // clicks OK.
        sealed class FirstItemEdited : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
        {
            public IContainer Container => null; public object Instance => null; public PropertyDescriptor PropertyDescriptor => null;
            public bool OnComponentChanging() => true; public void OnComponentChanged() { }
            public object GetService(Type t) { return this; }
            public void CloseDropDown() { }
            public void DropDownControl(Control c) { }
            public DialogResult ShowDialog(Form dlg)
            {
                dlg.Show();
                ((Disp)dlg.Controls.OfType<PropertyGrid>().Single().SelectedObject).Text = "OFF";
                ((Button)dlg.AcceptButton).PerformClick();
                return dlg.DialogResult;
            }
        }

        // The collection editor opens on Mono, and Mono's grid counts the array set as made (and
        // raises PropertyValueChanged, an undo step) only when the getter then gives that value.
        [Fact]
        public void CollectionEditor_OnALampsFigures_OpensAndItsEditReachesTheLamp()
        {
            RGPLampSwitch ls = RGPLampSwitch.DefaultParts(NewScreen(), "LS0001", new Point(10, 10), 0, "SL_LAMP");
            object prop = ls.RGPProperty;
            PropertyDescriptor pd = TypeDescriptor.GetConverter(prop).GetProperties(null, prop, null)["LampDisps"];
            var editor = (UITypeEditor)pd.GetEditor(typeof(UITypeEditor));
            var service = new FirstItemEdited();
            object edited = editor.EditValue(service, service, pd.GetValue(prop));
            pd.SetValue(prop, edited);
            Assert.Equal("OFF", ls.LampDisps[0].Text);
            Assert.Same(edited, pd.GetValue(prop));
        }

        // Mono's collection editor: Add (when a kind is offered; with none, Mono shows a modal error).
        static void Add(Form dlg)
        {
            if (dlg.Controls.OfType<ComboBox>().Single().Items.Count > 0)
                ((Button)dlg.Controls.Cast<Control>().Single(c => c.Text == "Add")).PerformClick();
        }

        static PropertyGrid Grid(Form f)
        {
            var grid = new PropertyGrid { Dock = DockStyle.Fill };
            f.Controls.Add(grid);
            f.Show();
            return grid;
        }

        // The Trigger list is a fixed-size array: Add, then OK, gives the folder the trigger.
        [Fact]
        public void TriggerList_AddThenOK_GivesTheFolderTheTrigger()
        {
            RGPFolder folder = NewProject().Project.Applications.Folders[0];
            using (var f = new Form())
            {
                PropertyGrid grid = Grid(f);
                grid.SelectedObject = folder.RGPProperty;
                TestHost.Edit(TestHost.Row(grid, "Trigger list"), Add);
            }
            Assert.IsType<OnCycle>(folder.Triggers.Single());
        }

        // A trigger's actions are of its owner's kind: ChangeScreen for a folder's, ChangeSubScreen
        // for a screen's.
        [Fact]
        public void TriggerActions_AddTheKindOfTheTriggersOwner()
        {
            RGPScreen scr = NewScreen();
            using (var f = new Form())
            {
                PropertyGrid grid = Grid(f);
                foreach (var t in new[] { (new OnCycle(scr.Parent.Parent.UID), typeof(TriggerActionChangeScreen)), (new OnCycle(scr.UID), typeof(TriggerActionChangeSubScreen)) })
                {
                    grid.SelectedObject = t.Item1;
                    TestHost.Edit(TestHost.Row(grid, "Trigger actions"), Add);
                    Assert.Equal(new[] { t.Item2, t.Item2 }, t.Item1.TriggerActions.Select(a => a.GetType()));
                }
            }
        }

        // Mono's PropertyGrid drops a whole category whose label is also the label of a property
        // of the object: every category of the shown properties must appear in the grid.
        [Fact]
        public void PropertyGrid_ShowsEveryCategoryOfALampAFolderAndAScreen()
        {
            RGPScreen scr = NewScreen();
            RGPLampSwitch lamp = RGPLampSwitch.DefaultParts(scr, "LS0001", new Point(10, 10), 0, "SL_LAMP");
            ((RGPLampSwitchProperty)lamp.RGPProperty).EnableSwitch = true;
            foreach (object prop in new object[] { lamp.RGPProperty, scr.Parent.Parent.RGPProperty, scr.RGPProperty })
            {
                var shown = TypeDescriptor.GetConverter(prop).GetProperties(null, prop, new Attribute[] { BrowsableAttribute.Yes });
                using (var f = new Form())
                using (var grid = new PropertyGrid { Dock = DockStyle.Fill })
                {
                    f.Controls.Add(grid);
                    f.Show();
                    grid.SelectedObject = prop;
                    GridItem root = grid.SelectedGridItem;
                    while (root.Parent != null) root = root.Parent;
                    Assert.Equal(shown.Cast<PropertyDescriptor>().Select(p => p.Category).Distinct().OrderBy(c => c),
                        root.GridItems.Cast<GridItem>().Select(g => g.Label).OrderBy(c => c));
                }
            }
        }

        [Fact]
        public void Resources_GiveTheDesignerImagesNoticesAndTheImageDialogIcons()
        {
            NewProject();
            Assert.Equal(new Size(16, 16), RGPWorkspace.GetResImg("parts_rect").Size);
            Assert.Contains("MIT", RGPWorkspace.GetLisenceText());
            using (var dlg = new DSelectImage(null, new Size(60, 60)))
            {
                // One hidden row, then 54 rows of two icons: icon_A_1 … icon_R_6.
                var grid = (DataGridView)dlg.Controls.Find("dgPic", true).Single();
                Assert.Equal(55, grid.RowCount);
                Assert.IsType<Bitmap>(grid.Rows[54].Cells[4].Value);
            }
        }
    }
}
