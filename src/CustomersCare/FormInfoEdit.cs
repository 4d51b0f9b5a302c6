/*
 * Lets the user create or edit one customer record: name, address, city, zip, country, e-mail and
 * phone. The constructor either builds a new ID from the current time or loads an existing row
 * from the customers XML file through FillCustomerFormField, which copies the row into the public
 * info_ fields and then into the controls. OK copies the controls back into the info_ fields and
 * sets DialogResult to OK, so the caller reads those fields after the dialog closes. Cancel sets
 * DialogResult to Cancel without copying anything. When the on-screen input panel opens, a scroll
 * bar appears that slides the panel of fields up and down; closing the input panel puts the layout
 * back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

using DataBaseUtils;

namespace CustomersCare
{
    /// <summary>
    /// Modal edit dialog whose results are handed back through the public info_ fields and
    /// DialogResult.
    /// </summary>
    public class FormInfoEdit : Form
    {
        /// <summary>
        /// These eight public fields hold the result the caller reads. They are filled from the
        /// loaded row, or only info_ID is set from the generated ID for a new record, and all are
        /// overwritten from the controls when OK is clicked.
        /// </summary>
        public string info_ID;
        public string info_Name;
        public string info_Address;
        public string info_City;
        public string info_Zip;
        public string info_Country;
        public string info_Email;
        public string info_Phone;

        private int formOriginalHeight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.TextBox textBoxZip;
        private System.Windows.Forms.TextBox textBoxCity;
        private System.Windows.Forms.TextBox textBoxEMail;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.TextBox textBoxAddress;
        private System.Windows.Forms.TextBox textBoxPhone;
        /// <summary>
        /// Invisible label that carries the record's ID from the constructor to buttonOK_Click,
        /// which reads it back from Text.
        /// </summary>
        private System.Windows.Forms.Label labelHiddenCustomerID;
        /// <summary>
        /// The on-screen keyboard; its EnabledChanged event drives the scroll-bar layout.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        /// <summary>
        /// Desktop area not covered by the input panel, refreshed whenever the panel is shown or
        /// hidden; its height sizes the scroll bar.
        /// </summary>
        private Rectangle VisibleRect;
        /// <summary>
        /// Bounds of the input panel, refreshed at the same moments as VisibleRect.
        /// </summary>
        private Rectangle BoundsRect;
        /// <summary>
        /// Holds every input control and both buttons, so changing its Top scrolls them all
        /// together.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ComboBox comboBoxCountry;

        /// <summary>
        /// cust_ID "-1" means a new record; any other value is looked up as a CustomerID in the
        /// customers file. InitializeComponent must run first because the later steps use the
        /// controls. AddCountryToList runs before the fill so its default selection does not
        /// overwrite a loaded country.
        /// </summary>
        public FormInfoEdit(string cust_ID)
        {
            Cursor.Current = Cursors.WaitCursor;

            InitializeComponent();

            AddCountryToList();

            if (cust_ID.CompareTo("-1") == 0)
            {
                // if a new record

                DateTime dt = DateTime.Now;
                // Builds the ID as year and month, a dash, then day, hour, minute and second. The
                // parts after the year are zero-padded, so each second gives its own ID.
                info_ID = string.Format("{0}{1:00}-{2:00}{3:00}{4:00}{5:00}",
                    dt.Year,
                    dt.Month,
                    dt.Day,
                    dt.Hour,
                    dt.Minute,
                    dt.Second
                    );
                // Storing the new ID in the hidden label is what lets buttonOK_Click return it in
                // info_ID.
                this.labelHiddenCustomerID.Text = info_ID;
            }
            else
            {
                // Fill the form fields
                FillCustomerFormField(cust_ID);
            }

            this.formOriginalHeight = Height;

            // Reading the input panel's state now gives VisibleRect and BoundsRect values before
            // its first EnabledChanged event.
            this.VisibleRect = this.inputPanel1.VisibleDesktop;
            this.BoundsRect = inputPanel1.Bounds;
            // The scroll range is half the panel height. With the designer height of 272 the
            // maximum becomes 136, which replaces the designer value of 91.
            this.vScrollBar1.Maximum = this.panel1.Height / 2;

            Cursor.Current = Cursors.Default;
        }


        /// <summary>
        /// Cleanup is left entirely to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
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
            this.comboBoxCountry = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxZip = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBoxCity = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxEMail = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxAddress = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.TextBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.labelHiddenCustomerID = new System.Windows.Forms.Label();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.panel1 = new System.Windows.Forms.Panel();
            // 
            // comboBoxCountry
            // 
            this.comboBoxCountry.Location = new System.Drawing.Point(64, 144);
            this.comboBoxCountry.Size = new System.Drawing.Size(160, 22);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 148);
            this.label4.Size = new System.Drawing.Size(52, 20);
            this.label4.Text = "Country:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(124, 123);
            this.label7.Size = new System.Drawing.Size(32, 16);
            this.label7.Text = "Zip:";
            // 
            // textBoxZip
            // 
            this.textBoxZip.Location = new System.Drawing.Point(156, 120);
            this.textBoxZip.Size = new System.Drawing.Size(68, 22);
            this.textBoxZip.Text = "";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(8, 125);
            this.label6.Size = new System.Drawing.Size(32, 16);
            this.label6.Text = "City:";
            // 
            // textBoxCity
            // 
            this.textBoxCity.Location = new System.Drawing.Point(40, 120);
            this.textBoxCity.Size = new System.Drawing.Size(80, 22);
            this.textBoxCity.Text = "";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 172);
            this.label5.Size = new System.Drawing.Size(44, 20);
            this.label5.Text = "E-Mail:";
            // 
            // textBoxEMail
            // 
            this.textBoxEMail.Location = new System.Drawing.Point(64, 168);
            this.textBoxEMail.Size = new System.Drawing.Size(160, 22);
            this.textBoxEMail.Text = "";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 4);
            this.label1.Size = new System.Drawing.Size(48, 20);
            this.label1.Text = "Name:";
            // 
            // textBoxName
            // 
            this.textBoxName.Location = new System.Drawing.Point(8, 24);
            this.textBoxName.Size = new System.Drawing.Size(216, 22);
            this.textBoxName.Text = "";
            this.textBoxName.GotFocus += new System.EventHandler(this.textBoxName_GotFocus);
            this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Size = new System.Drawing.Size(48, 20);
            this.label2.Text = "Address:";
            // 
            // textBoxAddress
            // 
            this.textBoxAddress.Location = new System.Drawing.Point(8, 68);
            this.textBoxAddress.MaxLength = 50;
            this.textBoxAddress.Multiline = true;
            this.textBoxAddress.Size = new System.Drawing.Size(216, 48);
            this.textBoxAddress.Text = "";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 196);
            this.label3.Size = new System.Drawing.Size(48, 20);
            this.label3.Text = "Phone:";
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(64, 192);
            this.textBoxPhone.Size = new System.Drawing.Size(160, 22);
            this.textBoxPhone.Text = "";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(160, 232);
            this.buttonCancel.Size = new System.Drawing.Size(56, 24);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Enabled = false;
            this.buttonOK.Location = new System.Drawing.Point(16, 236);
            this.buttonOK.Size = new System.Drawing.Size(56, 24);
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelHiddenCustomerID
            // 
            this.labelHiddenCustomerID.ForeColor = System.Drawing.Color.Red;
            this.labelHiddenCustomerID.Location = new System.Drawing.Point(56, 4);
            this.labelHiddenCustomerID.Size = new System.Drawing.Size(136, 16);
            this.labelHiddenCustomerID.Text = "-1";
            this.labelHiddenCustomerID.Visible = false;
            // 
            // inputPanel1
            // 
            this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.LargeChange = 20;
            this.vScrollBar1.Location = new System.Drawing.Point(224, 0);
            this.vScrollBar1.Maximum = 91;
            this.vScrollBar1.Size = new System.Drawing.Size(16, 272);
            this.vScrollBar1.SmallChange = 5;
            this.vScrollBar1.Visible = false;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textBoxName);
            this.panel1.Controls.Add(this.labelHiddenCustomerID);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.textBoxAddress);
            this.panel1.Controls.Add(this.textBoxEMail);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.textBoxZip);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.comboBoxCountry);
            this.panel1.Controls.Add(this.textBoxPhone);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.textBoxCity);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.buttonOK);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Location = new System.Drawing.Point(-4, 0);
            this.panel1.Size = new System.Drawing.Size(228, 272);
            // 
            // FormInfoEdit
            // 
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.ClientSize = new System.Drawing.Size(240, 271);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.vScrollBar1);
            this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.Menu = this.mainMenu1;
            this.Text = "Info Edit";
            this.Resize += new System.EventHandler(this.FormInfoEdit_Resize);

        }
        #endregion

        /// <summary>
        /// Loads one customer by ID and shows it. "-1" clears the fields instead. Any other ID
        /// reads the schema and data files, selects the row by CustomerID, and copies eight columns
        /// first into the info_ fields and then into the controls.
        /// </summary>
        private void FillCustomerFormField(string ID)
        {
            if (ID.CompareTo("-1") == 0)
            {
                this.info_ID = "";
                this.info_Name = "";
                this.info_Address = "";
                this.info_City = "";
                this.info_Zip = "";
                this.info_Country = "";
                this.info_Email = "";
                this.info_Phone = "";
            }
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                // Both file paths are built from the application folder and the same base name,
                // differing only in extension.
                string appPath = Functions.GetAppPath();
                string FileNameXML = appPath + "\\" + Const.CustomersFileName + ".xml";
                string FileNameXSD = appPath + "\\" + Const.CustomersFileName + ".xsd";

                DataSet dataSet = new DataSet();
                // Reading the XSD before the XML makes the DataSet use the declared Customers
                // table and column definitions rather than inferring them from the data.
                dataSet.ReadXmlSchema(FileNameXSD);
                dataSet.ReadXml(FileNameXML);

                // Single quotes are doubled for DataTable expression syntax. For example, the ID
                // O'K becomes the filter CustomerID = 'O''K'.
                string filter = string.Format("CustomerID = '{0}'", ID.Replace("'", "''"));
                DataRow[] FoundRows;
                FoundRows = dataSet.Tables["Customers"].Select(filter);

                // Only the first matching row is used.
                DataRow dataRow = FoundRows[0];

                // A column with no value holds DBNull, whose ToString gives an empty string, so
                // each field gets a string.
                this.info_ID = dataRow["CustomerID"].ToString();
                this.info_Name = dataRow["CustomerName"].ToString();
                this.info_Address = dataRow["Address"].ToString();
                this.info_City = dataRow["City"].ToString();
                this.info_Zip = dataRow["PostalCode"].ToString();
                this.info_Country = dataRow["Country"].ToString();
                this.info_Email = dataRow["EMail"].ToString();
                this.info_Phone = dataRow["Phone"].ToString();

                Cursor.Current = Cursors.Default;
            }

            // Setting textBoxName.Text raises TextChanged, which is how OK becomes enabled when a
            // loaded name is not empty.
            this.labelHiddenCustomerID.Text = this.info_ID;
            this.textBoxName.Text = this.info_Name;
            this.textBoxAddress.Text = this.info_Address;
            this.textBoxCity.Text = this.info_City;
            this.textBoxZip.Text = this.info_Zip;
            // This runs after AddCountryToList, so the loaded country replaces that method's
            // default selection.
            this.comboBoxCountry.Text = this.info_Country;
            this.textBoxEMail.Text = this.info_Email;
            this.textBoxPhone.Text = this.info_Phone;
        }
        /// <summary>
        /// Closes without copying the controls to the info_ fields, so the caller sees Cancel and
        /// the values as they were before editing.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Copies every control back to its info_ field. The ID comes from the hidden label, and
        /// the country comes from the combo box text rather than its selected index.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.info_ID = this.labelHiddenCustomerID.Text;
            this.info_Name = this.textBoxName.Text;
            this.info_Address = this.textBoxAddress.Text;
            this.info_City = this.textBoxCity.Text;
            this.info_Zip = this.textBoxZip.Text;
            this.info_Country = this.comboBoxCountry.Text;
            this.info_Email = this.textBoxEMail.Text;
            this.info_Phone = this.textBoxPhone.Text;

            // Setting DialogResult before Close lets the caller of ShowDialog tell OK apart from
            // Cancel.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Clearing first keeps a repeated call from listing each country twice. The items are
        /// indexed in the order they are added.
        /// </summary>
        private void AddCountryToList()
        {
            this.comboBoxCountry.Items.Clear();
            this.comboBoxCountry.Items.Add("Albania");
            this.comboBoxCountry.Items.Add("Algeria");
            this.comboBoxCountry.Items.Add("American Samoa");
            this.comboBoxCountry.Items.Add("Angola");
            this.comboBoxCountry.Items.Add("Argentina");
            this.comboBoxCountry.Items.Add("Aruba");
            this.comboBoxCountry.Items.Add("Australia");
            this.comboBoxCountry.Items.Add("Austria");
            this.comboBoxCountry.Items.Add("Bahamas");
            this.comboBoxCountry.Items.Add("Bahrain");
            this.comboBoxCountry.Items.Add("Bangladesh");
            this.comboBoxCountry.Items.Add("Barbados");
            this.comboBoxCountry.Items.Add("Belarus");
            this.comboBoxCountry.Items.Add("Belgium");
            this.comboBoxCountry.Items.Add("Belize");
            this.comboBoxCountry.Items.Add("Benin");
            this.comboBoxCountry.Items.Add("Bermuda");
            this.comboBoxCountry.Items.Add("Bhutan");
            this.comboBoxCountry.Items.Add("Bolivia");
            this.comboBoxCountry.Items.Add("Brazil");
            this.comboBoxCountry.Items.Add("Brunei");
            this.comboBoxCountry.Items.Add("Bulgaria");
            this.comboBoxCountry.Items.Add("Burandi");
            this.comboBoxCountry.Items.Add("Burkina Faso");
            this.comboBoxCountry.Items.Add("Cambodia");
            this.comboBoxCountry.Items.Add("Cameroon");
            this.comboBoxCountry.Items.Add("Canada");
            this.comboBoxCountry.Items.Add("Chile");
            this.comboBoxCountry.Items.Add("China");
            this.comboBoxCountry.Items.Add("Columbia");
            this.comboBoxCountry.Items.Add("Congo");
            this.comboBoxCountry.Items.Add("Cook Islands");
            this.comboBoxCountry.Items.Add("Costa Rica");
            this.comboBoxCountry.Items.Add("Croatia");
            this.comboBoxCountry.Items.Add("Cuba");
            this.comboBoxCountry.Items.Add("Cyprus");
            this.comboBoxCountry.Items.Add("Czech Republic");
            this.comboBoxCountry.Items.Add("Denmark");
            this.comboBoxCountry.Items.Add("Djibouti");
            this.comboBoxCountry.Items.Add("Ecuador");
            this.comboBoxCountry.Items.Add("Egypt");
            this.comboBoxCountry.Items.Add("El savador");
            this.comboBoxCountry.Items.Add("Estonia");
            this.comboBoxCountry.Items.Add("Ethiopia");
            this.comboBoxCountry.Items.Add("Faroe Islands");
            this.comboBoxCountry.Items.Add("Fiji");
            this.comboBoxCountry.Items.Add("Finland");
            this.comboBoxCountry.Items.Add("France");
            this.comboBoxCountry.Items.Add("Germany");
            this.comboBoxCountry.Items.Add("Ghana");
            this.comboBoxCountry.Items.Add("Gibraltar");
            this.comboBoxCountry.Items.Add("Greece");
            this.comboBoxCountry.Items.Add("Greenland");
            this.comboBoxCountry.Items.Add("Guam");
            this.comboBoxCountry.Items.Add("Guatemala");
            this.comboBoxCountry.Items.Add("Haiti");
            this.comboBoxCountry.Items.Add("Honduras");
            this.comboBoxCountry.Items.Add("Hong Kong");
            this.comboBoxCountry.Items.Add("Hungary");
            this.comboBoxCountry.Items.Add("Iceland");
            this.comboBoxCountry.Items.Add("India");
            this.comboBoxCountry.Items.Add("Indonesia");
            this.comboBoxCountry.Items.Add("Iran");
            this.comboBoxCountry.Items.Add("Ireland");
            this.comboBoxCountry.Items.Add("Israel");
            this.comboBoxCountry.Items.Add("Italy");
            this.comboBoxCountry.Items.Add("Jamaica");
            this.comboBoxCountry.Items.Add("Japan");
            this.comboBoxCountry.Items.Add("Jordan");
            this.comboBoxCountry.Items.Add("Kazakstan");
            this.comboBoxCountry.Items.Add("Kenya");
            this.comboBoxCountry.Items.Add("Kiribati");
            this.comboBoxCountry.Items.Add("Korea North");
            this.comboBoxCountry.Items.Add("Korea South");
            this.comboBoxCountry.Items.Add("Kuwait");
            this.comboBoxCountry.Items.Add("Laos");
            this.comboBoxCountry.Items.Add("Latvia");
            this.comboBoxCountry.Items.Add("Lebanon");
            this.comboBoxCountry.Items.Add("Lithunia");
            this.comboBoxCountry.Items.Add("Luxembourg");
            this.comboBoxCountry.Items.Add("Macedonia");
            this.comboBoxCountry.Items.Add("Madagasca");
            this.comboBoxCountry.Items.Add("Madagascar");
            this.comboBoxCountry.Items.Add("Malawi");
            this.comboBoxCountry.Items.Add("Malaysia");
            this.comboBoxCountry.Items.Add("Maldives");
            this.comboBoxCountry.Items.Add("Mali");
            this.comboBoxCountry.Items.Add("Malta");
            this.comboBoxCountry.Items.Add("Mauritania");
            this.comboBoxCountry.Items.Add("Mauritius");
            this.comboBoxCountry.Items.Add("Mexico");
            this.comboBoxCountry.Items.Add("Monaco");
            this.comboBoxCountry.Items.Add("Mongolia");
            this.comboBoxCountry.Items.Add("Morocco");
            this.comboBoxCountry.Items.Add("Mozambique");
            this.comboBoxCountry.Items.Add("Myanmar");
            this.comboBoxCountry.Items.Add("Namibia");
            this.comboBoxCountry.Items.Add("Nauru");
            this.comboBoxCountry.Items.Add("Nepal");
            this.comboBoxCountry.Items.Add("Netherlands");
            this.comboBoxCountry.Items.Add("New Caledonia");
            this.comboBoxCountry.Items.Add("New Zealand");
            this.comboBoxCountry.Items.Add("Nicaragua");
            this.comboBoxCountry.Items.Add("Niger");
            this.comboBoxCountry.Items.Add("Nigeria");
            this.comboBoxCountry.Items.Add("Norway");
            this.comboBoxCountry.Items.Add("Oman");
            this.comboBoxCountry.Items.Add("Pakistan");
            this.comboBoxCountry.Items.Add("Panama");
            this.comboBoxCountry.Items.Add("Papua New Guinea");
            this.comboBoxCountry.Items.Add("Paraguay");
            this.comboBoxCountry.Items.Add("Peru");
            this.comboBoxCountry.Items.Add("Philippines");
            this.comboBoxCountry.Items.Add("Poland");
            this.comboBoxCountry.Items.Add("Portugal");
            this.comboBoxCountry.Items.Add("Puerto Rico");
            this.comboBoxCountry.Items.Add("Qatar");
            this.comboBoxCountry.Items.Add("Reunion Islands");
            this.comboBoxCountry.Items.Add("Romania");
            this.comboBoxCountry.Items.Add("Russian Fed.");
            this.comboBoxCountry.Items.Add("Rwanda");
            this.comboBoxCountry.Items.Add("Saipan");
            this.comboBoxCountry.Items.Add("Saudi Arabia");
            this.comboBoxCountry.Items.Add("Senegal");
            this.comboBoxCountry.Items.Add("Singapore");
            this.comboBoxCountry.Items.Add("Slovakia");
            this.comboBoxCountry.Items.Add("Slovania");
            this.comboBoxCountry.Items.Add("Slovenia");
            this.comboBoxCountry.Items.Add("Solomon Islands");
            this.comboBoxCountry.Items.Add("Somalia");
            this.comboBoxCountry.Items.Add("South Africa");
            this.comboBoxCountry.Items.Add("Spain");
            this.comboBoxCountry.Items.Add("Sri Lanka");
            this.comboBoxCountry.Items.Add("Sudan");
            this.comboBoxCountry.Items.Add("Swaziland");
            this.comboBoxCountry.Items.Add("Sweden");
            this.comboBoxCountry.Items.Add("Switzerland");
            this.comboBoxCountry.Items.Add("Syria");
            this.comboBoxCountry.Items.Add("Taiwan");
            this.comboBoxCountry.Items.Add("Tanzania");
            this.comboBoxCountry.Items.Add("Thailand");
            this.comboBoxCountry.Items.Add("Togo");
            this.comboBoxCountry.Items.Add("Tonga");
            this.comboBoxCountry.Items.Add("Tunisia");
            this.comboBoxCountry.Items.Add("Turkey");
            this.comboBoxCountry.Items.Add("UAE");
            this.comboBoxCountry.Items.Add("United State");
            this.comboBoxCountry.Items.Add("Uganda");
            this.comboBoxCountry.Items.Add("United Kingdom");
            this.comboBoxCountry.Items.Add("Uruguay");
            this.comboBoxCountry.Items.Add("Venezuela");
            this.comboBoxCountry.Items.Add("Vietnam");
            this.comboBoxCountry.Items.Add("Yemen");
            this.comboBoxCountry.Items.Add("Yugoslavia");
            this.comboBoxCountry.Items.Add("Zambia");
            this.comboBoxCountry.Items.Add("Zimbabwe");

            // Indices count from the first Add at 0. Adding or removing an entry above this one
            // changes which country index 146 selects.
            this.comboBoxCountry.SelectedIndex = 146;   // United State
        }
        /// <summary>
        /// Keeps OK enabled only while the name has at least one character, so a record cannot be
        /// confirmed with an empty name. Any exception while checking leaves OK disabled.
        /// </summary>
        private void textBoxName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.textBoxName.TextLength > 0)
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

        /// <summary>
        /// Only the name box opens the keyboard on focus. Opening it raises EnabledChanged, which
        /// shows the scroll bar.
        /// </summary>
        private void textBoxName_GotFocus(object sender, EventArgs e)
        {
            this.inputPanel1.Enabled = true;
        }

        /// <summary>
        /// Switches between the scrolling layout (keyboard shown) and the normal layout (keyboard
        /// hidden), and sizes the scroll bar to the space the keyboard leaves free.
        /// </summary>
        private void inputPanel1_EnabledChanged(object sender, EventArgs e)
        {
            // When the keyboard closes, the scroll bar is hidden and set back to 0 and the panel is
            // put back at the top, so no fields stay shifted out of view.
            if (this.inputPanel1.Enabled == false)
            {
                this.VisibleRect = this.inputPanel1.VisibleDesktop;
                this.vScrollBar1.Visible = false;
                // Setting Value to 0 also fires ValueChanged, which sets panel1.Top to 0; the
                // explicit assignment below covers the case where Value was already 0 and no event
                // fires.
                this.vScrollBar1.Value = 0;
                this.panel1.Top = 0;
            }
            else
            {
                // With the keyboard open the visible area is shorter, so the scroll bar is needed
                // to reach the lower fields and buttons.
                this.VisibleRect = this.inputPanel1.VisibleDesktop;
                this.vScrollBar1.Visible = true;
            }
            this.BoundsRect = this.inputPanel1.Bounds;
            // The scroll bar spans the space above the keyboard when it is open, and the full
            // visible desktop when it is closed.
            this.vScrollBar1.Height = this.VisibleRect.Height;
        }

        /// <summary>
        /// The panel moves up by the scroll value. For example, a value of 30 sets its Top to -30,
        /// bringing content 30 pixels further down into view.
        /// </summary>
        private void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            this.panel1.Top = -this.vScrollBar1.Value;
        }

        /// <summary>
        /// Attached to Resize in InitializeComponent; it takes no action.
        /// </summary>
        private void FormInfoEdit_Resize(object sender, EventArgs e)
        {
        }
    }
}
