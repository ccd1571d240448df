namespace CalcHelper
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using PdfDocument;

    /// <summary>
    /// Page picker limited to the page numbers passed in. selBoxedPage is set only on OK and stays
    /// 0 otherwise.
    /// </summary>
    public class GoToBoxedPage : Form
    {
        /// <summary>
        /// Service dependent text string: Boxed, Checkbox, Barcode.
        /// </summary>
        private string boxTypeText;
        private Button okGoBoxedPageBtn;
        private Button canGoBoxedPageBtn;
        private ComboBox boxedPagesCombo;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="GoToBoxedPage"/> class.
        /// </summary>
        /// <param name="pageMode">Boxed, Checkbox, or Barcode.</param>
        /// <param name="boxedPages">List of pages that are boxed pages.</param>
        public GoToBoxedPage(Pdf.pageNavMode pageMode, ref List<uint> boxedPages)
        {
            // Required designer method.
            this.InitializeComponent();

            // Personalize the form.
            switch (pageMode)
            {
                // Only these modes set boxTypeText, which feeds the title and both warning texts;
                // any other mode leaves it null.
                case Pdf.pageNavMode.boxedpages:
                    this.boxTypeText = "Boxed";
                    break;
                case Pdf.pageNavMode.checkbox:
                    this.boxTypeText = "Checkbox";
                    break;
                case Pdf.pageNavMode.code39:
                    this.boxTypeText = "Code39 Barcode";
                    break;
                case Pdf.pageNavMode.int2of5:
                    this.boxTypeText = "Int2of5 Barcode";
                    break;
                case Pdf.pageNavMode.pdf417:
                    this.boxTypeText = "Pdf417 Barcode";
                    break;
                case Pdf.pageNavMode.qrcode:
                    this.boxTypeText = "QR Code";
                    break;
            }

            this.Text = $"Go To {this.boxTypeText} Page";

            // We're checking for ESC before Enter, so ESC works as expected when it's in a combobox.
            this.CancelButton = this.canGoBoxedPageBtn;
            // Enter triggers okGoBoxedPageBtn_Click from anywhere in the form.
            this.AcceptButton = this.okGoBoxedPageBtn;

            // Load the dropdown combobox with our available pages.
            this.boxedPagesCombo.DataSource = boxedPages;

            // Initialize the combobox.
            if (boxedPages.Count > 0)
            {
                // With an empty list nothing is selected, the text stays empty, and OK always
                // shows the warning.
                this.boxedPagesCombo.SelectedIndex = 0;
            }
        }

        public uint selBoxedPage { get; set; }

        /// <summary>
        /// Stops user from typing anything that's not a number. Requires the Properties for the
        /// boxedPagesCombo to include the Key Press Event Handler.
        /// </summary>
        /// <param name="sender">Who's value are we checking?</param>
        /// <param name="e">Key press event arguments.</param>
        private void boxedPagesCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allow the backspace.
            if (e.KeyChar == (char)8)
            {
                // Char 8 is backspace; returning leaves Handled false so the edit goes through.
                return;
            }

            // Only allow a number in the textbox, true means don't allow this key press.
            e.Handled = !char.IsDigit(e.KeyChar);
            if (e.Handled == true)
            {
                var customTip = new CustomToolTip(this.boxedPagesCombo, "  Unacceptable Character", "E");
                customTip.ShowToolTip($"{Environment.NewLine}You can only type a number here.{Environment.NewLine} ");
            }
        }

        private void okGoBoxedPageBtn_Click(object sender, EventArgs e)
        {
            uint tryText = 0;
            // On failure TryParse leaves 0, for example with empty text or a value past
            // 4294967295, which digits-only typing still allows.
            uint.TryParse(this.boxedPagesCombo.Text, out tryText);
            // Items holds the list's uint values and Contains compares by value and type, so the
            // parsed number must be a uint: "12" matches only if 12 is in the list.
            if (this.boxedPagesCombo.Items.Contains(tryText))
            {
                this.selBoxedPage = tryText;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                var customTip = new CustomToolTip(this.boxedPagesCombo, $"  Not A {this.boxTypeText} Page", "W");
                customTip.ShowToolTip($"{Environment.NewLine}The page you selected is not a {this.boxTypeText.ToLower()} page.{Environment.NewLine} ");
            }
        }

        private void canGoBoxedPageBtn_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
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
            this.okGoBoxedPageBtn = new System.Windows.Forms.Button();
            this.canGoBoxedPageBtn = new System.Windows.Forms.Button();
            this.boxedPagesCombo = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            // okGoBoxedPageBtn
            this.okGoBoxedPageBtn.Location = new System.Drawing.Point(168, 12);
            this.okGoBoxedPageBtn.Name = "okGoBoxedPageBtn";
            this.okGoBoxedPageBtn.Size = new System.Drawing.Size(75, 23);
            this.okGoBoxedPageBtn.TabIndex = 1;
            this.okGoBoxedPageBtn.Text = "OK";
            this.okGoBoxedPageBtn.UseVisualStyleBackColor = true;
            this.okGoBoxedPageBtn.Click += new System.EventHandler(this.okGoBoxedPageBtn_Click);

            // canGoBoxedPageBtn
            this.canGoBoxedPageBtn.Location = new System.Drawing.Point(168, 43);
            this.canGoBoxedPageBtn.Name = "canGoBoxedPageBtn";
            this.canGoBoxedPageBtn.Size = new System.Drawing.Size(75, 23);
            this.canGoBoxedPageBtn.TabIndex = 2;
            this.canGoBoxedPageBtn.Text = "Cancel";
            this.canGoBoxedPageBtn.UseVisualStyleBackColor = true;
            this.canGoBoxedPageBtn.Click += new System.EventHandler(this.canGoBoxedPageBtn_Click);

            // boxedPagesCombo
            this.boxedPagesCombo.DropDownHeight = 100;
            this.boxedPagesCombo.FormattingEnabled = true;
            this.boxedPagesCombo.IntegralHeight = false;
            this.boxedPagesCombo.Location = new System.Drawing.Point(44, 29);
            this.boxedPagesCombo.Name = "boxedPagesCombo";
            this.boxedPagesCombo.Size = new System.Drawing.Size(76, 21);
            this.boxedPagesCombo.TabIndex = 0;
            this.boxedPagesCombo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.boxedPagesCombo_KeyPress);

            // GoToBoxedPage
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 78);
            this.Controls.Add(this.boxedPagesCombo);
            this.Controls.Add(this.canGoBoxedPageBtn);
            this.Controls.Add(this.okGoBoxedPageBtn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "GoToBoxedPage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Go To Boxed Page";
            this.ResumeLayout(false);
        }
    }
}
