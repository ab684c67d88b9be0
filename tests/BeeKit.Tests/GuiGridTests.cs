/*
 * Checks the main window's property grid by selecting explorer nodes in the demo solution and
 * reading what the grid then shows. Select walks child indexes down from the root node, selects
 * that node and returns the property descriptors of the grid's selected object. Values are
 * therefore read and written through the same object the grid displays. Rows climbs from the
 * selected grid item to the root and lists each category's items as category and label, sorted, so
 * the comparisons do not depend on the grid's order.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms;
using Galmevan.BeeKit.Windows.Forms.PropertyEditors;
using Xunit;

namespace BeeKit.Tests
{
    /// <summary>
    /// The property grid of the main window, filled from the component selected in the explorer.
    /// Needs a display (xvfb-run).
    /// </summary>
    public class GuiGridTests
    {
        private static PropertyDescriptorCollection Select(MainForm form, params int[] path)
        {
            TreeNode node = GuiMenuTests.Field<TreeView>(form, "treeViewSolutionExplorer").Nodes[0];
            // Each index picks a child of the current node: path 0, 0, 0 leads through Coordinator
            // and Board platform to LED driver.
            foreach (int index in path)
            {
                node = node.Nodes[index];
            }
            node.TreeView.SelectedNode = node;
            // The descriptors are read after the selection, so they belong to the newly selected
            // component.
            return TypeDescriptor.GetProperties(GuiMenuTests.Field<PropertyGrid>(form, "propertyGridComponentProperties").SelectedObject);
        }

        /// <summary>The rows the grid shows, as "category: name".</summary>
        private static string[] Rows(MainForm form)
        {
            GridItem root = GuiMenuTests.Field<PropertyGrid>(form, "propertyGridComponentProperties").SelectedGridItem;
            while (root.Parent != null)
            {
                root = root.Parent;
            }
            // Only two levels are read: the categories and their direct items.
            return root.GridItems.Cast<GridItem>()
                .SelectMany(c => c.GridItems.Cast<GridItem>().Select(i => c.Label + ": " + i.Label)).OrderBy(r => r).ToArray();
        }

        [Fact]
        public void GridShowsTheSelectedComponentsPropertiesByKindGroupedByFile()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                try
                {
                    PropertyDescriptorCollection led = Select(form, 0, 0, 0);
                    Assert.Equal(new[] { "Led.h: LED count", "Led.h: LED pins", "Led.h: Use the pin table" }, Rows(form));
                    // The descriptors are called with a null component and still return the
                    // header's value, here the string 4.
                    Assert.Equal("4", led["LED count"].GetValue(null));
                    Assert.False(led["LED count"].IsReadOnly);
                    // The pin list shows a placeholder text in parentheses, and its row is
                    // read-only.
                    Assert.Equal("(LED pins)", led["LED pins"].GetValue(null));
                    Assert.True(led["LED pins"].IsReadOnly);
                    Assert.Equal(typeof(bool), led["Use the pin table"].PropertyType);
                    Assert.Equal(true, led["Use the pin table"].GetValue(null));

                    // An enumeration is picked from a drop-down, never typed; the grid follows the selection.
                    PropertyDescriptor board = Select(form, 0, 0)["Target board"];
                    Assert.Equal(new[] { "Platform.h: Target board" }, Rows(form));
                    Assert.Equal("EVB", board.GetValue(null));
                    Assert.IsType<EnumPropertyEditor>(board.GetEditor(typeof(UITypeEditor)));
                    // An exclusive list of standard values means the value is chosen from the
                    // list; setting another listed value, SRB, takes effect.
                    Assert.True(board.Converter.GetStandardValuesExclusive(null));
                    board.SetValue(null, "SRB");
                    Assert.Equal("SRB", board.GetValue(null));
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }

        [Fact]
        public void InvalidValueShowsItsErrorAndIsNotKeptAndResetRestoresTheDefault()
        {
            using (new TestCodeBase())
            {
                MainForm form = GuiDialogTests.OpenDemo();
                try
                {
                    // The demo's router uses channel 30; the default is 11.
                    PropertyDescriptor channel = Select(form, 1, 1)["Channel"];
                    // A reset is offered because the current value, 30, differs from the default.
                    Assert.True(channel.CanResetValue(null));
                    // Setting 99 raises exactly one message, and that message states the range 11
                    // to 26.
                    Assert.Contains("11 to 26", Assert.Single(GuiTest.Drive(() => channel.SetValue(null, "99"), f => false)));
                    // The rejected value is not stored, so the channel stays at 30.
                    Assert.Equal("30", channel.GetValue(null));

                    PropertyGrid grid = GuiMenuTests.Field<PropertyGrid>(form, "propertyGridComponentProperties");
                    GridItem root = grid.SelectedGridItem;
                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }
                    // The reset menu acts on the grid's selected item, so Channel is selected
                    // first within the first category.
                    grid.SelectedGridItem = root.GridItems[0].GridItems.Cast<GridItem>().First(i => i.Label == "Channel");
                    GuiMenuTests.Field<PropertyGridControl>(form, "_propertyGridControl").MenuItemReset.PerformClick();
                    Assert.Equal("11", channel.GetValue(null));
                    // After the reset the value equals the default and no further reset is
                    // offered; PAN id offers none either.
                    Assert.False(channel.CanResetValue(null));
                    Assert.False(Select(form, 1, 1)["PAN id"].CanResetValue(null));
                }
                finally
                {
                    GuiMenuTests.Close(form);
                }
            }
        }
    }
}
