using System;
using System.Drawing;
using System.Windows.Forms;

namespace CDIClient
{
    /// <summary>
    /// The part of frmCDIMain that asks for a new database connection string.
    /// </summary>
    public partial class frmCDIMain
    {
        //--------------------------------------------------------------------------
        //	GetNewConnectionString()								
        //--------------------------------------------------------------------------
        /// <summary>
        /// Asks the user for the OLE DB connection string of the CDI Monitor database. An empty
        /// entry is returned as "" and CDIMain_Load asks again. Cancel throws, so the catch in
        /// CDIMain_Load logs the error and ends the program.
        /// </summary>
        private string GetNewConnectionString()
        {
            Form prompt = new Form();
            Label lblInstructions = new Label();
            TextBox txtConnectionString = new TextBox();
            Button btnOK = new Button();
            Button btnCancel = new Button();

            lblInstructions.Location = new Point(16, 16);
            lblInstructions.Size = new Size(456, 56);
            lblInstructions.Text = "The CDI Monitor database connection has not been set up.  Please enter the OLE DB connection string of the CDI Monitor database, for example:\r\n"
                + "Provider=SQLOLEDB;Data Source=Server;Initial Catalog=CDIMonitor;Integrated Security=SSPI";

            txtConnectionString.Location = new Point(16, 80);
            txtConnectionString.Size = new Size(456, 20);
            txtConnectionString.TabIndex = 0;

            btnOK.Location = new Point(316, 112);
            btnOK.TabIndex = 1;
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;

            btnCancel.Location = new Point(397, 112);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;

            prompt.AcceptButton = btnOK;
            prompt.CancelButton = btnCancel;
            prompt.ClientSize = new Size(488, 148);
            prompt.Controls.AddRange(new Control[] { lblInstructions, txtConnectionString, btnOK, btnCancel });
            prompt.FormBorderStyle = FormBorderStyle.FixedDialog;
            prompt.MaximizeBox = false;
            prompt.MinimizeBox = false;
            prompt.StartPosition = FormStartPosition.CenterScreen;
            prompt.Text = "CDI Monitor Database Connection";

            DialogResult result = prompt.ShowDialog();
            string newConnectionString = txtConnectionString.Text.Trim();
            prompt.Dispose();

            if (result != DialogResult.OK)
            {
                throw new Exception("No database connection string was entered.");
            }
            return newConnectionString;
        } // end method
    }
}
