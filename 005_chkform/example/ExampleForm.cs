using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace chkform.example
{
    /// <summary>
    /// A form whose fields FormCheck validates when Save is pressed
    /// </summary>
    public class ExampleForm : Form
    {
        /// <summary>
        /// FormCheck gets this container; Dispose below disposes it with the form.
        /// </summary>
        private IContainer components = new Container();
        private Label lblName;
        private TextBox txtName;
        private Label lblAge;
        private TextBox txtAge;
        private Label lblCountry;
        private ComboBox cboCountry;
        private Button btnSave;
        private Label lblResult;
        private FormCheck formCheck1;

        public ExampleForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblName = new Label();
            txtName = new TextBox();
            lblAge = new Label();
            txtAge = new TextBox();
            lblCountry = new Label();
            cboCountry = new ComboBox();
            btnSave = new Button();
            lblResult = new Label();
            formCheck1 = new FormCheck(components);

            lblName.Text = "Name";
            lblName.Location = new Point(12, 15);
            txtName.Name = "txtName";
            txtName.Tag = "Name";
            txtName.Location = new Point(120, 12);
            lblAge.Text = "Age";
            lblAge.Location = new Point(12, 45);
            txtAge.Name = "txtAge";
            txtAge.Tag = "Age";
            txtAge.Location = new Point(120, 42);
            lblCountry.Text = "Country";
            lblCountry.Location = new Point(12, 75);
            cboCountry.Name = "cboCountry";
            cboCountry.Tag = "Country";
            cboCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            cboCountry.Items.AddRange(new object[] { "<-- Please Select -->", "India", "France" });
            cboCountry.SelectedIndex = 0;
            cboCountry.Location = new Point(120, 72);
            btnSave.Text = "Save";
            btnSave.Location = new Point(120, 105);
            btnSave.Click += new EventHandler(btnSave_Click);
            lblResult.AutoSize = true;
            lblResult.Location = new Point(12, 140);

            // Name: required, at least 3 characters; Age: 1 to 120; Country: an item after the prompt
            formCheck1.SetValidation(txtName, FormCheck.Properties.Validator.String);
            formCheck1.SetValue(txtName, "3");
            formCheck1.SetValidation(txtAge, FormCheck.Properties.Validator.Range);
            formCheck1.SetValue(txtAge, "1,120");
            formCheck1.SetValidation(cboCountry, FormCheck.Properties.Validator.Index);
            formCheck1.SetValue(cboCountry, "1");
            formCheck1.ShowErrorProvider = true;
            formCheck1.ShowMessageBox = true;

            Text = "chkform example";
            ClientSize = new Size(300, 170);
            Controls.AddRange(new Control[] { lblName, txtName, lblAge, txtAge, lblCountry, cboCountry, btnSave, lblResult });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // The label is cleared on failure so an earlier Saved message does not stay beside
            // invalid input.
            if (formCheck1.Validate())
                lblResult.Text = "Saved " + txtName.Text;
            else
                lblResult.Text = "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }

    static class Program
    {
        /// <summary>
        /// Windows Forms needs its UI thread in a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new ExampleForm());
        }
    }
}
