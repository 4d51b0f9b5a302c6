/*
 * Windows CE dialog that erases all rows from the chosen data files. Three check boxes pick
 * Customers, Products and Orders, and the Empty button is enabled only while at least one is
 * ticked. Clicking Empty loads each chosen file with its schema, removes its rows, writes it back
 * and closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DataBaseUtils;

namespace CustomersCare
{
	/// <summary>
	/// Dialog for choosing which data to empty.
	/// </summary>
	public class FormEmptyDB: System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		
		private System.Windows.Forms.CheckBox checkBoxCustomers;
		private System.Windows.Forms.CheckBox checkBoxProducts;
		private System.Windows.Forms.CheckBox checkBoxOrders;
		private System.Windows.Forms.Button buttonEmpty;

		public FormEmptyDB()
		{
			InitializeComponent();
		}

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose( disposing );
        }

		private void InitializeComponent()
		{
			this.checkBoxCustomers = new System.Windows.Forms.CheckBox();
			this.checkBoxProducts = new System.Windows.Forms.CheckBox();
			this.checkBoxOrders = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonEmpty = new System.Windows.Forms.Button();
			// 
			// checkBoxCustomers
			// 
			this.checkBoxCustomers.Location = new System.Drawing.Point(44, 52);
			this.checkBoxCustomers.Size = new System.Drawing.Size(136, 20);
			this.checkBoxCustomers.Text = "Customers";
			this.checkBoxCustomers.CheckStateChanged += new System.EventHandler(this.checkBoxCustomers_CheckStateChanged);
			// 
			// checkBoxProducts
			// 
			this.checkBoxProducts.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.checkBoxProducts.Location = new System.Drawing.Point(44, 76);
			this.checkBoxProducts.Size = new System.Drawing.Size(136, 20);
			this.checkBoxProducts.Text = "Products";
			this.checkBoxProducts.CheckStateChanged += new System.EventHandler(this.checkBoxProducts_CheckStateChanged);
			// 
			// checkBoxOrders
			// 
			this.checkBoxOrders.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.checkBoxOrders.Location = new System.Drawing.Point(44, 100);
			this.checkBoxOrders.Size = new System.Drawing.Size(136, 20);
			this.checkBoxOrders.Text = "Orders";
			this.checkBoxOrders.CheckStateChanged += new System.EventHandler(this.checkBoxOrders_CheckStateChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.label1.Location = new System.Drawing.Point(28, 20);
			this.label1.Size = new System.Drawing.Size(164, 16);
			this.label1.Text = "Empty database";
			// 
			// buttonEmpty
			// 
			this.buttonEmpty.Enabled = false;
			this.buttonEmpty.Location = new System.Drawing.Point(44, 140);
			this.buttonEmpty.Size = new System.Drawing.Size(80, 24);
			this.buttonEmpty.Text = "Empty";
			this.buttonEmpty.Click += new System.EventHandler(this.buttonEmpty_Click);
			// 
			// FormEmptyDB
			// 
			this.Controls.Add(this.buttonEmpty);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.checkBoxOrders);
			this.Controls.Add(this.checkBoxProducts);
			this.Controls.Add(this.checkBoxCustomers);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.Text = "Empty Database";

		}

		/// <summary>
		/// Returns true when any of the three boxes is checked; all three CheckStateChanged
		/// handlers use it to enable or disable Empty.
		/// </summary>
		private bool IsSelectedOne()
	    {
		    bool anyChecked = false;
            if (checkBoxCustomers.Checked == true)
	 	        anyChecked = true;
            if (checkBoxOrders.Checked == true)
	 	        anyChecked = true;
			if (checkBoxProducts.Checked == true)
		 	    anyChecked = true;
		
            return anyChecked;
        }

		/// <summary>
		/// The three handlers run the same check, so the button follows the state of all boxes, not
		/// only the one that changed.
		/// </summary>
		private void checkBoxOrders_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (IsSelectedOne()==true)
				this.buttonEmpty.Enabled=true;
			else
				this.buttonEmpty.Enabled=false;
		}

		private void checkBoxProducts_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (IsSelectedOne()==true)
				this.buttonEmpty.Enabled=true;
			else
				this.buttonEmpty.Enabled=false;
		}

		private void checkBoxCustomers_CheckStateChanged(object sender, System.EventArgs e)
		{
			if (IsSelectedOne()==true)
				this.buttonEmpty.Enabled=true;
			else
				this.buttonEmpty.Enabled=false;
		}

		/// <summary>
		/// Removes every row of the ticked data, saves its file and closes; Orders empties OrderDetails
		/// too.
		/// </summary>
		private void buttonEmpty_Click(object sender, System.EventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			if (checkBoxCustomers.Checked)
				EmptyData(Const.CustomersFileName);
			if (checkBoxProducts.Checked)
				EmptyData(Const.ProductsFileName);
			if (checkBoxOrders.Checked)
			{
				EmptyData(Const.OrdersFileName);
				// Order details are cleared whenever orders are, so no details are left without
				// their orders.
				EmptyData(Const.OrderDetailsFileName);
			}
			Cursor.Current = Cursors.Default;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// Reads name.xsd then name.xml from the application folder, clears the table named like
		/// the file, and overwrites only the .xml file; the schema file stays as it was.
		/// </summary>
		private void EmptyData(string name)
		{
			string appPath = Functions.GetAppPath();
			string xmlFileName = appPath + "\\" + name + ".xml";
			string schFileName = appPath + "\\" + name + ".xsd";

			DataSet dataSet = new DataSet();
			dataSet.ReadXmlSchema(schFileName);
			dataSet.ReadXml(xmlFileName);
			// Each file holds the one table named like the file.
			dataSet.Tables[name].Rows.Clear();
			dataSet.AcceptChanges();
			dataSet.WriteXml(xmlFileName);
		}
	}
}
