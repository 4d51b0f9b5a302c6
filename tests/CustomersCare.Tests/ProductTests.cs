/*
 * Tests the products dialog opened by toolbar button 6. Its changes are saved to the Products
 * table on close, or on Cancel only after a Yes. New adds a product through the dialog's own menu.
 * Names turns the table into "name price" strings in row order for comparison.
 */
using System.Data;
using System.Windows.Forms;
using Xunit;

namespace CustomersCare.Tests
{
	public class ProductTests : UiTest
	{
		static void New(Form products, string name, string price)
		{
			Menu(products, "menuItemNew");
			Text(products, "textBoxName", name);
			Text(products, "textBoxUnitPrice", price);
			Press(products, "buttonOK");
		}

		static string[] Names()
		{
			DataTable table = Table("Products");
			string[] names = new string[table.Rows.Count];
			for (int i = 0; i < names.Length; i++)
				names[i] = table.Rows[i]["ProductName"] + " " + table.Rows[i]["UnitPrice"];
			return names;
		}

		[Fact]
		public void ProductsAreAddedEditedDeletedAndSavedOnClose()
		{
			Dialogs(() => Tool(Main, "toolBarMain", 6), products =>
			{
				Assert.Equal(3, F<ListView>(products, "listViewProducts").Items.Count);
				New(products, "Gizmo", "9.99");
				Pick(products, "listViewProducts", 0);
				Text(products, "textBoxUnitPrice", "3.75");
				Press(products, "buttonOK");
				Pick(products, "listViewProducts", 1);
				Dialogs(() => Tool(products, "toolBarProducts", 0), Answer(DialogResult.Yes));
				products.Close();
			});
			// The seed Widget, Gadget, Sprocket becomes Widget repriced to 3.75, Gadget at index 1
			// deleted, and Gizmo appended.
			Assert.Equal(new[] { "Widget 3.75", "Sprocket 1.00", "Gizmo 9.99" }, Names());
		}

		[Fact]
		public void CancelAsksWhetherToSave()
		{
			Dialogs(() => Tool(Main, "toolBarMain", 6), products =>
			{
				New(products, "Gizmo", "9.99");
				// Answering No discards the new Gizmo, so three products remain.
				Dialogs(() => Press(products, "buttonCancel"), Answer(DialogResult.No));
			});
			Assert.Equal(3, Names().Length);

			Dialogs(() => Tool(Main, "toolBarMain", 6), products =>
			{
				New(products, "Gizmo", "9.99");
				// Answering Yes saves Gizmo as the fourth row.
				Dialogs(() => Press(products, "buttonCancel"), Answer(DialogResult.Yes));
			});
			Assert.Equal("Gizmo 9.99", Names()[3]);
		}
	}
}
