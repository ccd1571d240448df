using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using STFXmlParser;
using Ionic.Zip;
using CalcHelper;
using PdfDocument;

namespace Selections
{
    /// <summary>
    /// Keeps the three kinds of box selection in step with the Field flags on each page, for the
    /// main page array and, when a second pdf and page array are given, for the split view as well.
    /// </summary>
    public class BoxSelections
    { 
        // Output Variables
        public int cbcCurPage;
        public cbcSelection cbcSelections;
        public List<string> cbcBoxSetsList = new List<string>();
        // The index of the toolbelt ops combobox that contains the currently 
        // selected box type. This index cycles through the available 
        // box sorting formats and is set to the last value before
        // an STF image is selected.
        public int cbcCurIndex = -1;
        // Tool Belt box selection formats 
        public List<string> boxSelFormats = new List<string> { "{0}.to_f()", "{0}.to_i()", "{0}", "\"{0}\"", "{0}.to_f().abs()" };
        /// <summary>
        /// Index into boxSelFormats, so it must stay within 0 to 4 while the list keeps its five
        /// entries.
        /// </summary>
        public int boxSelFormatsIndex = 0;
        // A flag for the new box name format
        private bool _newBoxFormat;

        // VSCode format flag
        public bool toVscode;

        // Current left box selection operation lock state 
        public boxSelOpLock bsOpLockState;

        // current box sel type
        public boxSelTypes boxSelType;

        // Currently selected RightCtrlBox, if one exists
        public RightCtrlBoxSel rightCtrlBoxSel;
        // Currently selected RightCalcBoxSel, if one exists
        public RightCalcBoxSel rightCalcBoxSel;
        // Single LeftBoxSel object instance
        public LeftBoxSel leftBoxSel;
        // Dictionary of LeftBoxSel objects
        public Dictionary<string, LeftBoxSel> leftBoxSelDict;
        // Collection of unselected boxes to be acted upon, probably the minority 
        // in any selection operation
        public List<string> unselLeftBoxes;
        // A collection of unselected boxes which when returned by the ToolBelt must trigger
        // ToolBelt operations. All boxes in a cursor drag rectangle are added to this collection
        // when an ToolBelt operation must occur on the boxes. (Any box selected when using the
        // Alt key + select cursor.)
        public List<string> toolBeltOpWaitBoxes;

        // Raised with the boxes whose ToolBelt operations are to continue
        public static event EventHandler<BoxUnSelArgs> BoxUnSelEvent;

        /**
        Selections.BoxSelections() Constructor
        
        This class handles the selection aspects of the three types of box selections; Left, RightCtrl
        and RightCalc.
        */
        public BoxSelections()
        {
            toVscode = false;
            rightCtrlBoxSel = null;
            rightCalcBoxSel = null;
            leftBoxSelDict = new Dictionary<string, LeftBoxSel>();
            toolBeltOpWaitBoxes = new List<string>();
            unselLeftBoxes = new List<string>();
            bsOpLockState = boxSelOpLock.none;
        }

        // Finishes left box unselection ops in a ToolBelt window that are currently
        // waiting, meaning ToolBelt operations forced the boxes selected with the Alt key
        protected virtual void OnBoxUnSelEvent(BoxUnSelArgs e)
        {
            // The null test skips raising the event when no handler has subscribed; the event is
            // static, so every BoxSelections instance shares the same subscribers.
            if (BoxUnSelEvent != null)
            {
                BoxUnSelEvent(this, e);
            }
        }

        /**
        Selections.BoxSelSetBoxFormat() Method

        Sets the flag that tells whether the new box name format is in use.
        */
        public void BoxSelSetBoxFormat(bool newBoxFormat)
        {
            _newBoxFormat = newBoxFormat;
        }

