using System;
using System.Windows.Forms;

namespace Fams_Control_Panel
{
    /// <summary>
    /// Shows the error list an import returned, read-only, so it can be read or copied.
    /// </summary>
    public class ShowError : Form
    {
        public string errorlist;
        private TextBox txtErrors;
        private Button btnClose;

        /// <summary>
        /// Enter and Esc both press Close, which ends the dialog with DialogResult.OK. The text box
        /// is anchored on all sides, so it grows with the form.
        /// </summary>
        public ShowError()
        {
            txtErrors = new TextBox();
            btnClose = new Button();
            SuspendLayout();
            txtErrors.Multiline = true;
            txtErrors.ReadOnly = true;
            txtErrors.ScrollBars = ScrollBars.Both;
            txtErrors.WordWrap = false;
            txtErrors.Location = new System.Drawing.Point(8, 8);
            txtErrors.Size = new System.Drawing.Size(584, 320);
            txtErrors.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            btnClose.Text = "&Close";
            btnClose.Location = new System.Drawing.Point(517, 336);
            btnClose.Size = new System.Drawing.Size(75, 23);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.DialogResult = DialogResult.OK;
            ClientSize = new System.Drawing.Size(600, 367);
            Controls.Add(txtErrors);
            Controls.Add(btnClose);
            AcceptButton = btnClose;
            CancelButton = btnClose;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Error List";
            Load += new EventHandler(ShowError_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        private void ShowError_Load(object sender, EventArgs e)
        {
            // errorlist is read only here, on Load, so it has to be set before the form is shown.
            Text = BootUp.Title + " - Error List";
            // CRLF is first folded to LF so every line break ends as exactly one
            // Environment.NewLine. Both "a\r\nb" and "a\nb" become "a\r\nb", never "a\r\r\nb".
            txtErrors.Text = Conversion.C.Str(errorlist).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
        }
    }
}
