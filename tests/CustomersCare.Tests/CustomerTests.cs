/*
 * Drives the main window through customer search, show-all, new, edit and delete, then checks both
 * the controls and the Customers table. The asserts show each test starting from two customers, C1
 * Alice Smith and C2 Bob O'Neil, with one order, O1, for Alice. Dialogs run inside the callbacks
 * given to Dialogs. Asserts inside a callback see the dialog while it is open, and asserts after
 * the call see what it left behind.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CustomersCare.Tests
{
	public class CustomerTests : UiTest
	{
		[Fact]
		public void SearchShowsTheCustomerAndItsOrders()
		{
			// Only part of the name is passed, yet Alice Smith's ID C1 must reach the hidden
			// label.
			ShowCustomer("smith");

			Assert.Equal("C1", F<Label>(Main, "labelHiddenCustomerID").Text);
			// The Info tab must hold exactly one ConflictControl, and its m_row is the shown
			// customer's DataRow.
			ConflictControl info = Assert.IsType<ConflictControl>(Assert.Single(F<TabPage>(Main, "tabPageInfo").Controls));
			Assert.Equal("Alice Smith", F<DataRow>(info, "m_row")["CustomerName"]);
			ListViewItem order = (ListViewItem)Assert.Single(F<ListView>(Main, "listViewOrders").Items);
			Assert.Equal("O1", order.Text);
			// The order date is shown month first, with no leading zeros.
			Assert.Equal("1/2/2026", order.SubItems[1].Text);
			// Toolbar button 1, used as Edit further down, is enabled once a customer is shown.
			Assert.True(F<ToolBar>(Main, "toolBarMain").Buttons[1].Enabled);
		}

		[Fact]
		public void SearchNeedsANameAndSaysWhenNoneMatches()
		{
			bool messageShown = false;
			Form dialog = null;
			// Toolbar button 0 opens the search dialog, and the callback runs while it is open.
			Dialogs(() => Tool(Main, "toolBarMain", 0), search =>
			{
				dialog = search;
				// Search stays disabled while the name box is empty, both at start and after it is
				// cleared again.
				Assert.False(F<Button>(search, "buttonSearch").Enabled);
				Text(search, "textBoxCustName", "Zed");
				// A name with no match raises a nested message box, which the inner callback
				// confirms. The results list then stays hidden.
				Dialogs(() => Press(search, "buttonSearch"), box => { messageShown = true; box.DialogResult = DialogResult.OK; });
				Assert.False(F<ListView>(search, "listViewNameFound").Visible);
				Text(search, "textBoxCustName", "");
				Assert.False(F<Button>(search, "buttonSearch").Enabled);
				// The apostrophe checks that a quote inside the name still finds Bob.
				Text(search, "textBoxCustName", "O'Neil");
				Press(search, "buttonSearch");
				Assert.Equal("Bob O'Neil", ((ListViewItem)Assert.Single(F<ListView>(search, "listViewNameFound").Items)).Text);
				Press(search, "buttonCancel");
			});
			Assert.True(messageShown);
			// -1 in the hidden label means no customer is shown, so Cancel changed nothing.
			Assert.Equal("-1", F<Label>(Main, "labelHiddenCustomerID").Text);
			Assert.True(dialog.IsDisposed);
		}

		[Fact]
		public void ShowAllListsEveryCustomerToPickFrom()
		{
			Dialogs(() => Tool(Main, "toolBarMain", 0), search =>
			{
				// Show All lists both customers in table order, and OK stays disabled until a row
				// is picked.
				Press(search, "buttonShowAll");
				ListView found = F<ListView>(search, "listViewNameFound");
				Assert.Equal(new[] { "Alice Smith", "Bob O'Neil" }, new[] { found.Items[0].Text, found.Items[1].Text });
				Assert.False(F<Button>(search, "buttonOK").Enabled);
				Pick(search, "listViewNameFound", 1);
				Press(search, "buttonOK");
			});
			Assert.Equal("C2", F<Label>(Main, "labelHiddenCustomerID").Text);
			// Bob has no orders, so picking him leaves the orders list empty.
			Assert.Empty(F<ListView>(Main, "listViewOrders").Items);

			// Bob's city takes two lines, so the Zip row starts as far below the City row as the
			// City row does below the Address row, which holds a blank second line.
			ConflictControl info = (ConflictControl)F<TabPage>(Main, "tabPageInfo").Controls[0];
			// DrawToBitmap makes the control paint; the painted result is then read back from its
			// m_bmp field.
			info.DrawToBitmap(new Bitmap(info.Width, info.Height), info.ClientRectangle);
			Bitmap drawn = F<Bitmap>(info, "m_bmp");
			// A row counts as a separator only when every pixel in it is DarkGray.
			List<int> lines = Enumerable.Range(0, drawn.Height)
				.Where(y => Enumerable.Range(0, drawn.Width).All(x => drawn.GetPixel(x, y).ToArgb() == Color.DarkGray.ToArgb())).ToList();
			// Equal gaps pass; a smaller second gap would mean City's second line got no height.
			Assert.Equal(lines[2] - lines[1], lines[3] - lines[2]);
		}

		[Fact]
		public void NewCustomerIsSavedOnceItHasAName()
		{
			// The New menu opens the edit dialog with OK disabled until a name is typed.
			Dialogs(() => Menu(Main, "menuItemNew"), edit =>
			{
				Assert.False(F<Button>(edit, "buttonOK").Enabled);
				Text(edit, "textBoxName", "Carol King");
				Text(edit, "textBoxAddress", "3 Low Rd");
				Text(edit, "textBoxCity", "Ogdenville");
				Text(edit, "textBoxZip", "999");
				Text(edit, "textBoxEMail", "carol@example.com");
				Text(edit, "textBoxPhone", "555-0000");
				Press(edit, "buttonOK");
			});
			DataTable customers = Table("Customers");
			Assert.Equal(3, customers.Rows.Count);
			DataRow carol = customers.Rows[2];
			// Country was never set, so "United State" is the value the dialog writes by default.
			Assert.Equal(new object[] { "Carol King", "3 Low Rd", "Ogdenville", "999", "United State", "555-0000", "carol@example.com" },
				new[] { carol["CustomerName"], carol["Address"], carol["City"], carol["PostalCode"], carol["Country"], carol["Phone"], carol["EMail"] });
			// The saved ID must be generated, not the -1 placeholder.
			Assert.NotEqual("-1", carol["CustomerID"]);

			// A second customer made a second later, in the same minute, gets its own ID.
			System.Threading.Thread.Sleep(1100);
			Dialogs(() => Menu(Main, "menuItemNew"), edit =>
			{
				Text(edit, "textBoxName", "Dan Brown");
				Press(edit, "buttonOK");
			});
			// Exactly one row with Carol's ID means Dan was given a different one.
			Assert.Single(Table("Customers").Select("CustomerID = '" + carol["CustomerID"] + "'"));
		}

		[Fact]
		public void EditSavesTheShownCustomer()
		{
			ShowCustomer("Alice");
			// Button 1 edits the shown customer, and the dialog is prefilled from C1's row.
			Dialogs(() => Tool(Main, "toolBarMain", 1), edit =>
			{
				Assert.Equal("Springfield", F<TextBox>(edit, "textBoxCity").Text);
				Assert.Equal("Canada", F<ComboBox>(edit, "comboBoxCountry").Text);
				Text(edit, "textBoxCity", "Capital City");
				Press(edit, "buttonOK");
			});
			DataRow[] rows = Table("Customers").Select("CustomerID = 'C1'");
			// Only City changed; EMail is written back as it was, and no row is added.
			Assert.Equal("Capital City", Assert.Single(rows)["City"]);
			Assert.Equal("alice@example.com", rows[0]["EMail"]);
			Assert.Equal(2, Table("Customers").Rows.Count);
		}

		[Fact]
		public void DeleteRemovesTheShownCustomerOnlyAfterYes()
		{
			ShowCustomer("Bob");
			// Button 2 deletes; answering No to the confirmation keeps both rows.
			Dialogs(() => Tool(Main, "toolBarMain", 2), Answer(DialogResult.No));
			Assert.Equal(2, Table("Customers").Rows.Count);

			Dialogs(() => Tool(Main, "toolBarMain", 2), Answer(DialogResult.Yes));
			Assert.Equal("C1", ((DataRow)Assert.Single(Table("Customers").Rows))["CustomerID"]);
			// After Yes only C1 remains, the view resets to -1 with an empty Info tab, and Delete
			// is disabled again.
			Assert.Equal("-1", F<Label>(Main, "labelHiddenCustomerID").Text);
			Assert.Empty(F<TabPage>(Main, "tabPageInfo").Controls);
			Assert.False(F<ToolBar>(Main, "toolBarMain").Buttons[2].Enabled);
		}
	}
}
