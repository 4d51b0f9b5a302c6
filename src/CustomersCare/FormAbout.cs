/*
 * A fixed-size About dialog built in InitializeComponent: a bold, centred name label above an OK
 * button whose click handler sets the result and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CustomersCare
{
	/// <summary>
	/// About box: shows the program's name.
	/// </summary>
	public class FormAbout : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.Button buttonOK;

		public FormAbout()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelName = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			// 
			// labelName
			// 
			this.labelName.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.labelName.Location = new System.Drawing.Point(8, 20);
			this.labelName.Size = new System.Drawing.Size(224, 20);
			this.labelName.Text = "Customers Care";
			this.labelName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(92, 60);
			this.buttonOK.Size = new System.Drawing.Size(56, 24);
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// FormAbout
			// 
			this.ClientSize = new System.Drawing.Size(240, 100);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelName);
			this.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "About";

		}
		#endregion

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult before Close lets a caller of ShowDialog read OK, not Cancel,
			// from the closed form.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
