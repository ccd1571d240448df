namespace CalcHelper
{
    using System.Drawing;
    using System.Windows.Forms;

    internal class CustomToolTip : ToolTip
    {
        private Control textBox;

        public CustomToolTip(Control ctrl, string title, string icon)
        {
            this.textBox = ctrl;

            // Settings for the specific drawing and look.
            this.OwnerDraw = false;
            this.IsBalloon = false;

            // Title shown above the message.
            this.ToolTipTitle = title;

            // Set a tooltip icon - E for error, W for warning, anything else for info.
            switch (icon)
            {
                case "E":
                   this.ToolTipIcon = ToolTipIcon.Error;
                    break;
                case "W":
                    this.ToolTipIcon = ToolTipIcon.Warning;
                    break;
                default:
                    this.ToolTipIcon = ToolTipIcon.Info;
                    break;
            }
        }

        public void ShowToolTip(string msg)
        {
            this.UseAnimation = true;
            Graphics g = this.textBox.CreateGraphics();
            // Width in pixels of the control's current text, so the tip opens just after the typed
            // characters; with no text it is 0 and the tip opens at the left edge.
            int txtWidth = (int)g.MeasureString(this.textBox.Text, this.textBox.Font).Width;
            g.Dispose();

            // Just let it get set.
            this.Show(string.Empty, this.textBox, 0);
            // Placed below the control at that x offset, for 4000 ms.
            this.Show(msg, this.textBox, txtWidth, this.textBox.Height, 4000);
        }
    }
}
