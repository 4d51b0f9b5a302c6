/*
 * A Windows Forms main window that finds, adds, edits and deletes customers and manages the orders
 * of the customer on screen, with all data kept in XML files in the application directory. Each
 * operation builds its own DataSet by reading the .xsd schema and then the .xml data, picks rows
 * with DataTable.Select, changes them, and writes the whole .xml file back. The toolbar handler
 * runs the customer flow: a search fills the Info tab and the orders list, and picking an order
 * fills the details list and the total. The current customer's ID is kept as text in a hidden
 * label, with "-1" meaning none, and the edit, delete and order actions read it from there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace CustomersCare
{
	public class FormMain : System.Windows.Forms.Form
	{

		private System.Windows.Forms.TabControl tabControlCustomerInfo;
		private System.Windows.Forms.TabPage tabPageInfo;
		private System.Windows.Forms.ToolBar toolBarMain;
		private System.Windows.Forms.ToolBarButton toolBarButtonSearch;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.MenuItem menuItemEmptyDB;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.MenuItem menuItemHelp;
		private System.Windows.Forms.MenuItem menuItemHelpAbout;
		private System.Windows.Forms.ToolBarButton toolBarButtonOrders;
		/// <summary>
		/// Holds the loaded customer's ID as text, or "-1" when none is loaded; search sets it,
		/// delete resets it, and edit, orders and the order context menu read it.
		/// </summary>
		private System.Windows.Forms.Label labelHiddenCustomerID;
		private System.Windows.Forms.TabPage tabPageOrders;
		private System.Windows.Forms.ListView listViewOrderDetails;

		/// <summary>
		/// Rebuilt on every search or edit; the Info tab is cleared before each new instance is
		/// added.
		/// </summary>
		private ConflictControl m_customerInfo;

		private System.Windows.Forms.ColumnHeader columnHeaderName;
		private System.Windows.Forms.ColumnHeader columnHeaderQty;
		private System.Windows.Forms.ColumnHeader columnHeaderPrice;
		private System.Windows.Forms.Label labelTotalPrice;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ColumnHeader columnHeaderOrders;
		private System.Windows.Forms.ColumnHeader columnHeaderDate;
		private System.Windows.Forms.ListView listViewOrders;
		private System.Windows.Forms.ToolBarButton toolBarButtonProducts;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ContextMenu contextMenuOrders;
		private System.Windows.Forms.MenuItem menuItemOrdersShipped;
		private System.Windows.Forms.MenuItem menuItemOrdersUnShipped;
		private System.Windows.Forms.ToolBarButton toolBarButtonS1;
		private System.Windows.Forms.ToolBarButton toolBarButtonEdit;
		private System.Windows.Forms.ToolBarButton toolBarButtonS2;



		/// <summary>
		/// Row found by the last search; it belongs to a DataSet that is local to that search.
		/// </summary>
		private DataRow svCustomerDataRow;
		private DataSet svCustomerDataSet;
		private System.Windows.Forms.MenuItem menuItemCmNewOrder;
		private System.Windows.Forms.MenuItem menuItemCmDeleteOrder;
		private System.Windows.Forms.MenuItem menuItemCmEditOrder;
		private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
		private System.Windows.Forms.MainMenu mainMenu1;
		/// <summary>
		/// Set once a search loads a customer; each toolbar click starts by copying it into the
		/// orders button's Enabled state.
		/// </summary>
		private bool IsCustomerLoaded;


		public FormMain()
		{

			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//bug fix, size issues
			listViewOrders.Left=0;
			// Both order lists start at the left edge of the Orders tab and span its full width.
			listViewOrders.Width = tabPageOrders.Width;

			listViewOrderDetails.Left=0;
			listViewOrderDetails.Width = tabPageOrders.Width;
		
			svCustomerDataSet = new DataSet();
			IsCustomerLoaded=false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.menuItemEmptyDB = new System.Windows.Forms.MenuItem();
			this.menuItemHelp = new System.Windows.Forms.MenuItem();
			this.menuItemHelpAbout = new System.Windows.Forms.MenuItem();
			this.tabControlCustomerInfo = new System.Windows.Forms.TabControl();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.tabPageOrders = new System.Windows.Forms.TabPage();
			this.label1 = new System.Windows.Forms.Label();
			this.listViewOrderDetails = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderQty = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
			this.listViewOrders = new System.Windows.Forms.ListView();
			this.columnHeaderOrders = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
			this.contextMenuOrders = new System.Windows.Forms.ContextMenu();
			this.menuItemCmNewOrder = new System.Windows.Forms.MenuItem();
			this.menuItemCmDeleteOrder = new System.Windows.Forms.MenuItem();
			this.menuItemCmEditOrder = new System.Windows.Forms.MenuItem();
			this.menuItemOrdersShipped = new System.Windows.Forms.MenuItem();
			this.menuItemOrdersUnShipped = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList();
			this.labelTotalPrice = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.labelHiddenCustomerID = new System.Windows.Forms.Label();
			this.toolBarMain = new System.Windows.Forms.ToolBar();
			this.toolBarButtonSearch = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonEdit = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonS1 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonOrders = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonS2 = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonProducts = new System.Windows.Forms.ToolBarButton();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.Add(this.menuItemNew);
			this.mainMenu1.MenuItems.Add(this.menuItemEmptyDB);
			this.mainMenu1.MenuItems.Add(this.menuItemHelp);
			// 
			// menuItemNew
			// 
			
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
		
			// 
			// menuItemEmptyDB
			// 
			this.menuItemEmptyDB.Text = "Empty DB";
			this.menuItemEmptyDB.Click += new System.EventHandler(this.menuItemEmptyDB_Click);
			// 
			// menuItemHelp
			// 
			this.menuItemHelp.MenuItems.Add(this.menuItemHelpAbout);
			this.menuItemHelp.Text = "Help";
			// 
			// menuItemHelpAbout
			// 
			
			this.menuItemHelpAbout.Text = "About";
			this.menuItemHelpAbout.Click += new System.EventHandler(this.menuItemHelpAbout_Click);
			// 
			// tabControlCustomerInfo
			// 
			this.tabControlCustomerInfo.Controls.Add(this.tabPageInfo);
			this.tabControlCustomerInfo.Controls.Add(this.tabPageOrders);
			this.tabControlCustomerInfo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.tabControlCustomerInfo.SelectedIndex = 0;
	
			this.tabControlCustomerInfo.Size = new System.Drawing.Size(240, 272);
			
			// 
			// tabPageInfo
			// 
			
			this.tabPageInfo.Location = new System.Drawing.Point(4, 4);
			this.tabPageInfo.Size = new System.Drawing.Size(232, 245);
			this.tabPageInfo.Text = "Info";
			// 
			// tabPageOrders
			// 
			this.tabPageOrders.Controls.Add(this.label1);
			this.tabPageOrders.Controls.Add(this.listViewOrderDetails);
			this.tabPageOrders.Controls.Add(this.listViewOrders);
			this.tabPageOrders.Controls.Add(this.labelTotalPrice);
			this.tabPageOrders.Controls.Add(this.label7);
		
			this.tabPageOrders.Controls.Add(this.labelHiddenCustomerID);
		
			this.tabPageOrders.Location = new System.Drawing.Point(4, 4);
			this.tabPageOrders.Size = new System.Drawing.Size(232, 245);
			this.tabPageOrders.Text = "Orders";
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
		
			this.label1.Location = new System.Drawing.Point(0, 4);
		
			this.label1.Size = new System.Drawing.Size(124, 16);
			
			this.label1.Text = "In Orders";
			// 
			// listViewOrderDetails
			// 
			this.listViewOrderDetails.Columns.Add(this.columnHeaderName);
			this.listViewOrderDetails.Columns.Add(this.columnHeaderQty);
			this.listViewOrderDetails.Columns.Add(this.columnHeaderPrice);
			this.listViewOrderDetails.Enabled = false;
			this.listViewOrderDetails.FullRowSelect = true;
			this.listViewOrderDetails.Location = new System.Drawing.Point(0, 92);
			this.listViewOrderDetails.Size = new System.Drawing.Size(230, 128);
			this.listViewOrderDetails.View = System.Windows.Forms.View.Details;
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 110;
			// 
			// columnHeaderQty
			// 
			this.columnHeaderQty.Text = "Qty";
			this.columnHeaderQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderQty.Width = 35;
			// 
			// columnHeaderPrice
			// 
			this.columnHeaderPrice.Text = "Price";
			this.columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderPrice.Width = 70;
			// 
			// listViewOrders
			// 
			this.listViewOrders.Columns.Add(this.columnHeaderOrders);
			this.listViewOrders.Columns.Add(this.columnHeaderDate);
			this.listViewOrders.ContextMenu = this.contextMenuOrders;
			this.listViewOrders.Enabled = false;
			this.listViewOrders.FullRowSelect = true;
			this.listViewOrders.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.listViewOrders.Location = new System.Drawing.Point(0, 20);
			this.listViewOrders.Size = new System.Drawing.Size(230, 74);
			this.listViewOrders.SmallImageList = this.imageList1;
			this.listViewOrders.View = System.Windows.Forms.View.Details;
			this.listViewOrders.GotFocus += new System.EventHandler(this.listViewOrders_GotFocus);
			this.listViewOrders.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewOrders_ColumnClick);
			this.listViewOrders.LostFocus += new System.EventHandler(this.listViewOrders_LostFocus);
			this.listViewOrders.SelectedIndexChanged += new System.EventHandler(this.listViewOrders_SelectedIndexChanged);
			// 
			// columnHeaderOrders
			// 
			this.columnHeaderOrders.Text = "Orders";
			this.columnHeaderOrders.Width = 100;
			// 
			// columnHeaderDate
			// 
			this.columnHeaderDate.Text = "Date";
			this.columnHeaderDate.Width = 100;
			// 
			// contextMenuOrders
			// 
			this.contextMenuOrders.MenuItems.Add(this.menuItemCmNewOrder);
			this.contextMenuOrders.MenuItems.Add(this.menuItemCmDeleteOrder);
			this.contextMenuOrders.MenuItems.Add(this.menuItemCmEditOrder);
			this.contextMenuOrders.MenuItems.Add(this.menuItemOrdersShipped);
			this.contextMenuOrders.MenuItems.Add(this.menuItemOrdersUnShipped);
			// 
			// menuItemCmNewOrder
			// 
			this.menuItemCmNewOrder.Text = "New";
			this.menuItemCmNewOrder.Click += new System.EventHandler(this.menuItemCmNewOrder_Click);
			// 
			// menuItemCmDeleteOrder
			// 
			this.menuItemCmDeleteOrder.Text = "Delete";
			this.menuItemCmDeleteOrder.Click += new System.EventHandler(this.menuItemCmDeleteOrder_Click);
			// 
			// menuItemCmEditOrder
			// 
			this.menuItemCmEditOrder.Text = "Edit";
			this.menuItemCmEditOrder.Click += new System.EventHandler(this.menuItemCmEditOrder_Click);
			// 
			// menuItemOrdersShipped
			// 
			this.menuItemOrdersShipped.Text = "Set Shipped";
			this.menuItemOrdersShipped.Click += new System.EventHandler(this.menuItemOrdersShipped_Click);
			// 
			// menuItemOrdersUnShipped
			// 
			this.menuItemOrdersUnShipped.Text = "Set un-Shipped";
			this.menuItemOrdersUnShipped.Click += new System.EventHandler(this.menuItemOrdersUnShipped_Click);
			// 
			// imageList1
			// 
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource1"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource2"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource3"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource4"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource5"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource6"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource7"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource8"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource9"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource10"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource11"))));
			this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource12"))));
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// labelTotalPrice
			// 
			
			this.labelTotalPrice.Location = new System.Drawing.Point(110, 224);
			this.labelTotalPrice.Size = new System.Drawing.Size(116, 20);
			
			this.labelTotalPrice.Text = "0.00";
			this.labelTotalPrice.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// label7
			// 
			
			this.label7.Location = new System.Drawing.Point(66, 224);
			this.label7.Size = new System.Drawing.Size(40, 20);
			this.label7.Text = "Total:";
			// 
			// labelHiddenCustomerID
			// 
			
			this.labelHiddenCustomerID.ForeColor = System.Drawing.Color.Red;
		
			this.labelHiddenCustomerID.Location = new System.Drawing.Point(8, 228);
			this.labelHiddenCustomerID.Size = new System.Drawing.Size(52, 16);
			this.labelHiddenCustomerID.Text = "-1";
			this.labelHiddenCustomerID.Visible = false;
			// 
			// toolBarMain
			// 
			this.toolBarMain.Buttons.Add(this.toolBarButtonSearch);
			this.toolBarMain.Buttons.Add(this.toolBarButtonEdit);
			this.toolBarMain.Buttons.Add(this.toolBarButtonDelete);
			this.toolBarMain.Buttons.Add(this.toolBarButtonS1);
			this.toolBarMain.Buttons.Add(this.toolBarButtonOrders);
			this.toolBarMain.Buttons.Add(this.toolBarButtonS2);
			this.toolBarMain.Buttons.Add(this.toolBarButtonProducts);
			this.toolBarMain.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBarMain.ImageList = this.imageList1;
			this.toolBarMain.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarMain_ButtonClick);
			// 
			// toolBarButtonSearch
			// 
			this.toolBarButtonSearch.ImageIndex = 1;
			// 
			// toolBarButtonEdit
			// 
			this.toolBarButtonEdit.Enabled = false;
			this.toolBarButtonEdit.ImageIndex = 11;
			// 
			// toolBarButtonS1
			// 
			this.toolBarButtonS1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonOrders
			// 
			this.toolBarButtonOrders.Enabled = false;
			this.toolBarButtonOrders.ImageIndex = 3;
			// 
			// toolBarButtonS2
			// 
			this.toolBarButtonS2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			// 
			// toolBarButtonProducts
			// 
			
			this.toolBarButtonProducts.ImageIndex = 2;
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.Enabled = false;
			this.toolBarButtonDelete.ImageIndex = 12;
			// 
			// FormMain
			// 
			this.ClientSize = new System.Drawing.Size(240, 300);
			this.Controls.Add(this.tabControlCustomerInfo);
			this.Controls.Add(this.toolBarMain);
			this.Menu = this.mainMenu1;
			this.Text = "Customers Care";

		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		static void Main() 
		{
			// Starts the message loop with this form as the main window; it returns when the form
			// closes.
			Application.Run(new FormMain());
		}
		/// <summary>
		/// Doubles single quotes so the value can sit inside a quoted DataTable.Select literal,
		/// e.g. O'Brien becomes 'O''Brien'; null is returned unchanged.
		/// </summary>
		private static String EscapeFilterValue(String value)
		{
			if (value == null)
			{
				return value;
			}
			return value.Replace("'", "''");
		}
		/// <summary>
		/// Removes the first row matching Expr from the named table; with no match, indexing [0]
		/// throws IndexOutOfRangeException. Rows.Remove drops the row outright rather than marking
		/// it deleted.
		/// </summary>
		private void DeleteByID(String Expr,String tableName,DataSet ds)
		{
			DataRow row = ds.Tables[tableName].Select(Expr)[0];
			ds.Tables[tableName].Rows.Remove(row);

		}
		/// <summary>
		/// The clicked button's position in the toolbar picks the action (see the index map below);
		/// positions 3 and 5 are separators and run no branch.
		/// </summary>
		private void toolBarMain_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			//0-search 1-edit 2-del 3-sep 4-order 5-sep 6-prod
			int index = toolBarMain.Buttons.IndexOf(e.Button);
			// IndexOf returns -1 for a button not in the collection, so such clicks do nothing.
			if (index >= 0)
			{
				if (!IsCustomerLoaded){
					toolBarButtonOrders.Enabled=false;
				}else{
					toolBarButtonOrders.Enabled=true;
				}
				//search
				if (index == 0)
				{
					FormCustomerSearch fm = new FormCustomerSearch ();
					// Loading goes ahead only when the dialog returns OK and its ID is not the
					// "-1" that means no customer.
					if (fm.ShowDialog() == System.Windows.Forms.DialogResult.OK
						&& fm.SearchCustomerID.CompareTo("-1")!= 0)
					{
						//bug fix 29/11/03
						Cursor.Current = Cursors.WaitCursor;
						//Read the DataRow ( from file / stream )
						
						String appPath = DataBaseUtils.Functions.GetAppPath();
						// File paths are the application directory, a name constant and an
						// extension; the same pattern recurs in every handler below.
						String sfXml	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xml";
						String sfSchema	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xsd";
				
						
						DataSet ds = new DataSet ();
						// The schema is read before the data so the tables and column types come
						// from the .xsd instead of being inferred from the XML.
						ds.ReadXmlSchema(sfSchema);
						ds.ReadXml(sfXml);
						
						//Expression
						String Expr = String.Format("CustomerID = '{0}'",EscapeFilterValue(fm.SearchCustomerID));
						DataRow[] rows = ds.Tables["Customers"].Select(Expr);
						// Takes the first match; an ID with no matching customer row makes rows[0]
						// throw IndexOutOfRangeException.
						svCustomerDataRow = rows[0];
						Cursor.Current = Cursors.Default;

						tabPageInfo.Controls.Clear();
						m_customerInfo = new ConflictControl ( svCustomerDataRow );
						m_customerInfo.Left = DataBaseUtils.Const.BufferSpace;
						m_customerInfo.Top = DataBaseUtils.Const.BufferSpace;
						// Width is the form width less BufferSpace on each side; height also drops
						// 24 pixels, e.g. a 300-pixel-high form gives 276 - 2 * BufferSpace.
						m_customerInfo.Width = Width - DataBaseUtils.Const.BufferSpace*2;
						m_customerInfo.Height = this.Height - 24 - DataBaseUtils.Const.BufferSpace*2;
						tabPageInfo.Controls.Add( m_customerInfo );
						// Later handlers take the customer ID from this label, so it must be set
						// before the orders are listed.
						labelHiddenCustomerID.Text = fm.SearchCustomerID;

					
					
						//clear orders display
						listViewOrderDetails.Items.Clear();

						//Show the orders for this customer
						CheckThisCustomerOrders(fm.SearchCustomerID);	
						// Marks a customer as loaded and enables the actions that need one.
						IsCustomerLoaded=true;
						//enable delete buttons
						toolBarButtonDelete.Enabled=true;
						toolBarButtonEdit.Enabled=true;
						toolBarButtonOrders.Enabled=true;
						listViewOrders.Enabled=true;
						listViewOrderDetails.Enabled=true;
					}
					fm.Dispose();
				}
				//edit
				if (index == 1)
				{
					// The ID comes from the hidden label, so with no customer loaded the dialog
					// receives "-1".
					String customerID = labelHiddenCustomerID.Text;
					FormInfoEdit f = new FormInfoEdit (customerID);
					if ( f.ShowDialog() == System.Windows.Forms.DialogResult.OK)
					{

						//Edit the info
						//bug fix 29/11/03
					
						Cursor.Current = Cursors.WaitCursor;
						//1. delete the original 
						String appPath = DataBaseUtils.Functions.GetAppPath();
						String sfXml	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xml";
						String sfSchema	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xsd";
				
						//Load the dataset!
						DataSet ds = new DataSet ();
						ds.ReadXmlSchema(sfSchema);
						ds.ReadXml(sfXml);
				
						//search the row according to Expession
						String Expr = String.Format("CustomerID = '{0}'",EscapeFilterValue(customerID));
						// An edit is stored as delete-then-add: the old row is removed and a fresh
						// row built from the dialog's fields is appended, so the record moves to
						// the end of the table and takes whatever ID the dialog returns.
						DeleteByID(Expr,"Customers",ds);
						//2. Add new modified row
						DataRow row;
						//create a new row to handle the result from FormInfoEdit		
						row = ds.Tables["Customers"].NewRow();
						row["CustomerID"] = f.info_ID;
						row["CustomerName"] = f.info_Name;
						row["Address"] = f.info_Address;
						row["City"] = f.info_City;
						row["PostalCode"] = f.info_Zip;
						row["Country"] = f.info_Country;
						row["EMail"] = f.info_Email;
						row["Phone"] = f.info_Phone;
						ds.Tables["Customers"].Rows.Add(row);
						//Save the dataset! 
						ds.AcceptChanges();
						// Only the .xml file is rewritten; the .xsd schema file is left as it is.
						ds.WriteXml(sfXml);
						tabPageInfo.Controls.Clear();
						
						// The control shows the newly added row; its Top is 10 pixels lower than
						// the one placed after a search.
						m_customerInfo = new ConflictControl ( row );
						//working area
						m_customerInfo.Left = DataBaseUtils.Const.BufferSpace;
						m_customerInfo.Top = 10+DataBaseUtils.Const.BufferSpace;
						m_customerInfo.Width = Width - DataBaseUtils.Const.BufferSpace*2;
						m_customerInfo.Height = this.Height - 24 - DataBaseUtils.Const.BufferSpace*2;
						tabPageInfo.Controls.Add( m_customerInfo );
						//refresh
						Cursor.Current = Cursors.Default;
						toolBarButtonDelete.Enabled=true;
						toolBarButtonEdit.Enabled = true;
						toolBarButtonOrders.Enabled=true;
						listViewOrders.Enabled=true;
						listViewOrderDetails.Enabled=true;
					}
					f.Dispose();
				}
				//delete
				if (index == 2)
				{
					// Button1 (Yes) is the default button, so pressing Enter confirms.
					if (	MessageBox.Show ( "Do you want to delete this customer ?","Confirm",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
					{
						String customerID = labelHiddenCustomerID.Text;
						//delete the customer
						Cursor.Current = Cursors.WaitCursor;
						//1. delete the customer
						String appPath = DataBaseUtils.Functions.GetAppPath();
						String sfXml	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xml";
						String sfSchema	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xsd";
				
						//Load the dataset!
						DataSet ds = new DataSet ();
						ds.ReadXmlSchema(sfSchema);
						ds.ReadXml(sfXml);
				
						//search the row according to Expession
						String Expr = String.Format("CustomerID = '{0}'",EscapeFilterValue(customerID));
						// Only the customers file is rewritten here; orders stored for this
						// customer in the orders file are left as they are.
						DeleteByID(Expr,"Customers",ds);
						//Save the dataset! 
						ds.AcceptChanges();
						ds.WriteXml(sfXml);
						// Resetting the ID to "-1" makes the orders button skip the new-order
						// dialog until another customer is loaded.
						labelHiddenCustomerID.Text = "-1";
						tabPageInfo.Controls.Clear();
						//disable delete buttons
						toolBarButtonDelete.Enabled=false;
						toolBarButtonEdit.Enabled=false;
						toolBarButtonOrders.Enabled=false;
						listViewOrders.Enabled=false;
						listViewOrderDetails.Enabled=false;
						listViewOrders.Items.Clear();
						listViewOrderDetails.Items.Clear();
						Cursor.Current = Cursors.Default;
					}
				}
				//orders
				if ( index == 4 )
				{
					String custID = labelHiddenCustomerID.Text;
					// A new order is offered only when a customer ID is set.
					if ( custID.CompareTo("-1") != 0)
					{
						//new order
						NewOrder(custID);
					}
					toolBarButtonOrders.Enabled = true;

				}
				//prod
				if ( index == 6 )
				{
					// The products dialog opens whether or not a customer is loaded.
					FormProducts fp = new FormProducts ();
					fp.ShowDialog ();
					fp.Dispose();
				}

			}
		}
		/// <summary>
		/// Rebuilds listViewOrders from every Orders row whose CustomerID equals CID, each item
		/// showing the order ID, its date and an icon for the shipped state.
		/// </summary>
		private void CheckThisCustomerOrders(String CID)
		{
			//bug fix 29/11/03
					
			Cursor.Current = Cursors.WaitCursor;
			String appPath = DataBaseUtils.Functions.GetAppPath();
			String sfXml	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xml";
			String sfSchema	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xsd";
						
			//Load the dataset!
			DataSet ds = new DataSet ();
			ds.ReadXmlSchema(sfSchema);
			ds.ReadXml(sfXml);
				
			//search the row according to Expession
			String Expr = String.Format("CustomerID = '{0}'",EscapeFilterValue(CID));
			// An ID with no orders leaves the list cleared and empty.
			DataRow[] rows = ds.Tables["Orders"].Select(Expr);
			//bug fix
			listViewOrders.Items.Clear();
			if ( rows.Length > 0 )
			{
				for (int i=0;i<rows.Length;i++)
				{
					DataRow row = rows[i];
					//add into list
					ListViewItem item = new ListViewItem ( row["OrderID"].ToString());
					//get datetime from row
					DateTime dt = DateTime.Parse( row["OrderDate"].ToString() );
					//this format should to be the same format
					//as in NewOrder
					String Date = String.Format("{0}/{1}/{2}",dt.Month,dt.Day,dt.Year);
					String Shipped = row["Shipped"].ToString();
					item.SubItems.Add(Date);
					// Only the exact text "0" counts as unshipped (icon 10); any other value,
					// empty included, shows the shipped icon 9.
					if ( Shipped.CompareTo("0") == 0)
					{
						//0
						item.ImageIndex = 10;
					}	
					else
					{
						//1
						item.ImageIndex = 9;
					}
					listViewOrders.Items.Add(item);
				}
			}
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Appends a new customer row from the dialog's fields and saves the file; the new customer
		/// is not loaded into the window.
		/// </summary>
		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			//"-1" as ID means a new customer
			FormInfoEdit fm = new FormInfoEdit ("-1");
			
			if ( fm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				//bug fix 29/11/03
					
				Cursor.Current = Cursors.WaitCursor;
				String appPath = DataBaseUtils.Functions.GetAppPath();
				String sfXml	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xml";
				String sfSchema	= appPath+"\\"+DataBaseUtils.Const.CustomersFileName+".xsd";
						
				//Load the dataset!
				DataSet ds = new DataSet ();
				ds.ReadXmlSchema(sfSchema);
				ds.ReadXml(sfXml);
				
				//Add new row
				DataRow row;
				//create a new row to handle the result from FormInfoEdit		
				row = ds.Tables["Customers"].NewRow();
				row["CustomerID"] = fm.info_ID;
				row["CustomerName"] = fm.info_Name;
				row["Address"] = fm.info_Address;
				row["City"] = fm.info_City;
				row["PostalCode"] = fm.info_Zip;
				row["Country"] = fm.info_Country;
				row["EMail"] = fm.info_Email;
				row["Phone"] = fm.info_Phone;
				ds.Tables["Customers"].Rows.Add(row);
				//Save the dataset! 
				ds.AcceptChanges();
				ds.WriteXml(sfXml);
					
				//refresh
				Cursor.Current = Cursors.Default;
			}
			fm.Dispose();
		}
		/// <summary>
		/// Sums quantity times unit price over the details list, parsing its Qty and Price columns
		/// with the current culture, e.g. rows (2, 3.50) and (1, 10) give 17.0; an empty list gives
		/// 0.
		/// </summary>
		private double GetTotalPrice()
		{
			double ans=0;
			double qty=0;
			double price=0;
			if (listViewOrderDetails.Items.Count>0)
			{
				for (int i=0;i<listViewOrderDetails.Items.Count;i++)
				{
					qty = double.Parse(listViewOrderDetails.Items[i].SubItems[1].Text);
					price = double.Parse(listViewOrderDetails.Items[i].SubItems[2].Text);
					ans+=qty*price;
				}
			}
			return ans;
		}
		/// <summary>
		/// Reads the products file on every call and returns the first matching ProductName, or
		/// "???" when the ID is not found.
		/// </summary>
		private String GetProductName(String pid)
		{
			String ans="???";
			String appPath = DataBaseUtils.Functions.GetAppPath();
			String sfXml	= appPath+"\\"+DataBaseUtils.Const.ProductsFileName+".xml";
			String sfSchema	= appPath+"\\"+DataBaseUtils.Const.ProductsFileName+".xsd";
						
			//Load the dataset!
			DataSet ds = new DataSet ();
			ds.ReadXmlSchema(sfSchema);
			ds.ReadXml(sfXml);
				
			//search the row according to Expession
			String Expr = String.Format("ProductID = '{0}'",EscapeFilterValue(pid));
			DataRow[] rows = ds.Tables["Products"].Select(Expr);
			if ( rows.Length > 0 )
			{
				DataRow row = rows[0];
				ans = row["ProductName"].ToString();
			}
			return ans;
		}
		private void menuItemEmptyDB_Click(object sender, System.EventArgs e)
		{
			FormEmptyDB fm = new FormEmptyDB ();
			fm.ShowDialog();
			fm.Dispose();
		}
		private void menuItemHelpAbout_Click(object sender, System.EventArgs e)
		{
			FormAbout fm = new FormAbout ();
			fm.ShowDialog();
			fm.Dispose();
		}
		/// <summary>
		/// Records an order's shipped flag by replacing its row: the matching row's CustomerID,
		/// OrderDate and RequiredDate are kept, the row is removed, and a new row with the same
		/// OrderID and Shipped set to "1" or "0" is appended before the file is saved.
		/// </summary>
		private void SetShipped(String Order_ID,bool isShipped)
		{
			Cursor.Current = Cursors.WaitCursor;
			//1. delete the original 
			String appPath = DataBaseUtils.Functions.GetAppPath();
			String sfXml	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xml";
			String sfSchema	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xsd";
			try
			{
				//Load the dataset!
				DataSet ds = new DataSet ();
				ds.ReadXmlSchema(sfSchema);
				ds.ReadXml(sfXml);
				//update	
				//search the row according to Expession
				String Expr = String.Format("OrderID = '{0}'",EscapeFilterValue(Order_ID));
				// The first row with this OrderID is used; no match throws here and lands in the
				// catch below.
				DataRow foundRow = ds.Tables["Orders"].Select(Expr)[0];
				//save other information for this order
				String CustID = foundRow["CustomerID"].ToString();
				String OrderDate = foundRow["OrderDate"].ToString();
				String RequireDate = foundRow["RequiredDate"].ToString();
				//delete the row
				ds.Tables["Orders"].Rows.Remove(foundRow);
				ds.AcceptChanges();
				//2. Add new modified row
				DataRow row;
				// Only the four copied columns and Shipped are set; any other Orders column in the
				// schema takes its default in the new row.
				row = ds.Tables["Orders"].NewRow();
				row["OrderID"] = Order_ID;
				row["CustomerID"] = CustID;
				row["OrderDate"] = OrderDate;
				row["RequiredDate"] = RequireDate;
				if (isShipped)
				{
					row["Shipped"] = "1";
				}
				else
				{
					row["Shipped"] = "0";
				}
				ds.Tables["Orders"].Rows.Add(row);
				ds.AcceptChanges();
				ds.WriteXml(sfXml);
			}
			catch{}
			Cursor.Current = Cursors.Default;
			
		}

		/// <summary>
		/// Acts only when the selected order shows the unshipped icon (10): it switches the icon to
		/// shipped (9) and then saves the flag. The icon is the list's only record of the shipped
		/// state.
		/// </summary>
		private void menuItemOrdersShipped_Click(object sender, System.EventArgs e)
		{
			if (listViewOrders.SelectedIndices.Count > 0)
			{
				//get ID , and shipped state.
				int i = listViewOrders.SelectedIndices[0];

				int type= listViewOrders.Items[i].ImageIndex;
				if ( type == 10)
				{
					//0
					String Order_ID = listViewOrders.Items[i].Text;
					listViewOrders.Items[i].ImageIndex=9;
					//save
					SetShipped(Order_ID,true);
				}
				listViewOrders.Refresh();				

			}
		}

		/// <summary>
		/// Loads the details of the first selected order into listViewOrderDetails and updates the
		/// total; when the selection becomes empty nothing is changed.
		/// </summary>
		private void listViewOrders_SelectedIndexChanged ( object sender , System.EventArgs e)
		{
			if ( listViewOrders.SelectedIndices.Count > 0)
			{
				int i = listViewOrders.SelectedIndices[0];
				String order_ID = listViewOrders.Items[i].Text;
				//load order details
				String appPath = DataBaseUtils.Functions.GetAppPath();
				String sfXml	= appPath+"\\"+DataBaseUtils.Const.OrderDetailsFileName+".xml";
				String sfSchema	= appPath+"\\"+DataBaseUtils.Const.OrderDetailsFileName+".xsd";
						
				//Load the dataset!
				DataSet ds = new DataSet ();
				ds.ReadXmlSchema(sfSchema);
				ds.ReadXml(sfXml);
				
				//search the row according to Expession
				String Expr = String.Format("OrderID = '{0}'",EscapeFilterValue(order_ID));
				DataRow[] rows = ds.Tables["OrderDetails"].Select(Expr);
			

				//clear
				listViewOrderDetails.Items.Clear();
				//all items..
				if ( rows.Length > 0 )
				{
					for (int k=0;k<rows.Length;k++)
					{	
						DataRow row = rows[k];
						// The item text starts as the ProductID and is swapped for the product
						// name in the second loop; Qty and Price stay in subitems 1 and 2, where
						// GetTotalPrice reads them.
						ListViewItem item = new ListViewItem (row["ProductID"].ToString ());

						item.SubItems.Add( row["Quantity"].ToString());
						item.SubItems.Add( row["UnitPrice"].ToString());
						item.ImageIndex=0;
						listViewOrderDetails.Items.Add(item);
					}
					//fill in the product Name
					for (int k=0;k<listViewOrderDetails.Items.Count;k++)
					{
						String pid = listViewOrderDetails.Items[k].Text;
						// GetProductName reads the products file once per detail line.
						listViewOrderDetails.Items[k].Text = GetProductName(pid);
						
					}
				}
				//Total Price
				labelTotalPrice.Text = String.Format("{0:#,###.00}",GetTotalPrice());
			}			
		}

		/// <summary>
		/// Mirror of menuItemOrdersShipped_Click: acts only on an order showing the shipped icon
		/// (9), switches it to 10 and saves the flag as "0".
		/// </summary>
		private void menuItemOrdersUnShipped_Click(object sender, System.EventArgs e)
		{
			if (listViewOrders.SelectedIndices.Count > 0)
			{
				//get ID , and shipped state.
				int i = listViewOrders.SelectedIndices[0];
				int type= listViewOrders.Items[i].ImageIndex;
				if ( type == 9)
				{
					//1
					String Order_ID = listViewOrders.Items[i].Text;
					listViewOrders.Items[i].ImageIndex=10;
					//save
					SetShipped(Order_ID,false);
				}
				listViewOrders.Refresh();				

			}
			

		}

		/// <summary>
		/// Opens the order dialog with "-1" as the order ID; when it returns OK with a real order
		/// ID, the order is appended to the list as unshipped (icon 10) with its date in the same
		/// M/D/YYYY form that CheckThisCustomerOrders uses.
		/// </summary>
		private void NewOrder ( String CustID )
		{
			FormOrders fmo = new FormOrders (CustID,"-1");
			if ( fmo.ShowDialog() == System.Windows.Forms.DialogResult.OK && fmo.ms_OrderID.CompareTo ("-1")!=0)
			{
				//back
				//get the order ID and dateTime
				//and add new item into the list !
				DateTime dt = fmo.ms_OrderDate;
				String newdt = String.Format("{0}/{1}/{2}",dt.Month,dt.Day,dt.Year);

				ListViewItem item = new ListViewItem ( fmo.ms_OrderID );
				item.SubItems.Add( newdt );
				item.ImageIndex = 10;
				listViewOrders.Items.Add(item);
			}
			fmo.Dispose();
		}
		private void menuItemCmNewOrder_Click(object sender, System.EventArgs e)
		{
			// The hidden label's text is passed on as it is.
			String customerID = labelHiddenCustomerID.Text;
			NewOrder(customerID);
		}

		/// <summary>
		/// After confirmation, removes the first selected order's row from the orders file and its
		/// item from the list; this handler does not touch the order details file.
		/// </summary>
		private void menuItemCmDeleteOrder_Click(object sender, System.EventArgs e)
		{
			if (listViewOrders.SelectedIndices.Count > 0 )
			{
				int i = listViewOrders.SelectedIndices[0];
				String orderID = listViewOrders.Items[i].Text;
				
				if ( MessageBox.Show ( "Do you want to delete selected order ?","Confirm",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1)==DialogResult.Yes)
				{
					Cursor.Current = Cursors.WaitCursor;
					//1. delete the order
					String appPath = DataBaseUtils.Functions.GetAppPath();
					String sfXml	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xml";
					String sfSchema	= appPath+"\\"+DataBaseUtils.Const.OrdersFileName+".xsd";
				
					//Load the dataset!
					DataSet ds = new DataSet ();
					ds.ReadXmlSchema(sfSchema);
					ds.ReadXml(sfXml);
				
					//search the row according to Expession
					String Expr = String.Format("OrderID = '{0}'",EscapeFilterValue(orderID));
					DeleteByID(Expr,"Orders",ds);
					//Save the dataset! 
					ds.AcceptChanges();
					ds.WriteXml(sfXml);
					//delete the item and clear the details area
					listViewOrders.Items.RemoveAt(i);
					listViewOrderDetails.Items.Clear();
					//Refresh
					listViewOrders.Refresh();

					Cursor.Current = Cursors.Default;
				}
			}
			
		}
	
		/// <summary>
		/// Opens the order dialog for an existing order; its result is not checked and the lists
		/// are not refreshed afterwards.
		/// </summary>
		private void EditOrder ( String CustID, String Order_ID )
		{
			FormOrders fmo = new FormOrders (CustID,Order_ID);
			fmo.ShowDialog();
			fmo.Dispose();
			
			
		}
		private void menuItemCmEditOrder_Click(object sender, System.EventArgs e)
		{
			//edit this order 
			if ( listViewOrders.SelectedIndices.Count > 0 )
			{
				//get the order_id 
				int i = listViewOrders.SelectedIndices[0];
				String Order_ID = listViewOrders.Items[i].Text;
				String CustID = labelHiddenCustomerID.Text;
				EditOrder(CustID,Order_ID);
			}
		}

		/// <summary>
		/// The delete, edit and shipped-state menu items are enabled only while the orders list has
		/// items; the New item is never changed here.
		/// </summary>
		private void listViewOrders_GotFocus(object sender, System.EventArgs e)
		{
			if ( listViewOrders.Items.Count > 0 )
			{
				menuItemCmDeleteOrder.Enabled= true;
				menuItemCmEditOrder.Enabled=true;
				menuItemOrdersShipped.Enabled=true;
				menuItemOrdersUnShipped.Enabled=true;
			}
			else
			{
				menuItemCmDeleteOrder.Enabled = false;
				menuItemCmEditOrder.Enabled=false;
				menuItemOrdersShipped.Enabled=false;
				menuItemOrdersUnShipped.Enabled=false;
			}


		}
		private void listViewOrders_LostFocus(object sender, System.EventArgs e)
		{
			
		}

		private void listViewOrders_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
		
		}
	}
}
