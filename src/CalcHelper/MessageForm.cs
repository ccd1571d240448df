/*
 * Builds a modal notice dialog. The constructor runs the designer layout, picks the icon and
 * caption from the enum value, sets the message text, and then places the OK button below
 * whichever is taller, the label or the icon. The form grows and shrinks around the label, which
 * wraps between 240 and 520 pixels wide, and around the button.
 */
namespace CalcHelper
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Modal notice with an icon, the message text and one OK button. Shown with ShowDialog(owner),
    /// where the owner may be null.
    /// </summary>
    public class MessageForm : Form
    {
        public enum msgIcon { error, information, warning };

        private PictureBox msgPictureBox;
        private Label msgLabel;
        private Button okMsgBtn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public MessageForm(msgIcon icon, string text)
        {
            // Required designer method.
            this.InitializeComponent();

            // Enter and ESC both close the notice.
            this.AcceptButton = this.okMsgBtn;
            this.CancelButton = this.okMsgBtn;

            switch (icon)
            {
                case msgIcon.error:
                    this.msgPictureBox.Image = Properties.Resources.crossCircle;
                    this.Text = "Calc Helper Error";
                    break;
                case msgIcon.warning:
                    this.msgPictureBox.Image = Properties.Resources.exclamation;
                    this.Text = "Calc Helper Warning";
                    break;
                // Information and any value outside the enum get the information icon and the
                // plain caption.
                default:
                    this.msgPictureBox.Image = Properties.Resources.information;
                    this.Text = "Calc Helper";
                    break;
            }
            this.msgLabel.Text = text;

            // The button sits under the text, which sizes the dialog.
            this.okMsgBtn.Top = Math.Max(this.msgLabel.Bottom, this.msgPictureBox.Bottom) + 12;
            // Centres the button between the form's left edge and the label's right edge plus the
            // 12-pixel right padding. For example, a 240-wide label at x 56 ends at 296, so the
            // button's Left is (296 + 12 - 75) / 2 = 116.
            this.okMsgBtn.Left = (this.msgLabel.Right + 12 - this.okMsgBtn.Width) / 2;
        }

        private void okMsgBtn_Click(object sender, EventArgs e)
        {
            // This is the result ShowDialog returns to the caller.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is only created when the designer adds components, so it
            // may still be null here.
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
            this.msgPictureBox = new System.Windows.Forms.PictureBox();
            this.msgLabel = new System.Windows.Forms.Label();
            this.okMsgBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.msgPictureBox)).BeginInit();
            this.SuspendLayout();

            // msgPictureBox
            this.msgPictureBox.Location = new System.Drawing.Point(12, 12);
            this.msgPictureBox.Name = "msgPictureBox";
            this.msgPictureBox.Size = new System.Drawing.Size(32, 32);
            this.msgPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.msgPictureBox.TabIndex = 0;
            this.msgPictureBox.TabStop = false;

            // msgLabel
            this.msgLabel.AutoSize = true;
            this.msgLabel.Location = new System.Drawing.Point(56, 12);
            this.msgLabel.MaximumSize = new System.Drawing.Size(520, 0);
            this.msgLabel.MinimumSize = new System.Drawing.Size(240, 32);
            this.msgLabel.Name = "msgLabel";
            this.msgLabel.TabIndex = 1;

            // okMsgBtn
            this.okMsgBtn.Location = new System.Drawing.Point(130, 56);
            this.okMsgBtn.Name = "okMsgBtn";
            this.okMsgBtn.Size = new System.Drawing.Size(75, 23);
            this.okMsgBtn.TabIndex = 0;
            this.okMsgBtn.Text = "OK";
            this.okMsgBtn.UseVisualStyleBackColor = true;
            this.okMsgBtn.Click += new System.EventHandler(this.okMsgBtn_Click);

            // MessageForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(320, 91);
            this.Controls.Add(this.okMsgBtn);
            this.Controls.Add(this.msgLabel);
            this.Controls.Add(this.msgPictureBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MessageForm";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 12, 12);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.msgPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
