/*
 * Edits one customer's order in a two-tab dialog whose data lives in XML files with XSD schemas
 * under the application path, each reread into a fresh DataSet whenever it is needed. The
 * constructor loads the customer's name and the product list. For any order ID other than "-1" it
 * also fills the dates and item list from the Orders and OrderDetails files. Picking a product on
 * the second tab shows its price and enables Accept, which appends that product to the item list
 * at most once and recomputes the total. Closing the form writes the order row and then all its
 * detail rows, but only when the item list is not empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace CustomersCare
{
	public class FormOrders : Form
	{

		/// <summary>
		/// Set from the constructor argument; the saving code reads the customer ID from
		/// labelHiddenCustomerID instead.
		/// </summary>
		public string orderCustomerID;
		/// <summary>
		/// Order ID this form edits; a new order receives its generated ID here on closing, so a
		/// caller can read it after the dialog returns.
		/// </summary>
		public string ms_OrderID;
		/// <summary>
		/// Copied from the order date picker when closing saves the order; otherwise it keeps its
		/// default value.
		/// </summary>
		public DateTime ms_OrderDate;
		//var
		private bool IsNewOrder = false;
		/// <summary>
		/// Created in the constructor and put where labelPlaceHolder1 was, taking that label's
		/// position and size.
		/// </summary>
		private DateTimePickerControl.DateTimePicker m_OrderDate;
		private DateTimePickerControl.DateTimePicker m_RequiredDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TabControl tabControlOrders;
		private System.Windows.Forms.TabPage tabPageOrders;
		private System.Windows.Forms.TabPage tabPageProducts;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ColumnHeader columnHeaderProduct;
		private System.Windows.Forms.ColumnHeader columnHeaderQty;
		private System.Windows.Forms.ColumnHeader columnHeaderPrice;
		private System.Windows.Forms.ListView listViewInOrder;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelUnitPrice;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.ComboBox comboBoxSelectProduct;
		private System.Windows.Forms.NumericUpDown numericUpDownQty;
		private System.Windows.Forms.Button buttonAccept;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label labelTotalPrice;
		private System.Windows.Forms.Label labelCustomerName;
		/// <summary>
		/// Invisible store for the product ID chosen in the combo box, read by buttonAccept_Click;
		/// starts at "-1".
		/// </summary>
		private System.Windows.Forms.Label labelHiddenProductID;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Invisible store for the customer ID, which WriteOrders copies into the saved order row.
		/// </summary>
		private System.Windows.Forms.Label labelHiddenCustomerID;
		/// <summary>
		/// Invisible list of product IDs kept at the same indexes as the product names in
		/// comboBoxSelectProduct, so a selected index maps to its ID.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxHiddenPID;
		/// <summary>
		/// Invisible list of product IDs parallel to listViewInOrder: item i of each describes the
		/// same order line, and every add or clear must touch both lists.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxHiddenOrderPID;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Label labelPlaceHolder1;
		private System.Windows.Forms.Label labelPlaceHolder2;
		private System.Windows.Forms.Label labelAdded;
		private System.Windows.Forms.Label label3;

		//construct
		public FormOrders( string CustomerID , string Order_ID )
		{
			// The wait cursor covers the file reads below and is reset at the end of the
			// constructor.
			Cursor.Current = Cursors.WaitCursor;
			InitializeComponent();
			//init date picker
			m_OrderDate = new DateTimePickerControl.DateTimePicker();
			m_OrderDate.Location = labelPlaceHolder1.Location;
			m_OrderDate.Size = labelPlaceHolder1.Size;
			// The picker joins the placeholder's parent and the label is removed, so the tab page
			// keeps its designed layout.
			labelPlaceHolder1.Parent.Controls.Add(m_OrderDate);
			labelPlaceHolder1.Parent.Controls.Remove(labelPlaceHolder1);
			m_OrderDate.Format = DateTimePickerControl.DateTimePickerFormat.Short;
			// Both pickers start at today; LoadOrders overwrites them for an existing order.
			m_OrderDate.Value = DateTime.Today;
			//init date picker 2
			m_RequiredDate = new DateTimePickerControl.DateTimePicker();
			m_RequiredDate.Location = labelPlaceHolder2.Location;
			m_RequiredDate.Size = labelPlaceHolder2.Size;
			labelPlaceHolder2.Parent.Controls.Add(m_RequiredDate);
			labelPlaceHolder2.Parent.Controls.Remove(labelPlaceHolder2);
			m_RequiredDate.Format = DateTimePickerControl.DateTimePickerFormat.Short;
			m_RequiredDate.Value = DateTime.Today;

			orderCustomerID = CustomerID;
			this.labelHiddenCustomerID.Text = CustomerID;
			//get value
			//========= : CUSTOMERS
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.CustomersFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.CustomersFileName + ".xsd";
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(FileXsd);
			ds.ReadXml(FileXml);
			// The customers file must hold a row with this ID; the first match gives the name
			// shown at the top.
			string Expr = string.Format("CustomerID = '{0}'", CustomerID);
			DataRow[] foundRows = ds.Tables["Customers"].Select(Expr);
			DataRow FoundRow = foundRows[0];
			labelCustomerName.Text = FoundRow["CustomerName"].ToString();
			
			//========= : PRODUCTS
			FileXml = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xml";
			FileXsd = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xsd";
			DataSet ds2 = new DataSet();
			ds2.ReadXmlSchema(FileXsd);
			ds2.ReadXml(FileXml);
			// Products are taken in the table's row order, filling the combo box and
			// listBoxHiddenPID in step so index i of both refers to one product.
			DataRow[] foundRows2 = ds2.Tables["Products"].Select();
			comboBoxSelectProduct.Items.Clear();
			for (int i=0 ; i < foundRows2.Length ; i++)
			{
				DataRow FoundRow2 = foundRows2[i];
				comboBoxSelectProduct.Items.Add(FoundRow2["ProductName"].ToString());
				listBoxHiddenPID.Items.Add(FoundRow2["ProductID"].ToString());
			}
			
			//
			ms_OrderID = Order_ID;
			// "-1" marks a new order; any other value is looked up in the Orders and OrderDetails
			// files.
			if (Order_ID.CompareTo("-1")==0)
			{
				IsNewOrder = true;
			}
			else
			{
				IsNewOrder = false;
				this.labelHiddenCustomerID.Text = CustomerID;
				//--------- Order Details
				LoadOrders(CustomerID, Order_ID);
				// Dates are loaded first, then the item list and its total.
				LoadOrderDetails(CustomerID , Order_ID);
			}
			Cursor.Current = Cursors.Default;
		}

		protected override void Dispose( bool disposing )
		{
			base.Dispose(disposing);
		}		

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOrders));
			this.label1 = new System.Windows.Forms.Label();
			this.tabControlOrders = new System.Windows.Forms.TabControl();
			this.tabPageOrders = new System.Windows.Forms.TabPage();
			this.labelPlaceHolder2 = new System.Windows.Forms.Label();
			this.labelPlaceHolder1 = new System.Windows.Forms.Label();
			this.listBoxHiddenOrderPID = new System.Windows.Forms.ListBox();
			this.labelHiddenCustomerID = new System.Windows.Forms.Label();
			this.labelCustomerName = new System.Windows.Forms.Label();
			this.labelTotalPrice = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.listViewInOrder = new System.Windows.Forms.ListView();
			this.columnHeaderProduct = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderQty = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.tabPageProducts = new System.Windows.Forms.TabPage();
			this.labelAdded = new System.Windows.Forms.Label();
			this.listBoxHiddenPID = new System.Windows.Forms.ListBox();
			this.labelHiddenProductID = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonAccept = new System.Windows.Forms.Button();
			this.labelUnitPrice = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.numericUpDownQty = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.comboBoxSelectProduct = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.Text = "Name:";
			// 
			// tabControlOrders
			// 
			this.tabControlOrders.Controls.Add(this.tabPageOrders);
			this.tabControlOrders.Controls.Add(this.tabPageProducts);
			this.tabControlOrders.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tabControlOrders.SelectedIndex = 0;
			this.tabControlOrders.Size = new System.Drawing.Size(240, 272);
			// 
			// tabPageOrders
			// 
			this.tabPageOrders.Controls.Add(this.labelPlaceHolder2);
			this.tabPageOrders.Controls.Add(this.labelPlaceHolder1);
			this.tabPageOrders.Controls.Add(this.listBoxHiddenOrderPID);
			this.tabPageOrders.Controls.Add(this.labelHiddenCustomerID);
			this.tabPageOrders.Controls.Add(this.labelCustomerName);
			this.tabPageOrders.Controls.Add(this.labelTotalPrice);
			this.tabPageOrders.Controls.Add(this.label7);
			this.tabPageOrders.Controls.Add(this.label3);
			this.tabPageOrders.Controls.Add(this.label2);
			this.tabPageOrders.Controls.Add(this.listViewInOrder);
			this.tabPageOrders.Controls.Add(this.label1);
			this.tabPageOrders.Location = new System.Drawing.Point(4, 4);
			this.tabPageOrders.Size = new System.Drawing.Size(232, 245);
			this.tabPageOrders.Text = "Orders";
			// 
			// labelPlaceHolder2
			// 
			this.labelPlaceHolder2.Location = new System.Drawing.Point(100, 56);
			this.labelPlaceHolder2.Size = new System.Drawing.Size(116, 18);
			this.labelPlaceHolder2.Text = "Date TimePicker";
			// 
			// labelPlaceHolder1
			// 
			this.labelPlaceHolder1.Location = new System.Drawing.Point(100, 32);
			this.labelPlaceHolder1.Size = new System.Drawing.Size(116, 18);
			this.labelPlaceHolder1.Text = "Date TimePicker";
			// 
			// listBoxHiddenOrderPID
			// 
			this.listBoxHiddenOrderPID.Location = new System.Drawing.Point(4, 224);
			this.listBoxHiddenOrderPID.Size = new System.Drawing.Size(24, 16);
			this.listBoxHiddenOrderPID.Visible = false;
			// 
			// labelHiddenCustomerID
			// 
			this.labelHiddenCustomerID.ForeColor = System.Drawing.Color.Red;
			this.labelHiddenCustomerID.Location = new System.Drawing.Point(32, 224);
			this.labelHiddenCustomerID.Size = new System.Drawing.Size(32, 16);
			this.labelHiddenCustomerID.Text = "-1";
			this.labelHiddenCustomerID.Visible = false;
			// 
			// labelCustomerName
			// 
			this.labelCustomerName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelCustomerName.Location = new System.Drawing.Point(60, 8);
			this.labelCustomerName.Size = new System.Drawing.Size(168, 20);
			this.labelCustomerName.Text = "...";
			// 
			// labelTotalPrice
			// 
			this.labelTotalPrice.Location = new System.Drawing.Point(112, 224);
			this.labelTotalPrice.Size = new System.Drawing.Size(116, 20);
			this.labelTotalPrice.Text = "0.00";
			this.labelTotalPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(68, 224);
			this.label7.Size = new System.Drawing.Size(40, 20);
			this.label7.Text = "Total:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.Text = "Required Date:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.Text = "Order Date:";
			// 
			// listViewInOrder
			// 
			this.listViewInOrder.Columns.Add(this.columnHeaderProduct);
			this.listViewInOrder.Columns.Add(this.columnHeaderQty);
			this.listViewInOrder.Columns.Add(this.columnHeaderPrice);
			this.listViewInOrder.FullRowSelect = true;
			this.listViewInOrder.Location = new System.Drawing.Point(4, 80);
			this.listViewInOrder.Size = new System.Drawing.Size(230, 140);
			this.listViewInOrder.SmallImageList = this.imageList1;
			this.listViewInOrder.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderProduct
			// 
			this.columnHeaderProduct.Text = "Products";
			this.columnHeaderProduct.Width = 120;
			// 
			// columnHeaderQty
			// 
			this.columnHeaderQty.Text = "Qty";
			this.columnHeaderQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderQty.Width = 30;
			// 
			// columnHeaderPrice
			// 
			this.columnHeaderPrice.Text = "Unit Price";
			this.columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderPrice.Width = 60;
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// tabPageProducts
			// 
			this.tabPageProducts.Controls.Add(this.labelAdded);
			this.tabPageProducts.Controls.Add(this.listBoxHiddenPID);
			this.tabPageProducts.Controls.Add(this.labelHiddenProductID);
			this.tabPageProducts.Controls.Add(this.buttonCancel);
			this.tabPageProducts.Controls.Add(this.buttonAccept);
			this.tabPageProducts.Controls.Add(this.labelUnitPrice);
			this.tabPageProducts.Controls.Add(this.label6);
			this.tabPageProducts.Controls.Add(this.numericUpDownQty);
			this.tabPageProducts.Controls.Add(this.label5);
			this.tabPageProducts.Controls.Add(this.comboBoxSelectProduct);
			this.tabPageProducts.Controls.Add(this.label4);
			this.tabPageProducts.Location = new System.Drawing.Point(4, 4);
			this.tabPageProducts.Size = new System.Drawing.Size(232, 245);
			this.tabPageProducts.Text = "Products";
			// 
			// labelAdded
			// 
			this.labelAdded.ForeColor = System.Drawing.Color.Gray;
			this.labelAdded.Location = new System.Drawing.Point(8, 84);
			this.labelAdded.Size = new System.Drawing.Size(220, 16);
			this.labelAdded.Text = "added";
			// 
			// listBoxHiddenPID
			// 
			this.listBoxHiddenPID.Location = new System.Drawing.Point(88, 104);
			this.listBoxHiddenPID.Size = new System.Drawing.Size(52, 30);
			this.listBoxHiddenPID.Visible = false;
			// 
			// labelHiddenProductID
			// 
			this.labelHiddenProductID.ForeColor = System.Drawing.Color.Red;
			this.labelHiddenProductID.Location = new System.Drawing.Point(64, 8);
			this.labelHiddenProductID.Size = new System.Drawing.Size(148, 16);
			this.labelHiddenProductID.Text = "-1";
			this.labelHiddenProductID.Visible = false;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(168, 113);
			this.buttonCancel.Size = new System.Drawing.Size(56, 24);
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonAccept
			// 
			this.buttonAccept.Enabled = false;
			this.buttonAccept.Location = new System.Drawing.Point(8, 113);
			this.buttonAccept.Size = new System.Drawing.Size(56, 24);
			this.buttonAccept.Text = "Accept";
			this.buttonAccept.Click += new System.EventHandler(this.buttonAccept_Click);
			// 
			// labelUnitPrice
			// 
			this.labelUnitPrice.Location = new System.Drawing.Point(144, 56);
			this.labelUnitPrice.Size = new System.Drawing.Size(84, 20);
			this.labelUnitPrice.Text = "0.00";
			this.labelUnitPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(108, 56);
			this.label6.Size = new System.Drawing.Size(36, 20);
			this.label6.Text = "Price:";
			// 
			// numericUpDownQty
			// 
			this.numericUpDownQty.Location = new System.Drawing.Point(36, 56);
			this.numericUpDownQty.Size = new System.Drawing.Size(68, 22);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 57);
			this.label5.Size = new System.Drawing.Size(28, 16);
			this.label5.Text = "Qty:";
			// 
			// comboBoxSelectProduct
			// 
			this.comboBoxSelectProduct.Location = new System.Drawing.Point(8, 28);
			this.comboBoxSelectProduct.Size = new System.Drawing.Size(220, 22);
			this.comboBoxSelectProduct.SelectedIndexChanged += new System.EventHandler(this.comboBoxSelectProduct_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 8);
			this.label4.Size = new System.Drawing.Size(52, 20);
			this.label4.Text = "Product:";
			// 
			// FormOrders
			// 
			this.Controls.Add(this.tabControlOrders);
			this.Menu = this.mainMenu1;
			this.Text = "Orders";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormOrders_Closing);

		}
		#endregion
		//delete row from Table
		private void DeleteByID(string Expr,string tableName,DataSet ds)
		{
			// Removes only the first row matching Expr; the filter must match at least one row.
			DataRow FoundRow = ds.Tables[tableName].Select(Expr)[0];
			ds.Tables[tableName].Rows.Remove(FoundRow);
		}

		#region product select
		private void comboBoxSelectProduct_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 when nothing is chosen, which leaves Accept disabled.
			if (comboBoxSelectProduct.SelectedIndex>=0)
			{
				int itemSelected = comboBoxSelectProduct.SelectedIndex;
				// The same index into the hidden ID list gives the product's ID, relying on the
				// order in which the constructor filled both lists.
				string PID = (string)listBoxHiddenPID.Items[itemSelected];
				//get value
				//========= : PRODUCTS
				string FilePath = DataBaseUtils.Functions.GetAppPath();
				string FileXml = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xml";
				string FileXsd = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xsd";
				DataSet ds = new DataSet();
				ds.ReadXmlSchema(FileXsd);
				// The products file is reread on each selection to get the current unit price.
				ds.ReadXml(FileXml);
				string Expr = string.Format("ProductID = '{0}'", PID);
				DataRow[] foundRows = ds.Tables["Products"].Select(Expr);
				DataRow FoundRow = foundRows[0];
				labelUnitPrice.Text = FoundRow["UnitPrice"].ToString();
				// The ID is kept here for buttonAccept_Click, and the previous "added" message is
				// hidden until the next Accept.
				labelHiddenProductID.Text = PID;
				buttonAccept.Enabled = true;
				labelAdded.Visible = false;
			}
			else
			{
				buttonAccept.Enabled = false;
			}
		}

		private void buttonAccept_Click(object sender, System.EventArgs e)
		{
			// All four values are taken as text from the controls; quantity and price stay strings
			// in the list view and are parsed back by GetTotalPrice.
			string ProductID = labelHiddenProductID.Text;
			string ProductName = comboBoxSelectProduct.Text;
			string UnitPrice = labelUnitPrice.Text;
			string qty = numericUpDownQty.Value.ToString();
			//verify order exist
			if (!(CheckOrderExistPID(ProductID)))
			{
				// A product may appear only once per order. The list-view row and its ID in
				// listBoxHiddenOrderPID are added together to keep both lists aligned.
				ListViewItem item = new ListViewItem(ProductName);
				item.SubItems.Add(qty);
				item.SubItems.Add(UnitPrice);
				item.ImageIndex = 0;
				listViewInOrder.Items.Add( item ); 
				listBoxHiddenOrderPID.Items.Add(ProductID);
				// For example, lines of 2 at 3.50 and 1 at 10 give 17, shown as "17.00"; a total
				// of 1234.5 shows as "1,234.50".
				labelTotalPrice.Text = String.Format("{0:#,###.00}", GetTotalPrice());
				//
				if (ProductName.Length>15)
				{
					// A 20-character name keeps its first 15 characters followed by "..." in the
					// confirmation label; the list view keeps the full name.
					ProductName = ProductName.Substring(0 , 15) + "...";
				}
				labelAdded.Text = ProductName + " added..";
				labelAdded.Visible = true;
			}
			else
			{
				MessageBox.Show(string.Format("Found {0} in the order items. Please remove the existing item before adding." , ProductName) );
			}
		}
		//check the product id exist in the order
		private bool CheckOrderExistPID(string pd_ID)
		{
			// Walks the order lines by listViewInOrder's count but reads IDs from
			// listBoxHiddenOrderPID, so both lists must have the same length. The result is true
			// if any ID matches.
			bool ret_val = false;
			if (listViewInOrder.Items.Count>0)
			{
				for (int i=0 ; i<listViewInOrder.Items.Count ; i++)
				{
					string pID_exist = listBoxHiddenOrderPID.Items[i].ToString();
					if (pd_ID.CompareTo( pID_exist ) == 0)
					{
						ret_val = true;
					}
				}
			}
			return ret_val;
		}
		//get total price
		private double GetTotalPrice()
		{
			// Sums quantity times unit price over all lines, parsing columns 1 and 2 with the
			// current culture; an empty list returns 0.
			double tot_price = 0;
			double qty = 0;
			double price = 0;
			if (listViewInOrder.Items.Count>0)
			{
				for (int i=0 ; i<listViewInOrder.Items.Count ; i++)
				{
					//Get Qty
					qty = double.Parse(listViewInOrder.Items[i].SubItems[1].Text);
					//get Price
					price = double.Parse(listViewInOrder.Items[i].SubItems[2].Text);
					//calculate
					tot_price = tot_price + (qty * price);
				}
			}
			return tot_price;
		}
		#endregion
		#region EVENTS : Closing

		//Write Orders
		private void WriteOrders( string oid )
		{
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.OrdersFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.OrdersFileName + ".xsd";

			// Reads the whole Orders file, adds or replaces this order's row, and writes the file
			// back. Any exception here is reported only by a message box, and the file is
			// untouched if the failure comes before WriteXml.
			try
			{
				DataSet dataOrder = new DataSet();
				dataOrder.ReadXmlSchema(FileXsd);
				dataOrder.ReadXml(FileXml);
				
				DataRow newRow = dataOrder.Tables["Orders"].NewRow();
				newRow["OrderID"] = oid;
				newRow["CustomerID"] = labelHiddenCustomerID.Text;
				// Dates are stored as DateTime.ToString text, which LoadOrders reads back with
				// DateTime.Parse; both use the current culture.
				newRow["OrderDate"] = m_OrderDate.Value.ToString();
				newRow["RequiredDate"] = m_RequiredDate.Value.ToString();
				newRow["Shipped"] = "0";
				if (!IsNewOrder)
				{
					// An edited order replaces its row with the new dates and keeps its shipped state.
					string Expr = string.Format("OrderID = '{0}'" , oid);
					// Shipped must be read from the old row before DeleteByID removes it.
					newRow["Shipped"] = dataOrder.Tables["Orders"].Select(Expr)[0]["Shipped"];
					DeleteByID(Expr, "Orders", dataOrder);
				}
				dataOrder.Tables["Orders"].Rows.Add(newRow);
				
				dataOrder.AcceptChanges();

				//Update XML
				dataOrder.WriteXml(FileXml);
			}
			catch
			{
				MessageBox.Show("Error save #1");
			}
		}
		//delete old order details
		private void DeleteOldOrderDetails( string oid )
		{
			// Loads the OrderDetails file and removes the rows whose OrderID equals oid from that
			// loaded DataSet.
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xsd";
			//--------- Order Details
			DataSet dataOrderDetails = new DataSet();
			dataOrderDetails.ReadXmlSchema(FileXsd);
			dataOrderDetails.ReadXml(FileXml);
			string Expr2 = string.Format("OrderID = '{0}'" , oid);
			DataRow[] foundRowsOD = dataOrderDetails.Tables["OrderDetails"].Select(Expr2);
			if (foundRowsOD.Length>0)
			{
				for (int i=0 ; i<foundRowsOD.Length ; i++)
				{

					dataOrderDetails.Tables[0].Rows.Remove(foundRowsOD[i]);
				}
			}
		}
		//WriteOrder details
		private void WriteOrderDetails( string oid )
		{
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xsd";
			try
			{
				//--------- Order Details
				DataSet dataOrderDetails = new DataSet();
				dataOrderDetails.ReadXmlSchema(FileXsd);
				dataOrderDetails.ReadXml(FileXml);
				// Existing detail rows for this order are dropped first, so saving an edited order
				// replaces its lines instead of adding to them.
				string Expr2 = string.Format("OrderID = '{0}'" , oid);
				DataRow[] foundRowsOD = dataOrderDetails.Tables["OrderDetails"].Select(Expr2);
				if (foundRowsOD.Length>0)
				{
					for (int i=0 ; i<foundRowsOD.Length ; i++)
					{
						dataOrderDetails.Tables[0].Rows.Remove(foundRowsOD[i]);
					}
				}
				dataOrderDetails.AcceptChanges();
				//loop to write(items count)
				for (int i=0 ; i<listViewInOrder.Items.Count ; i++)
				{
					// One row per list-view line: the product ID comes from the parallel hidden
					// list, and quantity and unit price are the displayed text.
					DataRow newRow2 = dataOrderDetails.Tables["OrderDetails"].NewRow();
					newRow2["OrderID"] = oid;
					newRow2["ProductID"] = listBoxHiddenOrderPID.Items[i].ToString();
					newRow2["Quantity"] =  listViewInOrder.Items[i].SubItems[1].Text;
					newRow2["UnitPrice"] = listViewInOrder.Items[i].SubItems[2].Text;
					dataOrderDetails.Tables["OrderDetails"].Rows.Add(newRow2);
				}
				dataOrderDetails.AcceptChanges();
			
				//Update XML
				dataOrderDetails.WriteXml(FileXml);
			}
			catch
			{
				MessageBox.Show("Error save #2");
			}
		}
		//on closing--save 
		//--> a) new order - OrderID=Yr#Mnt#D#Hr#Min#Sec#Items
		//--> b) new order details - OrderdID with all products
		private void FormOrders_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Nothing is saved when the order has no lines, and DialogResult is then left as it
			// was.
			if (listViewInOrder.Items.Count>0)
			{
				Cursor.Current = Cursors.WaitCursor;
				// Only a new order gets a generated ID; an edited order keeps the one it was
				// opened with.
				if (IsNewOrder)
				{
					//new order id
					int order_items = listViewInOrder.Items.Count;
					DateTime d=DateTime.Now;
					// The ID is the time the order is made: year, month, a dash, then day, hour,
					// minute and second, zero-padded, and the item count. For example, March 7 at
					// 9:05:30 with 2 items gives the year followed by "03-070905302".
					ms_OrderID = string.Format("{0}{1:00}-{2:00}{3:00}{4:00}{5:00}{6}" , 
						d.Year, d.Month, d.Day, d.Hour, d.Minute, d.Second , order_items );
				}
				// The order row is written before its detail rows. Each method reports its own
				// failure, and the other one still runs.
				WriteOrders( ms_OrderID );
				WriteOrderDetails( ms_OrderID );
				ms_OrderDate = m_OrderDate.Value;
				// Closed by its close box, the form returns OK once the order is saved.
				this.DialogResult = DialogResult.OK;
				Cursor.Current = Cursors.Default;
			}
		}
		#endregion
		#region Load Orders by ID
		//Load Orders
		private void LoadOrders( string Cust_ID , string Order_ID )
		{
			//load order details(based on full order id)
			//=========--->>>>: Load orders
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.OrdersFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.OrdersFileName + ".xsd";
			DataSet dsOrder = new DataSet();
			dsOrder.ReadXmlSchema(FileXsd);
			dsOrder.ReadXml(FileXml);
			string Expr = string.Format("OrderID = '{0}'" , Order_ID );
			DataRow[] foundRows = dsOrder.Tables["Orders"].Select(Expr);
			// When no row matches, the pickers keep today's date as set by the constructor.
			if (foundRows.Length>0)//found order id
			{
				DataRow FoundRow = foundRows[0];
				ms_OrderID = Order_ID;
				// Parses the date text that WriteOrders stored.
				DateTime od = DateTime.Parse(FoundRow["OrderDate"].ToString());
				DateTime rd = DateTime.Parse(FoundRow["RequiredDate"].ToString());
				m_OrderDate.Value = od;
				m_RequiredDate.Value = rd;
			}
		}
		//
		private string GetProductName( string pid )
		{
			// "???" is returned when the product ID is not in the products file.
			string ret_val = "???";
			//get value
			//========= : PRODUCTS
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.ProductsFileName + ".xsd";
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(FileXsd);
			// The file is reread on every call, so LoadOrderDetails reads it once per order line.
			ds.ReadXml(FileXml);
			string Expr = string.Format("ProductID = '{0}'", pid);
			DataRow[] foundRows = ds.Tables["Products"].Select(Expr);
			if (foundRows.Length>0)
			{
				DataRow FoundRow = foundRows[0];
				ret_val = FoundRow["ProductName"].ToString();
			}
			return ret_val;
		}
		//Load Order details
		private void LoadOrderDetails( string Cust_ID , string Order_ID )
		{
			//load order details(based on full order id)
			//=========--->>>>: Order details
			string FilePath = DataBaseUtils.Functions.GetAppPath();
			string FileXml = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xml";
			string FileXsd = FilePath + "\\" + DataBaseUtils.Const.OrderDetailsFileName + ".xsd";
			DataSet ds = new DataSet();
			ds.ReadXmlSchema(FileXsd);
			ds.ReadXml(FileXml);
			string Expr = string.Format("OrderID = '{0}'" , Order_ID );
			DataRow[] foundRows = ds.Tables["OrderDetails"].Select(Expr);
			// Both lists are cleared together so their indexes stay aligned.
			listViewInOrder.Items.Clear();
			listBoxHiddenOrderPID.Items.Clear();
			if (foundRows.Length>0)//found order id
			{
				for (int i=0 ; i<foundRows.Length ; i++)
				{
					DataRow FoundRow = foundRows[i];
					// The first column holds the product ID here and is replaced with the product
					// name in the second loop.
					ListViewItem lv = new ListViewItem( FoundRow["ProductID"].ToString( ) );
					listBoxHiddenOrderPID.Items.Add(FoundRow["ProductID"].ToString());
					lv.SubItems.Add(FoundRow["Quantity"].ToString());
					lv.SubItems.Add(FoundRow["UnitPrice"].ToString());
					lv.ImageIndex = 0;
					listViewInOrder.Items.Add(lv);
				}
				//--> change productid with product name
				for (int i=0 ; i<listViewInOrder.Items.Count; i++)
				{
					string prod_id = listViewInOrder.Items[i].Text;
					listViewInOrder.Items[i].Text = GetProductName( prod_id );
				}
			}
			// With no lines the total is 0, which the "#,###.00" format shows as ".00".
			labelTotalPrice.Text = String.Format("{0:#,###.00}", GetTotalPrice());
		}
		#endregion
	}
}