        /**
        Selections.ResetSelections() Method
        
        This method resets the current set of selected boxes of a given type.
        */
        public void ResetSelections(boxSelTypes selType, ref PageArray pa1, ref PdfDocument.Pdf pdf1,
                                    ref PageArray pa2, ref PdfDocument.Pdf pdf2)
        {
            int pageNum;
            int lastPageNum;
            bool split = false;
            List<Field> fa1 = null;
            List<Field> fa2 = null;

            // Split mode needs both the second pdf and its page array; if either one is null, only
            // pa1 and pdf1 are touched.
            if ((pdf2 != null) && (pa2 != null))
            {
                split = true;
            }
            try
            {
                // if left selections are to be reset, clear out the dictionary
                if (selType == boxSelTypes.allSel)
                {
                    // Page numbers here are 1-based, so -1 makes sure the first box always loads
                    // its field array.
                    lastPageNum = -1;

                    foreach (KeyValuePair<string, LeftBoxSel> kp in leftBoxSelDict)
                    {
                        // GetBoxPageNum gives a 1-based page, while GetFieldArrayRef takes a
                        // 0-based key; for example, box on page 3 reads field array 2.
                        pageNum = pa1.GetBoxPageNum(kp.Key);
                        SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);

                        // because leftBoxSelDict is not sorted, the LeftBoxSel objects are
                        // sorted first, by page number, then by their respective field
                        // array index. 
                        if (pageNum != lastPageNum)
                        {
                            lastPageNum = pageNum;
                            // The field array is looked up again only when the page changes from
                            // the box before, so fa1 and fa2 may still hold an earlier page when
                            // boxes from different pages are interleaved.
                            pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                            if (fa1 == null)
                            {
                                NullFieldArrayError("ResetSelections", "pa1", kp.Key);
                                return;
                            }
                            if (split)
                            {
                                pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                                if (fa2 == null)
                                {
                                    NullFieldArrayError("ResetSelections", "pa2", kp.Key);
                                    return;
                                }
                            }
                        }

                        // faIndex is used for both fa1 and fa2, so the split page array must list
                        // the same fields in the same order as pa1.
                        fa1[kp.Value.faIndex].leftBoxSel = false;
                        if (split)
                        {
                            fa2[kp.Value.faIndex].leftBoxSel = false;
                        }
                    }
                    // The dictionary is cleared only after the loop, because removing entries
                    // while enumerating it would throw.
                    leftBoxSelDict.Clear();

                    // If there are boxes remaining in the temporary ToolBelt operation wait list,
                    // meaning this method was called by a utility other than the ToolBelt, 
                    // trigger an event to move the box sel operations forward. In this case,
                    // the toolBeltOpWaitBoxes are current ops that were intended to complete, but
                    // were cancelled by the click of a new box.
                    if (toolBeltOpWaitBoxes.Count > 0)
                    {
                        BoxUnSelArgs e = new BoxUnSelArgs();
                        e.boxes = new List<string>();
                        // A copy is sent, so a handler that changes toolBeltOpWaitBoxes does not
                        // change e.boxes.
                        e.boxes.AddRange(toolBeltOpWaitBoxes);
                        OnBoxUnSelEvent(e);
                    }
                }

                // A reset of allSel also runs both right-selection branches below, so one call
                // clears every kind of selection.
                if ((selType == boxSelTypes.allSel) || (selType == boxSelTypes.rightCalcSel))
                {
                    if (rightCalcBoxSel != null)
                    {
                        pageNum = pa1.GetBoxPageNum(rightCalcBoxSel.box);
                        SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);
                        pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                        if (fa1 == null)
                        {
                            NullFieldArrayError("ResetSelections", "pa1", rightCalcBoxSel.box);
                            return;
                        }
                        if (split)
                        {
                            pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                            if (fa2 == null)
                            {
                                NullFieldArrayError("ResetSelections", "pa2", rightCalcBoxSel.box);
                                return;
                            }
                        }
                        fa1[rightCalcBoxSel.faIndex].rightCalcBoxSel = false;
                        if (split)
                        {
                            fa2[rightCalcBoxSel.faIndex].rightCalcBoxSel = false;
                        }
                        rightCalcBoxSel = null;
                    }
                }
                if ((selType == boxSelTypes.allSel) || (selType == boxSelTypes.rightCtrlSel))
                {
                    if (rightCtrlBoxSel != null)
                    {
                        pageNum = pa1.GetBoxPageNum(rightCtrlBoxSel.box);
                        SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);
                        pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                        if (fa1 == null)
                        {
                            NullFieldArrayError("ResetSelections", "pa1", rightCtrlBoxSel.box);
                            return;
                        }
                        if (split)
                        {
                            pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                            if (fa2 == null)
                            {
                                NullFieldArrayError("ResetSelections", "pa2", rightCtrlBoxSel.box);
                                return;
                            }
                        }
                        fa1[rightCtrlBoxSel.faIndex].rightCtrlBoxSel = false;
                        if (split)
                        {
                            fa2[rightCtrlBoxSel.faIndex].rightCtrlBoxSel = false;
                        }
                        rightCtrlBoxSel = null;
                    }
                }

