/*
 * Exercises viewing, creating, editing and deleting orders and their shipped status, through the
 * main window's Orders tab and the order dialog, then checks the Orders and OrderDetails tables.
 * ShowOrders shows a customer and switches to the Orders tab. Add fills the dialog's second tab
 * with a product index and a quantity and accepts it. Shipped reads an order's stored flag. The
 * seed holds one order, O1, for Alice with two lines, and none for Bob.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace CustomersCare.Tests
{
	public class OrderTests : UiTest
	{
		void ShowOrders(string name)
		{
			ShowCustomer(name);
			// Tab index 1 is Orders.
			F<TabControl>(Main, "tabControlCustomerInfo").SelectedIndex = 1;
		}

		static void Add(Form orders, int product, int quantity)
		{
			F<TabControl>(orders, "tabControlOrders").SelectedIndex = 1;
			// product is an index into the combo box, not an ID; index 0 is saved as P1 and index
			// 2 as P3.
			F<ComboBox>(orders, "comboBoxSelectProduct").SelectedIndex = product;
			F<NumericUpDown>(orders, "numericUpDownQty").Value = quantity;
			Press(orders, "buttonAccept");
		}

		static string Shipped(string orderID)
		{
			// Takes the first match. Shipped is stored as the string "0" or "1".
			return (string)Table("Orders").Select("OrderID = '" + orderID + "'")[0]["Shipped"];
		}

		[Fact]
		public void SelectedOrderShowsItsProductsQuantitiesAndTotal()
		{
			ShowOrders("Alice");
			Pick(Main, "listViewOrders", 0);

			ListView details = F<ListView>(Main, "listViewOrderDetails");
			Assert.Equal(2, details.Items.Count);
			Assert.Equal(new[] { "Widget", "2", "3.50" }, new[] { details.Items[0].Text, details.Items[0].SubItems[1].Text, details.Items[0].SubItems[2].Text });
			Assert.Equal("Gadget", details.Items[1].Text);
			// Two Widgets at 3.50 make 7.00, which leaves 4.25 of the 11.25 total for the Gadget
			// line.
			Assert.Equal("11.25", F<Label>(Main, "labelTotalPrice").Text);
		}

		[Fact]
		public void NewOrderIsSavedAndListedWhenClosed()
		{
			ShowOrders("Bob");
			string total = null;
			// Toolbar button 4 opens a new order for the shown customer.
			Dialogs(() => Tool(Main, "toolBarMain", 4), orders =>
			{
				Assert.Equal("Bob O'Neil", F<Label>(orders, "labelCustomerName").Text);
				Add(orders, 0, 2);
				Add(orders, 2, 3);
				total = F<Label>(orders, "labelTotalPrice").Text;
				// Closing the dialog saves the order and lists it in the main window.
				orders.Close();
			});
			// Two Widgets at 3.50 make 7.00, and three Sprockets at 1.00 (product index 2) make
			// 3.00, giving 10.00.
			Assert.Equal("10.00", total);

			ListViewItem listed = (ListViewItem)Assert.Single(F<ListView>(Main, "listViewOrders").Items);
			// Image 10 is the not-shipped icon and 9 the shipped one, as the last test shows.
			Assert.Equal(10, listed.ImageIndex);
			DateTime today = DateTime.Today;
			// A new order is dated today, shown month first with no padding.
			Assert.Equal(string.Format("{0}/{1}/{2}", today.Month, today.Day, today.Year), listed.SubItems[1].Text);
			DataRow order = Table("Orders").Select("CustomerID = 'C2'")[0];
			Assert.Equal(listed.Text, order["OrderID"]);
			Assert.Equal("0", order["Shipped"]);
			DataRow[] lines = Table("OrderDetails").Select("OrderID = '" + listed.Text + "'");
			Assert.Equal(new object[] { "P1", "2", "P3", "3" }, new[] { lines[0]["ProductID"], lines[0]["Quantity"], lines[1]["ProductID"], lines[1]["Quantity"] });

			// Another order of as many items a second later keeps its own ID and lines.
			System.Threading.Thread.Sleep(1100);
			Dialogs(() => Tool(Main, "toolBarMain", 4), orders =>
			{
				Add(orders, 1, 1);
				Add(orders, 2, 1);
				orders.Close();
			});
			ListView list = F<ListView>(Main, "listViewOrders");
			Assert.NotEqual(list.Items[0].Text, list.Items[1].Text);
			// Two seeded lines plus two lines per new order give 6.
			Assert.Equal(6, Table("OrderDetails").Rows.Count);
		}

		[Fact]
		public void NewOrderRefusesAProductTwiceAndKeepsNothingWhenEmpty()
		{
			ShowOrders("Bob");
			// Closing with no items saves nothing, so Orders keeps only Alice's row.
			Dialogs(() => Menu(Main, "menuItemCmNewOrder"), orders => orders.Close());
			Assert.Empty(F<ListView>(Main, "listViewOrders").Items);
			Assert.Equal(1, Table("Orders").Rows.Count);

			bool refused = false;
			Dialogs(() => Menu(Main, "menuItemCmNewOrder"), orders =>
			{
				Add(orders, 1, 1);
				// Adding the same product again raises a message box, and the first line keeps its
				// quantity of 1 instead of 4.
				Dialogs(() => Add(orders, 1, 4), box => { refused = true; box.DialogResult = DialogResult.OK; });
				Assert.Single(F<ListView>(orders, "listViewInOrder").Items);
				orders.Close();
			});
			Assert.True(refused);
			string orderID = ((ListViewItem)Assert.Single(F<ListView>(Main, "listViewOrders").Items)).Text;
			Assert.Equal("1", ((DataRow)Assert.Single(Table("OrderDetails").Select("OrderID = '" + orderID + "'")))["Quantity"]);
		}

		[Fact]
		public void EditOrderShowsItsTotalAndSavesItsItemsAndDates()
		{
			ShowOrders("Alice");
			Pick(Main, "listViewOrders", 0);
			// O1 is marked shipped before editing, so the edit must keep the flag at "1".
			Menu(Main, "menuItemOrdersShipped");
			Dialogs(() => Menu(Main, "menuItemCmEditOrder"), orders =>
			{
				ListView items = F<ListView>(orders, "listViewInOrder");
				Assert.Equal(new[] { "Widget", "Gadget" }, new[] { items.Items[0].Text, items.Items[1].Text });
				Assert.Equal("11.25", F<Label>(orders, "labelTotalPrice").Text);
				// The dialog loads O1's stored order date.
				Assert.Equal(new DateTime(2026, 1, 2), F<DateTimePicker>(orders, "m_OrderDate").Value);
				F<DateTimePicker>(orders, "m_RequiredDate").Value = new DateTime(2026, 2, 1);
				Add(orders, 2, 5);
				orders.Close();
			});
			DataRow order = (DataRow)Assert.Single(Table("Orders").Rows);
			Assert.Equal(new DateTime(2026, 2, 1), DateTime.Parse((string)order["RequiredDate"]));
			Assert.Equal(new DateTime(2026, 1, 2), DateTime.Parse((string)order["OrderDate"]));
			Assert.Equal("1", order["Shipped"]);
			// The two seeded lines plus the added product index 2 make 3 lines.
			Assert.Equal(3, Table("OrderDetails").Select("OrderID = 'O1'").Length);
		}

		[Fact]
		public void DeleteOrderOnlyAfterYes()
		{
			ShowOrders("Alice");
			Pick(Main, "listViewOrders", 0);
			// Answering No to the confirmation leaves the order in place.
			Dialogs(() => Menu(Main, "menuItemCmDeleteOrder"), Answer(DialogResult.No));
			Assert.Equal(1, Table("Orders").Rows.Count);

			Dialogs(() => Menu(Main, "menuItemCmDeleteOrder"), Answer(DialogResult.Yes));
			Assert.Empty(F<ListView>(Main, "listViewOrders").Items);
			Assert.Equal(0, Table("Orders").Rows.Count);
		}

		[Fact]
		public void SetShippedAndUnShippedChangeTheIconAndAreSaved()
		{
			ShowOrders("Alice");
			Pick(Main, "listViewOrders", 0);
			ListViewItem order = F<ListView>(Main, "listViewOrders").Items[0];

			Menu(Main, "menuItemOrdersShipped");
			Assert.Equal(9, order.ImageIndex);
			Assert.Equal("1", Shipped("O1"));

			Menu(Main, "menuItemOrdersUnShipped");
			Assert.Equal(10, order.ImageIndex);
			Assert.Equal("0", Shipped("O1"));
		}
	}
}
