/*
 * Windows CE dialog that finds customers in an XML data file by name and returns the chosen
 * customer's ID as text. Typing enables Search, which runs a contains-match on CustomerName; All
 * lists every customer instead. Both paths reload the Customers table from its .xml and .xsd
 * files, fill the visible list with name and address, and fill a hidden list box with the matching
 * CustomerID at the same index. Selecting a row copies its ID into a hidden label and
 * SearchCustomerID and enables OK. On any close, the Closing handler copies the label into
 * SearchCustomerID, so Cancel yields "-1".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DataBaseUtils;

namespace CustomersCare
{
	/// <summary>
	/// Dialog for searching a customer by name.
	/// </summary>
	public class FormCustomerSearch: System.Windows.Forms.Form
	{
        /// <summary>
        /// Result read by the caller after the dialog closes; the Closing handler overwrites it
        /// from labelHiddenCustomerID.
        /// </summary>
        public string SearchCustomerID = "";

        private System.Windows.Forms.Button buttonSearch;

        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Invisible holder of the selected ID; "-1" means no customer chosen.
        /// </summary>
        private System.Windows.Forms.Label labelHiddenCustomerID;

        private System.Windows.Forms.ListView listViewNameFound;

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.TextBox textBoxCustName;
        /// <summary>
        /// Invisible list kept parallel to listViewNameFound: item i holds the CustomerID of row i,
        /// which is how a selected row is mapped to its ID.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxCustomerID;

        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Button buttonShowAll;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.ColumnHeader columnHeaderAddr;
        private System.Windows.Forms.ImageList imageList1;

        public FormCustomerSearch()
		{
			InitializeComponent();

            textBoxCustName.Focus();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose( bool disposing )
        {
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormCustomerSearch));
            this.buttonSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxCustName = new System.Windows.Forms.TextBox();
            this.labelHiddenCustomerID = new System.Windows.Forms.Label();
            this.listViewNameFound = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.listBoxCustomerID = new System.Windows.Forms.ListBox();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.buttonShowAll = new System.Windows.Forms.Button();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.columnHeaderAddr = new System.Windows.Forms.ColumnHeader();
            // 
            // buttonSearch
            // 
            this.buttonSearch.Enabled = false;
            this.buttonSearch.Location = new System.Drawing.Point(180, 28);
            this.buttonSearch.Size = new System.Drawing.Size(52, 24);
            this.buttonSearch.Text = "Search";
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 8);
            this.label1.Size = new System.Drawing.Size(44, 20);
            this.label1.Text = "Name:";
            // 
            // textBoxCustName
            // 
            this.textBoxCustName.Location = new System.Drawing.Point(4, 28);
            this.textBoxCustName.Size = new System.Drawing.Size(168, 22);
            this.textBoxCustName.Text = "";
            this.textBoxCustName.LostFocus += new System.EventHandler(this.textBoxCustName_LostFocus);
            this.textBoxCustName.GotFocus += new System.EventHandler(this.textBoxCustName_GotFocus);
            this.textBoxCustName.TextChanged += new System.EventHandler(this.textBoxCustName_TextChanged);
            // 
            // labelHiddenCustomerID
            // 
            this.labelHiddenCustomerID.ForeColor = System.Drawing.Color.Red;
            this.labelHiddenCustomerID.Location = new System.Drawing.Point(168, 8);
            this.labelHiddenCustomerID.Size = new System.Drawing.Size(32, 16);
            this.labelHiddenCustomerID.Text = "-1";
            this.labelHiddenCustomerID.Visible = false;
            // 
            // listViewNameFound
            // 
            this.listViewNameFound.Columns.Add(this.columnHeaderName);
            this.listViewNameFound.Columns.Add(this.columnHeaderAddr);
            this.listViewNameFound.FullRowSelect = true;
            this.listViewNameFound.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewNameFound.Location = new System.Drawing.Point(-4, 92);
            this.listViewNameFound.Size = new System.Drawing.Size(248, 184);
            this.listViewNameFound.SmallImageList = this.imageList1;
            this.listViewNameFound.View = System.Windows.Forms.View.Details;
            this.listViewNameFound.Visible = false;
            this.listViewNameFound.SelectedIndexChanged += new System.EventHandler(this.listViewNameFound_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 120;
            // 
            // imageList1
            // 
            this.imageList1.Images.Add(((System.Drawing.Image)(resources.GetObject("resource"))));
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(112, 64);
            this.buttonOK.Size = new System.Drawing.Size(56, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(176, 64);
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // listBoxCustomerID
            // 
            this.listBoxCustomerID.Location = new System.Drawing.Point(180, 8);
            this.listBoxCustomerID.Size = new System.Drawing.Size(56, 16);
            this.listBoxCustomerID.Visible = false;
            // 
            // buttonShowAll
            // 
            this.buttonShowAll.Location = new System.Drawing.Point(12, 64);
            this.buttonShowAll.Size = new System.Drawing.Size(32, 24);
            this.buttonShowAll.Text = "All";
            this.buttonShowAll.Click += new System.EventHandler(this.buttonShowAll_Click);
            // 
            // columnHeaderAddr
            // 
            this.columnHeaderAddr.Text = "Address";
            this.columnHeaderAddr.Width = 110;
            // 
            // FormCustomerSearch
            // 
            this.ControlBox = false;
            this.Controls.Add(this.buttonShowAll);
            this.Controls.Add(this.listBoxCustomerID);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.listViewNameFound);
            this.Controls.Add(this.labelHiddenCustomerID);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxCustName);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.MaximizeBox = false;
            this.Menu = this.mainMenu1;
            this.MinimizeBox = false;
            this.Text = "Customer Search";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCustomerSearch_Closing);

        }

        /// <summary>
        /// Runs on every close path, so the hidden label's value is the final SearchCustomerID, for
        /// example "-1" after Cancel.
        /// </summary>
        private void FormCustomerSearch_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.SearchCustomerID = this.labelHiddenCustomerID.Text;
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
    		// Copied here too, although the Closing handler repeats the same assignment when Close
    		// runs.
    		SearchCustomerID = labelHiddenCustomerID.Text;
            this.DialogResult = DialogResult.OK;
		    Close();
		}

        /// <summary>
        /// Loads the schema before the data so the Customers table and its columns exist, then
        /// lists rows whose CustomerName contains custName anywhere; single quotes are doubled so
        /// O'Brien becomes 'O''Brien' inside the filter literal.
        /// </summary>
        private void SearchNameInDatabase(string custName)
        {
            string appPath = Functions.GetAppPath();
            string xmlFileName = appPath + "\\" + Const.CustomersFileName + ".xml";
            string schFileName = appPath + "\\" + Const.CustomersFileName + ".xsd";

            DataSet customerDataSet = new DataSet();

            // read xml file for customer list, initialize table
            customerDataSet.ReadXmlSchema(schFileName);
            customerDataSet.ReadXml(xmlFileName);

            // search for name
            string where = string.Format("CustomerName Like '%{0}%'", custName.Replace("'", "''"));

            // update listview with all matching customers
            DataRow[] myRecords = customerDataSet.Tables["Customers"].Select(where);
            long hitCount = myRecords.Length;

            // Both lists are cleared together so their indices stay aligned.
            this.listViewNameFound.Items.Clear();
            this.listBoxCustomerID.Items.Clear();

            if (hitCount > 0)
            {
                // Hidden while rows are added and shown again once the list is full.
                this.listViewNameFound.Visible = false;

                for (int i = 0; i < hitCount; i++)
                {
                    DataRow myRecord = myRecords[i];

                    ListViewItem newItem = new ListViewItem(myRecord["CustomerName"].ToString());
                    
                    // second column holds the address
                    string addr =  myRecord["Address"].ToString();

                    newItem.SubItems.Add(addr);
                    newItem.ImageIndex = 0;
                    listViewNameFound.Items.Add(newItem);
                    listBoxCustomerID.Items.Add(myRecord["CustomerID"].ToString());
                }
                this.listViewNameFound.Visible = true;
                // The old selection went away with the cleared items, so a new row must be picked
                // before OK is allowed.
                this.buttonOK.Enabled = false;
            }
            else
            {
                // The lists were already cleared above, so a miss leaves them empty.
                MessageBox.Show(string.Format("Not found word '{0}' within Firstname and Lastname.", custName));
            }
        }

        private void buttonSearch_Click(object sender, System.EventArgs e)
		{
            Cursor.Current = Cursors.WaitCursor;

            string custName = this.textBoxCustName.Text;
            // Only trailing spaces are removed: text of three spaces becomes "", and Like '%%'
            // then matches every name.
            custName = custName.TrimEnd(); // trim any end space

	        SearchNameInDatabase(custName);

 		    Cursor.Current = Cursors.Default;
        }

		private void listViewNameFound_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		    //Get the item selected
            if (this.listViewNameFound.SelectedIndices.Count > 0)
            {
                // Uses the first selected row; the same index into listBoxCustomerID gives its ID.
                int index = this.listViewNameFound.SelectedIndices[0];
 			    this.textBoxCustName.Text =  this.listViewNameFound.Items[index].Text;
                this.labelHiddenCustomerID.Text = this.listBoxCustomerID.Items[index].ToString();
                this.SearchCustomerID = this.listBoxCustomerID.Items[index].ToString();

                this.buttonOK.Enabled = true;
            }
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            // Resetting to "-1" makes the Closing handler report that no customer was chosen.
            this.labelHiddenCustomerID.Text = "-1";
            this.DialogResult = DialogResult.Cancel;
		    Close();
		}

		private void textBoxCustName_TextChanged(object sender, System.EventArgs e)
		{
            try
            {
                // Search is enabled only while the box holds at least one character.
                if (textBoxCustName.TextLength > 0)
                    this.buttonSearch.Enabled = true;
                else
                    this.buttonSearch.Enabled = false;
            }
            catch
            {
                this.buttonSearch.Enabled = false;
            }
		}

		private void buttonShowAll_Click(object sender, System.EventArgs e)
		{
    		Cursor.Current = Cursors.WaitCursor;

            string appPath = Functions.GetAppPath();
            string xmlFileName = appPath + "\\" + Const.CustomersFileName + ".xml";
            string schFileName = appPath + "\\" + Const.CustomersFileName + ".xsd";

            DataSet customerDataSet = new DataSet();

            // read xml file for customer list, initialize table
            customerDataSet.ReadXmlSchema(schFileName);
            customerDataSet.ReadXml(xmlFileName);

            // Select with no filter returns every row, so this lists the whole table.
            DataRow[] myRecords = customerDataSet.Tables["Customers"].Select();
            int hitCount = myRecords.Length;

            this.listViewNameFound.Items.Clear();
            this.listBoxCustomerID.Items.Clear();

            this.listViewNameFound.Visible = false;

            for (int i = 0; i < hitCount; i++)
            {
                DataRow myRecord = myRecords[i];

                ListViewItem newItem = new ListViewItem(myRecord["CustomerName"].ToString());
                
                // second column holds the address
                string addr =  myRecord["Address"].ToString();

                newItem.SubItems.Add(addr);
                newItem.ImageIndex = 0;
                listViewNameFound.Items.Add(newItem);
                listBoxCustomerID.Items.Add(myRecord["CustomerID"].ToString());
            }
            this.listViewNameFound.Visible = true;
            this.buttonOK.Enabled = false;

    		Cursor.Current = Cursors.Default;
		}

		private void textBoxCustName_GotFocus(object sender, System.EventArgs e)
		{
     		// Shows the soft input panel only while the name box has focus.
     		this.inputPanel1.Enabled=true;
		}

		private void textBoxCustName_LostFocus(object sender, System.EventArgs e)
		{
     		this.inputPanel1.Enabled=false;
		}
	}
}
