/*
 * Shows a modal dialog that lists the selected boxes and asks the user to pick one arithmetic
 * operator for them or to abort. The caller reads DialogResult first: OK means mathOperator holds
 * the chosen operator, and Abort means the selection was dropped. Operator buttons, their click
 * handlers and numpad keys all set mathOperator and close the form. The closing handler asks for
 * confirmation only when the result is Cancel, which is what a close without a chosen result
 * produces, such as the title-bar close button.
 */
namespace CalcHelper
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class DescribeSelections : Form
    {
        /// <summary>
        /// Starts as div (0) and keeps that value on Abort, so it only means something when
        /// DialogResult is OK.
        /// </summary>
        public desSelOperator mathOperator;
        private Label descSelLbl1;
        private TextBox descSelBoxes;
        private GroupBox descSelGrpOper;
        private Button descBoxSelDivBtn;
        private Label descSelLbl2;
        private Button descBoxSelPlusBtn;
        private Button descBoxSelMinusBtn;
        private Button descBoxSelMultBtn;
        private GroupBox descSelGrpCanc;
        private Button descSelAbortBtn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="DescribeSelections"/> class.
        /// </summary>
        /// <param name="selectedBoxes">Put the selected boxes together into a string of names.</param>
        public DescribeSelections(string selectedBoxes)
        {
            // Required designer method.
            this.InitializeComponent();

            // Each button sets the dialog result returned to the caller.
            this.descSelAbortBtn.DialogResult = DialogResult.Abort;
            // Giving the operator buttons OK means a click sets the form's result before the click
            // handlers run, so FormClosing sees OK and skips the abort prompt.
            this.descBoxSelDivBtn.DialogResult = DialogResult.OK;
            this.descBoxSelMultBtn.DialogResult = DialogResult.OK;
            this.descBoxSelMinusBtn.DialogResult = DialogResult.OK;
            this.descBoxSelPlusBtn.DialogResult = DialogResult.OK;
            this.descSelBoxes.Text = selectedBoxes;
        }

        /// <summary>
        /// Values run div 0, mult 1, sub 2, add 3, the same order as the operator buttons from left
        /// to right.
        /// </summary>
        public enum desSelOperator
        {
            div = 0,
            mult,
            sub,
            add,
        }

        /// <summary>
        /// Selects division as the math operator for the box selection(s) and closes the dialog.
        /// </summary>
        /// <param name="sender">The division button.</param>
        /// <param name="e">Event arguments.</param>
        private void descBoxSelDiv_Click(object sender, EventArgs e)
        {
            this.mathOperator = desSelOperator.div;
            this.Close();
        }

        private void descBoxSelMult_Click(object sender, EventArgs e)
        {
            this.mathOperator = desSelOperator.mult;
            this.Close();
        }

        private void descBoxSelMinus_Click(object sender, EventArgs e)
        {
            this.mathOperator = desSelOperator.sub;
            this.Close();
        }

        private void descBoxSelPlus_Click(object sender, EventArgs e)
        {
            this.mathOperator = desSelOperator.add;
            this.Close();
        }

        /// <summary>
        /// The Abort button already carries DialogResult.Abort, so closing here ends the dialog
        /// without the confirmation prompt.
        /// </summary>
        private void descSelCancBtn_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK and Abort results pass straight through; only a Cancel result reaches the prompt.
        /// </summary>
        private void DescribeSelections_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Don't do anything if it's shutting down.
            if (e.CloseReason == CloseReason.WindowsShutDown)
            {
                return;
            }

            // Prompt user to make sure they want to cancel the box selection(s).
            switch (this.DialogResult)
            {
                case DialogResult.Cancel:
                    if (MessageBox.Show(this, "Are you sure?", "Abort the box selection(s)?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                    {
                        // Answering No keeps the dialog open so the user can still pick an
                        // operator.
                        e.Cancel = true;
                    }
                    else
                    {
                        // Let's be a little more explicit here.
                        this.DialogResult = DialogResult.Abort;
                    }

                    break;
                case DialogResult.Abort:
                    break;
            }
        }

        /// <summary>
        /// Goal here is to allow user to use the numberpad to do the various calculations.
        /// </summary>
        /// <param name="sender">The form.</param>
        /// <param name="e">Keydown event arguments.</param>
        private void DescribeSelections_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so these numpad keys reach the form even
            // while a child control has focus.
            switch (e.KeyCode)
            {
                case Keys.Divide:
                    // DialogResult is set before Close so the closing handler sees OK instead of
                    // Cancel and does not prompt; the same holds for Abort below.
                    this.DialogResult = DialogResult.OK;
                    this.mathOperator = desSelOperator.div;
                    this.Close();
                    break;
                case Keys.Multiply:
                    this.DialogResult = DialogResult.OK;
                    this.mathOperator = desSelOperator.mult;
                    this.Close();
                    break;
                case Keys.Subtract:
                    this.DialogResult = DialogResult.OK;
                    this.mathOperator = desSelOperator.sub;
                    this.Close();
                    break;
                case Keys.Add:
                    this.DialogResult = DialogResult.OK;
                    this.mathOperator = desSelOperator.add;
                    this.Close();
                    break;
                // The numpad decimal key aborts at once, skipping the confirmation that a Cancel
                // result would trigger.
                case Keys.Decimal:
                    this.DialogResult = DialogResult.Abort;
                    this.Close();
                    break;
            }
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.descSelLbl1 = new System.Windows.Forms.Label();
            this.descSelBoxes = new System.Windows.Forms.TextBox();
            this.descSelGrpOper = new System.Windows.Forms.GroupBox();
            this.descBoxSelPlusBtn = new System.Windows.Forms.Button();
            this.descBoxSelMinusBtn = new System.Windows.Forms.Button();
            this.descBoxSelMultBtn = new System.Windows.Forms.Button();
            this.descBoxSelDivBtn = new System.Windows.Forms.Button();
            this.descSelLbl2 = new System.Windows.Forms.Label();
            this.descSelGrpCanc = new System.Windows.Forms.GroupBox();
            this.descSelAbortBtn = new System.Windows.Forms.Button();
            this.descSelGrpOper.SuspendLayout();
            this.descSelGrpCanc.SuspendLayout();
            this.SuspendLayout();

            //
            // descSelLbl1
            //
            this.descSelLbl1.BackColor = System.Drawing.SystemColors.Info;
            this.descSelLbl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.descSelLbl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descSelLbl1.Location = new System.Drawing.Point(0, 0);
            this.descSelLbl1.Margin = new System.Windows.Forms.Padding(0);
            this.descSelLbl1.Name = "descSelLbl1";
            this.descSelLbl1.Size = new System.Drawing.Size(351, 23);
            this.descSelLbl1.TabIndex = 0;
            this.descSelLbl1.Text = "Click an Operator Button or Abort to Cancel Selection(s)";
            this.descSelLbl1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //
            // descSelBoxes
            //
            this.descSelBoxes.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom);
            this.descSelBoxes.BackColor = System.Drawing.SystemColors.Window;
            this.descSelBoxes.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descSelBoxes.Location = new System.Drawing.Point(0, 46);
            this.descSelBoxes.Margin = new System.Windows.Forms.Padding(0);
            this.descSelBoxes.Multiline = true;
            this.descSelBoxes.Name = "descSelBoxes";
            this.descSelBoxes.ReadOnly = true;
            this.descSelBoxes.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.descSelBoxes.Size = new System.Drawing.Size(351, 91);
            this.descSelBoxes.TabIndex = 1;
            this.descSelBoxes.TabStop = false;

            //
            // descSelGrpOper
            //
            this.descSelGrpOper.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.descSelGrpOper.Controls.Add(this.descBoxSelPlusBtn);
            this.descSelGrpOper.Controls.Add(this.descBoxSelMinusBtn);
            this.descSelGrpOper.Controls.Add(this.descBoxSelMultBtn);
            this.descSelGrpOper.Controls.Add(this.descBoxSelDivBtn);
            this.descSelGrpOper.Location = new System.Drawing.Point(33, 150);
            this.descSelGrpOper.Name = "descSelGrpOper";
            this.descSelGrpOper.Size = new System.Drawing.Size(154, 51);
            this.descSelGrpOper.TabIndex = 2;
            this.descSelGrpOper.TabStop = false;
            this.descSelGrpOper.Text = "Operator Button";

            //
            // descBoxSelPlusBtn
            //
            this.descBoxSelPlusBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descBoxSelPlusBtn.Location = new System.Drawing.Point(116, 19);
            this.descBoxSelPlusBtn.Name = "descBoxSelPlusBtn";
            this.descBoxSelPlusBtn.Size = new System.Drawing.Size(31, 23);
            this.descBoxSelPlusBtn.TabIndex = 3;
            this.descBoxSelPlusBtn.Text = "+";
            this.descBoxSelPlusBtn.UseVisualStyleBackColor = true;
            this.descBoxSelPlusBtn.Click += new System.EventHandler(this.descBoxSelPlus_Click);

            //
            // descBoxSelMinusBtn
            //
            this.descBoxSelMinusBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descBoxSelMinusBtn.Location = new System.Drawing.Point(79, 20);
            this.descBoxSelMinusBtn.Name = "descBoxSelMinusBtn";
            this.descBoxSelMinusBtn.Size = new System.Drawing.Size(31, 23);
            this.descBoxSelMinusBtn.TabIndex = 2;
            this.descBoxSelMinusBtn.Text = "-";
            this.descBoxSelMinusBtn.UseVisualStyleBackColor = true;
            this.descBoxSelMinusBtn.Click += new System.EventHandler(this.descBoxSelMinus_Click);

            //
            // descBoxSelMultBtn
            //
            this.descBoxSelMultBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descBoxSelMultBtn.Location = new System.Drawing.Point(42, 20);
            this.descBoxSelMultBtn.Name = "descBoxSelMultBtn";
            this.descBoxSelMultBtn.Size = new System.Drawing.Size(31, 23);
            this.descBoxSelMultBtn.TabIndex = 1;
            this.descBoxSelMultBtn.Text = "*";
            this.descBoxSelMultBtn.UseVisualStyleBackColor = true;
            this.descBoxSelMultBtn.Click += new System.EventHandler(this.descBoxSelMult_Click);

            //
            // descBoxSelDivBtn
            //
            this.descBoxSelDivBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descBoxSelDivBtn.Location = new System.Drawing.Point(7, 20);
            this.descBoxSelDivBtn.Margin = new System.Windows.Forms.Padding(0);
            this.descBoxSelDivBtn.Name = "descBoxSelDivBtn";
            this.descBoxSelDivBtn.Size = new System.Drawing.Size(31, 23);
            this.descBoxSelDivBtn.TabIndex = 0;
            this.descBoxSelDivBtn.Text = "/";
            this.descBoxSelDivBtn.UseVisualStyleBackColor = true;
            this.descBoxSelDivBtn.Click += new System.EventHandler(this.descBoxSelDiv_Click);

            //
            // descSelLbl2
            //
            this.descSelLbl2.BackColor = System.Drawing.SystemColors.Info;
            this.descSelLbl2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.descSelLbl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descSelLbl2.Location = new System.Drawing.Point(0, 23);
            this.descSelLbl2.Margin = new System.Windows.Forms.Padding(0);
            this.descSelLbl2.Name = "descSelLbl2";
            this.descSelLbl2.Size = new System.Drawing.Size(351, 23);
            this.descSelLbl2.TabIndex = 3;
            this.descSelLbl2.Text = "You may also use the keypad - use <Del> for Cancel";
            this.descSelLbl2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //
            // descSelGrpCanc
            //
            this.descSelGrpCanc.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.descSelGrpCanc.Controls.Add(this.descSelAbortBtn);
            this.descSelGrpCanc.Location = new System.Drawing.Point(210, 150);
            this.descSelGrpCanc.Name = "descSelGrpCanc";
            this.descSelGrpCanc.Size = new System.Drawing.Size(105, 51);
            this.descSelGrpCanc.TabIndex = 4;
            this.descSelGrpCanc.TabStop = false;
            this.descSelGrpCanc.Text = "Abort Selection(s)";

            //
            // descSelAbortBtn
            //
            this.descSelAbortBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descSelAbortBtn.Location = new System.Drawing.Point(15, 19);
            this.descSelAbortBtn.Name = "descSelAbortBtn";
            this.descSelAbortBtn.Size = new System.Drawing.Size(75, 23);
            this.descSelAbortBtn.TabIndex = 0;
            this.descSelAbortBtn.Text = "Abort";
            this.descSelAbortBtn.UseVisualStyleBackColor = true;
            this.descSelAbortBtn.Click += new System.EventHandler(this.descSelCancBtn_Click);

            //
            // DescribeSelections
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 212);
            this.Controls.Add(this.descSelGrpCanc);
            this.Controls.Add(this.descSelLbl2);
            this.Controls.Add(this.descSelGrpOper);
            this.Controls.Add(this.descSelBoxes);
            this.Controls.Add(this.descSelLbl1);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.Name = "DescribeSelections";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Choose A Mathematical Operation For Box Selection(s)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DescribeSelections_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DescribeSelections_KeyDown);
            this.descSelGrpOper.ResumeLayout(false);
            this.descSelGrpCanc.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
