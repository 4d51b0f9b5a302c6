/*
 * Edits a product list kept as an XML file in the application folder. On construction the schema
 * and data are read into a list view, and each product ID goes into a hidden list box at the same
 * index, so index i in both lists names the same product. Selecting a row loads its ID, name and
 * price into the text boxes for editing, while the New menu item makes a fresh ID so OK appends a
 * row instead. Adds, edits and deletes change only the on-screen lists and set a flag. When the
 * form closes with that flag set, the whole product table is rebuilt from the lists and written
 * back over the XML file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DataBaseUtils;

namespace CustomersCare
{
	/// <summary>
	/// Summary description for FormProducts.
	/// </summary>
	public class FormProducts : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		/// <summary>
		/// Holds the current product ID, where "-1" means no product is chosen; while it is "-1",
		/// OK stays disabled and the add branch in buttonOK_Click does nothing.
		/// </summary>
		private System.Windows.Forms.Label labelHiddenProductID;
		private System.Windows.Forms.MenuItem menuItemNew;
		private System.Windows.Forms.ListView listViewProducts;
		private System.Windows.Forms.ColumnHeader columnHeaderPdName;
		private System.Windows.Forms.ColumnHeader columnHeaderPdPrice;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.TextBox textBoxUnitPrice;
		private System.Windows.Forms.ImageList imageListProducts;
		private System.Windows.Forms.MainMenu mainMenuProducts;
		private System.Windows.Forms.ToolBar toolBarProducts;
		private System.Windows.Forms.ToolBarButton toolBarButtonDelete;
		/// <summary>
		/// True after New until a row is selected; it decides whether OK appends a row or
		/// overwrites the selected one.
		/// </summary>
		private bool IsNewProduct;
		/// <summary>
		/// Set by any add, edit or delete; the Closing handler saves only when it is true.
		/// </summary>
		private bool IsEditted;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		/// <summary>
		/// Invisible parallel list of product IDs; it must be added to and removed from at the same
		/// index as listViewProducts.
		/// </summary>
		private System.Windows.Forms.ListBox listBoxHiddenPID;
		public FormProducts()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			InitializeComponent();
			LoadProductList();
			IsNewProduct = false;
			IsEditted = false;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormProducts));
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxUnitPrice = new System.Windows.Forms.TextBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelHiddenProductID = new System.Windows.Forms.Label();
			this.listViewProducts = new System.Windows.Forms.ListView();
			this.columnHeaderPdName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPdPrice = new System.Windows.Forms.ColumnHeader();
			this.imageListProducts = new System.Windows.Forms.ImageList();
			this.mainMenuProducts = new System.Windows.Forms.MainMenu();
			this.menuItemNew = new System.Windows.Forms.MenuItem();
			this.listBoxHiddenPID = new System.Windows.Forms.ListBox();
			this.toolBarProducts = new System.Windows.Forms.ToolBar();
			this.toolBarButtonDelete = new System.Windows.Forms.ToolBarButton();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(8, 24);
			this.textBoxName.Size = new System.Drawing.Size(224, 22);
			this.textBoxName.Text = "";
			this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Size = new System.Drawing.Size(68, 16);
			this.label1.Text = "Name:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 52);
			this.label2.Size = new System.Drawing.Size(68, 16);
			this.label2.Text = "Unit Price:";
			// 
			// textBoxUnitPrice
			// 
			this.textBoxUnitPrice.Location = new System.Drawing.Point(80, 48);
			this.textBoxUnitPrice.Size = new System.Drawing.Size(76, 22);
			this.textBoxUnitPrice.Text = "";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new System.Drawing.Point(172, 80);
			this.buttonCancel.Size = new System.Drawing.Size(56, 24);
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(12, 80);
			this.buttonOK.Size = new System.Drawing.Size(56, 24);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelHiddenProductID
			// 
			this.labelHiddenProductID.ForeColor = System.Drawing.Color.Red;
			this.labelHiddenProductID.Location = new System.Drawing.Point(84, 8);
			this.labelHiddenProductID.Size = new System.Drawing.Size(140, 16);
			this.labelHiddenProductID.Text = "-1";
			this.labelHiddenProductID.Visible = false;
			// 
			// listViewProducts
			// 
			this.listViewProducts.Columns.Add(this.columnHeaderPdName);
			this.listViewProducts.Columns.Add(this.columnHeaderPdPrice);
			this.listViewProducts.FullRowSelect = true;
			this.listViewProducts.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewProducts.Location = new System.Drawing.Point(-4, 108);
			this.listViewProducts.Size = new System.Drawing.Size(248, 164);
			this.listViewProducts.SmallImageList = this.imageListProducts;
			this.listViewProducts.View = System.Windows.Forms.View.Details;
			this.listViewProducts.SelectedIndexChanged += new System.EventHandler(this.listViewProducts_SelectedIndexChanged);
			// 
			// columnHeaderPdName
			// 
			this.columnHeaderPdName.Text = "Products";
			this.columnHeaderPdName.Width = 160;
			// 
			// columnHeaderPdPrice
			// 
			this.columnHeaderPdPrice.Text = "Price";
			this.columnHeaderPdPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.columnHeaderPdPrice.Width = 70;
			// 
			// imageListProducts
			// 
			this.imageListProducts.Images.Add((System.Drawing.Image)(resources.GetObject("resource")));
			this.imageListProducts.Images.Add((System.Drawing.Image)(resources.GetObject("resource1")));
			this.imageListProducts.ImageSize = new System.Drawing.Size(16, 16);
			// 
			// mainMenuProducts
			// 
			this.mainMenuProducts.MenuItems.Add(this.menuItemNew);
			// 
			// menuItemNew
			// 
			this.menuItemNew.Text = "New";
			this.menuItemNew.Click += new System.EventHandler(this.menuItemNew_Click);
			// 
			// listBoxHiddenPID
			// 
			this.listBoxHiddenPID.Location = new System.Drawing.Point(84, 76);
			this.listBoxHiddenPID.Size = new System.Drawing.Size(80, 30);
			this.listBoxHiddenPID.Visible = false;
			// 
			// toolBarProducts
			// 
			this.toolBarProducts.Buttons.Add(this.toolBarButtonDelete);
			this.toolBarProducts.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.toolBarProducts.ImageList = this.imageListProducts;
			this.toolBarProducts.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBarProducts_ButtonClick);
			// 
			// toolBarButtonDelete
			// 
			this.toolBarButtonDelete.Enabled = false;
			this.toolBarButtonDelete.ImageIndex = 1;
			// 
			// FormProducts
			// 
			this.ClientSize = new System.Drawing.Size(240, 300);
			this.Controls.Add(this.listBoxHiddenPID);
			this.Controls.Add(this.listViewProducts);
			this.Controls.Add(this.labelHiddenProductID);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBoxUnitPrice);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.toolBarProducts);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.Menu = this.mainMenuProducts;
			this.Text = "Products";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormProducts_Closing);

		}
		#endregion

		private void menuItemNew_Click(object sender, System.EventArgs e)
		{
			DateTime CurDateTime = DateTime.Now;
			// Fields after the year are zero-padded, so each second gives its own ID. Year and
			// month come before the dash; day, hour, minute and second come after it.
			string NewPID = string.Format("PD{0}{1:00}-{2:00}{3:00}{4:00}{5:00}",
				CurDateTime.Year,
				CurDateTime.Month,
				CurDateTime.Day,
				CurDateTime.Hour,
				CurDateTime.Minute,
				CurDateTime.Second);
			
			// The new ID replaces "-1", so typing a name now enables OK; the ID reaches the lists
			// only when OK is pressed.
			this.labelHiddenProductID.Text = NewPID;
			this.textBoxName.Focus();
			this.textBoxName.SelectAll();
			IsNewProduct = true;
			this.buttonOK.Text = "Add";
		}

		private void LoadProductList()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string CurFolder = Functions.GetAppPath();
			string XMLFile = CurFolder + "\\" + Const.ProductsFileName + ".xml";
			string XSDFile = CurFolder + "\\" + Const.ProductsFileName + ".xsd";
			DataSet _tDataSet = new DataSet();
			// The schema is read before the data so the Products table and its columns exist with
			// their declared types when rows load.
			_tDataSet.ReadXmlSchema(XSDFile);
			_tDataSet.ReadXml(XMLFile);
			// Select() with no filter returns every row, in table order; each row adds one list
			// item and one ID, which keeps the two lists aligned.
			foreach (DataRow _tRow in _tDataSet.Tables["Products"].Select())
			{
				ListViewItem NewItem = new ListViewItem(_tRow["ProductName"].ToString());
				NewItem.SubItems.Add(_tRow["UnitPrice"].ToString());
				// Image 0 is the row icon, and image 1 is used by the Delete toolbar button.
				NewItem.ImageIndex = 0;
				this.listViewProducts.Items.Add(NewItem);
				this.listBoxHiddenPID.Items.Add(_tRow["ProductID"].ToString());
			}
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(IsNewProduct)
				{
					string NewPID = this.labelHiddenProductID.Text;
					// After a successful add the ID is reset to "-1" and OK is disabled, so
					// pressing OK again cannot add a second row with the same ID until New is
					// chosen again.
					if(NewPID.CompareTo("-1") != 0)
					{
						string NewProduct = this.textBoxName.Text;
						string NewPrice = this.textBoxUnitPrice.Text;
						ListViewItem NewItem = new ListViewItem(NewProduct);
						NewItem.SubItems.Add(NewPrice);
						NewItem.ImageIndex = 0;
						this.listViewProducts.Items.Add(NewItem);
						this.listBoxHiddenPID.Items.Add(NewPID);

						this.labelHiddenProductID.Text = "-1";
						this.buttonOK.Enabled = false;
					}
				}
				else
				{
					string CurrentPName = this.textBoxName.Text;
					string CurrentPPrice = this.textBoxUnitPrice.Text;
					// The edit path changes only the name and price of the selected row, not its
					// ID. With no row selected, SelectedIndices[0] throws, and the catch below
					// shows "Error!".
					int CurrentSelectedIndex = this.listViewProducts.SelectedIndices[0];
					this.listViewProducts.Items[CurrentSelectedIndex].Text = CurrentPName;
					this.listViewProducts.Items[CurrentSelectedIndex].SubItems[1].Text = CurrentPPrice;
				}

				IsEditted = true;
			}
			catch
			{
				MessageBox.Show("Error!");
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			if(this.IsEditted)
			{
				if(MessageBox.Show("Do you want to save data before closing ?","Confirm",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
				{
					//Save data here
					SaveProductsData();
				}
				// Cleared either way, so that the Closing handler raised by Close() neither writes
				// the file a second time nor saves what the user declined.
				this.IsEditted = false;
			}
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				string CurrentPID = this.labelHiddenProductID.Text;
				// For example, after New the ID is "PD…" and a one-character name enables OK, but
				// clearing the name or an ID of "-1" disables it.
				if(textBoxName.TextLength > 0 && CurrentPID.CompareTo("-1") != 0)
				{
					this.buttonOK.Enabled = true;
				}
				else
				{
					this.buttonOK.Enabled = false;
				}
			}
			catch
			{
				this.buttonOK.Enabled = false;
			}
		}

		private void listViewProducts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(this.listViewProducts.SelectedIndices.Count > 0)
			{
				int index = this.listViewProducts.SelectedIndices[0];
				// The ID is set before the name text, so the TextChanged handler raised by the
				// next line already sees a real ID and enables OK.
				this.labelHiddenProductID.Text = this.listBoxHiddenPID.Items[index].ToString();
				this.textBoxName.Text = this.listViewProducts.Items[index].SubItems[0].Text;
				this.textBoxUnitPrice.Text = this.listViewProducts.Items[index].SubItems[1].Text;
				this.toolBarButtonDelete.Enabled = true;
				// Selecting a row leaves new-product mode, so OK now overwrites this row.
				this.IsNewProduct = false;
				this.buttonOK.Text = "Accept";
			}
			else
			{
				// Delete is disabled with no selection because the delete handler reads
				// SelectedIndices[0].
				this.toolBarButtonDelete.Enabled = false;
			}
		}

		private void toolBarProducts_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			// The toolbar holds a single button, so index 0 is Delete.
			int CurrentIndex = toolBarProducts.Buttons.IndexOf(e.Button);
			if(CurrentIndex >= 0)
			{
				if(CurrentIndex == 0) //Delete product
				{
					if(MessageBox.Show("Do you want to delete selected product ?","Confirm",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1) == DialogResult.Yes)
					{
						int SelectedIndex = this.listViewProducts.SelectedIndices[0];
						this.listViewProducts.Items.RemoveAt(SelectedIndex);
						// Removing at the same index in both lists keeps the IDs aligned with
						// their rows.
						this.listBoxHiddenPID.Items.RemoveAt(SelectedIndex);
						IsEditted = true;
					}
				}
			}
		}

		private void SaveProductsData()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			string CurFolder = Functions.GetAppPath();
			string XMLFile = CurFolder + "\\" + Const.ProductsFileName + ".xml";
			string XSDFile = CurFolder + "\\" + Const.ProductsFileName + ".xsd";
			DataSet _tDataSet = new DataSet();
			_tDataSet.ReadXmlSchema(XSDFile);
			// The existing file is loaded so that any other tables in it are kept when the DataSet
			// is written out.
			_tDataSet.ReadXml(XMLFile);
			// The table is emptied and then rebuilt in list order from the two lists.
			_tDataSet.Tables["Products"].Rows.Clear();
			for(int idx=0; idx < this.listViewProducts.Items.Count; idx++)
			{
				string CurrentPID = this.listBoxHiddenPID.Items[idx].ToString();
				string CurrentPName = this.listViewProducts.Items[idx].Text;
				string CurrentPPrice = this.listViewProducts.Items[idx].SubItems[1].Text;
				DataRow _newRow = _tDataSet.Tables["Products"].NewRow();
				_newRow["ProductID"] = CurrentPID;
				_newRow["ProductName"] = CurrentPName;
				// The price is assigned as text, so a column typed as a number by the schema
				// converts it, and text that can't be converted makes the assignment throw.
				_newRow["UnitPrice"] = CurrentPPrice;
				_tDataSet.Tables["Products"].Rows.Add(_newRow);
			}
			_tDataSet.AcceptChanges();
			// WriteXml with only a path writes data without the schema, so the .xsd file is left
			// as it is.
			_tDataSet.WriteXml(XMLFile);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		private void FormProducts_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Saves without asking; the Cancel handler clears the flag after its own prompt, so
			// this does not save twice.
			if(this.IsEditted)
			{
				SaveProductsData();
			}
		}

		private void textBoxName_GotFocus(object sender, System.EventArgs e)
		{
			// Shows the on-screen input panel whenever the name box takes focus.
			this.inputPanel1.Enabled = true;
		}
	}
}