                // Only boxes that are in leftBoxSelDict get their flag cleared; waiting boxes that
                // were never left-selected are just dropped from the list.
                if ((selType == boxSelTypes.leftToolBeltOpWaits) && (toolBeltOpWaitBoxes.Count > 0))
                {
                    Dictionary<string, int> boxPageOrder = new Dictionary<string, int>();

                    foreach (string box in toolBeltOpWaitBoxes)
                    {
                        // Duplicate box names are collapsed, so each box is refreshed and
                        // unselected only once.
                        if (!boxPageOrder.ContainsKey(box))
                        {
                            boxPageOrder.Add(box, pa1.GetBoxPageNum(box));
                        }
                    }
                    lastPageNum = -1;
                    // Sorting by page groups the boxes so each page's field array is fetched only
                    // once; for example, pages 2, 1, 2 become 1, 2, 2.
                    foreach (var key in boxPageOrder.OrderBy(key => key.Value))
                    {
                        pageNum = key.Value;
                        SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);

                        // because leftSelBoxList is not sorted, the LeftBoxSel objects are
                        // sorted first, by page number, then by their respective field
                        // array index. 
                        if (pageNum != lastPageNum)
                        {
                            lastPageNum = pageNum;
                            pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                            if (fa1 == null)
                            {
                                NullFieldArrayError("ResetSelections", "pa1", key.Key);
                                return;
                            }
                            if (split)
                            {
                                pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                                if (fa2 == null)
                                {
                                    NullFieldArrayError("ResetSelections", "pa2", key.Key);
                                    return;
                                }
                            }
                        }
                        if (leftBoxSelDict.TryGetValue(key.Key, out leftBoxSel))
                        {
                            fa1[leftBoxSel.faIndex].leftBoxSel = false;
                            if (split)
                            {
                                fa2[leftBoxSel.faIndex].leftBoxSel = false;
                            }
                            leftBoxSelDict.Remove(key.Key);
                        }

                    }
                    toolBeltOpWaitBoxes.Clear();
                }
                // Unselected boxes that are also on the ToolBelt wait list are gathered into e and
                // sent out after all flags are cleared.
                if ((selType == boxSelTypes.leftSel) && (unselLeftBoxes.Count > 0))
                {
                    BoxUnSelArgs e = new BoxUnSelArgs();
                    e.boxes = new List<string>();
                    Dictionary<string, int> boxPageOrder = new Dictionary<string, int>();

                    // Use a dictionary rather than add box/page number objects to the LeftBoxSel
                    // class so that page number can be used to look up boxes in pa
                    foreach (string box in unselLeftBoxes)
                    {
                        if (!boxPageOrder.ContainsKey(box))
                        {
                            boxPageOrder.Add(box, pa1.GetBoxPageNum(box));
                        }
                    }
                    lastPageNum = -1;
                    foreach (var key in boxPageOrder.OrderBy(key => key.Value))
                    {
                        pageNum = key.Value;
                        SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);

                        // because leftSelBoxList is not sorted, the LeftBoxSel objects are
                        // sorted first, by page number, then by their respective field
                        // array index. 
                        if (pageNum != lastPageNum)
                        {
                            lastPageNum = pageNum;
                            pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                            if (fa1 == null)
                            {
                                NullFieldArrayError("ResetSelections", "pa1", key.Key);
                                return;
                            }
                            if (split)
                            {
                                pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                                if (fa2 == null)
                                {
                                    NullFieldArrayError("ResetSelections", "pa2", key.Key);
                                    return;
                                }
                            }
                        }
                        if (leftBoxSelDict.TryGetValue(key.Key, out leftBoxSel))
                        {
                            fa1[leftBoxSel.faIndex].leftBoxSel = false;
                            if (split)
                            {
                                fa2[leftBoxSel.faIndex].leftBoxSel = false;
                            }
                            leftBoxSelDict.Remove(key.Key);
                        }

                        // load the triggered BoxUnSelArgs class in advance of
                        // calling OnBoxUnSelEvent, meaning when ResetSelections completes,
                        // boxes that were returned here, which included unselected boxes,
                        // must be opened in ToolBelt so their specified operations
                        // can occur.
                        if (toolBeltOpWaitBoxes.Contains(key.Key))
                        {
                            e.boxes.Add(key.Key);
                        }
                    }
                    // Boxes sent in the event stay in toolBeltOpWaitBoxes; only unselLeftBoxes is
                    // emptied.
                    unselLeftBoxes.Clear();

                    // Trigger event to check the ToolBelt for any operations to coninue
                    if (e.boxes.Count > 0)
                    {
                        OnBoxUnSelEvent(e);
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString(), "ResetSelections():", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        /**
        Selections.NullFieldArrayError() Method

        This method encapsulates all the argument and string concatenation work that 
        goes into displaying a null field array message box to the user in the
        event a null array is returned by GetFieldArrayRef().
        */
        public void NullFieldArrayError(string fcn, string arg1, string arg2)
        {
            // {0} appears twice, so the function name heads the message and is also named in the
            // closing abort line.
            string msg = String.Format("{0}() Error:\n\n{1}.GetFieldArrayRef() returned null field\narray while processing {2}.\n\nAborting {0}().", fcn, arg1, arg2);
            using (MessageForm mf = new MessageForm(MessageForm.msgIcon.error, msg)) { mf.ShowDialog(); }
        }

        /**
        Selections.SetRefreshPdfPage() Method
        
        This method sets the refreshPage flag, if one isn't already set,
        if the currently dislayed pdf page's box region, contained on the page
        being updated, needs to be refreshed. The flag generally is tested on
        a mouse move event in AlignWindow.
        */
        public void SetRefreshPdfPage(ref PdfDocument.Pdf pdf1, ref PdfDocument.Pdf pdf2, 
                                      bool split, int curPage)
        {
            // Only a page that is currently on screen is flagged, and a flag that is already set
            // is never cleared here.
            if (!pdf1.refreshPage)
            {
                if (pdf1.curPage == curPage)
                {
                    pdf1.refreshPage = true;
                }
            }
            // pdf2 is read only in split mode, so it may be null when split is false.
            if ((split) && (!pdf2.refreshPage))
            {
                if (pdf2.curPage == curPage)
                {
                    pdf2.refreshPage = true; 
                }
            }
        }

        /**
        Selections.ProcessLeftBoxSel()

        This method processes multiple selected boxes in the main STF image window.
        It sets the brush color of the selected box and updates the leftBoxSelDict dictionary
        of LeftBoxSel objects. It also sets the refresh page flag of the image in the STF
        image area to the page containing the selected boxes(s).
        */
        public Boolean ProcessLeftBoxSel(ref List<LeftBoxSel> leftBoxSel,
            ref PdfDocument.Pdf pdf1, ref PageArray pa1, ref PdfDocument.Pdf pdf2, ref PageArray pa2)
        {
            // All boxes in the list are taken to be on the page of the first entry; an empty list
            // throws at index 0.
            bool status = false;
            bool split = false;
            List<Field> fa1 = null;
            List<Field> fa2 = null;
            int pageNum = leftBoxSel[0].paIndex + 1;

            if ((pdf2 != null) && (pa2 != null))
            {
                split = true;
            }

            pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
            if (fa1 == null)
            {
                NullFieldArrayError("ProcessLeftBoxSel", "pa1", "left box selections");
                return status;
            }
            if (split)
            { 
                pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                if (fa2 == null)
                {
                    NullFieldArrayError("ProcessLeftBoxSel", "pa2", "left box selections");
                    return status;
                }
            }

            SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);

            // The Field flag is set even for a duplicate box, and only the dictionary add is
            // skipped, so the dictionary keeps the first LeftBoxSel.
            foreach (LeftBoxSel lbs in leftBoxSel)
            {
                fa1[lbs.faIndex].leftBoxSel = true;
                if (split)
                {
                    fa2[lbs.faIndex].leftBoxSel = true;
                }
                if (leftBoxSelDict.ContainsKey(lbs.box))
                {
                    String s = String.Format("ProcessLeftBoxSel() Error:\n\n{0} is already present in leftBoxSelDict.", lbs.box);
                    using (MessageForm mf = new MessageForm(MessageForm.msgIcon.warning, s))
                    {
                        mf.ShowDialog();
                    }
                }
                else
                {
                    leftBoxSelDict.Add(lbs.box, lbs);
                }
            }
            status = true;
            return status;
        }

        /**
        Selections.ProcessRightCalcBoxSel() Method
        
        This methods handles a right mouse clicked box selection in the STF
        image area. Given a structure containing the selected box's id, that
        is the box selected, it sets the member variable rightCalcBoxSel.
        Clicking the already selected box unselects it.
        */
        public Boolean ProcessRightCalcBoxSel(RightCalcBoxSel calcBoxSel,
            ref PdfDocument.Pdf pdf1, ref PageArray pa1, ref PdfDocument.Pdf pdf2, ref PageArray pa2)
        {
            bool status = false;
            bool process = true;
            bool split = false;

            List<Field> fa1 = null;
            List<Field> fa2 = null;

            // A right click on the box already calc-selected turns it off; any other box replaces
            // the current one.
            if ((rightCalcBoxSel != null) && (calcBoxSel.box == rightCalcBoxSel.box))
            {
                // box already selected, so unselect
                process = false;
                toVscode = false;
            }

            // Every selection, left ones included, is cleared before a calc box is chosen, so at
            // most one calc box is ever set.
            ResetSelections(boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2);

            if (process)
            {
                toVscode = true;
                int pageNum = calcBoxSel.paIndex + 1;
                if ((pdf2 != null) && (pa2 != null))
                {
                    split = true;
                }

                SetRefreshPdfPage(ref pdf1, ref pdf2, split, pageNum);

                // initialize to select
                rightCalcBoxSel = new RightCalcBoxSel(calcBoxSel.box, calcBoxSel.paIndex, calcBoxSel.faIndex);

                pa1.GetFieldArrayRef(pageNum - 1, ref fa1);
                if (fa1 == null)
                {
                    NullFieldArrayError("ProcessRightCalcBoxSel", "pa1", calcBoxSel.box);
                    return status;
                }
                if (split)
                {
                    pa2.GetFieldArrayRef(pageNum - 1, ref fa2);
                    if (fa2 == null)
                    {
                        NullFieldArrayError("ProcessRightCalcBoxSel", "pa2", calcBoxSel.box);
                        return status;
                    }
                }

                fa1[calcBoxSel.faIndex].rightCalcBoxSel = true;
                if (split)
                {
                    fa2[calcBoxSel.faIndex].rightCalcBoxSel = true;
                }
            }
            // true is also returned after a toggle off; false comes only from a null field array.
            status = true;
            return status;
        }

        /**
        Selections.ProcessRightCtrlBoxSel() Method

        This method processes ctrl + right mouse clicked box selection.
        */
        public Boolean ProcessRightCtrlBoxSel(RightCtrlBoxSel ctrlBoxSel,
            ref PdfDocument.Pdf pdf, ref PageArray pa, ref PdfDocument.Pdf pdfSplit, 
            ref PageArray paSplit, ref DocFile docFile)
        {
            bool status = true;
            bool viewPdf = true;
            int origPage = -1;
            int upperPage = -1;
            // pdf.curPage is 1-based while paIndex is 0-based, so the page is lowered by one to
            // compare with paIndex; for example, showing page 4 gives 3.
            int lowerPage = (int)pdf.curPage - 1;
            int splitPage = -1;

            List<Field> fa1 = null;
            List<Field> fa2 = null;

            if (pdfSplit != null && paSplit != null)
            {
                // pdfSplit CurPage is 1-based
                splitPage = (int)pdfSplit.curPage - 1;
            }

            // A box that is already left-selected is not made the hot box, and any current hot box
            // is dropped.
            if (leftBoxSelDict.ContainsKey(ctrlBoxSel.box))
            {
                viewPdf = false;
            }

            // if there's an existing hot selected box, set it back to normal in anticipation
            // of replacing it with other data
            if (rightCtrlBoxSel != null)
            {
                pa.GetFieldArrayRef(rightCtrlBoxSel.paIndex, ref fa1);
                if (fa1 == null)
                {
                    NullFieldArrayError("ProcessRightCtrlBoxSel", "pa", rightCtrlBoxSel.box);
                    return false;
                }
                fa1[rightCtrlBoxSel.faIndex].rightCtrlBoxSel = false;
                origPage = rightCtrlBoxSel.paIndex;

                // A two-way blink must occur regardless, so store page arrays
                // as they're acted upon for a secondary blink with split modes.
                if (splitPage > -1)
                {
                    paSplit.GetFieldArrayRef(rightCtrlBoxSel.paIndex, ref fa2);
                    if (fa2 == null)
                    {
                        NullFieldArrayError("ProcessRightCtrlBoxSel", "pa", rightCtrlBoxSel.box);
                        return false;
                    }
                    fa2[rightCtrlBoxSel.faIndex].rightCtrlBoxSel = false;
                }

                // does the selected box (toggling rightCtrl off) remain the current hot sel box?
                // no hot boxes are ever merged into the leftBoxSelDict because toggling always
                // occurs with blinking, it's not a selection flag
                if (viewPdf)             
                {
                    // The existing object is reused for the new box.
                    if (rightCtrlBoxSel.box != ctrlBoxSel.box)
                    {
                        // New hot box paired to old box, reset old box to normal, add new box
                        rightCtrlBoxSel.box = ctrlBoxSel.box;
                        rightCtrlBoxSel.paIndex = ctrlBoxSel.paIndex;
                        rightCtrlBoxSel.faIndex = ctrlBoxSel.faIndex;
                        rightCtrlBoxSel.ctrlType = ctrlBoxSel.ctrlType;
                    }
                    else
                    {
                        // Its's the same hot box, reset old box and clear the rightCtrlBoxSel object.
                        viewPdf = false;
                        rightCtrlBoxSel = null;
                        status = false;     // don't transmit Ctrl-r if toggling off
                    }
                }
                else
                {
                    // Leave rightCtrlBoxSel as null, where leftsel boxes won't transmit if
                    // required data entries are selected with Ctrl-r.
                    rightCtrlBoxSel = null;
                }
            }
            else
            {
                // ctrlBoxSel is first hot box, rightCtrlBoxSel is currently null
                if (viewPdf)
                {
                    rightCtrlBoxSel = new RightCtrlBoxSel(ctrlBoxSel.box, ctrlBoxSel.paIndex, ctrlBoxSel.faIndex, ctrlBoxSel.ctrlType);
                }
                /* else, ctrlBoxSel is a previously leftSelected box, nothing to toggle; just refresh image */  
            }

            if (viewPdf)
            {
                pa.GetFieldArrayRef(ctrlBoxSel.paIndex, ref fa1);
                if (fa1 == null)
                {
                    NullFieldArrayError("ProcessRightCtrlBoxSel", "pa", ctrlBoxSel.box);
                    return false;
                }
                fa1[ctrlBoxSel.faIndex].rightCtrlBoxSel = true;
                upperPage = ctrlBoxSel.paIndex;

                // a two-way blink must occur regardless, so store page arrays
                // as they're acted on for a secondary blink with split modes.
                if (splitPage > -1)
                {
                    paSplit.GetFieldArrayRef(ctrlBoxSel.paIndex, ref fa2);
                    if (fa2 == null)
                    {
                        NullFieldArrayError("ProcessRightCtrlBoxSel", "pa", ctrlBoxSel.box);
                        return false;
                    }
                    fa2[ctrlBoxSel.faIndex].rightCtrlBoxSel = true;
                }
            }

            // A page is redrawn only if the old or the new hot box sits on the page currently
            // shown; upperPage stays -1 when no new box was marked.
            if ((origPage == lowerPage) || (upperPage == lowerPage))
            {
                // turn centerPic flag off so that image scroll doesn't end up bouncing between
                // rightCtrlBoxSel locations.
                // set pdf page display false, meaning don't clear the brush settings in the picturebox
                pdf.centerPic = false;
                // centerPic is switched off only for this redraw and then set back to true.
                pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, false, ref pa);
                pdf.centerPic = true;
            }
            if (splitPage > -1)
            {
                if ((origPage == splitPage) || (upperPage == splitPage))
                {
                    pdfSplit.centerPic = false;
                    pdfSplit.ShowPage(ref docFile.hPdf, (int)pdfSplit.curPage, false, ref paSplit);
                    pdfSplit.centerPic = true;
                }
            }
            return status;
        }
    }

    /**
    Selections.RightCtrlBoxSel Class

    This class defines the highlighted box when "Ctrl" + Right Mouse are pressed.
    */
    public class RightCtrlBoxSel
    {
        public string box = null;
        public int paIndex = -1;
        public int faIndex = -1;
        public int ctrlType = -1;

        public RightCtrlBoxSel(string boxSel, int paIndx, int faIndx, int ctrlId)
        {
            box = boxSel;
            paIndex = paIndx;
            faIndex = faIndx;
            ctrlType = ctrlId;
        }
    }

    /**
    Selections.RightCalcBoxSel Class

    This class defines the highlighted box when the Right Mouse is pressed.
    */
    public class RightCalcBoxSel
    {
        public string box = null;
        public int paIndex = -1;
        public int faIndex = -1;

        public RightCalcBoxSel(string boxSel, int paIndx, int faIndx)
        {
            box = boxSel;
            paIndex = paIndx;
            faIndex = faIndx;
        }
    }

    /**
    Selections.LeftBoxSel Class
    
    This class defines a boxes selected using mouse left button selection.
    */
    public class LeftBoxSel
    {
        public string box = null;
        public int paIndex = -1;
        public int faIndex = -1;

        public LeftBoxSel(string boxSel, int paIndx, int faIndx)
        {
            box = boxSel;
            paIndex = paIndx;
            faIndex = faIndx;
        }
    }
}
