/*
 * Handles box selection on the document's PDF page panels: the first panel (pdf1/pa1) and, in
 * split-screen mode, the second (pdf2/pa2). Mouse clicks are mapped to a field box on the current
 * page. The selection is passed to the shared boxSel object. RefreshPanels then redraws any panel
 * whose refreshPage flag is set. Results also go to ctClient: box selections, code navigation
 * searches and check-box set lists. BoxCompare orders box names by their numeric parts. Tool belt
 * events, the refresh button and the startup setting use the same boxSel, docFile and ctClient
 * state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Ionic.Zip;
using PdfDocument;
using STFXmlParser;
using CTNet;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Static, so every Form1 instance shares one value; it starts at a fixed local path.
        /// </summary>
        public static string pdfCurDir = @"C:\temp\Work\";
        public static VSCFileInfo vscFileInfo = null;

        /// <summary>
        /// Orders box names such as "box12" (new format) or "box4_10" (old format) by their numbers
        /// rather than as text. With text order "box10" would sort before "box9".
        /// </summary>
        public class BoxCompare : IComparer<string>
        {
            /// <summary>
            /// Chooses the parsing rule once per comparer: true means a single number follows the
            /// 3-character prefix; false means two numbers separated by '_'.
            /// </summary>
            bool _newBoxFormat;

            public BoxCompare(bool newBoxFormat)
            {
                _newBoxFormat = newBoxFormat;
            }

            public int Compare(string p1, string p2)
            {
                int f1 = 0;
                int f2 = 0;
                int ret = 0;

                if (_newBoxFormat)
                {
                    // Everything after the first 3 characters is parsed, so "box12" gives 12. If
                    // parsing fails, TryParse sets the value to 0, and such names sort together as
                    // equal. A name shorter than 3 characters makes Substring throw.
                    Int32.TryParse((p1.Substring(3)), out f1);
                    Int32.TryParse((p2.Substring(3)), out f2);

                    if (f1 == f2)
                        ret = 0;
                    else
                        if (f1 < f2)
                            ret = -1;
                        else
                            ret = 1;
                }
                else
                {
                    int f1a = 0;
                    int f2a = 0;

                    // For "box4_10", Substring(3) is "4_10", the '_' index is 1, so the major
                    // number is "4". A name with no '_' gives a length of -1, which Substring
                    // rejects with an exception.
                    Int32.TryParse((p1.Substring(3, p1.Substring(3).IndexOf('_'))), out f1a);
                    // The minor number is the text after the first '_', so "box4_10" gives 10.
                    Int32.TryParse((p1.Substring(p1.IndexOf('_') + 1)), out f1);
                    Int32.TryParse((p2.Substring(3, p2.Substring(3).IndexOf('_'))), out f2a);
                    Int32.TryParse((p2.Substring(p2.IndexOf('_') + 1)), out f2);

                    // Major numbers decide first, and minor numbers only break ties. So "box4_10"
                    // sorts after "box4_9" and before "box5_1".
                    if (f1a == f2a)
                    {
                        if (f1 == f2)
                            ret = 0;
                        else
                            if (f1 < f2)
                                ret = -1;
                            else
                                ret = 1;
                    }
                    else
                        if (f1a < f2a)
                            ret = -1;
                        else
                            ret = 1;
                }

                return ret;
            }
        }

        /// <summary>
        /// Turns Dataflow Retriever box selection on or off and keeps menus and panels consistent.
        /// setBoxSelMode controls whether the shared box selection mode is switched as well.
        /// informTool controls whether ctClient is told when selection turns off.
        /// </summary>
        public void ProcessDFRetMode(bool status, bool informTool, bool setBoxSelMode)
        {
            // Every branch below uses ctClient, so a null client only produces an error dialog and
            // nothing changes.
            if (ctClient == null)
            {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, "null ctClient:" + "\n\n" +
                                                             "ProcessDFRetMode() has detected a null ctClient." + "\n\n" +
                                                             "The Dataflow Retriever box selection mode cannot be processed."))
                {
                    msgForm.ShowDialog(this);
                }
            }
            else
                if (status) // dfRetriever box selection turned on
                {
                    dfRetToolStripMenuItem.Enabled = true;

                    if (setBoxSelMode)
                    {
                        ProcessBoxSelMode(boxSelDest.dfRetriever);
                    }

                    // Turning the mode on closes any open tool belt and disables the Tools menu,
                    // so tools cannot be used during retriever selection.
                    if(toolBelt != null)
                        toolBelt.Close();

                    toolsToolStripMenuItem.Enabled = false;

                    if (pdf1 != null)
                    {
                        // PerformClick only acts on an enabled item, so the boxed-page view is
                        // triggered only where it is currently offered. The second panel is
                        // handled only in split-screen mode.
                        if (boxedPageToolStripMenuItem.Enabled)
                        {
                            boxedPageToolStripMenuItem.PerformClick();
                        }
                    }

                    if (splitScreen)
                    {
                        if (pdf2 != null)
                        {
                            if (boxedPageToolStripMenuItem2.Enabled)
                            {
                                boxedPageToolStripMenuItem2.PerformClick();
                            }
                        }
                    }
                }
                else // dfRetriever box selection turned off
                {
                    dfRetToolStripMenuItem.Enabled = false;

                    if(setBoxSelMode)
                    {
                        ProcessBoxSelMode(boxSelDest.off);
                    }

                    if(informTool)
                    {
                        ctClient.BoxSelOff(boxSelDest.dfRetriever);
                    }

                    // The Tools menu is re-enabled only while ctClient.vscodeLock is false;
                    // otherwise it stays disabled after the mode ends.
                    if (!ctClient.vscodeLock)
                    {
                        toolsToolStripMenuItem.Enabled = true;
                    }
                }
        }

        /// <summary>
        /// Redraws only the panels flagged with refreshPage, then clears each flag so a later call
        /// does no work. pdf1 is used without a null check; pdf2 and pa2 are checked, and only in
        /// split-screen mode.
        /// </summary>
        public void RefreshPanels()
        {
            if (pdf1.refreshPage)
            {
                // centerPic is turned off for the redraw and back on afterwards. The page
                // therefore keeps its current position instead of being re-centred.
                pdf1.centerPic = false;
                pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, false, ref pa1);
                pdf1.centerPic = true;
                pdf1.refreshPage = false;
            }

            if (splitScreen)
            {
                if (pdf2 != null)
                {
                    if (pa2 != null)
                    {
                        if (pdf2.refreshPage)
                        {
                            pdf2.centerPic = false;
                            pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, false, ref pa2);
                            pdf2.centerPic = true;
                            pdf2.refreshPage = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles a right click on one panel. pdf/pa are the clicked panel. The first field box
        /// containing the click decides the action: a negative ctrlType means a calculated box, and
        /// any other value means a control box.
        /// </summary>
        public void ProcessRightMouseClick(ref Pdf pdf, ref PageArray pa, Point location)
        {
            List<Field> curFlds = null;

            Selections.RightCtrlBoxSel rightBoxSel;
            Selections.RightCalcBoxSel rightCalcBoxSel;
            bool refreshBothPdfPanels = false;
            bool refreshCurPdfPanel = false;
            // curPage counts from 1 while the field arrays count from 0, so page 3 reads index 2.
            int pgIndx = (int)pdf.curPage - 1;

            pa.GetFieldArrayRef(pgIndx, ref curFlds);

            if (curFlds != null)
            {
                for (int i = 0; i < curFlds.Count; i++)
                {
                    if (curFlds[i].sbox.Contains(location))
                    {
                        // Calculated boxes can be selected only while ctClient is in document box
                        // selection mode; otherwise an error dialog is shown instead.
                        if (curFlds[i].ctrlType < 0)
                        {
                            if (ctClient.boxSelClient == boxSelDest.document)
                            {
                                rightCalcBoxSel = new Selections.RightCalcBoxSel(curFlds[i].ref_name, pgIndx, i);

                                // For calculated boxes, the first panel's pair is always passed
                                // first. A click on pdf1 passes pdf2/pa2 as the second pair. A
                                // click on the second panel passes pdf1/pa1 first, so they are
                                // null-checked before that call.
                                if (pdf.id == "pdf1")
                                {
                                    refreshCurPdfPanel = boxSel.ProcessRightCalcBoxSel(rightCalcBoxSel, ref pdf, ref pa, ref pdf2, ref pa2);
                                }
                                else
                                {
                                    if (Pa1OrPdf1AreNull("ProcessRightMouseClick", "Cannot process right calc box selection."))
                                        return;

                                    refreshCurPdfPanel = boxSel.ProcessRightCalcBoxSel(rightCalcBoxSel, ref pdf1, ref pa1, ref pdf, ref pa);
                                }

                                if (refreshCurPdfPanel)
                                {
                                    RefreshPanels();

                                    // toolVscode is read and cleared here, so the box name is sent
                                    // to ctClient only once per request. The send happens only
                                    // when a refresh was also reported.
                                    if (boxSel.toVscode)
                                    {
                                        boxSel.toVscode = false;
                                        ctClient.SendBoxSelections(rightCalcBoxSel.box);
                                    }
                                }
                            }
                            else
                            {
                                string msg = "Calculating Box Selection Error:\n\n" +
                                             "Calc Helper must be in Document Box Selection Mode before " +
                                             "you can select a box to calculate.";

                                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msg))
                                {
                                    msgForm.ShowDialog(this);
                                }
                            }
                        }
                        else
                        {
                            rightBoxSel = new Selections.RightCtrlBoxSel(curFlds[i].ref_name, pgIndx, i, curFlds[i].ctrlType);

                            // Control boxes pass the clicked panel first and the other panel
                            // second, unlike the calculated-box call above. pdf1/pa1 are not
                            // null-checked on this path.
                            if (pdf.id == "pdf1")
                            {
                                refreshBothPdfPanels = boxSel.ProcessRightCtrlBoxSel(rightBoxSel, ref pdf, ref pa, ref pdf2, ref pa2, ref docFile);
                            }
                            else
                            {
                                refreshBothPdfPanels = boxSel.ProcessRightCtrlBoxSel(rightBoxSel, ref pdf, ref pa, ref pdf1, ref pa1, ref docFile);
                            }

                            // Jumping to the control's code happens only when
                            // ProcessRightCtrlBoxSel returns true.
                            if (refreshBothPdfPanels)
                            {
                                GotoControlCode(rightBoxSel);
                            }
                        }

                        // Only the first matching field is handled, even where several boxes
                        // overlap at the click point.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Builds a search pattern from the control type and box name, then asks ctClient to go to
        /// the matching code. Control types other than 0–3 leave the pattern empty, and nothing is
        /// sent.
        /// </summary>
        public void GotoControlCode(Selections.RightCtrlBoxSel ctrlBoxSel)
        {
            string searchText = "";

            switch (ctrlBoxSel.ctrlType)
            {
                case 0: // XFA Control
                    // XFA controls search for the plain box name.
                    searchText = ctrlBoxSel.box;
                    break;
                case 1: // Check Box Control
                    // Matches a line that assigns to the box: after the name, '=' must not be
                    // followed by another '='. So "box5 = 1" matches and "box5 == 1" does not.
                    searchText = String.Format(@"^\s*{0}\s*=(?!=).+", ctrlBoxSel.box);
                    break;
                case 2: // Radio Button Control
                    if (docFile.newBoxFormat)
                    {
                        // Matches two forms. The first is a setValue(formInstanceId, 'boxN' call,
                        // unless the next argument is the same box or "". The second is a ternary
                        // choosing between this box and another boxN in either order, not followed
                        // by a further ", boxN". The box name is inserted unescaped into the
                        // pattern.
                        searchText = String.Format("\\s*SFForms\\.StorageManager\\.setValue\\(\\s*formInstanceId\\s*,(\\s*[\"']{0}[\"'](?!\\s*,\\s*({0}|\"\")))" +
                                                   "|(((.+\\?\\s*[\"']{0}[\"']\\s*:\\s*[\"']box\\d+[\"'])" +
                                                   "|(.+\\?\\s*[\"']box\\d+[\"']\\s*:\\s*[\"']{0}[\"']))" +
                                                   "(?!\\s*\\)?\\s*,\\s*box\\d+))", ctrlBoxSel.box);
                    }
                    else
                    {
                        // Same pattern as the new format, but the other box names take the
                        // two-part "boxN_M" form.
                        searchText = String.Format("\\s*SFForms\\.StorageManager\\.setValue\\(\\s*formInstanceId\\s*,(\\s*[\"']{0}[\"'](?!\\s*,\\s*({0}|\"\")))" +
                                                   "|(((.+\\?\\s*[\"']{0}[\"']\\s*:\\s*[\"']box\\d+_\\d+[\"'])" +
                                                   "|(.+\\?\\s*[\"']box\\d+_\\d+[\"']\\s*:\\s*[\"']{0}[\"']))" +
                                                   "(?!\\s*\\)?\\s*,\\s*box\\d+_\\d+))", ctrlBoxSel.box);
                    }

                    break;
                case 3: // DOM Property Control
                    searchText = String.Format(@"^\s*{0}\s*=(?!=).+", ctrlBoxSel.box); 
                    break;
            }

            if (searchText.Length > 0)
            {
                // Types 1–3 call GotoCode with both flags false; type 0 (XFA) calls it with both
                // true.
                if (ctrlBoxSel.ctrlType > 0)
                {
                    ctClient.GotoCode(false, false, searchText);
                }
                else
                {
                    ctClient.GotoCode(true, true, searchText);
                }
            }
        }

        /// <summary>
        /// Applies a tool belt clear request to both panels and then redraws. A null argument is
        /// ignored, and a missing pa1 or pdf1 stops the handler after an error dialog.
        /// </summary>
        private void toolBelt_ToolBeltEvent(object sender, ToolBeltArgs e)
        {
            if (e != null)
            {
                if (Pa1OrPdf1AreNull("toolBelt_ToolBeltEvent", "Can not handle the Tool Belt event."))
                    return;

                switch (e.eventType)
                {
                    case tbEvent.clearAllSel:
                        boxSel.ResetSelections(Selections.boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                        break;

                    case tbEvent.clearOpWaitSel:
                        boxSel.ResetSelections(Selections.boxSelTypes.leftToolBeltOpWaits, ref pa1, ref pdf1, ref pa2, ref pdf2);
                        break;

                    case tbEvent.clearBoxSel:
                        // The boxes named in the event are added to unselLeftBoxes before the
                        // reset, so the leftSel reset sees them.
                        boxSel.unselLeftBoxes.AddRange(e.boxSel);
                        boxSel.ResetSelections(Selections.boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                        break;
                }

                // Runs after every event type, including unlisted ones, where it only redraws
                // flagged panels.
                RefreshPanels();
            }
        }

        /// <summary>
        /// Returns true and shows one error dialog when pa1 or pdf1 is null. pa1 is checked first,
        /// so only its message appears when both are null. fcnName and arg1 are only used to build
        /// the message text.
        /// </summary>
        public bool Pa1OrPdf1AreNull(string fcnName, string arg1)
        {
            bool areNull = false;
            string msg = "";

            if (pa1 == null)
            {
                msg = String.Format("null pa1:\n\n{0}() has detected a null pa1.\n\n{1}", fcnName, arg1);
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    msgForm.ShowDialog(this);
                }

                areNull = true;
            }
            else
                if (pdf1 == null)
                {
                    msg = String.Format("null pdf1:\n\n{0}() has detected a null pdf1.\n\n{1}", fcnName, arg1);
                    using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        msgForm.ShowDialog(this);
                    }

                    areNull = true;
                }

            return areNull;
        }

        /// <summary>
        /// Stores whether document box selection mode starts on and saves the setting at once. The
        /// menu text always offers the opposite action.
        /// </summary>
        public void ProcessDocBoxSelStartupMode(bool enable)
        {
            if (enable)
            {
                CalcHelper.Properties.Settings.Default.DocBoxSelMode = true;
                docBoxSelModeAtStartupToolStripMenuItem.Text = "Disable 'Document Box Selection Mode' At Startup";
            }
            else
            {
                CalcHelper.Properties.Settings.Default.DocBoxSelMode = false;
                docBoxSelModeAtStartupToolStripMenuItem.Text = "Enable 'Document Box Selection Mode' At Startup";
            }

            CalcHelper.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Handles a left click that selects a single box and shows its name in a large tooltip.
        /// Boxes selected this way are listed in unselLeftBoxes. A click on a different box first
        /// clears the previous one.
        /// </summary>
        public void ProcessLeftMouseBoxNumMagClick(ref Pdf pdf, ref PageArray pa, Point location)
        {
            List<Field> curFlds = null;
            List<Selections.LeftBoxSel> boxSels = new List<Selections.LeftBoxSel>();
            // This local shadows the boxSel field, so the field is reached as this.boxSel below.
            Selections.LeftBoxSel boxSel;
            bool refreshPanels = false;
            int pgIndx = (int)pdf.curPage - 1;
            int boxSelIndex = -1;
            string boxId = "";

            pa.GetFieldArrayRef(pgIndx, ref curFlds);

            if (curFlds != null)
            {
                for (int i = 0; i < curFlds.Count; i++)
                {
                    if (curFlds[i].sbox.Contains(location))
                    {
                        boxId = curFlds[i].ref_name;
                        boxSelIndex = i;
                        break;
                    }
                }

                if (boxId.Length > 0)
                {
                    // If earlier left selections exist and this box is not among them, all left
                    // selections are reset. Clicking the same box again keeps it.
                    if(this.boxSel.unselLeftBoxes.Count > 0)
                    {
                        if (!this.boxSel.unselLeftBoxes.Contains(boxId))
                        {
                            if (!Pa1OrPdf1AreNull("ProcessLeftMouseClick", "Can not handle box unselection."))
                            {
                                this.boxSel.ResetSelections(Selections.boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                                refreshPanels = true;
                            }
                        }
                    }

                    // A box already in leftBoxSelDict is not processed again. ProcessLeftBoxSel
                    // always receives the first panel's pair first, whichever panel was clicked.
                    if (!this.boxSel.leftBoxSelDict.ContainsKey(boxId))
                    {
                        boxSel = new Selections.LeftBoxSel(boxId, pgIndx, boxSelIndex);
                        boxSels.Add(boxSel);

                        if (this.boxSel.ProcessLeftBoxSel(ref boxSels, ref pdf1, ref pa1, ref pdf2, ref pa2))
                        {
                            // Only successfully selected boxes are recorded, so the next click on
                            // another box knows what to clear.
                            this.boxSel.unselLeftBoxes.Add(boxId);
                            refreshPanels = true;
                        }
                    }

                    if (refreshPanels)
                    {
                        RefreshPanels();
                    }

                    // The tooltip is attached to the picture box of the clicked panel. pdf.id
                    // "pdf1" selects pictureBox1; any other id selects pictureBox2.
                    if(pdf.id == "pdf1")
                    {
                        boxNumMagToolTip.SetToolTip(pictureBox1, boxId);
                    }
                    else
                    {
                        boxNumMagToolTip.SetToolTip(pictureBox2, boxId);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the tooltip to fit its text in the same 18-point bold font the Draw handler uses,
        /// so the enlarged text is not clipped. Other controls keep the default size.
        /// </summary>
        private void boxNumMagToolTip_Popup(object sender, PopupEventArgs e)
        {
            if (e.AssociatedControl == pictureBox1 || e.AssociatedControl == pictureBox2)
            {
                using (Font font = new Font("Microsoft Sans Serif", 18, FontStyle.Bold))
                {
                    e.ToolTipSize = TextRenderer.MeasureText(boxNumMagToolTip.GetToolTip(e.AssociatedControl), font);
                }
            }
        }

        private void boxNumMagToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            if (e.AssociatedControl == pictureBox1 || e.AssociatedControl == pictureBox2)
            {
                // The light lines on the top and left edges and the dark lines on the bottom and
                // right give the box a raised border.
                e.Graphics.FillRectangle(SystemBrushes.Info, e.Bounds);

                e.Graphics.DrawLines(SystemPens.ControlLightLight, new Point[] {     new Point(0, e.Bounds.Height - 1),
                                                                                     new Point(0, 0),
                                                                                     new Point(e.Bounds.Width - 1, 0) });

                e.Graphics.DrawLines(SystemPens.ControlDarkDark, new Point[] {       new Point(0, e.Bounds.Height - 1),
                                                                                     new Point(e.Bounds.Width - 1, e.Bounds.Height - 1),
                                                                                     new Point(e.Bounds.Width - 1, 0) });
                using (StringFormat stringFormat = new StringFormat())
                {
                    stringFormat.Alignment = StringAlignment.Center;
                    stringFormat.LineAlignment = StringAlignment.Center;
                    // With HotkeyPrefix set to None, an '&' in a box name is drawn literally
                    // rather than as an underline marker. NoWrap keeps the name on one line.
                    stringFormat.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                    stringFormat.FormatFlags = StringFormatFlags.NoWrap;

                    using (Font font = new Font("Microsoft Sans Serif", 18, FontStyle.Bold))
                    {
                        e.Graphics.DrawString(e.ToolTipText, font, SystemBrushes.ActiveCaptionText, e.Bounds, stringFormat);
                    }
                }
            }
        }

        /// <summary>
        /// Extracts check-box sets from docFile.vscodeChkBoxSets, keeps only boxes present in the
        /// document, and sends the sets to ctClient. The resulting sets are also stored in
        /// cbcBoxSetsList.
        /// </summary>
        public void ProcessCBCSelReq()
        {
            Match m;
            string squashBoxSets = "";
            string joinedBoxSet;
            List<string> subBoxSets = new List<string>();
            List<string> curSubBoxSet = new List<string>();
            List<string> curSelectableSubBoxSet = new List<string>();

            boxSel.cbcBoxSetsList.Clear();

            // Removing all whitespace lets the pattern match one fixed layout, such as
            // return[["box1","box2"],["box3"]];. Regex.Match uses only the first such statement.
            squashBoxSets = Regex.Replace(docFile.vscodeChkBoxSets, "[\n\r\t ]", "");

            if (docFile.newBoxFormat)
            {
                m = Regex.Match(squashBoxSets, "return\\[(\\[\"box\\d+\"(,\"box\\d+\")*\\](,\\[\"box\\d+\"(,\"box\\d+\")*\\])*)\\];");
            }
            else
            {
                m = Regex.Match(squashBoxSets, "return\\[(\\[\"box\\d+_\\d+\"(,\"box\\d+_\\d+\")*\\](,\\[\"box\\d+_\\d+\"(,\"box\\d+_\\d+\")*\\])*)\\];");
            }

            if (m.Success)
            {
                // Example: group 1 ["box1","box2"],["box3","box9"] loses its quotes. Then ",["
                // becomes "![", and splitting on '!' gives "[box1,box2]" and "[box3,box9]".
                // Splitting on ",[" keeps the commas inside each set.
                subBoxSets = m.Groups[1].Value.Replace("\"", "").Replace(",[", "![").Split(new char[] { '!' }).ToList();

                squashBoxSets = "";

                for (int i = 0; i < subBoxSets.Count; i++)
                {
                    curSelectableSubBoxSet.Clear();

                    // Brackets are removed and the set is split on commas. Distinct drops repeated
                    // names, keeping their first order.
                    curSubBoxSet = subBoxSets[i].Replace("[", "").Replace("]", "").Split(new char[] { ',' }).Distinct().ToList();

                    foreach (string tmpBox in curSubBoxSet)
                    {
                        if (docFile.docBoxList.Contains(tmpBox))
                        {
                            curSelectableSubBoxSet.Add(tmpBox);
                        }
                    }

                    // Continuing the example, if box9 is not in docBoxList, the second set becomes
                    // "box3". A set with no document boxes is dropped entirely.
                    if (curSelectableSubBoxSet.Count > 0)
                    {
                        joinedBoxSet = string.Join(",", curSelectableSubBoxSet.ToArray());
                        squashBoxSets = squashBoxSets + "[" + joinedBoxSet + "]!";
                        boxSel.cbcBoxSetsList.Add(joinedBoxSet);
                    }
                }
            }
            else
            {
                squashBoxSets = "";
            }

            // The payload is the boxSets marker, '|', then the sets joined by '!', such as
            // "[box1,box2]![box3]". When nothing matched, an empty list is still sent so the
            // client gets a reply.
            ctClient.SendBoxSelections(String.Format("{0}|{1}", cbcBoxSelTypes.boxSets, squashBoxSets.TrimEnd(new char[] { '!' })));
            // Both counters are reset to -1 because the set list was just rebuilt.
            boxSel.cbcCurIndex = -1;
            boxSel.cbcCurPage = -1;
        }

        /// <summary>
        /// Reloads the document's JavaScript and rebuilds the selection and navigation state. The
        /// refresh button is turned off and ctClient.refreshBtnState is set to off first, even when
        /// the reload then fails or is refused.
        /// </summary>
        public void ProcessRefreshBtnClick()
        {
            refreshBtn.Image = Properties.Resources.RefreshOff;
            refreshBtn.Enabled = false;
            ctClient.refreshBtnState = btnState.off;

            if (docFile == null)
            {
                using (MessageForm msgForm = new MessageForm(MessageForm.msgIcon.error, "null docFile:" + "\n\n" +
                                                             "refreshBtn_Click() has detected a null docFile." + "\n\n" +
                                                             "Refresh will not be possible."))
                {
                    msgForm.ShowDialog(this);
                }

                return;
            }

            if (Pa1OrPdf1AreNull("refreshBtn_Click", "Refresh will not be possible."))
                return;

            // Selections are reset, panels redrawn, code navigation lists rebuilt and the orphan
            // boxes button updated, but only after ProcessJSFile reports success. A failed reload
            // leaves the earlier state in place.
            if (docFile.ProcessJSFile(true, ref pa1, ref pdf1, ref pa2, ref pdf2))
            {
                boxSel.ResetSelections(Selections.boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);
                RefreshPanels();

                docFile.SetCodeNavLists();
                ProcessOrphanBoxesButton();
            }
        }

        /// <summary>
        /// Event data for a box selection command: cmd holds the command and boxes the box names.
        /// The parameterless constructor allows both to be set with an object initializer.
        /// </summary>
        public class BoxSelArgs : EventArgs
        {
            public string cmd { get; set; }
            public List<string> boxes { get; set; }
            public BoxSelArgs() { }
        }
    }
}
