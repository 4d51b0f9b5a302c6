/*
 * Checks the main window's menus, toolbar and tabs, the Help About box, and the Empty DB dialog.
 * Empty DB clears only the tables whose boxes are ticked, and its Empty button is enabled only
 * while at least one box is ticked. Before emptying, the seeded tables hold two customers and
 * three products.
 */
using System.Windows.Forms;
using Xunit;

namespace CustomersCare.Tests
{
	public class MainWindowTests : UiTest
	{
		[Fact]
		public void StartShowsMenuToolbarAndTabs()
		{
			Assert.Equal(new[] { "New", "Empty DB", "Help" }, new[] { Main.Menu.MenuItems[0].Text, Main.Menu.MenuItems[1].Text, Main.Menu.MenuItems[2].Text });
			ToolBar bar = F<ToolBar>(Main, "toolBarMain");
			Assert.Equal(7, bar.Buttons.Count);
			Assert.True(bar.Visible);
			TabControl tabs = F<TabControl>(Main, "tabControlCustomerInfo");
			Assert.Equal("Info", tabs.TabPages[0].Text);
			Assert.Equal("Orders", tabs.TabPages[1].Text);
			// Non-overlapping bounds mean no part of the tab control sits under the toolbar.
			Assert.False(tabs.Bounds.IntersectsWith(bar.Bounds));
		}

		[Fact]
		public void HelpAboutOpensTheAboutBox()
		{
			string title = null;
			Dialogs(() => Menu(Main, "menuItemHelpAbout"), about =>
			{
				Assert.IsType<FormAbout>(about);
				// The title is captured inside the callback, while the About form is still open.
				title = about.Text;
				Press(about, "buttonOK");
			});
			Assert.Equal("About", title);
		}

		[Fact]
		public void EmptyDatabaseEmptiesOnlyTheTickedData()
		{
			Dialogs(() => Menu(Main, "menuItemEmptyDB"), empty =>
			{
				Assert.False(F<Button>(empty, "buttonEmpty").Enabled);
				// Ticking Orders alone also empties OrderDetails, while Customers and Products
				// keep their rows.
				F<CheckBox>(empty, "checkBoxOrders").CheckState = CheckState.Checked;
				Press(empty, "buttonEmpty");
			});
			Assert.Equal(0, Table("Orders").Rows.Count);
			Assert.Equal(0, Table("OrderDetails").Rows.Count);
			Assert.Equal(2, Table("Customers").Rows.Count);
			Assert.Equal(3, Table("Products").Rows.Count);

			Dialogs(() => Menu(Main, "menuItemEmptyDB"), empty =>
			{
				F<CheckBox>(empty, "checkBoxCustomers").CheckState = CheckState.Checked;
				// Unticking the only ticked box disables Empty again.
				F<CheckBox>(empty, "checkBoxCustomers").CheckState = CheckState.Unchecked;
				Assert.False(F<Button>(empty, "buttonEmpty").Enabled);
				F<CheckBox>(empty, "checkBoxCustomers").CheckState = CheckState.Checked;
				F<CheckBox>(empty, "checkBoxProducts").CheckState = CheckState.Checked;
				Press(empty, "buttonEmpty");
			});
			Assert.Equal(0, Table("Customers").Rows.Count);
			Assert.Equal(0, Table("Products").Rows.Count);
		}
	}
}
