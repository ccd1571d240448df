/*
 * Main window of the viewer, showing one or two document panes: pane one is pdf1 with pa1, pane
 * two is pdf2 with pa2. Toolbar buttons, menu items, shortcut keys and picture-box mouse events
 * for a pane all pass that pane's Pdf and PageArray by ref to shared Process* helpers. The Load
 * handler restores the saved window bounds and creates and starts ctClient. Mouse handlers refuse
 * to work while ctClient is null, and ctClient.boxSelClient decides how clicks are routed. WndProc
 * sets minMaxRestore for the next Resize to consume, and FormClosing saves the bounds, stops the
 * client and releases page bitmaps.
 */
using CTNet;
using PdfDocument;
using Selections;
using STFXmlParser;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using STFXPdfDotNET;
using System.Drawing;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static event raised through OnBoxSel; the tool belt's Form1_CalcToolBoxSel handler is
        /// removed in ToolBeltClosed, since a static event keeps every subscribed target reachable
        /// and would keep calling a disposed tool belt.
        /// </summary>
        public static event EventHandler<BoxSelArgs> BoxSel;

        private System.ComponentModel.IContainer components = null;

        public string version = "2.1";

        /// <summary>
        /// Pane-one document and its page array; both stay null until a document is shown, and most
        /// pane-one handlers do nothing or return early while they are null.
        /// </summary>
        public Pdf pdf1 = null;
        /// <summary>
        /// Pane-two counterparts of pdf1 and pa1, checked the same way by the pane-two handlers.
        /// </summary>
        public Pdf pdf2 = null;
        public PageArray pa1 = null;
        public PageArray pa2 = null;

        public bool splitScreen = false;
        /// <summary>
        /// Set by SplitterMoving and cleared by SplitterMoved, so the panes are resized only once
        /// per splitter drag that raised SplitterMoving first.
        /// </summary>
        public bool splitterMoving = false;

        /// <summary>
        /// Set in WndProc when one of the three window commands arrives, read by the next
        /// Form1_Resize to pick ProcessMinMaxRestore over ProcessResize, then cleared there.
        /// </summary>
        public bool minMaxRestore = false;

        /// <summary>
        /// Supplies the hPdf handle that ShowPage needs during Go To Page navigation, has its temp
        /// files removed on close, and has its tb reference dropped when the tool belt closes.
        /// </summary>
        public PdfDocument.DocFile docFile = null;

        public ToolBelt toolBelt = null;

        public BoxSelections boxSel = null;

        /// <summary>
        /// Created and started in Form1_Load and stopped in Form1_FormClosing; its boxSelClient
        /// value selects which mouse handler path runs.
        /// </summary>
        public CTClient ctClient = null;
        public bool isConnected = false;

        public string codeSnippetsFile = "\\\\fileserver.example\\Updates\\VisualStudioCode\\snippets.json";
        public string fcnSnippetsFile = "\\\\fileserver.example\\Updates\\VisualStudioCode\\functions.json";

        #region Constructors

        public Form1(string[] args)
        {
            InitializeComponent();

            // Have to do this to put the Panel2.Page over the panel1 image since
            // picturebox was used to draw the image and not docLabel - which
            // shows up in the Properties tab in Visual Studio but is greyed out
            // Neither docLabel nor picturebox, when placed on Form1, have a BringToFront
            // selection in Properties. But, if you can move docLabel to 
            // tableLayoutPanel1 before placing it in SplitContainer Panel1
            // you can get it to BringToFront on Panel2
            docLabel.Parent = tableLayoutPanel1;
            // Collapsing Panel2 starts the window with a single pane; the split-screen commands
            // change this later.
            splitContainer1.Panel2Collapsed = true;

            // for Box Number Magnification box selection clicks
            boxNumMagToolTip = new ToolTip();
            // The tooltip is owner-drawn, so nothing appears unless the Draw handler paints it. It
            // starts with Active false, so it shows nothing until Active is set true. Delays are
            // in milliseconds: 100 before showing, 5000 before hiding, 10 between reshows.
            boxNumMagToolTip.AutoPopDelay = 5000;
            boxNumMagToolTip.InitialDelay = 100;
            boxNumMagToolTip.OwnerDraw = true;
            boxNumMagToolTip.IsBalloon = false;
            boxNumMagToolTip.ReshowDelay = 10;
            boxNumMagToolTip.Active = false;
            boxNumMagToolTip.Draw += boxNumMagToolTip_Draw;
            boxNumMagToolTip.Popup += boxNumMagToolTip_Popup;
        }
        #endregion


        /// <summary>
        /// Each loaded pane is refitted. After a minimize, maximize or restore seen by WndProc the
        /// pane goes through ProcessMinMaxRestore, and for any other size change it goes through
        /// ProcessResize. For example, maximizing with both panes loaded runs ProcessMinMaxRestore
        /// on pdf1 and then on pdf2, and later drag-resizes use ProcessResize.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            if (pdf1 != null)
            {
                if (minMaxRestore)
                {
                    ProcessMinMaxRestore( ref pdf1, ref pa1);
                }
                else
                {
                    ProcessResize( ref pdf1, ref pa1);
                }
            }
            if (pdf2 != null)
            {
                if (minMaxRestore)
                {
                    ProcessMinMaxRestore( ref pdf2, ref pa2);
                }
                else
                {
                    ProcessResize( ref pdf2, ref pa2);
                }
            }
            // The flag is cleared only after both panes are handled, so in split mode pane two
            // sees the same mode as pane one.
            if (minMaxRestore)
            {
                minMaxRestore = false;
            }
        }

        /// <summary>
        /// Same action as the full-page toolbar button, applied to pane one.
        /// </summary>
        private void fitInWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessFullPage(ref pdf1, ref pa1);
        }

        // Member function for processing the close window request
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // clean up all the temp files created for the viewer
            if (docFile != null)
            {
                docFile.CleanupFiles();
            }

            /*
             *  Save the current size and location when closed
             */ 

            // this is the size and location it was at before it was maximized
            if (WindowState == FormWindowState.Maximized)
            {
                // While maximized, Location and Size report the maximized bounds, so RestoreBounds
                // is saved instead; Form1_Load reapplies these bounds and then maximizes again.
                Properties.Settings.Default.Location = RestoreBounds.Location;
                Properties.Settings.Default.Size = RestoreBounds.Size;
                Properties.Settings.Default.Maximized = true;
                Properties.Settings.Default.Minimized = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // In the normal state the live Location and Size are the bounds to restore next
                // time.
                Properties.Settings.Default.Location = Location;
                Properties.Settings.Default.Size = Size;
                Properties.Settings.Default.Maximized = false;
                Properties.Settings.Default.Minimized = false;
            }
            else
            {
                // Minimized is the remaining state; its Location is not the on-screen position, so
                // RestoreBounds is saved here too, together with the Minimized flag.
                Properties.Settings.Default.Location = RestoreBounds.Location;
                Properties.Settings.Default.Size = RestoreBounds.Size;
                Properties.Settings.Default.Maximized = false;
                Properties.Settings.Default.Minimized = true;
            }

            // Persists all four settings so that Form1_Load can read them on the next start.
            Properties.Settings.Default.Save();

            // The client is stopped after the settings are saved.
            if (ctClient != null)
            {
                ctClient.StopClient();
            }
            // Releases the cached page bitmaps held by each loaded pane.
            if (pdf1 != null)
            {
                pdf1.ClearBmaps();
            }
            if (pdf2 != null)
            {
                pdf2.ClearBmaps();
            }
        }

        /// <summary>
        /// This toolbar button, like the others without a "2" suffix, acts on pane one only.
        /// </summary>
        private void nextPageBtn_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav( ref pdf1, ref pa1);
        }

        private void prevPageBtn_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav( ref pdf1, ref pa1);
        }

        private void firstPageBtn_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav( ref pdf1, ref  pa1);
        }

        private void lastPageBtn_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav( ref pdf1, ref  pa1);
        }

        private void fullWidthBtn_Click(object sender, EventArgs e)
        {
            ProcessFullWidth( ref pdf1, ref  pa1);
        }

        private void fullPageBtn_Click(object sender, EventArgs e)
        {
            ProcessFullPage( ref pdf1, ref pa1);
        }

        /// <summary>
        /// Only when a document is loaded, messages with id 0x112 are inspected. If the masked
        /// wParam is one of the three codes the comment below names, minMaxRestore is set for the
        /// following Resize. For 0xF030 both panels are hidden; for the other two codes they are
        /// made visible.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if ((pdf1 != null) || (pdf2 != null))
            {
                if (m.Msg == 0x112)
                {
                    // Masking with 0xFFF0 clears the low four bits of wParam before the
                    // comparisons below.
                    int wParam = (m.WParam.ToInt32() & 0xFFF0);

                    bool show = true;

                    // minimize, maximize, restore
                    if ((wParam == 0xF020) || (wParam == 0xF030) || (wParam == 0xF120))
                    {
                        minMaxRestore = true;
                        if (wParam == 0xF030)
                        {
                            show = false;
                        }
                        if (pdf1 != null)
                        {
                            pdf1.panel.Visible = show;
                        }
                        if (pdf2 != null)
                        {
                            pdf2.panel.Visible = show;
                        }
                    }
                }
            }
            // The message is forwarded on every path, so the window still performs the command
            // after the panels are adjusted.
            base.WndProc(ref m);
        }

        private void zoomOutBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomOut( ref pdf1, ref pa1);
        }

        private void zoomInBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomIn( ref pdf1, ref pa1);
        }

        private void zoomResetBtn_Click(object sender, EventArgs e)
        {
            ProcessZoomReset( ref pdf1, ref pa1);
        }

        /// <summary>
        /// Switching happens only when the mode actually changes, so choosing the current mode
        /// again does nothing.
        /// </summary>
        private void pageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.page)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.page, ref pdf1, ref pa1);
            }
        }

        /// <summary>
        /// Same guard as the page-mode item, for the boxed-pages mode.
        /// </summary>
        private void boxedPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.boxedpages)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.boxedpages, ref pdf1, ref pa1);
            }
        }

        /// <summary>
        /// A null pdf1 ignores the event silently, and a null ctClient shows an error dialog.
        /// Otherwise only the left button starts processing, and not in boxNumMag mode, where only
        /// MouseClick acts on the left button.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            string msg = "";
            if (pdf1 == null)
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox1_MouseDown():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseDown( ref pdf1, e.Location);
                }
            }
        }

        /// <summary>
        /// Left-button drag movement is forwarded under the same conditions as MouseDown, so down,
        /// move and up stay paired outside boxNumMag mode.
        /// </summary>
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
            string msg = "";
            if (pdf1 == null)
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox1_MouseMove():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseMove( ref pdf1, e.Location);
                }
            }
        }

        /// <summary>
        /// Left-click routing goes by mode. In boxNumMag mode the click always goes to the
        /// magnification handler. Otherwise the click is skipped while pdf1.mLassoMove is true, so
        /// the end of a lasso drag is not also treated as a click. In the remaining case,
        /// chkBoxCtrl mode goes to its own handler and every other mode goes to
        /// ProcessLeftMouseClick.
        /// </summary>
        private void pictureBox1_MouseClick(object sender, MouseEventArgs e)
        {
            string msg = "";
            if ((pdf1 == null) || (pa1 == null))
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox1_MouseClick():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse clicks can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseBoxNumMagClick(ref pdf1, ref pa1, e.Location);
                }
                else if (pdf1.mLassoMove == false)
                {
                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessLeftMouseChkBoxCtrlClick(ref pdf1, ref pa1, e.Location);
                    }
                    else
                    {
                        ProcessLeftMouseClick(ref pdf1, ref pa1, e.Location);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The three lock conditions are checked in order and the first match sets the
                // message. A right click in boxNumMag mode therefore reports that mode even if
                // vscodeLock is also set.
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    msg = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Box Number Magnification' locks out right mouse clicks.\n\nRight mouse click will be ignored.";                    
                }
                else if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                {
                    msg = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Checkbox Control Tool' locks out right mouse clicks.\n\nRight mouse click will be ignored.";
                }
                else if (ctClient.vscodeLock)
                {
                    msg = string.Format("Right Mouse Clicks Are Disabled:\n\nThe Visual Studio Code file that Calc Helper launched from:\n\n{0}\n\nIs no longer the active Visual Studio Code file.",ctClient.vscFile);
                }
               // A non-empty message means one of the locks matched, so the dialog is shown and
               // the right click is dropped. An empty message falls through to
               // ProcessRightMouseClick.
               if (msg.Length > 0)
               {
                   using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                   {
                       mf.ShowDialog(this);
                       return;
                   }
               }
               ProcessRightMouseClick(ref pdf1, ref pa1, e.Location);
            }
        }

        /// <summary>
        /// The left-button release ends the down/move sequence. chkBoxCtrl mode uses its own
        /// release handler, and boxNumMag mode ignores the release, as it ignored the press.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            string msg = "";
            if ((pdf1 == null) || (pa1 == null))
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox1_MouseUp():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessLeftMouseUpChkBoxCtrl(ref pdf1, ref pa1);
                    }
                    else
                    {
                        ProcessLeftMouseUp(ref pdf1, ref pa1);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the user for a page number through GoToPage, which is given pdf.numPages. On OK it
        /// displays the chosen page and updates the page-number display through ProcessPageNum;
        /// Cancel leaves the current page unchanged. It relies on docFile being set, because the
        /// page is rendered through docFile.hPdf.
        /// </summary>
        public void NavToPageNum(ref Pdf pdf, ref PageArray pa)
        {
            // A null pdf or pa reports which argument was null and returns before any dialog
            // opens.
            if (pdf == null)
            {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "\nNavToPageNum() received a null pdf argument."))
                {
                    mf.ShowDialog(this);
                    return;
                }
            }
            else if (pa == null)
            {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "\nNavToPageNum() received a null pa argument."))
                {
                    mf.ShowDialog(this);
                    return;
                }
            }
            using (GoToPage gtfp = new GoToPage(pdf.numPages))
            {
                DialogResult dr = gtfp.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    pdf.curPage = gtfp.selPage;
                    // curPage is cast to int because ShowPage takes an int page number.
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                    ProcessPageNum(ref pdf);
                }
            }
        }

        /// <summary>
        /// Like NavToPageNum, but the dialog offers only the pages in boxedPageList, and the chosen
        /// page also updates the boxed-page cursor.
        /// </summary>
        public void NavToBoxedPageNum(ref Pdf pdf, ref PageArray pa)
        {
            if (pdf == null)
            {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "\nNavToBoxedPageNum() received a null pdf argument."))
                {
                    mf.ShowDialog(this);
                    return;
                }
            }
            else if (pa == null)
            {
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, "\nNavToBoxedPageNum() received a null pa argument."))
                {
                    mf.ShowDialog(this);
                    return;
                }
            }
            using (GoToBoxedPage gtbp = new GoToBoxedPage(pdf.pageNav, ref pdf.boxedPageList))
            {
                // TopMost keeps this picker in front of other top-most windows while it is open.
                gtbp.TopMost = true;
                DialogResult dr = gtbp.ShowDialog(this);
                if (dr == DialogResult.OK)
                {
                    pdf.curPage = gtbp.selBoxedPage;
                    // The index is recomputed from the list, so the next and previous steps in
                    // boxed mode continue from the chosen page. For example, with the list 3, 7,
                    // 12 and a chosen page of 7, boxedPageIndex becomes 1.
                    pdf.boxedPageIndex = pdf.boxedPageList.IndexOf(pdf.curPage);
                    pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);
                    ProcessPageNum(ref pdf);
                }
            }
        }

        /// <summary>
        /// The dialog is chosen by pane one's navigation mode: page mode uses the plain page
        /// picker, and any other mode uses the boxed-page picker.
        /// </summary>
        private void goToPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav == Pdf.pageNavMode.page)
            {
                NavToPageNum(ref pdf1, ref pa1);
            }
            else
            {
                NavToBoxedPageNum(ref pdf1, ref pa1);
            }
        }

        /// <summary>
        /// Ctrl combinations act on pane one and Alt combinations on pane two. Each action runs
        /// only if that pane's matching toolbar button is enabled, so a shortcut can do no more
        /// than the toolbar currently allows. Every listed combination returns true even when its
        /// button is disabled, which consumes the key; for example, Ctrl+PageDown on the last page
        /// does nothing and is not passed on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            switch (keys)
            {
                // left pdf zoom in
                case Keys.Add | Keys.Control:
                // Both the keypad plus and the main-row plus key zoom in; zoom out below likewise
                // accepts both minus keys.
                case Keys.Oemplus | Keys.Control:
                    if (zoomInBtn.Enabled == true)
                    {
                        ProcessZoomIn( ref pdf1, ref pa1);
                    }
                    break;
                // right pdf zoom in
                case Keys.Add | Keys.Alt:
                case Keys.Oemplus | Keys.Alt:
                    if (zoomInBtn2.Enabled == true)
                    {
                        ProcessZoomIn( ref pdf2, ref pa2);
                    }
                    break;
                // left pdf zoom out
                case Keys.Subtract | Keys.Control:
                case Keys.OemMinus | Keys.Control:
                    if (zoomOutBtn.Enabled == true)
                    {
                        ProcessZoomOut( ref pdf1, ref pa1);
                    }
                    break;
                // right pdf zoom out
                case Keys.Subtract | Keys.Alt:
                case Keys.OemMinus | Keys.Alt:
                    if (zoomOutBtn2.Enabled == true)
                    {
                        ProcessZoomOut( ref pdf2, ref pa2);
                    }
                    break;
                // left pdf zoom reset
                case Keys.NumPad0 | Keys.Control:
                    // Zoom reset is bound only to the keypad 0 key, not to the main-row 0 key.
                    if (zoomResetBtn.Enabled == true)
                    {
                        ProcessZoomReset( ref pdf1, ref pa1);
                    }
                    break;
                // right pdf zoom reset
                case Keys.NumPad0 | Keys.Alt:
                    if (zoomResetBtn2.Enabled == true)
                    {
                        ProcessZoomReset( ref pdf2, ref pa2);
                    }
                    break;
                // left Pdf nav to first page
                case Keys.Home | Keys.Control:
                    if (firstPageBtn.Enabled == true)
                    {
                        ProcessFirstPageNav( ref pdf1, ref pa1);
                    }
                    break;
                // right Pdf nav to first page
                case Keys.Home | Keys.Alt:
                    if (firstPageBtn2.Enabled == true)
                    {
                        ProcessFirstPageNav( ref pdf2, ref pa2);
                    }
                    break;
                // left Pdf nav to next page
                case Keys.PageDown | Keys.Control:
                    if (nextPageBtn.Enabled == true)
                    {
                        ProcessNextPageNav( ref pdf1, ref pa1);
                    }
                    break;
                // right Pdf nav to next page
                case Keys.PageDown | Keys.Alt:
                    if (nextPageBtn2.Enabled == true)
                    {
                        ProcessNextPageNav( ref pdf2, ref pa2);
                    }
                    break;
                // left Pdf nav to prev page
                case Keys.PageUp | Keys.Control:
                    if (prevPageBtn.Enabled == true)
                    {
                        ProcessPrevPageNav( ref pdf1, ref pa1);
                    }
                    break;
                // right Pdf nav to prev page
                case Keys.PageUp | Keys.Alt:
                    if (prevPageBtn2.Enabled == true)
                    {
                        ProcessPrevPageNav( ref pdf2, ref pa2);
                    }
                    break;

                // Pass any other keys to the normal handler
                default:
                    // Unlisted keys go to the base handler, which returns whether some other part
                    // of the form handled them.
                    return base.ProcessCmdKey(ref msg, keys);
            }
            return true;
        }

        private void firstPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav( ref pdf1, ref pa1);
        }

        private void previousPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav( ref pdf1, ref pa1);
        }

        private void nextPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav( ref pdf1, ref pa1);
        }

        private void lastPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav( ref pdf1, ref pa1);
        }

        private void zoomInToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomIn( ref pdf1, ref pa1);
        }

        private void zoomOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomOut( ref pdf1, ref pa1);
        }

        private void zoomResetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessZoomReset( ref pdf1, ref pa1);
        }

        private void fullWidthToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessFullWidth( ref pdf1, ref pa1);
        }

        /// <summary>
        /// The split-mode toolbar buttons and the matching View menu items share the same three
        /// Process*ScrnCLick methods.
        /// </summary>
        private void singleScrnBtn_Click(object sender, EventArgs e)
        {
            ProcessSingleScrnCLick();
        }

        private void splitHorizBtn_Click(object sender, EventArgs e)
        {
            ProcessSplitHorScrnCLick();
        }

        private void splitVertBtn_Click(object sender, EventArgs e)
        {
            ProcessSplitVerScrnCLick();
        }

        /// <summary>
        /// Only marks that a user drag is in progress; the panes are resized once the move
        /// completes.
        /// </summary>
        private void splitContainer1_SplitterMoving(object sender, SplitterCancelEventArgs e)
        {
            splitterMoving = true;
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // The resize runs only when SplitterMoving fired first, and the flag is reset so the
            // next SplitterMoved without a drag does not resize.
            if (splitterMoving == true)
            {
                if (pdf1 != null)
                {
                    ProcessResize( ref pdf1, ref pa1);
                }
                if (pdf2 != null)
                {
                    ProcessResize( ref pdf2, ref pa2);
                }
                splitterMoving = false;
            }
        }


        /// <summary>
        /// The handlers with a "2" suffix mirror the pane-one ones but pass pdf2 and pa2.
        /// </summary>
        private void firstPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav( ref pdf2, ref pa2);
        }

        private void previousPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav( ref pdf2, ref pa2);
        }

        private void nextPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav( ref pdf2, ref pa2);
        }

        private void lastPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav( ref pdf2, ref pa2);
        }

        /// <summary>
        /// Picks the page dialog by pane two's navigation mode, as the pane-one handler does for
        /// pdf1.
        /// </summary>
        private void goToPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav == Pdf.pageNavMode.page)
            {
                NavToPageNum( ref pdf2, ref pa2);
            }
            else
            {
                NavToBoxedPageNum( ref pdf2, ref pa2);
            }
        }

        private void zoomInToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomIn( ref pdf2, ref pa2);
        }

        private void zoomOutToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomOut( ref pdf2, ref pa2);
        }

        private void zoomResetToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessZoomReset( ref pdf2, ref pa2);
        }

        private void fullWidthToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFullWidth( ref pdf2, ref pa2);
        }

        private void fullPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ProcessFullPage(ref pdf2, ref pa2);
        }

        private void firstPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessFirstPageNav( ref pdf2, ref pa2);
        }

        private void prevPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessPrevPageNav( ref pdf2, ref pa2);
        }

        private void nextPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessNextPageNav( ref pdf2, ref pa2);
        }

        private void lastPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessLastPageNav( ref pdf2, ref pa2);
        }

        /// <summary>
        /// Switches pane two's navigation mode only when it differs from the current one.
        /// </summary>
        private void pageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.page)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.page, ref pdf2, ref pa2);
            }
        }

        private void boxedPageToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.boxedpages)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.boxedpages, ref pdf2, ref pa2);
            }
        }

        private void zoomInBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomIn( ref pdf2, ref pa2);
        }

        private void zoomOutBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomOut( ref pdf2, ref pa2);
        }

        private void zoomResetBtn2_Click(object sender, EventArgs e)
        {
            ProcessZoomReset( ref pdf2, ref pa2);
        }

        private void fullWidthBtn2_Click(object sender, EventArgs e)
        {
            ProcessFullWidth( ref pdf2,  ref pa2);
        }

        private void fullPageBtn2_Click(object sender, EventArgs e)
        {
            ProcessFullPage( ref pdf2 , ref pa2);
        }

        /// <summary>
        /// Menu counterpart of the single-screen button.
        /// </summary>
        private void singleScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSingleScrnCLick();
        }

        private void splitScreenHorizontallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSplitHorScrnCLick();
        }

        private void splitScreenVerticallyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessSplitVerScrnCLick();
        }

        /// <summary>
        /// The pane-two mouse handlers follow the same null, ctClient and mode rules as the
        /// pictureBox1 handlers, but for pdf2 and pa2.
        /// </summary>
        private void pictureBox2_MouseDown(object sender, MouseEventArgs e)
        {
            string msg = "";
            if (pdf2 == null)
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox2_MouseDown():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseDown(ref pdf2, e.Location);
                }
            }
        }

        private void pictureBox2_MouseMove(object sender, MouseEventArgs e)
        {
            string msg = "";
            if (pdf2 == null)
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox2_MouseMove():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseMove(ref pdf2, e.Location);
                }
            }
        }

        /// <summary>
        /// Same click routing as pictureBox1_MouseClick. It uses pdf2.mLassoMove to skip the click
        /// that ends a lasso drag in pane two.
        /// </summary>
        private void pictureBox2_MouseClick(object sender, MouseEventArgs e)
        {
            string msg = "";
            if ((pdf2 == null) || (pa2 == null))
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox2_MouseClick():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse clicks can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    ProcessLeftMouseBoxNumMagClick(ref pdf2, ref pa2, e.Location);
                }
                else if (pdf2.mLassoMove == false)
                {
                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessLeftMouseChkBoxCtrlClick(ref pdf2, ref pa2, e.Location);
                    }
                    else
                    {
                        ProcessLeftMouseClick(ref pdf2, ref pa2, e.Location);
                    }
                }
            }
            else if (e.Button == MouseButtons.Right)
            {
                // The right-click locks are checked in the same order as in pane one; the first
                // match blocks the click.
                if (ctClient.boxSelClient == boxSelDest.boxNumMag)
                {
                    msg = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Box Number Magnification' locks out right mouse clicks.\n\nRight mouse click will be ignored.";
                }
                else if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                {
                    msg = "Right Mouse Clicks Are Disabled:\n\nThe box selection mode 'Checkbox Control Tool' locks out right mouse clicks.\n\nRight mouse click will be ignored.";
                }
                else if (ctClient.vscodeLock)
                {
                    msg = string.Format("Right Mouse Clicks Are Disabled:\n\nThe Visual Studio Code file that Calc Helper launched from:\n\n{0}\n\nIs no longer the active Visual Studio Code file.", ctClient.vscFile);
                }
                if (msg.Length > 0)
                {
                    using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mf.ShowDialog(this);
                        return;
                    }
                }
                ProcessRightMouseClick(ref pdf2, ref pa2, e.Location);
            }
        }

        /// <summary>
        /// Release handling for pane two, with the separate chkBoxCtrl path and boxNumMag ignored,
        /// as in pane one.
        /// </summary>
        private void pictureBox2_MouseUp(object sender, MouseEventArgs e)
        {
            string msg = "";
            if ((pdf2 == null) || (pa2 == null))
            { }
            else if (ctClient == null)
            {
                msg = "pictureBox2_MouseUp():\n\nctClient is null so Calc Helper cannot communicate with the Calc Tool Server.\n\nMouse events can not be processed.";
                using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mf.ShowDialog(this);
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                if (ctClient.boxSelClient != boxSelDest.boxNumMag)
                {
                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessLeftMouseUpChkBoxCtrl(ref pdf2, ref pa2);
                    }
                    else
                    {
                        ProcessLeftMouseUp(ref pdf2, ref pa2);
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the tool belt window closes. The three event handlers are removed first, while
        /// toolBelt is still referenced; then it is disposed and nulled, and docFile drops its tb
        /// reference. If boxes are still waiting on a tool-belt operation, that selection type is
        /// reset across both panes and the panels are repainted.
        /// </summary>
        private void ToolBeltClosed(object sender, FormClosedEventArgs e)
        {
            BoxSel -= toolBelt.Form1_CalcToolBoxSel;
            BoxSelections.BoxUnSelEvent -= toolBelt.BoxSelections_UnSel;
            ToolBelt.ToolBeltEvent -= toolBelt_ToolBeltEvent;
            toolBelt.Dispose();
            toolBelt = null;
            if (docFile != null)
            {
                docFile.tb = null;
            }
            // Only pending tool-belt waits trigger a reset; with none, the selections are left as
            // they are.
            if (boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                // Pa1OrPdf1AreNull returning false lets the reset run; its two string arguments
                // name this caller and the consequence to report.
                if (Pa1OrPdf1AreNull("ToolBeltClosed", "Selection resets will not be possible.") == false)
                {
                    boxSel.ResetSelections(boxSelTypes.leftToolBeltOpWaits, ref pa1, ref pdf1, ref pa2, ref pdf2);
                    // The panels are repainted so the reset selections disappear from view.
                    RefreshPanels();
                }
            }
        }

        /// <summary>
        /// Restores the window bounds saved by Form1_FormClosing and reapplies the saved maximized
        /// or minimized state. It then creates the server client and starts it.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.Maximized)
            {
                Location = Properties.Settings.Default.Location;
                WindowState = FormWindowState.Maximized;
                Size = Properties.Settings.Default.Size;
            }
            else if (Properties.Settings.Default.Minimized)
            {
                Location = Properties.Settings.Default.Location;
                WindowState = FormWindowState.Minimized;
                Size = Properties.Settings.Default.Size;
            }
            else
            {
                Location = Properties.Settings.Default.Location;
                Size = Properties.Settings.Default.Size;
            }
            ctClient = new CTClient(vscFileInfo);
            // The handler is attached before StartClient, so any event the client raises once
            // started reaches the form.
            ctClient.CtClientEvent += ctClient_CtClientEvent;            
            ctClient.StartClient();
        }

        /// <summary>
        /// Raises the static BoxSel event with this form as sender. The null check skips the call
        /// when nothing is subscribed, which would otherwise throw NullReferenceException.
        /// </summary>
        protected virtual void OnBoxSel(BoxSelArgs e)
        {
            if (Form1.BoxSel != null)
            {
                Form1.BoxSel(this, e);
            }
        }
    }
}
