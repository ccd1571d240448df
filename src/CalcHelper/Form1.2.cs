/*
 * Handles the notices that the CTNet client raises and the clicks on this window's menus, buttons
 * and picture boxes. Client notices are first moved onto the window's thread, then sorted by event
 * type: box-selection hand-offs between modes, box-set messages, connection and shutdown, and save
 * and lock notices. Most of that work is passed to Process* helpers defined elsewhere in the form.
 * Much of the code reads the client's current box-selection destination, ctClient.boxSelClient, to
 * decide which mode to leave and which to enter. The fields pdf1/pa1 and pdf2/pa2 belong to the
 * two viewer panes, and toolBelt is created on first use.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Ionic.Zip;
using Selections;
using CTNet;
using Newtonsoft.Json;
using STFXmlParser;
using PdfDocument;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Dispatches one client notice by its eventType; eventMsg carries any text or payload.
        /// Several branches first bring the window forward (activate it, and restore it if
        /// minimized) so that any message box or mode change is seen.
        /// </summary>
        private void ctClient_CtClientEvent(object sender, CtClientArgs e)
        {
            // A null argument has nothing to dispatch and is dropped before the thread check.
            if (e == null) return;

            // The notices arrive on CTClient's receive thread; they are handled on the window's
            // own thread, one at a time and in order, as CTClient waits for each.
            if (InvokeRequired)
            {
                // Invoke re-enters this same method on the window's thread with the same arguments
                // and returns only after that call ends. The return then stops the body from also
                // running on the receive thread.
                Invoke(new EventHandler<CtClientArgs>(ctClient_CtClientEvent), sender, e);
                return;
            }

            switch (e.eventType)
            {
                // Checkbox Control is asking to own box selection. If the DF retriever holds it
                // now, that mode is processed out first, then checkbox control mode is entered.
                case ctEvent.cbcBoxSelReq:

                    if (ctClient.boxSelClient == boxSelDest.dfRetriever)
                    {
                        ProcessDFRetMode(false, true, false);
                    }

                    ProcessChkBoxCtrlMode(true, false, true);
                    break;

                case ctEvent.cbcBoxSetsReq:

                    // Box sets cannot be answered without a loaded document, so the user is told
                    // and nothing is sent.
                    if (docFile == null)
                    {
                        if (Form.ActiveForm != this)
                        {
                            Activate();
                        }
                        if (WindowState == FormWindowState.Minimized)
                        {
                            WindowState = FormWindowState.Normal;
                        }
                        MessageBox.Show(this, "ctClient_CtClientEvent() has detected a null\ndocFile while processing a Checkbox Control request for box sets.\n\nProcessing  will be aborted.", "ctEvent.cbcBoxSetsReq Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // The refresh runs before the selection request is processed, so the
                        // request works from the refreshed state.
                        ProcessRefreshBtnClick();

                        ProcessCBCSelReq();
                    }
                    break;


                // Box-set commands need the selection store and the first pane's objects. The
                // checks run in the order boxSel, pa1, pdf1, and only the first null one is
                // reported.
                case ctEvent.cbcBoxSets:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }

                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    if (boxSel == null)
                    {
                        MessageBox.Show(this, "ctClient_CtClientEvent() has detected a null\nboxSel while processing checkbox sets from Checkbox Control.\n\nProcessing  will be aborted.", "ctEvent.cbcBoxSets Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pa1 == null)
                    {
                        MessageBox.Show(this, "ctClient_CtClientEvent() has detected a null\npa1 while processing checkbox sets from Checkbox Control.\n\nProcessing  will be aborted.", "ctEvent.cbcBoxSets Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else if (pdf1 == null)
                    {
                        MessageBox.Show(this, "ctClient_CtClientEvent() has detected a null\npdf1 while processing checkbox sets from Checkbox Control.\n\nProcessing  will be aborted.", "ctEvent.cbcBoxSets Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        // eventMsg must have the form "type|payload", split at the first '|'. For
                        // example "delBoxSet|3" gives the type "delBoxSet" and the payload "3".
                        string cbcBoxSelTypeStr = e.eventMsg.Substring(0, e.eventMsg.IndexOf('|'));
                        string msg = e.eventMsg.Substring(e.eventMsg.IndexOf('|') + 1);
                        int index;

                        // Enum.Parse matches the text exactly and throws if it is not a
                        // cbcBoxSelTypes name.
                        cbcBoxSelTypes cbcBoxSelType = (cbcBoxSelTypes)Enum.Parse(typeof(cbcBoxSelTypes), cbcBoxSelTypeStr);
                        // If the payload is not an integer, TryParse leaves index at 0. The
                        // setCBCState branch does not use index, because it reads the payload as
                        // text.
                        int.TryParse(msg, out index);

                        switch (cbcBoxSelType)
                        {
                            case cbcBoxSelTypes.newCBCSelIndex: // new index selection
                                ProcessSelectedIndex(index, "CBC");
                                break;

                            // Both kinds of deletion make the same call. Here only the index
                            // passed in sets them apart.
                            case cbcBoxSelTypes.delAllBoxSets: // deleteAllBoxSets
                                ProcessSetDeletion(index);
                                break;

                            case cbcBoxSelTypes.delBoxSet: // deleteBoxSet
                                ProcessSetDeletion(index);
                                break;

                            case cbcBoxSelTypes.setCBCState: // SetCBCState
                                // The whole payload after the '|' is passed on as text, not as a
                                // number.
                                SetCBCStateList(msg, false);
                                break;
                        }
                    }
                    break;

                // Unselect notices are accepted and need no action here.
                case ctEvent.cbcBoxUnSel:
                    break;

                case ctEvent.cbcBoxSetsFileNack:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }

                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // The client's own message text is shown as the error.
                    MessageBox.Show(this, e.eventMsg, "ctEvent.cbcBoxSetsFileNack Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;

                // This mirrors the cbcBoxSelReq branch with the roles swapped. If Checkbox Control
                // holds box selection, that mode is processed out before the DF retriever mode is
                // entered.
                case ctEvent.dfrBoxSelReq:

                    if (ctClient.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        ProcessChkBoxCtrlMode(false, true, false);
                    }
                    ProcessDFRetMode(true, false, true);
                    break;

                // Box selection was turned off by the client. Only the two client-driven modes are
                // closed here; document, magnifier and off need no action.
                case ctEvent.boxSelOff:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }

                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    switch (ctClient.boxSelClient)
                    {
                        case boxSelDest.chkBoxCtrl:
                            ProcessChkBoxCtrlMode(false, false, true);
                            break;

                        case boxSelDest.dfRetriever:
                            ProcessDFRetMode(false, false, true);
                            break;
                    }
                    break;

                case ctEvent.connected:

                    // The connected state is shown through the status icon and its tooltip.
                    isConnected = true;
                    vsCodeIconLbl.Image = Properties.Resources.VscodeGreen;
                    vsCodeIconLbl.ToolTipText = "Connected To Vscode File";

                    // A new BoxSelections object replaces any earlier one before the connected
                    // file pair is opened.
                    boxSel = new BoxSelections();

                    OpenFile(ctClient.zipFile, ctClient.vscFile);

                    // The startup menu text always names the opposite of the saved setting. When
                    // the setting is on, PerformClick runs docBoxSelToolStripMenuItem_Click just
                    // as a user click would.
                    if (Properties.Settings.Default.DocBoxSelMode)
                    {
                        docBoxSelModeAtStartupToolStripMenuItem.Text = "Disable 'Document Box Selection Mode' At Startup";
                        docBoxSelToolStripMenuItem.PerformClick();
                    }
                    else
                    {
                        docBoxSelModeAtStartupToolStripMenuItem.Text = "Enable 'Document Box Selection Mode' At Startup";
                    }
                    break;


                // A failed connection and a shutdown notice both end the application.
                case ctEvent.connectFail:
                    Application.Exit();
                    break;


                case ctEvent.shutdown:

                    Application.Exit();
                    break;

                case ctEvent.saveDoc:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // After a save, the refresh button is offered unless Checkbox Control holds
                    // box selection.
                    if (ctClient.boxSelClient != boxSelDest.chkBoxCtrl)
                    {
                        refreshBtn.Enabled = true;
                        refreshBtn.Image = CalcHelper.Properties.Resources.RefreshOn;
                    }
                    break;

                case ctEvent.saveUnlockDoc:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // This handles the save like saveDoc, but first removes the document lock.
                    ProcessDocLock(false);

                    if (ctClient.boxSelClient != boxSelDest.chkBoxCtrl)
                    {
                        refreshBtn.Enabled = true;
                        refreshBtn.Image = CalcHelper.Properties.Resources.RefreshOn;
                    }
                    break;

                case ctEvent.docLock:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }
                    // The warning box is modal, so the lock is applied only after the user closes
                    // it.
                    MessageBox.Show(this, e.eventMsg, "Calc Helper Document Lock:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    ProcessDocLock(true);

                    break;

                case ctEvent.docUnLock:

                    if (Form.ActiveForm != this)
                    {
                        Activate();
                    }
                    if (WindowState == FormWindowState.Minimized)
                    {
                        WindowState = FormWindowState.Normal;
                    }

                    // The unlock reuses the same helper with false, as the saveUnlockDoc branch
                    // does.
                    ProcessDocLock(false);
                    break;
            }
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// The first pane's navigation menu uses pdf1/pa1, and the "2" items below use pdf2/pa2.
        /// Choosing the mode already active does nothing. The objects are passed by ref, so the
        /// helper may replace the fields themselves.
        /// </summary>
        private void chkboxPageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.checkbox)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.checkbox, ref pdf1, ref pa1);
            }
        }

        private void code39ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.code39)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.code39, ref pdf1, ref pa1);
            }
        }

        private void int2of5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.int2of5)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.int2of5, ref pdf1, ref pa1);
            }
        }

        private void pdf417ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.pdf417)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.pdf417, ref pdf1, ref pa1);
            }
        }

        private void qrCodesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (pdf1.pageNav != Pdf.pageNavMode.qrcode)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.qrcode, ref pdf1, ref pa1);
            }
        }
        private void chkboxToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.checkbox)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.checkbox, ref pdf2, ref pa2);
            }
        }

        private void code39ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.code39)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.code39, ref pdf2, ref pa2);
            }
        }

        private void int2of5ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.int2of5)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.int2of5, ref pdf2, ref pa2);
            }
        }

        private void pdf417ToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.pdf417)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.pdf417, ref pdf2, ref pa2);
            }
        }

        private void qrCodesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (pdf2.pageNav != Pdf.pageNavMode.qrcode)
            {
                ProcessPageNavToolStripClick(Pdf.pageNavMode.qrcode, ref pdf2, ref pa2);
            }
        }

        /// <summary>
        /// The toolbelt is created on first use, opened at the requested tab. After that, the tab
        /// is switched only if a different one is showing.
        /// </summary>
        private void boxSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.boxSel);
            }
            else if (toolBelt.tabPage != ToolBelt.tbTabPage.boxSel)
            {
                toolBelt.SelectTabPage(ToolBelt.tbTabPage.boxSel);
            }
        }

        private void codeNavToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.codeNav);
            }
            else if (toolBelt.tabPage != ToolBelt.tbTabPage.codeNav)
            {
                toolBelt.SelectTabPage(ToolBelt.tbTabPage.codeNav);
            }
        }

        private void fcnPickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.fcnPick);
            }
            else if (toolBelt.tabPage != ToolBelt.tbTabPage.fcnPick)
            {
                toolBelt.SelectTabPage(ToolBelt.tbTabPage.fcnPick);
            }
        }

        private void snipPickToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.snipPick);
            }
            else if (toolBelt.tabPage != ToolBelt.tbTabPage.snipPick)
            {
                toolBelt.SelectTabPage(ToolBelt.tbTabPage.snipPick);
            }
        }

        /// <summary>
        /// The button and the cbcBoxSetsReq branch share one refresh path.
        /// </summary>
        private void refreshBtn_Click(object sender, EventArgs e)
        {
            ProcessRefreshBtnClick();
        }
         
        /// <summary>
        /// This acts as a toggle for document box selection. Checkbox control or DF retriever mode
        /// is processed out first, and magnifier or off moves straight to document. Any other
        /// value, including document itself, falls to default and turns selection off; so clicking
        /// while in document mode gives off.
        /// </summary>
        private void docBoxSelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctClient == null)
            {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, "null ctClient:\n\ndocBoxSelToolStripMenuItem_Click() has detected a null ctClient.\n\nThe 'Document' Box Selection button click cannot be acted upon."))
                {
                    msgForm.ShowDialog(this);
                }
            }
            else
            {
                switch(ctClient.boxSelClient)
                {
                    case boxSelDest.chkBoxCtrl:
                        ProcessChkBoxCtrlMode(false, true, false);
                        ProcessBoxSelMode(boxSelDest.document);
                        break;

                    case boxSelDest.dfRetriever:
                        ProcessDFRetMode(false, true, false);
                        ProcessBoxSelMode(boxSelDest.document);
                        break;

                    case boxSelDest.boxNumMag:
                    case boxSelDest.off:
                        ProcessBoxSelMode(boxSelDest.document);
                        break;

                    default:
                        ProcessBoxSelMode(boxSelDest.off);
                        break;
                }
            }
        }

        /// <summary>
        /// Unlike the hand-off calls elsewhere, which pass (false, true, false), this direct menu
        /// choice passes true as its third flag.
        /// </summary>
        private void chkBoxCtrlToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessChkBoxCtrlMode(false,true,true);
        }

        private void dfRetToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessDFRetMode(false, true, true);
        }

        /// <summary>
        /// This is the same toggle pattern for the box-number magnifier. Clicking while the
        /// magnifier is already active falls to default and turns selection off.
        /// </summary>
        private void boxNumMagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ctClient == null)
            {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, "null ctClient:\n\nboxNumMagToolStripMenuItem_Click() has detected a null ctClient.\n\nThe 'Box Number Magnification' Box Selection button click cannot be acted upon."))
                {
                    msgForm.ShowDialog(this);
                }
            }
            else
            {
                switch (ctClient.boxSelClient)
                {
                    case boxSelDest.document:
                        ProcessBoxSelMode(boxSelDest.boxNumMag);
                        break;

                    case boxSelDest.chkBoxCtrl:
                        ProcessChkBoxCtrlMode(false, true, false);
                        ProcessBoxSelMode(boxSelDest.boxNumMag);
                        break;

                    case boxSelDest.dfRetriever:
                        ProcessDFRetMode(false, true, false);
                        ProcessBoxSelMode(boxSelDest.boxNumMag);
                        break;

                    case boxSelDest.off:
                        ProcessBoxSelMode(boxSelDest.boxNumMag);
                        break;

                    default:
                        ProcessBoxSelMode(boxSelDest.off);
                        break;
                }
            }
        }

        /// <summary>
        /// This flips the saved startup preference. The helper receives the new value, the inverse
        /// of the current one.
        /// </summary>
        private void docBoxSelModeAtStartupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Properties.Settings.Default.DocBoxSelMode)
            {
                ProcessDocBoxSelStartupMode(false);
            }
            else
            {
                ProcessDocBoxSelStartupMode(true);
            }
        }

        private void pictureBox1_MouseEnter(object sender, EventArgs e)
        {
            // The form takes focus whenever the pointer enters the picture. The magnifier tooltip
            // is switched on and attached to this picture box only in boxNumMag mode.
            this.Focus();
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag )
            {
                boxNumMagToolTip.Active = true;
                boxNumMagToolTip.SetToolTip(pictureBox1, "");
            }
        }

        private void pictureBox2_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag)
            {
                boxNumMagToolTip.Active = true;
                boxNumMagToolTip.SetToolTip(pictureBox2, "");
            }
        }

        private void pictureBox1_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is switched off on leaving, but only in magnifier mode; in other modes
            // it is left as it was.
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag)
            {
                boxNumMagToolTip.Active = false;
            }
        }

        private void pictureBox2_MouseLeave(object sender, EventArgs e)
        {
            if (ctClient != null && ctClient.boxSelClient == boxSelDest.boxNumMag)
            {
                boxNumMagToolTip.Active = false;
            }
        }

        /// <summary>
        /// The orphan-boxes button opens the toolbelt at the code navigation tab, the same as that
        /// menu item.
        /// </summary>
        private void orphanBoxesBtn_Click(object sender, EventArgs e)
        {
            if (toolBelt == null)
            {
                ToolBeltStartUp(ToolBelt.tbTabPage.codeNav);
            }
            else if (toolBelt.tabPage != ToolBelt.tbTabPage.codeNav)
            {
                toolBelt.SelectTabPage(ToolBelt.tbTabPage.codeNav);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-created components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
