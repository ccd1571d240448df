namespace CalcHelper
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Page number dialog. selPage is set only on OK, after the value passes the range check, and
    /// stays 0 otherwise.
    /// </summary>
    public class GoToPage : Form
    {
        // Total number of pages in the document.
        public uint totalPages;

        private Button okGoPageBtn;
        private Button canGoPageBtn;
        private Label goPageLabel;
        private Label goToPageLabel;
        /// <summary>
        /// TabStop is false for this box, so it gets focus from Select in GoToPage_Shown rather
        /// than through tab order.
        /// </summary>
        private TextBox goPageTextBox;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoToPage"/> class.
        /// </summary>
        /// <param name="numPages">How many pages are we dealing with here?</param>
        public GoToPage(uint numPages)
        {
            // Required designer method.
            this.InitializeComponent();

            // Accept the number of pages.
            this.totalPages = numPages;

            // We're checking for ESC first, so ESC works as expected from the textbox.
            this.CancelButton = this.canGoPageBtn;
            // Enter triggers okGoPageBtn_Click even from the text box.
            this.AcceptButton = this.okGoPageBtn;

            // Label shows the extent.
            this.goPageLabel.Text = $"Page Range (1 to {numPages})";
        }

        public uint selPage { get; set; }

        private void okGoPageBtn_Click(object sender, EventArgs e)
        {
            uint tryPageNum = 0;
            // Both bounds are inclusive: with 10 pages, 1 and 10 pass, while 0, 11 and empty text
            // fail. With totalPages 0 every entry fails, and text too large for uint fails the
            // parse.
            if (uint.TryParse(this.goPageTextBox.Text, out tryPageNum) == true
                && tryPageNum >= 1
                && tryPageNum <= this.totalPages)
            {
                this.selPage = tryPageNum;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                // The dialog stays open so the user can correct the number.
                var customTip = new CustomToolTip(this.goPageTextBox, "  Not In Range", "W");
                customTip.ShowToolTip($"{Environment.NewLine}The page you selected is out of range.{Environment.NewLine} ");
            }
        }

        private void canGoPageBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Stops user from typing anything that's not a number.
        /// </summary>
        /// <param name="sender">Who's value are we checking?</param>
        /// <param name="e">Key press event arguments.</param>
        private void GoPageTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow the backspace.
            if (e.KeyChar == (char)8)
            {
                // Char 8 is backspace; it is let through so digits can be erased.
                return;
            }

            // Only allow a number in the textbox, true means don't allow this key press.
            e.Handled = !char.IsDigit(e.KeyChar);
            if (e.Handled == true)
            {
                var customTip = new CustomToolTip(this.goPageTextBox, "  Unacceptable Character", "E");
                customTip.ShowToolTip($"{Environment.NewLine}You can only type a number here.{Environment.NewLine} ");
            }
        }

        /// <summary>
        /// Puts cursor in text box so tab key set-up not needed.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">Event arguments.</param>
        private void GoToPage_Shown(object sender, EventArgs e)
        {
            // Make this text box active when the dialog form is displayed.
            this.goPageTextBox.Select();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the
        /// code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.okGoPageBtn = new System.Windows.Forms.Button();
            this.canGoPageBtn = new System.Windows.Forms.Button();
            this.goPageLabel = new System.Windows.Forms.Label();
            this.goToPageLabel = new System.Windows.Forms.Label();
            this.goPageTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();

            // okGoPage
            this.okGoPageBtn.Location = new System.Drawing.Point(165, 12);
            this.okGoPageBtn.Name = "okGoPageBtn";
            this.okGoPageBtn.Size = new System.Drawing.Size(75, 23);
            this.okGoPageBtn.TabIndex = 0;
            this.okGoPageBtn.Text = "OK";
            this.okGoPageBtn.UseVisualStyleBackColor = true;
            this.okGoPageBtn.Click += new System.EventHandler(this.okGoPageBtn_Click);

            // canGoPage
            this.canGoPageBtn.Location = new System.Drawing.Point(165, 41);
            this.canGoPageBtn.Name = "canGoPageBtn";
            this.canGoPageBtn.Size = new System.Drawing.Size(75, 23);
            this.canGoPageBtn.TabIndex = 1;
            this.canGoPageBtn.Text = "Cancel";
            this.canGoPageBtn.UseVisualStyleBackColor = true;
            this.canGoPageBtn.Click += new System.EventHandler(this.canGoPageBtn_Click);

            // goPageLabel
            this.goPageLabel.Location = new System.Drawing.Point(12, 12);
            this.goPageLabel.Name = "goPageLabel";
            this.goPageLabel.Size = new System.Drawing.Size(122, 23);
            this.goPageLabel.TabIndex = 2;
            this.goPageLabel.Text = "Page Range (1 to )";
            this.goPageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // goToPageLabel
            this.goToPageLabel.Location = new System.Drawing.Point(12, 41);
            this.goToPageLabel.Name = "goToPageLabel";
            this.goToPageLabel.Size = new System.Drawing.Size(68, 23);
            this.goToPageLabel.TabIndex = 3;
            this.goToPageLabel.Text = "Go To Page:";
            this.goToPageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // goPageTextBox
            this.goPageTextBox.Location = new System.Drawing.Point(86, 44);
            this.goPageTextBox.Name = "goPageTextBox";
            this.goPageTextBox.Size = new System.Drawing.Size(47, 20);
            this.goPageTextBox.TabIndex = 0;
            this.goPageTextBox.TabStop = false;
            this.goPageTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.GoPageTextBox_KeyPress);

            // GoToPage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(252, 76);
            this.Controls.Add(this.goPageTextBox);
            this.Controls.Add(this.goToPageLabel);
            this.Controls.Add(this.goPageLabel);
            this.Controls.Add(this.canGoPageBtn);
            this.Controls.Add(this.okGoPageBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GoToPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Go To Page";
            this.Shown += new System.EventHandler(this.GoToPage_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
