/*
 * Implements a four-tab tool window that builds calculation code from selected form boxes, jumps
 * to places in a document's code, and inserts function and snippet text, sending the generated
 * text to a CTClient. Box selections arrive through static events raised by Form1 and
 * BoxSelections. Depending on the command, they are either formatted and sent at once using a
 * one-shot format and operator lock, or queued in the shared wait list on BoxSelections until an
 * operator, operator lock or individually boxed button uses them. The operator lock, default
 * format index and wait list live on the shared BoxSelections object, while the one-shot choice
 * and code navigator indices live on this form. Requests to clear selections go back out through
 * the static ToolBeltEvent, and PageArray geometry is used to put individually boxed fields in
 * left-to-right order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Selections;
using CTNet;
using STFXmlParser;
using PdfDocument;

namespace CalcHelper
{
    /// <summary>
    /// Tool window tying the box selector, code navigator, function picker and snippet picker tabs
    /// to the shared document, selection and client objects passed in by the caller.
    /// </summary>
    public class ToolBelt : Form
    {
        /// <summary>
        /// Source of the lists on the code navigator and picker tabs, and of the newBoxFormat flag
        /// that decides the box name style and the regex used in Calc From Variable.
        /// </summary>
        private DocFile _docFile;
        /// <summary>
        /// Receives every piece of generated output: box expressions, grouping keys, code
        /// navigation requests and snippet insertions.
        /// </summary>
        private CTClient _ctClient;
        /// <summary>
        /// Shared selection state: operator lock, default format index, format strings, wait list
        /// and left box map; changes made here are visible outside this form.
        /// </summary>
        private BoxSelections _boxSel;
        /// <summary>
        /// Page geometry source; OrderIndBoxed asks it for a page's field array to read box
        /// coordinates.
        /// </summary>
        private PageArray _pa;
        /// <summary>
        /// One-shot box formats. The position of each value is used as the index into
        /// _boxSel.boxSelFormats, so this order decides which format a button applies; it matches
        /// the order of the format combo box items, and none is the last value, meaning nothing is
        /// armed.
        /// </summary>
        public enum boxSelOneShot
        {
            boxToF,
            boxToI,
            box,
            boxQuoted,
            boxToFAbs,
            none
        };
        /// <summary>
        /// Names the code navigator list an operation targets; all, and any other unmatched value,
        /// reaches every list in CodeNavListSelectMode, while SetCodeNavListSel ignores it.
        /// </summary>
        public enum codeNavList
        {
            all,
            docFcns,
            comMrkrs,
            orphBoxes
        };
        /// <summary>
        /// Tab currently shown, kept in step by SelectTabPage and toolBeltTabCtrl_Selected; box
        /// selection handlers compare against it before switching to the Box Selector tab.
        /// </summary>
        public tbTabPage tabPage;
        /// <summary>
        /// One-shot format armed by a toolbar button; ProcessSingleBoxOneShot,
        /// ProcessMultiBoxOpLockOneShot and ProcessOpWaitBoxes use it and then reset it to none.
        /// </summary>
        public boxSelOneShot bsOneShotState;
        /// <summary>
        /// Last clicked index of each code navigator list, -1 when nothing is remembered;
        /// SetCodeNavListSel clamps and reapplies these after the bound lists change.
        /// </summary>
        public int codeNavFcnListIndex;
        public int codeNavComListIndex;
        public int codeNavOrphanListIndex;
        /// <summary>
        /// Maps a variable name to the number of boxes written into it by a POST-mode Calc To
        /// Variable; Calc From Variable checks it and warns when the count differs.
        /// </summary>
        public Dictionary<string, int> indBoxedVarDict = new Dictionary<string, int>();
        /// <summary>
        /// Static, so subscribers attach to the class rather than to an instance; it carries clear
        /// requests (clearBoxSel, clearOpWaitSel, clearAllSel) and, for clearBoxSel, the affected
        /// boxes.
        /// </summary>
        public static event EventHandler<ToolBeltArgs> ToolBeltEvent;
        /// <summary>
        /// Declared in the same order as the tab pages are added to toolBeltTabCtrl, which
        /// toolBeltTabCtrl_Selected relies on when it maps SelectedIndex back to a value.
        /// </summary>
        public enum tbTabPage { boxSel, codeNav, fcnPick, snipPick };

        /// <summary>
        /// The ref parameters are only copied into fields, so the objects are shared but later
        /// reassignment of the caller's variables is not seen. Controls must exist before
        /// SetupTabPages fills them, and the tab is selected after setup so that tabPage holds the
        /// requested value.
        /// </summary>
        public ToolBelt(ref BoxSelections boxSel, ref CTClient ctClient, ref DocFile docFile, ref PageArray pa, tbTabPage tp)
        {
            InitializeComponent();
            _boxSel = boxSel;
            _ctClient = ctClient;
            _docFile = docFile;
            _pa = pa;
            SetupTabPages();
            SelectTabPage(tp);
            // Subscribes to static events so that box selections and unselections made in other
            // windows reach this form.
            Form1.BoxSel += new EventHandler<Form1.BoxSelArgs>(Form1_CalcToolBoxSel);
            BoxSelections.BoxUnSelEvent += new EventHandler<BoxUnSelArgs>(BoxSelections_UnSel);
        }

        /// <summary>
        /// Raises ToolBeltEvent with this form as sender; does nothing when no handler is attached.
        /// </summary>
        protected virtual void OnToolBeltEvent(ToolBeltArgs e)
        {
            ToolBeltEvent?.Invoke(this, e);
        }

        /// <summary>
        /// Sets the selection mode of one list or all three lists: true allows a single selection
        /// and false turns selection off, which also drops the current selection. SetupTabPages
        /// switches off and then on again to clear the item chosen by data binding.
        /// </summary>
        public void CodeNavListSelectMode(codeNavList listId, bool mode)
        {
            SelectionMode selMode = mode ? SelectionMode.One : SelectionMode.None;
        
            switch (listId)
            {
                case codeNavList.docFcns:
                    docFcnList.SelectionMode = selMode;
                    break;
                case codeNavList.comMrkrs:
                    comMarkerList.SelectionMode = selMode;
                    break;
                case codeNavList.orphBoxes:
                    orphanBoxList.SelectionMode = selMode;
                    break;
                default:
                    docFcnList.SelectionMode = selMode;
                    comMarkerList.SelectionMode = selMode;
                    orphanBoxList.SelectionMode = selMode;
                    break;
            }
        }

        /// <summary>
        /// Reapplies the remembered index to one list, first clamping it to the last item. For
        /// example, index 7 with 5 items becomes 4, and with an empty list it becomes -1, which
        /// leaves nothing selected. The all value falls through without effect.
        /// </summary>
        public void SetCodeNavListSel(codeNavList listId)
        {
            switch (listId)
            {
                case codeNavList.docFcns:
                    if (codeNavFcnListIndex > docFcnList.Items.Count - 1)
                    {
                        codeNavFcnListIndex = docFcnList.Items.Count - 1;
                    }
                    docFcnList.SelectedIndex = codeNavFcnListIndex;
                    break;
                case codeNavList.comMrkrs:
                    if (codeNavComListIndex > comMarkerList.Items.Count - 1)
                    {
                        codeNavComListIndex = comMarkerList.Items.Count - 1;
                    }
                    comMarkerList.SelectedIndex = codeNavComListIndex;
                    break;
                case codeNavList.orphBoxes:
                    if (codeNavOrphanListIndex > orphanBoxList.Items.Count - 1)
                    {
                        codeNavOrphanListIndex = orphanBoxList.Items.Count - 1;
                    }
                    orphanBoxList.SelectedIndex = codeNavOrphanListIndex;
                    break;
            }

        }

        /// <summary>
        /// Records the tab in tabPage and brings the matching page to the front.
        /// </summary>
        public void SelectTabPage(tbTabPage tp)
        {
            tabPage = tp;
            switch (tp)
            {
                case tbTabPage.boxSel:
                    toolBeltTabCtrl.SelectedTab = boxSelTab;
                    break;
                case tbTabPage.codeNav:
                    toolBeltTabCtrl.SelectedTab = codeNavTab;
                    break;
                case tbTabPage.fcnPick:
                    toolBeltTabCtrl.SelectedTab = fcnPickTab;
                    break;
                case tbTabPage.snipPick:
                    toolBeltTabCtrl.SelectedTab = snipPickTab;
                    break;
            }

        }

        /// <summary>
        /// Handles boxes unselected elsewhere. The Box Selector text box acts as the record of
        /// waiting boxes: its text is split on commas with spaces removed, each unselected name is
        /// taken out, and the shared wait list is rebuilt from what remains. For example, "box1,
        /// box2, box3" with box2 unselected leaves "box1, box3".
        /// </summary>
        public void BoxSelections_UnSel(object sender, BoxUnSelArgs e)
        {
            List<string> newWaitBoxes = new List<string>();
          
            if (e != null)
            {
                if (e.boxes != null)
                {
                    if (e.boxes.Count > 0)
                    {
                        // Brings the Box Selector tab forward so the user sees the change.
                        if (tabPage != tbTabPage.boxSel)
                        {
                            SelectTabPage(tbTabPage.boxSel);
                        }

                        // Filter out the unselected boxes.
                        newWaitBoxes = boxSelTextBox.Text.Replace(" ", "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        // RemoveAll drops every copy of a name, so a box listed twice disappears
                        // completely.
                        foreach (string box in e.boxes)
                        {
                            if (newWaitBoxes.Contains(box))
                            {
                                newWaitBoxes.RemoveAll(b => b == box);
                            }
                        }

                        // The wait list is rebuilt rather than edited, which keeps it in the same
                        // order as the text box.
                        _boxSel.toolBeltOpWaitBoxes.Clear();
                        if (newWaitBoxes.Count > 0)
                        {
                            boxSelTextBox.Text = string.Join(", ", newWaitBoxes);
                            _boxSel.toolBeltOpWaitBoxes.AddRange(newWaitBoxes);
                        }
                        else
                        {
                            // No boxes are left, so the instructions are cleared and Abort and the
                            // individually boxed group are disabled; false is passed because the
                            // wait list was already cleared above.
                            ResetBoxSelOpWait(false);
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Dispatches box selections from Form1 by their command string. Wait commands queue the
        /// boxes. One-shot commands format and send them at once, but only when the needed one-shot
        /// is armed and, for several boxes, an operator lock is also set. Otherwise an error dialog
        /// is shown and ToolBeltEvent asks for the boxes to be unselected. Unknown commands do
        /// nothing beyond switching the tab.
        /// </summary>
        public void Form1_CalcToolBoxSel(object sender, Form1.BoxSelArgs e)
        {
            string msg = "";
            
            if (e != null)
            {
                if (e.boxes != null)
                {
                    if (e.boxes.Count > 0)
                    {
                        if (tabPage != tbTabPage.boxSel)
                        {
                            SelectTabPage(tbTabPage.boxSel);
                        }

                        switch (e.cmd)
                        {
                            case "MultiBoxWait":
                                ProcessBoxSelWait(e.boxes);
                                break;
                            case "MultiBoxOpLockOneShot":
                                // A multi-box one-shot needs both states; the operator lock is
                                // checked first, so only its message appears when both are
                                // missing.
                                if (_boxSel.bsOpLockState == boxSelOpLock.none)
                                {
                                    msg = "Multi Box - Operator Lock State Error:\n\nTool Belt Box Selector received box selections expecting the Operator Lock to be set, however it is not set.\n\nBoxes will be unselected and not processed.";
                                }
                                else if (bsOneShotState == boxSelOneShot.none)
                                {
                                    msg = "Multi Box - Format One Shot Error:\n\nTool Belt Box Selector received box selections expecting a Box Format One Shot button to be set, however that is not the case.\n\nBoxes will be unselected and not processed.";
                                }

                                if (msg.Length > 0)
                                {
                                    // The box list is copied so the event receiver gets its own
                                    // list rather than the one from the incoming event.
                                    ToolBeltArgs tbArgs = new ToolBeltArgs();
                                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                                    {
                                        mForm.ShowDialog(this);
                                    }
                                    tbArgs.eventType = tbEvent.clearBoxSel;
                                    tbArgs.boxSel = new List<string>(e.boxes);
                                    OnToolBeltEvent(tbArgs);
                                }
                                else
                                {
                                    ProcessMultiBoxOpLockOneShot(e.boxes);
                                }
                                break;
                            case "SingleBoxWait":
                                ProcessBoxSelWait(e.boxes);
                                break;
                            case "SingleBoxOneShot":
                                if (bsOneShotState == boxSelOneShot.none)
                                {
                                    ToolBeltArgs tbArgs = new ToolBeltArgs();
                                    msg = "Single Box - Box Format One Shot Error:\n\nTool Belt Box Selector received a box selection expecting a Box Format One Shot button to be set, however that is not the case.\n\nBox will be unselected and not processed.";
                                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                                    {
                                        mForm.ShowDialog(this);
                                    }
                                    tbArgs.eventType = tbEvent.clearBoxSel;
                                    tbArgs.boxSel = new List<string>(e.boxes);
                                    OnToolBeltEvent(tbArgs);
                                }
                                else
                                {
                                    // A single-box command uses only the first box.
                                    ProcessSingleBoxOneShot(e.boxes[0]);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Formats one box with the armed one-shot format and sends it. The enum value's position
        /// in Enum.GetValues equals its place in the declaration, so boxToI gives 1 and selects the
        /// second format string. The one-shot is reset before sending, so each arming applies to
        /// one selection only.
        /// </summary>
        public void ProcessSingleBoxOneShot(string box)
        {
            string format = "";
            string result = "";
            int num = 0;
            
            num = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
            // string.Format puts the box name wherever the format string holds {0}.
            format = _boxSel.boxSelFormats[num];
            result = string.Format(format, box);
            ResetOneShotButton();
            _ctClient.SendBoxSelections(result);
        }

        /// <summary>
        /// Joins the boxes using the locked operator and wraps each in the armed one-shot format.
        /// For example, boxes a, b and c with add give f(a) + f(b) + f(c), where f is the format
        /// applied to a name. The operator only goes between items, so a single box yields just
        /// f(a).
        /// </summary>
        public void ProcessMultiBoxOpLockOneShot(List<string> boxes)
        {
            string format = "";
            string op = "";
            string result = "";
            int num = 0;

            switch (_boxSel.bsOpLockState)
            {
                case boxSelOpLock.add:
                    op = " + ";
                    break;
                case boxSelOpLock.div:
                    op = " / ";
                    break;
                case boxSelOpLock.mult:
                    op = " * ";
                    break;
                case boxSelOpLock.sub:
                    op = " - ";
                    break;
            }
            
            // Uses the same enum-position lookup as ProcessSingleBoxOneShot.
            num = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
            format = _boxSel.boxSelFormats[num];

            for (int i = 0; i < boxes.Count; i++)
            {
                if (i < boxes.Count - 1)
                {
                    // Every item except the last is followed by the operator.
                    result = result + string.Format(format, boxes[i]) + op;
                }
                else
                {
                    result += string.Format(format, boxes[i]);
                }
            }

            ResetOneShotButton();
            _ctClient.SendBoxSelections(result);
        }

        /// <summary>
        /// Formats the wait list and joins it with opStr between items, then clears the list and
        /// sends the text. The format is the armed one-shot if there is one, which is then reset;
        /// otherwise it is the default chosen in the format combo box.
        /// </summary>
        public void ProcessOpWaitBoxes(string opStr)
        {
            string format = "";
            string result = "";
            int num;

            if (bsOneShotState == boxSelOneShot.none)
            {
                // No one-shot is armed, so the default format index stored from the combo box is
                // used.
                num = _boxSel.boxSelFormatsIndex;
            }
            else
            {
                num = Array.IndexOf(Enum.GetValues(bsOneShotState.GetType()), bsOneShotState);
                ResetOneShotButton();
            }

            format = _boxSel.boxSelFormats[num];

            for (int i = 0; i < _boxSel.toolBeltOpWaitBoxes.Count; i++)
            {
                if (i < _boxSel.toolBeltOpWaitBoxes.Count - 1)
                {
                    result = result + string.Format(format, _boxSel.toolBeltOpWaitBoxes[i]) + opStr;
                }
                else
                {
                    result += string.Format(format, _boxSel.toolBeltOpWaitBoxes[i]);
                }
            }

            // The wait list and its UI are cleared before sending, so the next selection starts
            // from an empty list.
            ResetBoxSelOpWait(true);

            _ctClient.SendBoxSelections(result);
        }

        /// <summary>
        /// Queues boxes until an operator, operator lock or individually boxed action uses them.
        /// The instructions, Abort button and individually boxed group are set up only when the
        /// list was empty, that is, for the first batch. Names are appended to the text box
        /// separated by commas, and BoxSelections_UnSel later parses them back.
        /// </summary>
        public void ProcessBoxSelWait(List<string> boxes)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count == 0)
            {
                boxSelMsg1Label.Text = "Option1: Click an 'Operator Lock' or an 'Operators/Separators' Button to apply to these boxes";
                boxSelMsg2Label.Text = "Option2: Use the 'Individually Boxed Calcs' area if these are individually boxed boxes";
                boxSelMsg3Label.Text = "Click the 'Abort Selections' button to cancel these selections";
                boxSelAbortBtn.Enabled = true;
                indBoxedGrpBox.Enabled = true;
            }
            boxSelTextBox.AppendText((boxSelTextBox.Text.Length > 0 ? ", " : "") + String.Join(", ", boxes));
            _boxSel.toolBeltOpWaitBoxes.AddRange(boxes);
            // Takes focus so that later keypad presses go to this form and through ProcessCmdKey.
            this.Focus();
        }

        /// <summary>
        /// Clears the three instruction labels and the text box, and disables Abort and the
        /// individually boxed group. Passing true also empties the shared wait list; false leaves
        /// _boxSel.toolBeltOpWaitBoxes as it is.
        /// </summary>
        public void ResetBoxSelOpWait(bool clearWaitList)
        {
            boxSelMsg1Label.Text = "";
            boxSelMsg2Label.Text = "";
            boxSelMsg3Label.Text = "";
            boxSelTextBox.Clear();
            if (clearWaitList)
            {
                _boxSel.toolBeltOpWaitBoxes.Clear();
            }
            boxSelAbortBtn.Enabled = false;
            indBoxedGrpBox.Enabled = false;
        }

        /// <summary>
        /// Returns the armed one-shot button to its normal colour and sets the state to none.
        /// </summary>
        private void ResetOneShotButton()
        {
            switch (bsOneShotState)
            {
                case boxSelOneShot.box:
                    boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxQuoted:
                    boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToF:
                    box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToFAbs:
                    box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
                case boxSelOneShot.boxToI:
                    box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    break;
            }
            bsOneShotState = boxSelOneShot.none;
        }

        /// <summary>
        /// Toggles an operator lock. With no lock set, the clicked one is set; clicking the set one
        /// clears it; clicking another moves the lock and restores the old button's colour. The
        /// clicked button is then coloured Lime when set or ControlLight when cleared. The state
        /// lives in _boxSel, so it outlasts this form.
        /// </summary>
        private void ProcessOpLockButton(boxSelOpLock opLockBtn)
        {
            bool mode = true;
            // Captured before the state changes, because waiting boxes are flushed only when a
            // lock goes from none to set.
            bool processWaitBoxes = _boxSel.bsOpLockState == boxSelOpLock.none;

            if (processWaitBoxes)
            {
                _boxSel.bsOpLockState = opLockBtn;
            }
            else if (_boxSel.bsOpLockState == opLockBtn)
            {
                _boxSel.bsOpLockState = boxSelOpLock.none;
                mode = false;
            }
            else
            {
                switch (_boxSel.bsOpLockState)
                {
                    case boxSelOpLock.div:
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.mult:
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.sub:
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOpLock.add:
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                }
                _boxSel.bsOpLockState = opLockBtn;
            }

            switch (opLockBtn)
            {
                case boxSelOpLock.div:
                    if (mode)
                    {
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.mult:
                    if (mode)
                    {
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.sub:
                    if (mode)
                    {
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOpLock.add:
                    if (mode)
                    {
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
            }

            // Following code is only useful if toolBeltOpWaitBoxes is populated, that can occur if the user, clicks on a box without
            // having clicked an operator lock first, or an operator/separator after having set an operator lock.
            // It only occurs on an active operator lock click.

            if (processWaitBoxes && _boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                string opStr = "";
                // Two or more waiting boxes are joined with the locked operator; for example, box1
                // and box2 with sub give f(box1) - f(box2).
                if (_boxSel.toolBeltOpWaitBoxes.Count > 1)
                {
                    switch (opLockBtn)
                    {
                        case boxSelOpLock.add:
                            opStr = " + ";
                            break;
                        case boxSelOpLock.div:
                            opStr = " / ";
                            break;
                        case boxSelOpLock.mult:
                            opStr = " * ";
                            break;
                        case boxSelOpLock.sub:
                            opStr = " - ";
                            break;
                    }
                }
                ProcessOpWaitBoxes(opStr);
            }
        }

        /// <summary>
        /// Restores the Lime highlight for an operator lock already held in _boxSel when the form
        /// is built.
        /// </summary>
        private void SetupBoxSelOpLock()
        {
            switch (_boxSel.bsOpLockState)
            {
                case boxSelOpLock.div:
                    boxSelOpLockDivBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.mult:
                    boxSelOpLockMultBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.sub:
                    boxSelOpLockMinusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
                case boxSelOpLock.add:
                    boxSelOpLockPlusBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    break;
            }
        }

        /// <summary>
        /// Toggles a one-shot format using the same rules as ProcessOpLockButton: arm it, disarm it
        /// by clicking again, or move to another button. Unlike the lock, this state is held on the
        /// form and is reset once it has been used.
        /// </summary>
        private void ProcessOneShotButton(boxSelOneShot oneShotBtn)
        {
            bool mode = true;

            if (bsOneShotState == boxSelOneShot.none)
            {
                bsOneShotState = oneShotBtn;
            }
            else if (bsOneShotState == oneShotBtn)
            {
                bsOneShotState = boxSelOneShot.none;
                mode = false;
            }
            else
            {
                switch (bsOneShotState)
                {
                    case boxSelOneShot.box:
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxQuoted:
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToF:
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToFAbs:
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                    case boxSelOneShot.boxToI:
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                        break;
                }
                bsOneShotState = oneShotBtn;
            }

            switch (oneShotBtn)
            {
                case boxSelOneShot.box:
                    if (mode)
                    {
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxNoFormatToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxQuoted:
                    if (mode)
                    {
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        boxUnformatQuotedToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToF:
                    if (mode)
                    {
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_fToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToFAbs:
                    if (mode)
                    {
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_f_absToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
                case boxSelOneShot.boxToI:
                    if (mode)
                    {
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.Lime);
                    }
                    else
                    {
                        box_to_iToolBtn.BackColor = Color.FromKnownColor(KnownColor.ControlLight);
                    }
                    break;
            }

        }

        /// <summary>
        /// Fills all four tabs from _docFile and _boxSel. On the code navigator the lists are
        /// bound, selection is switched off and on to drop the automatic first selection, and the
        /// remembered indices are then set to -1.
        /// </summary>
        private void SetupTabPages()
        {
            // Setup Box Select Tab
            if (!_docFile.newBoxFormat)
            {
                // Documents without the new box format get format choices and one-shot captions in
                // the underscore style; the order still matches boxSelOneShot.
                boxFormatComboBox.Items.Clear();
                boxFormatComboBox.Items.Add("box1_1.to_f()");
                boxFormatComboBox.Items.Add("box1_1.to_i()");
                boxFormatComboBox.Items.Add("box1_1");
                boxFormatComboBox.Items.Add("\"box1_1\"");
                boxFormatComboBox.Items.Add("box1_1.to_f().abs()");
                box_to_fToolBtn.Text = "box1_1.to_f()";
                box_to_iToolBtn.Text = "box1_1.to_i()";
                boxNoFormatToolBtn.Text = "box1_1";
                boxUnformatQuotedToolBtn.Text = "\"box1_1\"";
                box_to_f_absToolBtn.Text = "box1_1.to_f().abs()";
            }
            // Restores the default format shared through _boxSel; the change raises
            // SelectedIndexChanged, which writes the same index back.
            boxFormatComboBox.SelectedIndex = _boxSel.boxSelFormatsIndex;
            // Index 2 selects "9.99", which means two decimal places.
            indBoxPrecComboBox.SelectedIndex = 2;
            // A new form starts with no one-shot armed, unlike the operator lock, which carries
            // over just below.
            bsOneShotState = boxSelOneShot.none;
            if (_boxSel.bsOpLockState != boxSelOpLock.none)
            {
                SetupBoxSelOpLock();
            }

            // Setup Controlled Arrays Code Navigator Screen
            foreach (string str in _docFile.ctrlArrays)
            {
                // Entries that contain neither text get no list item.
                if (str.Contains("getCheckBoxList"))
                {
                    ctrlArrayList.Items.Add("Check Box Control");
                }
                else if (str.Contains("calc_controlled"))
                {
                    ctrlArrayList.Items.Add("Calc Controlled");
                }
            }

            // Setup codeNav listbox data sources (binding selects the first item, and Mono throws
            // when a list is bound in SelectionMode.None)
            docFcnList.DataSource = _docFile.codeNavDocFcns;
            comMarkerList.DataSource = _docFile.codeNavComMarkers;
            orphanBoxList.DataSource = _docFile.codeNavOrphanBoxes;
            CodeNavListSelectMode(codeNavList.all, false);  // Deselect so first item is not selected
            CodeNavListSelectMode(codeNavList.all, true);
            // -1 means SetCodeNavListSel has no remembered selection to restore.
            codeNavFcnListIndex = -1;
            codeNavComListIndex = -1;
            codeNavOrphanListIndex = -1;

            // Setup Function Picker tab
            if (_docFile.fcnSnipPickDict.Count > 0)
            {
                // Keys are listed in enumeration order, and fcnNameList_SelectedIndexChanged maps
                // a list index back to a key with ElementAt, so the two depend on the same order.
                foreach (var kv in _docFile.fcnSnipPickDict)
                {
                    fcnNameList.Items.Add(kv.Key);
                }
                // Selecting the first item fills the detail text boxes through
                // fcnNameList_SelectedIndexChanged.
                fcnNameList.SetSelected(0, true);
            }
            else
            {
                fcnSnipPickSelLbl.Text = "Calc Helper was not able to load the Function Picker code snippets";
            }

            // Setup Snippet Picker tab
            if (_docFile.snipPickDict.Count > 0)
            {
                // The category name shown is catName, but later lookups use the key at the same
                // position.
                foreach (var kv in _docFile.snipPickDict)
                {
                    snipCatList.Items.Add(kv.Value.catName);
                }
                // Selecting the first category fills the prefix list through
                // snipCatList_SelectedIndexChanged.
                snipCatList.SetSelected(0, true);
            }
            else
            {
                snipPickSelLbl.Text = "Calc Helper was not able to load the Snippet Picker code snippets";
            }

        }

        /// <summary>
        /// Centres the form over its owner when there is one. For example, an owner at x 100 with
        /// width 800 and this form 300 wide gives x = 100 + 400 - 150 = 350.
        /// </summary>
        private void ToolBelt_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                Location = new Point((Owner.Location.X + Owner.Width / 2) - (Width / 2),
                    (Owner.Location.Y + Owner.Height / 2) - (Height / 2));
            }
        }

        private void toolBeltExitBtn_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Maps the tab index back to tbTabPage so that tabPage follows user clicks, relying on the
        /// page order 0 Box Selector, 1 Code Navigator, 2 Function Picker, 3 Snippet Picker.
        /// </summary>
        private void toolBeltTabCtrl_Selected(object sender, TabControlEventArgs e)
        {
            switch (toolBeltTabCtrl.SelectedIndex)
            {
                case 0:
                    tabPage = tbTabPage.boxSel;
                    break;
                case 1:
                    tabPage = tbTabPage.codeNav;
                    break;
                case 2:
                    tabPage = tbTabPage.fcnPick;
                    break;
                case 3:
                    tabPage = tbTabPage.snipPick;
                    break;
            }
        }
        /// <summary>
        /// Navigates to the control array entry at the clicked index; nothing happens when no item
        /// is selected.
        /// </summary>
        private void ctrlArrayList_Click(object sender, EventArgs e)
        {
            if (ctrlArrayList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(true, false, _docFile.ctrlArrays[ctrlArrayList.SelectedIndex]);
            }
        }

        /// <summary>
        /// Remembers the index even when it is -1, then navigates to the text before the first '('
        /// of the matching _docFile.docFunctions entry. For example, "calc(a, b)" goes to "calc".
        /// </summary>
        private void docFcnList_Click(object sender, EventArgs e)
        {
            string tempFcnStr;
            
            codeNavFcnListIndex = docFcnList.SelectedIndex;
            if (docFcnList.SelectedIndex != -1)
            {
                tempFcnStr = _docFile.docFunctions[docFcnList.SelectedIndex];
                _ctClient.GotoCode(true, false, tempFcnStr.Substring(0, tempFcnStr.IndexOf('(')));
            }
        }

        /// <summary>
        /// Same pattern as docFcnList_Click, but passes the marker text whole.
        /// </summary>
        private void comMarkerList_Click(object sender, EventArgs e)
        {
            codeNavComListIndex = comMarkerList.SelectedIndex;
            if (comMarkerList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(true, false, _docFile.comMarkers[comMarkerList.SelectedIndex]);
            }
        }

        /// <summary>
        /// Same pattern for orphan boxes; unlike the other lists, the first GotoCode argument is
        /// false.
        /// </summary>
        private void orphanBoxList_Click(object sender, EventArgs e)
        {
            codeNavOrphanListIndex = orphanBoxList.SelectedIndex;
            if (orphanBoxList.SelectedIndex != -1)
            {
                _ctClient.GotoCode(false, false, _docFile.orphanBoxes[orphanBoxList.SelectedIndex]);
            }
        }

        /// <summary>
        /// Each one-shot button only toggles its format; the format is applied at the next box
        /// selection or operator click.
        /// </summary>
        private void box_to_fToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToF);
        }

        private void box_to_iToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToI);
        }

        private void boxNoFormatToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.box);
        }

        private void boxUnformatQuotedToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxQuoted);
        }

        private void box_to_f_absToolBtn_Click(object sender, EventArgs e)
        {
            ProcessOneShotButton(boxSelOneShot.boxToFAbs);
        }

        /// <summary>
        /// Clears the instructions and text box but leaves the wait list, then raises
        /// clearOpWaitSel.
        /// </summary>
        private void boxSelAbortBtn_Click(object sender, EventArgs e)
        {
            ToolBeltArgs tbArgs = new ToolBeltArgs();
            ResetBoxSelOpWait(false);
            tbArgs.eventType = tbEvent.clearOpWaitSel;
            OnToolBeltEvent(tbArgs);
        }

        /// <summary>
        /// Clears everything, including the wait list, and raises clearAllSel.
        /// </summary>
        private void boxSelClearAllBtn_Click(object sender, EventArgs e)
        {
            ToolBeltArgs tbArgs = new ToolBeltArgs();
            ResetBoxSelOpWait(true);
            tbArgs.eventType = tbEvent.clearAllSel;
            OnToolBeltEvent(tbArgs);
        }

        /// <summary>
        /// Stores the default format in _boxSel; ProcessOpWaitBoxes uses it when no one-shot is
        /// armed.
        /// </summary>
        private void boxFormatComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            _boxSel.boxSelFormatsIndex = boxFormatComboBox.SelectedIndex;
        }

        /// <summary>
        /// Each grouping button sends the opening text of a pair; this one sends "[".
        /// </summary>
        private void grpBracketBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey("[");
        }
        private void grpDollCurlyBraceBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey("${");
        }
        private void grpCurlyBraceBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey("{");
        }
        private void grpParenBtn_Click(object sender, EventArgs e)
        {
            _ctClient.SendGroupingKey("(");
        }

        /// <summary>
        /// Operator lock buttons, all handled by ProcessOpLockButton.
        /// </summary>
        private void boxSelOpLockDivBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.div);
        }

        private void boxSelOpLockMultBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.mult);
        }

        private void boxSelOpLockMinusBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.sub);
        }

        private void boxSelOpLockPlusBtn_Click(object sender, EventArgs e)
        {
            ProcessOpLockButton(boxSelOpLock.add);
        }

        /// <summary>
        /// With boxes waiting, joins them with " + " (or with nothing for a single box) and sends
        /// the result; with none waiting, sends " + " on its own. The minus, multiply, divide and
        /// comma buttons follow the same rule.
        /// </summary>
        private void boxSelPlusBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes(_boxSel.toolBeltOpWaitBoxes.Count > 1 ? " + " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" + ");
            }
        }
        private void boxSelMinusBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes(_boxSel.toolBeltOpWaitBoxes.Count > 1 ? " - " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" - ");
            }
        }

        private void boxSelMultBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes(_boxSel.toolBeltOpWaitBoxes.Count > 1 ? " * " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" * ");
            }
        }

        private void boxSelDivBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes(_boxSel.toolBeltOpWaitBoxes.Count > 1 ? " / " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(" / ");
            }
        }

        /// <summary>
        /// The comma separates items as a list, for example f(a), f(b).
        /// </summary>
        private void boxSelCommaBtn_Click(object sender, EventArgs e)
        {
            if (_boxSel.toolBeltOpWaitBoxes.Count > 0)
            {
                ProcessOpWaitBoxes(_boxSel.toolBeltOpWaitBoxes.Count > 1 ? ", " : "");
            }
            else
            {
                _ctClient.SendBoxSelections(", ");
            }
        }

        /// <summary>
        /// Maps keypad plus, minus, multiply and divide and the comma key to the operator buttons;
        /// returning true marks the key as handled, and other keys go to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keys)
        {
            switch (keys)
            {
                // Keyboard mappings to trigger toolbelt buttons

                case Keys.Add:
                    boxSelPlusBtn.PerformClick();
                    break;
                case Keys.Subtract:
                    boxSelMinusBtn.PerformClick();
                    break;
                case Keys.Multiply:
                    boxSelMultBtn.PerformClick();
                    break;
                case Keys.Divide:
                    boxSelDivBtn.PerformClick();
                    break;
                case Keys.Oemcomma:
                    boxSelCommaBtn.PerformClick();
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keys);
            }

            return true;
        }

        /// <summary>
        /// Calc To Variable puts the waiting boxes in left-to-right order, then writes an
        /// assignment that collects their values into the named variable. The precision is the
        /// number of characters after '.' in the combo text: "9.99" gives 2, while "9" and "POST"
        /// give 0. The checks run in order: enough boxes for the precision, a variable name, then
        /// OrderIndBoxed, which shows its own errors.
        /// </summary>
        private void indBoxCalcToVarBtn_Click(object sender, EventArgs e)
        {
            string str1 = "";
            string str3 = "";
            string precStr = indBoxPrecComboBox.SelectedItem.ToString();
            string varNameStr = indBoxVarTxtBox.Text;
            int precLen = precStr.IndexOf('.') < 0 ? 0 : precStr.Length - (precStr.IndexOf('.') + 1);
            int magLen;

            // POST mode joins the raw box values, with a space standing in for an empty box, and
            // records the box count for Calc From Variable.
            bool postBool = indBoxPrecComboBox.SelectedItem.ToString() == "POST";

            if ((precLen > 0) && (_boxSel.toolBeltOpWaitBoxes.Count < precLen))
            {
                str3 = $"Individually Boxed Calcs Error:\n\nThe number of boxes must equal or exceed the selected precision.\n\nThe precision is {precLen} but the number of boxes is {_boxSel.toolBeltOpWaitBoxes.Count}.\n\nOperation will be aborted.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, str3))
                {
                    mForm.ShowDialog(this);
                }
            }
            else if (varNameStr.Length == 0)
            {
                str3 = $"Individually Boxed Calcs Error:\n\nYou must enter a variable name.\n\nOperation will be aborted.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, str3))
                {
                    mForm.ShowDialog(this);
                }
            }
            else if (OrderIndBoxed())
            {
                if (postBool)
                {
                    // With boxes a and b this produces v = ((a.isEmpty() ? ' ' : a) + (b.isEmpty()
                    // ? ' ' : b)); followed by two new lines.
                    str1 = string.Format("{0} = (", varNameStr);
                    for (int cnt = 0; cnt < _boxSel.toolBeltOpWaitBoxes.Count; cnt++)
                    {
                        str3 = _boxSel.toolBeltOpWaitBoxes[cnt];
                        if (cnt == _boxSel.toolBeltOpWaitBoxes.Count - 1)
                        {
                            str1 += string.Format("({0}.isEmpty() ? ' ' : {0})", str3);
                        }
                        else
                        {
                            str1 += string.Format("({0}.isEmpty() ? ' ' : {0}) + ", str3);
                        }
                    }
                    // Closes the outer parenthesis, ends the statement and adds two new lines.
                    str1 += string.Format(");{0}{0}", Environment.NewLine);
                    indBoxedVarDict[varNameStr] = _boxSel.toolBeltOpWaitBoxes.Count;
                }
                else
                {
                    // Otherwise builds a template string of integer digits. magLen is the position
                    // that gets the '.', or -1 when there is no precision. For example, 5 boxes at
                    // precision 2 give magLen 3 and v =
                    // `${b0.to_i()}${b1.to_i()}${b2.to_i()}.${b3.to_i()}${b4.to_i()}`;
                    str1 = string.Format("{0} = `", varNameStr);
                    magLen = precLen > 0 ? _boxSel.toolBeltOpWaitBoxes.Count - precLen : -1;
                    for (int cnt = 0; cnt < _boxSel.toolBeltOpWaitBoxes.Count; cnt++)
                    {
                        str3 = _boxSel.toolBeltOpWaitBoxes[cnt];
                        if (cnt == magLen)
                        {
                            // Doubled braces in the format are literal braces, so this writes
                            // .${box.to_i()} with the box name inside.
                            str1 += string.Format(".${{{0}.to_i()}}", str3);
                        }
                        else
                        {
                            str1 += string.Format("${{{0}.to_i()}}", str3);
                        }
                    }
                    str1 += string.Format("`;{0}{0}", Environment.NewLine);
                }
                // Clears the wait list and its UI before sending the code.
                ResetBoxSelOpWait(true);
                _ctClient.SendBoxSelections(str1);

            }
        }

        /// <summary>
        /// Calc From Variable reverses Calc To Variable: it writes code that splits a variable into
        /// one character per box and stores each one, guarded by a condition that none of the boxes
        /// has overrides. Validation and precision parsing are the same as in
        /// indBoxCalcToVarBtn_Click.
        /// </summary>
        private void indBoxCalcFromVarBtn_Click(object sender, EventArgs e)
        {
            string str1 = "";
            string str2 = "";
            string str3 = "";
            string str5 = "";
            string str6 = "";
            string str7 = "";
            string precStr = indBoxPrecComboBox.SelectedItem.ToString();
            string varNameStr = indBoxVarTxtBox.Text;
            bool postBool = indBoxPrecComboBox.SelectedItem.ToString() == "POST";
            int precLen = precStr.IndexOf('.') < 0 ? 0 : precStr.Length - (precStr.IndexOf('.') + 1);
            int magLen;
            int numPrecBoxes;
            int cnt = 0;
            int condCnt = 0;
            int precGen;
            string precDigits;

            if ((precLen > 0) && (_boxSel.toolBeltOpWaitBoxes.Count < precLen))
            {
                str1 = $"Individually Boxed Calcs Error:\n\nThe number of boxes must equal or exceed the selected precision.\n\nThe precision is {precLen} but the number of boxes is {_boxSel.toolBeltOpWaitBoxes.Count}.\n\nOperation will be aborted.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, str1))
                {
                    mForm.ShowDialog(this);
                }
            }
            else if (varNameStr.Length == 0)
            {
                str1 = $"Individually Boxed Calcs Error:\n\nYou must enter a variable name.\n\nOperation will be aborted.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, str1))
                {
                    mForm.ShowDialog(this);
                }
            }
            else if (OrderIndBoxed())
            {
                // With a precision, one extra character position is counted for the decimal point;
                // for example, 4 boxes at precision 2 give 5 positions.
                numPrecBoxes = precLen > 0 ? _boxSel.toolBeltOpWaitBoxes.Count + 1 : _boxSel.toolBeltOpWaitBoxes.Count;
                if (postBool)
                {
                    // Warns but carries on when the count differs from the one recorded by Calc To
                    // Variable; only names posted during this form's lifetime are known.
                    if (indBoxedVarDict.ContainsKey(varNameStr) && indBoxedVarDict[varNameStr] != numPrecBoxes)
                    {
                        int num = indBoxedVarDict[varNameStr];
                        str1 = $"Individually Boxed Calcs Warning:\n\n{num} box{((num > 1) ? "es" : "")} {((num > 1) ? "were" : "was")} posted to {varNameStr} however {numPrecBoxes} box{((numPrecBoxes > 1) ? "es" : "")} {((numPrecBoxes > 1) ? "are" : "is")} being posted from {varNameStr}.\n\nMake sure you have properly selected your boxes for this posting operation.";
                        using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.warning, str1))
                        {
                            mForm.ShowDialog(this);
                        }
                    }
                    // Pads the variable on the right to the number of positions, for example value
                    // = v.padEnd(4);
                    str5 = string.Format("value = {0}.padEnd({1});{2}{2}", varNameStr, numPrecBoxes, Environment.NewLine);
                }
                else
                {
                    // When the variable name itself looks like a box name in the document's style,
                    // its value is capped at the largest number the boxes can show before it is
                    // formatted.
                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(_docFile.newBoxFormat ? @"^box\d+$" : @"^box\d+_\d+$");
                    precDigits = "";
                    if (regex.IsMatch(varNameStr))
                    {
                        // precGen digits go before the point and precLen after it; for example, 5
                        // boxes at precision 2 give "999.99", and 3 boxes at precision 0 give
                        // "999".
                        precGen = _boxSel.toolBeltOpWaitBoxes.Count - precLen;
                        precDigits = new string('9', precGen) + (precLen > 0 ? "." : "") + new string('9', precLen);
                        str5 = string.Format("value = Math.min({0}.to_f(), {1}).complexFixedString({2}, '{3}');{4}{4}",
                            varNameStr, precDigits, precLen, numPrecBoxes, Environment.NewLine);
                    }
                    else
                    {
                        // Other names are formatted without the cap.
                        str5 = $"value = {varNameStr}.complexFixedString({precLen}, '{numPrecBoxes}');{Environment.NewLine}{Environment.NewLine}";
                    }
                }
                // Position of the decimal point, or -1 when there is none.
                magLen = precLen > 0 ? _boxSel.toolBeltOpWaitBoxes.Count - precLen : -1;

                str2 = "if (";
                // Walks every character position. Each position other than magLen takes the next
                // box (cnt moves only then), adds a hasOverrides check, assigns that character and
                // adds a setValue line; the decimal position adds only a comment line. For
                // example, 3 boxes at precision 1 give 4 positions with magLen 2, and the boxes
                // read offsets length-4, length-3 and length-1.
                for (int i = 0; i < numPrecBoxes; i++)
                {
                    if (i != magLen)
                    {
                        str3 = _boxSel.toolBeltOpWaitBoxes[cnt];
                        cnt++;
                    }

                    if (i != magLen)
                    {
                        if (condCnt > 0)
                        {
                            // Each later condition starts with && on a new line, so the generated
                            // test lists one box per line.
                            str2 += $" &&{Environment.NewLine}(!SFForms.StorageManager.hasOverrides(formInstanceId, \"{str3}\"))";
                        }
                        else
                        {
                            condCnt++;
                            str2 += $"(!SFForms.StorageManager.hasOverrides(formInstanceId, \"{str3}\"))";
                        }
                    }

                    if (i == magLen)
                    {
                        str6 += $"// Jump over the decimal point.{Environment.NewLine}";
                    }
                    else
                    {
                        // numPrecBoxes - i counts back from the end, so position i is the i-th
                        // character of the last numPrecBoxes characters.
                        str6 += $"{str3} = value.substr(value.length - {numPrecBoxes - i}, 1);{Environment.NewLine}";
                    }

                    if (i != magLen)
                    {
                        str7 += $"SFForms.StorageManager.setValue(formInstanceId, '{str3}', {str3});{Environment.NewLine}";
                    }
                }
                str2 += $") {{{Environment.NewLine}{Environment.NewLine}";
                
                // Assembles the condition with its opening brace, the value line, the per-box
                // assignments and the closing brace, followed by the setValue lines outside the
                // block.
                str1 = $"{str2}{str5}{str6}}}{Environment.NewLine}{Environment.NewLine}{str7}{Environment.NewLine}{Environment.NewLine}";
                ResetBoxSelOpWait(true);
                _ctClient.SendBoxSelections(str1);
            }
        }

        /// <summary>
        /// Checks that the waiting boxes can form one individually boxed number and reorders the
        /// wait list from left to right. Each box must be in _boxSel.leftBoxSelDict, all must be on
        /// the same page, no two may share a left coordinate, and all must be vertically aligned.
        /// The first error shows a dialog and returns false without changing the wait list.
        /// </summary>
        public bool OrderIndBoxed()
        {
            bool noIssue = true;
            
            List<float> keys = new List<float>();
            List<string> oIndBoxedWaitBoxes = new List<string>();
            Dictionary<float, IndBoxed> iBoxes = new Dictionary<float, IndBoxed>();
            IndBoxed newIBox;
            List<Field> fa = null;
            LeftBoxSel lbs;
            string msg = "";
            int faIndex = -1;
            float top;
            float bottom;
            float vertPos;

            foreach (string box in _boxSel.toolBeltOpWaitBoxes)
            {
                if (!_boxSel.leftBoxSelDict.TryGetValue(box, out lbs))
                {
                    msg = $"Individually Boxed Calcs Error:\n\n{box} is not in the leftBoxSelDict.\n\nAborting operation.";
                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mForm.ShowDialog(this);
                    }
                    noIssue = false;
                    break;
                }

                // The field array is fetched only when the page index changes, and a second,
                // different page is an error.
                if (lbs.paIndex != faIndex)
                {
                    if (faIndex != -1)
                    {
                        msg = $"Individually Boxed Calcs Error:\n\nAn individually boxed calculation can only be performed when boxes are on the same page.\n\nAborting operation.";
                        using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mForm.ShowDialog(this);
                        }
                        noIssue = false;
                        break;
                    }

                    // GetFieldArrayRef fills fa by reference; a null result stops the operation.
                    _pa.GetFieldArrayRef(lbs.paIndex, ref fa);
                    faIndex = lbs.paIndex;

                    if (fa == null)
                    {
                        msg = $"Individually Boxed Calcs Error:\n\n_pa.GetFieldArrayRef() returned null field array while processing {box}.\n\nAborting operation.";
                        using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mForm.ShowDialog(this);
                        }
                        noIssue = false;
                        break;
                    }
                }

                // Boxes are keyed by left edge, so a shared edge would leave their order
                // undecided.
                if (iBoxes.ContainsKey(fa[lbs.faIndex].bbox.left))
                {
                    msg = $"Individually Boxed Calcs Error:\n\nOne or more boxes share the same left side coordinate.\n\nAborting Operation.";
                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mForm.ShowDialog(this);
                    }
                    noIssue = false;
                    break;
                }

                // Stores the name with its top and bottom so the alignment check can run after
                // sorting.
                newIBox = new IndBoxed(box, fa[lbs.faIndex].bbox.top, fa[lbs.faIndex].bbox.bottom);
                iBoxes.Add(fa[lbs.faIndex].bbox.left, newIBox);
            }

            if (noIssue)
            {
                // Sorting the left edges gives left-to-right order, and the leftmost box sets the
                // vertical band.
                keys = iBoxes.Keys.ToList();
                keys.Sort();

                oIndBoxedWaitBoxes.Add(iBoxes[keys[0]].box);
                top = iBoxes[keys[0]].top;
                bottom = iBoxes[keys[0]].bottom;

                for (int i = 1; i < keys.Count; i++)
                {
                    // Each other box's vertical midpoint must lie strictly between the first box's
                    // bottom and top, with top taken as the larger value. For example, with a band
                    // from top 500 to bottom 480, a box from 505 to 485 has midpoint 495 and
                    // passes.
                    vertPos = (iBoxes[keys[i]].top + iBoxes[keys[i]].bottom) / 2;
                    if (vertPos < top && vertPos > bottom)
                    {
                        oIndBoxedWaitBoxes.Add(iBoxes[keys[i]].box);
                    }
                    else
                    {
                        msg = $"Individually Boxed Calcs Error:\n\nBoxes are not aligned vertically. \n\n{oIndBoxedWaitBoxes[0]} vertical position differs substantially from {iBoxes[keys[i]].box}.\n\nAborting operation.";
                        using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                        {
                            mForm.ShowDialog(this);
                        }
                        noIssue = false;
                        break;
                    }
                }

                if (noIssue)
                {
                    // The wait list is replaced with the ordered names only on success.
                    _boxSel.toolBeltOpWaitBoxes.Clear();
                    _boxSel.toolBeltOpWaitBoxes.AddRange(oIndBoxedWaitBoxes);
                }
            }

            return noIssue;
        }

        /// <summary>
        /// Refills the prefix list for the chosen category. The category index is turned back into
        /// a key with ElementAt, which relies on the dictionary enumerating in the same order as
        /// when snipCatList was filled.
        /// </summary>
        private void snipCatList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (snipCatList.SelectedIndex != -1)
            {
                snipPrefixList.Items.Clear();
                string key = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);

                foreach (var prefix in _docFile.snipPickDict[key].snipPrefixes)
                {
                    snipPrefixList.Items.Add(prefix);
                }
                if (snipPrefixList.Items.Count > 0)
                {
                    snipPrefixList.SetSelected(0, true);
                }
            }
        }

        /// <summary>
        /// Shows the description and body for the selected prefix, whose index also indexes
        /// snipDescs and snipBodys. Stored text holds the two characters backslash and n, which are
        /// turned into real line breaks.
        /// </summary>
        private void snipPrefixList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (snipPrefixList.SelectedIndex != -1)
            {
                snipDescTextBox.Clear();
                snipCodeTextBox.Clear();
                string key = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);
                snipDescTextBox.Text = _docFile.snipPickDict[key].snipDescs[snipPrefixList.SelectedIndex].Replace("\\n", Environment.NewLine);
                snipCodeTextBox.Text = _docFile.snipPickDict[key].snipBodys[snipPrefixList.SelectedIndex].Replace("\\n", Environment.NewLine);
            }
        }
        /// <summary>
        /// Inserts the selected snippet by name, but only when the client is in document box
        /// selection mode and both a category and a prefix are selected; otherwise it shows an
        /// error.
        /// </summary>
        private void snipInsertBtn_Click(object sender, EventArgs e)
        {
            string key;
            string msg;
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (snipCatList.SelectedIndex != -1 && snipPrefixList.SelectedIndex != -1)
                {
                    key = _docFile.snipPickDict.Keys.ElementAt(snipCatList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.snipPickDict[key].snipNames[snipPrefixList.SelectedIndex]);
                }
                else
                {
                    msg = "Insert Snippet Error:\n\nYou must have an active selection in both the 'Snippet Categories' and the 'Snippet Prefix' lists before you can insert a snippet.";
                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                msg = "Insert Snippet Error:\n\nCalc Helper must be in Document Box Selection mode.\n\nAborting Operation.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// Fills the four function picker text boxes for the selected function, using the same key
        /// lookup and line-break conversion as the snippet picker.
        /// </summary>
        private void fcnNameList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (fcnNameList.SelectedIndex != -1)
            {
                fcnDescTextBox.Clear();
                fcnCodeTextBox.Clear();
                fcnCallDescTextBox.Clear();
                fcnCallTextBox.Clear();

                string key = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                fcnDescTextBox.Text = _docFile.fcnSnipPickDict[key].fcnDesc.Replace("\\n", Environment.NewLine);
                fcnCodeTextBox.Text = _docFile.fcnSnipPickDict[key].fcnBody.Replace("\\n", Environment.NewLine);
                fcnCallDescTextBox.Text = _docFile.fcnSnipPickDict[key].fcnCallDesc.Replace("\\n", Environment.NewLine);
                fcnCallTextBox.Text = _docFile.fcnSnipPickDict[key].fcnCallBody.Replace("\\n", Environment.NewLine);
            }
        }

        /// <summary>
        /// Inserts the function body snippet by fcnName, with the same mode and selection checks as
        /// snipInsertBtn_Click.
        /// </summary>
        private void insertFcnCodeBtn_Click(object sender, EventArgs e)
        {
            string key;
            string msg;
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (fcnNameList.SelectedIndex != -1)
                {
                    key = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.fcnSnipPickDict[key].fcnName);
                }
                else
                {
                    msg = "Insert Function Snippet Error:\n\nYou must have an active selection in the 'Function' list before you can insert a function snippet.";
                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                msg = "Insert Function Snippet Error:\n\nCalc Helper must be in Document Box Selection mode.\n\nAborting Operation.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mForm.ShowDialog(this);
                }
            }

        }

        /// <summary>
        /// Inserts the snippet that calls the function, using fcnCallName, with the same checks.
        /// </summary>
        private void insertFcnCallBtn_Click(object sender, EventArgs e)
        {
            string key;
            string msg;
            if (_ctClient.boxSelClient == boxSelDest.document)
            {
                if (fcnNameList.SelectedIndex != -1)
                {
                    key = _docFile.fcnSnipPickDict.Keys.ElementAt(fcnNameList.SelectedIndex);
                    _ctClient.InsertSnippet(_docFile.fcnSnipPickDict[key].fcnCallName);
                }
                else
                {
                    msg = "Insert Function Call Snippet Error:\n\nYou must have an active selection in the 'Function' list before you can insert a function call snippet.";
                    using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                    {
                        mForm.ShowDialog(this);
                    }
                }
            }
            else
            {
                msg = "Insert Function Call Snippet Error:\n\nCalc Helper must be in Document Box Selection mode.\n\nAborting Operation.";
                using (MessageForm mForm = new MessageForm(MessageForm.msgIcon.error, msg))
                {
                    mForm.ShowDialog(this);
                }
            }
        }

        /// <summary>
        /// The mouse-enter handlers give the form focus when the pointer moves over it, so keyboard
        /// shortcuts reach ProcessCmdKey without a click first.
        /// </summary>
        private void toolStrip1_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void ToolBelt_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }

        private void toolBeltTabCtrl_MouseEnter(object sender, EventArgs e)
        {
            this.Focus();
        }


        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container only on the Dispose() path, when disposing is true
            // and a container exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control and wires its event handlers; it must run before any
        /// code touches a control, which is why the constructor calls it first. The format combo
        /// box items set here use the newer box name style, and SetupTabPages replaces them for
        /// older documents.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ToolBelt));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolBeltExitBtn = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.boxSelMsg1Label = new System.Windows.Forms.Label();
            this.boxSelTextBox = new System.Windows.Forms.RichTextBox();
            this.boxSelMsg2Label = new System.Windows.Forms.Label();
            this.opLockGroupBox = new System.Windows.Forms.GroupBox();
            this.boxSelOpLockPlusBtn = new System.Windows.Forms.Button();
            this.boxSelOpLockMinusBtn = new System.Windows.Forms.Button();
            this.boxSelOpLockMultBtn = new System.Windows.Forms.Button();
            this.boxSelOpLockDivBtn = new System.Windows.Forms.Button();
            this.OpGroupBox = new System.Windows.Forms.GroupBox();
            this.boxSelCommaBtn = new System.Windows.Forms.Button();
            this.boxSelDivBtn = new System.Windows.Forms.Button();
            this.boxSelMultBtn = new System.Windows.Forms.Button();
            this.boxSelMinusBtn = new System.Windows.Forms.Button();
            this.boxSelPlusBtn = new System.Windows.Forms.Button();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.boxFormatComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.box_to_fToolBtn = new System.Windows.Forms.ToolStripButton();
            this.box_to_iToolBtn = new System.Windows.Forms.ToolStripButton();
            this.boxNoFormatToolBtn = new System.Windows.Forms.ToolStripButton();
            this.boxUnformatQuotedToolBtn = new System.Windows.Forms.ToolStripButton();
            this.box_to_f_absToolBtn = new System.Windows.Forms.ToolStripButton();
            this.toolBeltTabCtrl = new System.Windows.Forms.TabControl();
            this.boxSelTab = new System.Windows.Forms.TabPage();
            this.boxSelMsg3Label = new System.Windows.Forms.Label();
            this.boxSelClearAllBtn = new System.Windows.Forms.Button();
            this.boxSelAbortBtn = new System.Windows.Forms.Button();
            this.groupingGroupBox = new System.Windows.Forms.GroupBox();
            this.grpDollCurlyBraceBtn = new System.Windows.Forms.Button();
            this.grpParenBtn = new System.Windows.Forms.Button();
            this.grpCurlyBraceBtn = new System.Windows.Forms.Button();
            this.grpBracketBtn = new System.Windows.Forms.Button();
            this.indBoxedGrpBox = new System.Windows.Forms.GroupBox();
            this.indBoxCalcFromVarBtn = new System.Windows.Forms.Button();
            this.indBoxCalcToVarBtn = new System.Windows.Forms.Button();
            this.indBoxVarPnl = new System.Windows.Forms.Panel();
            this.indBoxVarTxtBox = new System.Windows.Forms.TextBox();
            this.indBoxVarLbl = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.indBoxPrecComboBox = new System.Windows.Forms.ComboBox();
            this.indBoxPrecLbl = new System.Windows.Forms.Label();
            this.codeNavTab = new System.Windows.Forms.TabPage();
            this.codeNavMainPnl = new System.Windows.Forms.Panel();
            this.orphanBoxPnl = new System.Windows.Forms.Panel();
            this.orphanBoxList = new System.Windows.Forms.ListBox();
            this.orphanBoxLbl = new System.Windows.Forms.Label();
            this.docFcnPnl = new System.Windows.Forms.Panel();
            this.docFcnList = new System.Windows.Forms.ListBox();
            this.docFcnLbl = new System.Windows.Forms.Label();
            this.ctrlArrayPnl = new System.Windows.Forms.Panel();
            this.ctrlArrayList = new System.Windows.Forms.ListBox();
            this.ctrlArrayLbl = new System.Windows.Forms.Label();
            this.comMarkerPnl = new System.Windows.Forms.Panel();
            this.comMarkerList = new System.Windows.Forms.ListBox();
            this.comMarkerLbl = new System.Windows.Forms.Label();
            this.codeNavSelLbl = new System.Windows.Forms.Label();
            this.fcnPickTab = new System.Windows.Forms.TabPage();
            this.fcnPickMainPnl = new System.Windows.Forms.Panel();
            this.fcnCodePnl = new System.Windows.Forms.Panel();
            this.fcnCodeTextBox = new System.Windows.Forms.TextBox();
            this.insertFcnCodeBtn = new System.Windows.Forms.Button();
            this.fcnCodeLbl = new System.Windows.Forms.Label();
            this.fcnDescPnl = new System.Windows.Forms.Panel();
            this.fcnDescTextBox = new System.Windows.Forms.TextBox();
            this.fcnDescLbl = new System.Windows.Forms.Label();
            this.fcnPnl = new System.Windows.Forms.Panel();
            this.fcnNameList = new System.Windows.Forms.ListBox();
            this.fcnNameLbl = new System.Windows.Forms.Label();
            this.fcnCallDescPnl = new System.Windows.Forms.Panel();
            this.fcnCallDescTextBox = new System.Windows.Forms.TextBox();
            this.fcnCallDescLbl = new System.Windows.Forms.Label();
            this.fcnCallPnl = new System.Windows.Forms.Panel();
            this.fcnCallTextBox = new System.Windows.Forms.TextBox();
            this.insertFcnCallBtn = new System.Windows.Forms.Button();
            this.fcnCallLbl = new System.Windows.Forms.Label();
            this.fcnSnipPickSelLbl = new System.Windows.Forms.Label();
            this.snipPickTab = new System.Windows.Forms.TabPage();
            this.snipPickMainPnl = new System.Windows.Forms.Panel();
            this.snipInsertBtn = new System.Windows.Forms.Button();
            this.snipPrefixPnl = new System.Windows.Forms.Panel();
            this.snipPrefixList = new System.Windows.Forms.ListBox();
            this.snipPrefixLbl = new System.Windows.Forms.Label();
            this.snipCatPnl = new System.Windows.Forms.Panel();
            this.snipCatList = new System.Windows.Forms.ListBox();
            this.snipCatLbl = new System.Windows.Forms.Label();
            this.snipDescPnl = new System.Windows.Forms.Panel();
            this.snipDescTextBox = new System.Windows.Forms.TextBox();
            this.snipDescLbl = new System.Windows.Forms.Label();
            this.snipCodePnl = new System.Windows.Forms.Panel();
            this.snipCodeTextBox = new System.Windows.Forms.TextBox();
            this.snipCodeLbl = new System.Windows.Forms.Label();
            this.snipPickSelLbl = new System.Windows.Forms.Label();
            this.toolStrip1.SuspendLayout();
            this.opLockGroupBox.SuspendLayout();
            this.OpGroupBox.SuspendLayout();
            this.toolStrip3.SuspendLayout();
            this.toolBeltTabCtrl.SuspendLayout();
            this.boxSelTab.SuspendLayout();
            this.groupingGroupBox.SuspendLayout();
            this.indBoxedGrpBox.SuspendLayout();
            this.indBoxVarPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.codeNavTab.SuspendLayout();
            this.codeNavMainPnl.SuspendLayout();
            this.orphanBoxPnl.SuspendLayout();
            this.docFcnPnl.SuspendLayout();
            this.ctrlArrayPnl.SuspendLayout();
            this.comMarkerPnl.SuspendLayout();
            this.fcnPickTab.SuspendLayout();
            this.fcnPickMainPnl.SuspendLayout();
            this.fcnCodePnl.SuspendLayout();
            this.fcnDescPnl.SuspendLayout();
            this.fcnPnl.SuspendLayout();
            this.fcnCallDescPnl.SuspendLayout();
            this.fcnCallPnl.SuspendLayout();
            this.snipPickTab.SuspendLayout();
            this.snipPickMainPnl.SuspendLayout();
            this.snipPrefixPnl.SuspendLayout();
            this.snipCatPnl.SuspendLayout();
            this.snipDescPnl.SuspendLayout();
            this.snipCodePnl.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolBeltExitBtn,
            this.toolStripSeparator1});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(713, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // toolBeltExitBtn
            // 
            this.toolBeltExitBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolBeltExitBtn.Image = ((System.Drawing.Image)(resources.GetObject("toolBeltExitBtn.Image")));
            this.toolBeltExitBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolBeltExitBtn.Margin = new System.Windows.Forms.Padding(1, 1, 1, 2);
            this.toolBeltExitBtn.Name = "toolBeltExitBtn";
            this.toolBeltExitBtn.Size = new System.Drawing.Size(30, 22);
            this.toolBeltExitBtn.Text = "Exit";
            this.toolBeltExitBtn.Click += new System.EventHandler(this.toolBeltExitBtn_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // boxSelMsg1Label
            // 
            this.boxSelMsg1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxSelMsg1Label.BackColor = System.Drawing.SystemColors.Info;
            this.boxSelMsg1Label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.boxSelMsg1Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.boxSelMsg1Label.Location = new System.Drawing.Point(6, 31);
            this.boxSelMsg1Label.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.boxSelMsg1Label.Name = "boxSelMsg1Label";
            this.boxSelMsg1Label.Size = new System.Drawing.Size(693, 23);
            this.boxSelMsg1Label.TabIndex = 1;
            this.boxSelMsg1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // boxSelTextBox
            // 
            this.boxSelTextBox.AcceptsTab = true;
            this.boxSelTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxSelTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.boxSelTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelTextBox.HideSelection = false;
            this.boxSelTextBox.Location = new System.Drawing.Point(6, 109);
            this.boxSelTextBox.Name = "boxSelTextBox";
            this.boxSelTextBox.ReadOnly = true;
            this.boxSelTextBox.Size = new System.Drawing.Size(693, 137);
            this.boxSelTextBox.TabIndex = 2;
            this.boxSelTextBox.Text = "";
            // 
            // boxSelMsg2Label
            // 
            this.boxSelMsg2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxSelMsg2Label.BackColor = System.Drawing.SystemColors.Info;
            this.boxSelMsg2Label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.boxSelMsg2Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.boxSelMsg2Label.Location = new System.Drawing.Point(6, 57);
            this.boxSelMsg2Label.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.boxSelMsg2Label.Name = "boxSelMsg2Label";
            this.boxSelMsg2Label.Size = new System.Drawing.Size(693, 23);
            this.boxSelMsg2Label.TabIndex = 3;
            this.boxSelMsg2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // opLockGroupBox
            // 
            this.opLockGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockPlusBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockMinusBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockMultBtn);
            this.opLockGroupBox.Controls.Add(this.boxSelOpLockDivBtn);
            this.opLockGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.opLockGroupBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.opLockGroupBox.Location = new System.Drawing.Point(492, 261);
            this.opLockGroupBox.Name = "opLockGroupBox";
            this.opLockGroupBox.Size = new System.Drawing.Size(205, 72);
            this.opLockGroupBox.TabIndex = 4;
            this.opLockGroupBox.TabStop = false;
            this.opLockGroupBox.Text = "Operator Lock - Multi Box";
            // 
            // boxSelOpLockPlusBtn
            // 
            this.boxSelOpLockPlusBtn.AutoSize = true;
            this.boxSelOpLockPlusBtn.BackColor = System.Drawing.SystemColors.Control;
            this.boxSelOpLockPlusBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockPlusBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelOpLockPlusBtn.Location = new System.Drawing.Point(154, 23);
            this.boxSelOpLockPlusBtn.Name = "boxSelOpLockPlusBtn";
            this.boxSelOpLockPlusBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelOpLockPlusBtn.TabIndex = 3;
            this.boxSelOpLockPlusBtn.Text = "+";
            this.boxSelOpLockPlusBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockPlusBtn.Click += new System.EventHandler(this.boxSelOpLockPlusBtn_Click);
            // 
            // boxSelOpLockMinusBtn
            // 
            this.boxSelOpLockMinusBtn.AutoSize = true;
            this.boxSelOpLockMinusBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockMinusBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelOpLockMinusBtn.Location = new System.Drawing.Point(106, 23);
            this.boxSelOpLockMinusBtn.Name = "boxSelOpLockMinusBtn";
            this.boxSelOpLockMinusBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelOpLockMinusBtn.TabIndex = 2;
            this.boxSelOpLockMinusBtn.Text = "-";
            this.boxSelOpLockMinusBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockMinusBtn.Click += new System.EventHandler(this.boxSelOpLockMinusBtn_Click);
            // 
            // boxSelOpLockMultBtn
            // 
            this.boxSelOpLockMultBtn.AutoSize = true;
            this.boxSelOpLockMultBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockMultBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelOpLockMultBtn.Location = new System.Drawing.Point(58, 23);
            this.boxSelOpLockMultBtn.Name = "boxSelOpLockMultBtn";
            this.boxSelOpLockMultBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelOpLockMultBtn.TabIndex = 1;
            this.boxSelOpLockMultBtn.Text = "*";
            this.boxSelOpLockMultBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockMultBtn.Click += new System.EventHandler(this.boxSelOpLockMultBtn_Click);
            // 
            // boxSelOpLockDivBtn
            // 
            this.boxSelOpLockDivBtn.AutoSize = true;
            this.boxSelOpLockDivBtn.BackColor = System.Drawing.SystemColors.Control;
            this.boxSelOpLockDivBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelOpLockDivBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelOpLockDivBtn.Location = new System.Drawing.Point(10, 23);
            this.boxSelOpLockDivBtn.Name = "boxSelOpLockDivBtn";
            this.boxSelOpLockDivBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelOpLockDivBtn.TabIndex = 0;
            this.boxSelOpLockDivBtn.Text = "/";
            this.boxSelOpLockDivBtn.UseVisualStyleBackColor = true;
            this.boxSelOpLockDivBtn.Click += new System.EventHandler(this.boxSelOpLockDivBtn_Click);
            // 
            // OpGroupBox
            // 
            this.OpGroupBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OpGroupBox.Controls.Add(this.boxSelCommaBtn);
            this.OpGroupBox.Controls.Add(this.boxSelDivBtn);
            this.OpGroupBox.Controls.Add(this.boxSelMultBtn);
            this.OpGroupBox.Controls.Add(this.boxSelMinusBtn);
            this.OpGroupBox.Controls.Add(this.boxSelPlusBtn);
            this.OpGroupBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.OpGroupBox.Location = new System.Drawing.Point(442, 348);
            this.OpGroupBox.Name = "OpGroupBox";
            this.OpGroupBox.Size = new System.Drawing.Size(255, 72);
            this.OpGroupBox.TabIndex = 5;
            this.OpGroupBox.TabStop = false;
            this.OpGroupBox.Text = "Operators / Separators";
            // 
            // boxSelCommaBtn
            // 
            this.boxSelCommaBtn.AutoSize = true;
            this.boxSelCommaBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelCommaBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelCommaBtn.Location = new System.Drawing.Point(11, 23);
            this.boxSelCommaBtn.Name = "boxSelCommaBtn";
            this.boxSelCommaBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelCommaBtn.TabIndex = 9;
            this.boxSelCommaBtn.Text = ",";
            this.boxSelCommaBtn.UseVisualStyleBackColor = true;
            this.boxSelCommaBtn.Click += new System.EventHandler(this.boxSelCommaBtn_Click);
            // 
            // boxSelDivBtn
            // 
            this.boxSelDivBtn.AutoSize = true;
            this.boxSelDivBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelDivBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelDivBtn.Location = new System.Drawing.Point(60, 23);
            this.boxSelDivBtn.Name = "boxSelDivBtn";
            this.boxSelDivBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelDivBtn.TabIndex = 8;
            this.boxSelDivBtn.Text = "/";
            this.boxSelDivBtn.UseVisualStyleBackColor = true;
            this.boxSelDivBtn.Click += new System.EventHandler(this.boxSelDivBtn_Click);
            // 
            // boxSelMultBtn
            // 
            this.boxSelMultBtn.AutoSize = true;
            this.boxSelMultBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelMultBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelMultBtn.Location = new System.Drawing.Point(108, 23);
            this.boxSelMultBtn.Name = "boxSelMultBtn";
            this.boxSelMultBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelMultBtn.TabIndex = 7;
            this.boxSelMultBtn.Text = "*";
            this.boxSelMultBtn.UseVisualStyleBackColor = true;
            this.boxSelMultBtn.Click += new System.EventHandler(this.boxSelMultBtn_Click);
            // 
            // boxSelMinusBtn
            // 
            this.boxSelMinusBtn.AutoSize = true;
            this.boxSelMinusBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelMinusBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelMinusBtn.Location = new System.Drawing.Point(156, 23);
            this.boxSelMinusBtn.Name = "boxSelMinusBtn";
            this.boxSelMinusBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelMinusBtn.TabIndex = 6;
            this.boxSelMinusBtn.Text = "-";
            this.boxSelMinusBtn.UseVisualStyleBackColor = true;
            this.boxSelMinusBtn.Click += new System.EventHandler(this.boxSelMinusBtn_Click);
            // 
            // boxSelPlusBtn
            // 
            this.boxSelPlusBtn.AutoSize = true;
            this.boxSelPlusBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelPlusBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelPlusBtn.Location = new System.Drawing.Point(204, 23);
            this.boxSelPlusBtn.Name = "boxSelPlusBtn";
            this.boxSelPlusBtn.Size = new System.Drawing.Size(40, 39);
            this.boxSelPlusBtn.TabIndex = 5;
            this.boxSelPlusBtn.Text = "+";
            this.boxSelPlusBtn.UseVisualStyleBackColor = true;
            this.boxSelPlusBtn.Click += new System.EventHandler(this.boxSelPlusBtn_Click);
            // 
            // toolStrip3
            // 
            this.toolStrip3.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.toolStrip3.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip3.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.boxFormatComboBox,
            this.toolStripSeparator2,
            this.box_to_fToolBtn,
            this.box_to_iToolBtn,
            this.boxNoFormatToolBtn,
            this.boxUnformatQuotedToolBtn,
            this.box_to_f_absToolBtn});
            this.toolStrip3.Location = new System.Drawing.Point(3, 3);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip3.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip3.Size = new System.Drawing.Size(699, 26);
            this.toolStrip3.Stretch = true;
            this.toolStrip3.TabIndex = 8;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // boxFormatComboBox
            // 
            this.boxFormatComboBox.AutoSize = false;
            this.boxFormatComboBox.BackColor = System.Drawing.SystemColors.Window;
            this.boxFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.boxFormatComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.boxFormatComboBox.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxFormatComboBox.Items.AddRange(new object[] {
            "box1.to_f()",
            "box1.to_i()",
            "box1",
            "\"box1\"",
            "box1.to_f().abs()"});
            this.boxFormatComboBox.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.boxFormatComboBox.Name = "boxFormatComboBox";
            this.boxFormatComboBox.Size = new System.Drawing.Size(110, 23);
            this.boxFormatComboBox.ToolTipText = "Box Format";
            this.boxFormatComboBox.SelectedIndexChanged += new System.EventHandler(this.boxFormatComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 26);
            // 
            // box_to_fToolBtn
            // 
            this.box_to_fToolBtn.AutoSize = false;
            this.box_to_fToolBtn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.box_to_fToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.box_to_fToolBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_to_fToolBtn.ForeColor = System.Drawing.SystemColors.ControlText;
            this.box_to_fToolBtn.Image = ((System.Drawing.Image)(resources.GetObject("box_to_fToolBtn.Image")));
            this.box_to_fToolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.box_to_fToolBtn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.box_to_fToolBtn.Name = "box_to_fToolBtn";
            this.box_to_fToolBtn.Size = new System.Drawing.Size(108, 22);
            this.box_to_fToolBtn.Text = "box1.to_f()";
            this.box_to_fToolBtn.ToolTipText = "One Shot Box Format: to_f()";
            this.box_to_fToolBtn.Click += new System.EventHandler(this.box_to_fToolBtn_Click);
            // 
            // box_to_iToolBtn
            // 
            this.box_to_iToolBtn.AutoSize = false;
            this.box_to_iToolBtn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.box_to_iToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.box_to_iToolBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_to_iToolBtn.Image = ((System.Drawing.Image)(resources.GetObject("box_to_iToolBtn.Image")));
            this.box_to_iToolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.box_to_iToolBtn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.box_to_iToolBtn.Name = "box_to_iToolBtn";
            this.box_to_iToolBtn.Size = new System.Drawing.Size(108, 22);
            this.box_to_iToolBtn.Text = "box1.to_i()";
            this.box_to_iToolBtn.ToolTipText = "One Shot Box Format: to_i()";
            this.box_to_iToolBtn.Click += new System.EventHandler(this.box_to_iToolBtn_Click);
            // 
            // boxNoFormatToolBtn
            // 
            this.boxNoFormatToolBtn.AutoSize = false;
            this.boxNoFormatToolBtn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.boxNoFormatToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.boxNoFormatToolBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxNoFormatToolBtn.Image = ((System.Drawing.Image)(resources.GetObject("boxNoFormatToolBtn.Image")));
            this.boxNoFormatToolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boxNoFormatToolBtn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.boxNoFormatToolBtn.Name = "boxNoFormatToolBtn";
            this.boxNoFormatToolBtn.Size = new System.Drawing.Size(108, 22);
            this.boxNoFormatToolBtn.Text = "box1";
            this.boxNoFormatToolBtn.ToolTipText = "One Shot Box Format: None";
            this.boxNoFormatToolBtn.Click += new System.EventHandler(this.boxNoFormatToolBtn_Click);
            // 
            // boxUnformatQuotedToolBtn
            // 
            this.boxUnformatQuotedToolBtn.AutoSize = false;
            this.boxUnformatQuotedToolBtn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.boxUnformatQuotedToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.boxUnformatQuotedToolBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxUnformatQuotedToolBtn.Image = ((System.Drawing.Image)(resources.GetObject("boxUnformatQuotedToolBtn.Image")));
            this.boxUnformatQuotedToolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.boxUnformatQuotedToolBtn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.boxUnformatQuotedToolBtn.Name = "boxUnformatQuotedToolBtn";
            this.boxUnformatQuotedToolBtn.Size = new System.Drawing.Size(108, 22);
            this.boxUnformatQuotedToolBtn.Text = "\"box1\"";
            this.boxUnformatQuotedToolBtn.ToolTipText = "One Shot Box Format: Unformatted box in double quotes";
            this.boxUnformatQuotedToolBtn.Click += new System.EventHandler(this.boxUnformatQuotedToolBtn_Click);
            // 
            // box_to_f_absToolBtn
            // 
            this.box_to_f_absToolBtn.AutoSize = false;
            this.box_to_f_absToolBtn.BackColor = System.Drawing.SystemColors.ControlLight;
            this.box_to_f_absToolBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.box_to_f_absToolBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.box_to_f_absToolBtn.Image = ((System.Drawing.Image)(resources.GetObject("box_to_f_absToolBtn.Image")));
            this.box_to_f_absToolBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.box_to_f_absToolBtn.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.box_to_f_absToolBtn.Name = "box_to_f_absToolBtn";
            this.box_to_f_absToolBtn.Size = new System.Drawing.Size(108, 22);
            this.box_to_f_absToolBtn.Text = "box1.to_f().abs()";
            this.box_to_f_absToolBtn.ToolTipText = "One Shot Box Format: to_f().abs()";
            this.box_to_f_absToolBtn.Click += new System.EventHandler(this.box_to_f_absToolBtn_Click);
            // 
            // toolBeltTabCtrl
            // 
            this.toolBeltTabCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.toolBeltTabCtrl.Controls.Add(this.boxSelTab);
            this.toolBeltTabCtrl.Controls.Add(this.codeNavTab);
            this.toolBeltTabCtrl.Controls.Add(this.fcnPickTab);
            this.toolBeltTabCtrl.Controls.Add(this.snipPickTab);
            this.toolBeltTabCtrl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolBeltTabCtrl.Location = new System.Drawing.Point(0, 26);
            this.toolBeltTabCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.toolBeltTabCtrl.Name = "toolBeltTabCtrl";
            this.toolBeltTabCtrl.SelectedIndex = 0;
            this.toolBeltTabCtrl.Size = new System.Drawing.Size(713, 474);
            this.toolBeltTabCtrl.TabIndex = 9;
            this.toolBeltTabCtrl.Selected += new System.Windows.Forms.TabControlEventHandler(this.toolBeltTabCtrl_Selected);
            this.toolBeltTabCtrl.MouseEnter += new System.EventHandler(this.toolBeltTabCtrl_MouseEnter);
            // 
            // boxSelTab
            // 
            this.boxSelTab.BackColor = System.Drawing.SystemColors.Control;
            this.boxSelTab.Controls.Add(this.boxSelMsg3Label);
            this.boxSelTab.Controls.Add(this.boxSelClearAllBtn);
            this.boxSelTab.Controls.Add(this.boxSelAbortBtn);
            this.boxSelTab.Controls.Add(this.groupingGroupBox);
            this.boxSelTab.Controls.Add(this.indBoxedGrpBox);
            this.boxSelTab.Controls.Add(this.boxSelTextBox);
            this.boxSelTab.Controls.Add(this.toolStrip3);
            this.boxSelTab.Controls.Add(this.boxSelMsg1Label);
            this.boxSelTab.Controls.Add(this.boxSelMsg2Label);
            this.boxSelTab.Controls.Add(this.opLockGroupBox);
            this.boxSelTab.Controls.Add(this.OpGroupBox);
            this.boxSelTab.Location = new System.Drawing.Point(4, 25);
            this.boxSelTab.Name = "boxSelTab";
            this.boxSelTab.Padding = new System.Windows.Forms.Padding(3);
            this.boxSelTab.Size = new System.Drawing.Size(705, 445);
            this.boxSelTab.TabIndex = 0;
            this.boxSelTab.Text = "Box Selector";
            // 
            // boxSelMsg3Label
            // 
            this.boxSelMsg3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.boxSelMsg3Label.BackColor = System.Drawing.SystemColors.Info;
            this.boxSelMsg3Label.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.boxSelMsg3Label.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.boxSelMsg3Label.Location = new System.Drawing.Point(6, 83);
            this.boxSelMsg3Label.Margin = new System.Windows.Forms.Padding(3, 2, 3, 0);
            this.boxSelMsg3Label.Name = "boxSelMsg3Label";
            this.boxSelMsg3Label.Size = new System.Drawing.Size(693, 23);
            this.boxSelMsg3Label.TabIndex = 13;
            this.boxSelMsg3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // boxSelClearAllBtn
            // 
            this.boxSelClearAllBtn.AutoSize = true;
            this.boxSelClearAllBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelClearAllBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelClearAllBtn.Location = new System.Drawing.Point(263, 390);
            this.boxSelClearAllBtn.Name = "boxSelClearAllBtn";
            this.boxSelClearAllBtn.Size = new System.Drawing.Size(155, 30);
            this.boxSelClearAllBtn.TabIndex = 12;
            this.boxSelClearAllBtn.Text = "Clear All Selections";
            this.boxSelClearAllBtn.UseVisualStyleBackColor = true;
            this.boxSelClearAllBtn.Click += new System.EventHandler(this.boxSelClearAllBtn_Click);
            // 
            // boxSelAbortBtn
            // 
            this.boxSelAbortBtn.AutoSize = true;
            this.boxSelAbortBtn.Enabled = false;
            this.boxSelAbortBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.boxSelAbortBtn.ForeColor = System.Drawing.Color.Blue;
            this.boxSelAbortBtn.Location = new System.Drawing.Point(274, 348);
            this.boxSelAbortBtn.Name = "boxSelAbortBtn";
            this.boxSelAbortBtn.Size = new System.Drawing.Size(136, 30);
            this.boxSelAbortBtn.TabIndex = 11;
            this.boxSelAbortBtn.Text = "Abort Selections";
            this.boxSelAbortBtn.UseVisualStyleBackColor = true;
            this.boxSelAbortBtn.Click += new System.EventHandler(this.boxSelAbortBtn_Click);
            // 
            // groupingGroupBox
            // 
            this.groupingGroupBox.Controls.Add(this.grpDollCurlyBraceBtn);
            this.groupingGroupBox.Controls.Add(this.grpParenBtn);
            this.groupingGroupBox.Controls.Add(this.grpCurlyBraceBtn);
            this.groupingGroupBox.Controls.Add(this.grpBracketBtn);
            this.groupingGroupBox.Location = new System.Drawing.Point(247, 261);
            this.groupingGroupBox.Name = "groupingGroupBox";
            this.groupingGroupBox.Size = new System.Drawing.Size(239, 72);
            this.groupingGroupBox.TabIndex = 10;
            this.groupingGroupBox.TabStop = false;
            this.groupingGroupBox.Text = "Grouping";
            // 
            // grpDollCurlyBraceBtn
            // 
            this.grpDollCurlyBraceBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpDollCurlyBraceBtn.ForeColor = System.Drawing.Color.Blue;
            this.grpDollCurlyBraceBtn.Location = new System.Drawing.Point(64, 23);
            this.grpDollCurlyBraceBtn.Name = "grpDollCurlyBraceBtn";
            this.grpDollCurlyBraceBtn.Size = new System.Drawing.Size(53, 39);
            this.grpDollCurlyBraceBtn.TabIndex = 3;
            this.grpDollCurlyBraceBtn.Text = "${..}";
            this.grpDollCurlyBraceBtn.UseVisualStyleBackColor = true;
            this.grpDollCurlyBraceBtn.Click += new System.EventHandler(this.grpDollCurlyBraceBtn_Click);
            // 
            // grpParenBtn
            // 
            this.grpParenBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpParenBtn.ForeColor = System.Drawing.Color.Blue;
            this.grpParenBtn.Location = new System.Drawing.Point(180, 23);
            this.grpParenBtn.Name = "grpParenBtn";
            this.grpParenBtn.Size = new System.Drawing.Size(47, 39);
            this.grpParenBtn.TabIndex = 2;
            this.grpParenBtn.Text = "(...)";
            this.grpParenBtn.UseVisualStyleBackColor = true;
            this.grpParenBtn.Click += new System.EventHandler(this.grpParenBtn_Click);
            // 
            // grpCurlyBraceBtn
            // 
            this.grpCurlyBraceBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpCurlyBraceBtn.ForeColor = System.Drawing.Color.Blue;
            this.grpCurlyBraceBtn.Location = new System.Drawing.Point(125, 23);
            this.grpCurlyBraceBtn.Name = "grpCurlyBraceBtn";
            this.grpCurlyBraceBtn.Size = new System.Drawing.Size(47, 39);
            this.grpCurlyBraceBtn.TabIndex = 1;
            this.grpCurlyBraceBtn.Text = "{...}";
            this.grpCurlyBraceBtn.UseVisualStyleBackColor = true;
            this.grpCurlyBraceBtn.Click += new System.EventHandler(this.grpCurlyBraceBtn_Click);
            // 
            // grpBracketBtn
            // 
            this.grpBracketBtn.Font = new System.Drawing.Font("Segoe UI Semibold", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBracketBtn.ForeColor = System.Drawing.Color.Blue;
            this.grpBracketBtn.Location = new System.Drawing.Point(9, 23);
            this.grpBracketBtn.Name = "grpBracketBtn";
            this.grpBracketBtn.Size = new System.Drawing.Size(47, 39);
            this.grpBracketBtn.TabIndex = 0;
            this.grpBracketBtn.Text = "[...]";
            this.grpBracketBtn.UseVisualStyleBackColor = true;
            this.grpBracketBtn.Click += new System.EventHandler(this.grpBracketBtn_Click);
            // 
            // indBoxedGrpBox
            // 
            this.indBoxedGrpBox.Controls.Add(this.indBoxCalcFromVarBtn);
            this.indBoxedGrpBox.Controls.Add(this.indBoxCalcToVarBtn);
            this.indBoxedGrpBox.Controls.Add(this.indBoxVarPnl);
            this.indBoxedGrpBox.Controls.Add(this.panel1);
            this.indBoxedGrpBox.Enabled = false;
            this.indBoxedGrpBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indBoxedGrpBox.Location = new System.Drawing.Point(8, 261);
            this.indBoxedGrpBox.Name = "indBoxedGrpBox";
            this.indBoxedGrpBox.Size = new System.Drawing.Size(233, 159);
            this.indBoxedGrpBox.TabIndex = 9;
            this.indBoxedGrpBox.TabStop = false;
            this.indBoxedGrpBox.Text = "Individually Boxed Calcs";
            // 
            // indBoxCalcFromVarBtn
            // 
            this.indBoxCalcFromVarBtn.ForeColor = System.Drawing.Color.Blue;
            this.indBoxCalcFromVarBtn.Location = new System.Drawing.Point(50, 116);
            this.indBoxCalcFromVarBtn.Name = "indBoxCalcFromVarBtn";
            this.indBoxCalcFromVarBtn.Size = new System.Drawing.Size(132, 23);
            this.indBoxCalcFromVarBtn.TabIndex = 3;
            this.indBoxCalcFromVarBtn.Text = "Calc From Variable";
            this.indBoxCalcFromVarBtn.UseVisualStyleBackColor = true;
            this.indBoxCalcFromVarBtn.Click += new System.EventHandler(this.indBoxCalcFromVarBtn_Click);
            // 
            // indBoxCalcToVarBtn
            // 
            this.indBoxCalcToVarBtn.ForeColor = System.Drawing.Color.Blue;
            this.indBoxCalcToVarBtn.Location = new System.Drawing.Point(50, 87);
            this.indBoxCalcToVarBtn.Name = "indBoxCalcToVarBtn";
            this.indBoxCalcToVarBtn.Size = new System.Drawing.Size(132, 23);
            this.indBoxCalcToVarBtn.TabIndex = 2;
            this.indBoxCalcToVarBtn.Text = "Calc To Variable";
            this.indBoxCalcToVarBtn.UseVisualStyleBackColor = true;
            this.indBoxCalcToVarBtn.Click += new System.EventHandler(this.indBoxCalcToVarBtn_Click);
            // 
            // indBoxVarPnl
            // 
            this.indBoxVarPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indBoxVarPnl.Controls.Add(this.indBoxVarTxtBox);
            this.indBoxVarPnl.Controls.Add(this.indBoxVarLbl);
            this.indBoxVarPnl.Location = new System.Drawing.Point(93, 23);
            this.indBoxVarPnl.Margin = new System.Windows.Forms.Padding(0);
            this.indBoxVarPnl.Name = "indBoxVarPnl";
            this.indBoxVarPnl.Size = new System.Drawing.Size(134, 45);
            this.indBoxVarPnl.TabIndex = 1;
            // 
            // indBoxVarTxtBox
            // 
            this.indBoxVarTxtBox.Location = new System.Drawing.Point(-3, 19);
            this.indBoxVarTxtBox.Margin = new System.Windows.Forms.Padding(0);
            this.indBoxVarTxtBox.Name = "indBoxVarTxtBox";
            this.indBoxVarTxtBox.ScrollBars = System.Windows.Forms.ScrollBars.Horizontal;
            this.indBoxVarTxtBox.Size = new System.Drawing.Size(134, 22);
            this.indBoxVarTxtBox.TabIndex = 1;
            // 
            // indBoxVarLbl
            // 
            this.indBoxVarLbl.BackColor = System.Drawing.Color.LightGray;
            this.indBoxVarLbl.Location = new System.Drawing.Point(0, -1);
            this.indBoxVarLbl.Margin = new System.Windows.Forms.Padding(0);
            this.indBoxVarLbl.Name = "indBoxVarLbl";
            this.indBoxVarLbl.Size = new System.Drawing.Size(130, 19);
            this.indBoxVarLbl.TabIndex = 0;
            this.indBoxVarLbl.Text = "Variable Name";
            this.indBoxVarLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.indBoxPrecComboBox);
            this.panel1.Controls.Add(this.indBoxPrecLbl);
            this.panel1.Location = new System.Drawing.Point(7, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(82, 46);
            this.panel1.TabIndex = 0;
            // 
            // indBoxPrecComboBox
            // 
            this.indBoxPrecComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.indBoxPrecComboBox.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.indBoxPrecComboBox.Font = new System.Drawing.Font("Segoe UI Semibold", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.indBoxPrecComboBox.FormattingEnabled = true;
            this.indBoxPrecComboBox.Items.AddRange(new object[] {
            "9",
            "9.9",
            "9.99",
            "9.999",
            "9.9999",
            "9.99999",
            "9.999999",
            "POST"});
            this.indBoxPrecComboBox.Location = new System.Drawing.Point(-2, 18);
            this.indBoxPrecComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.indBoxPrecComboBox.Name = "indBoxPrecComboBox";
            this.indBoxPrecComboBox.Size = new System.Drawing.Size(80, 25);
            this.indBoxPrecComboBox.TabIndex = 1;
            // 
            // indBoxPrecLbl
            // 
            this.indBoxPrecLbl.BackColor = System.Drawing.Color.LightGray;
            this.indBoxPrecLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.indBoxPrecLbl.Location = new System.Drawing.Point(-2, -1);
            this.indBoxPrecLbl.Margin = new System.Windows.Forms.Padding(0);
            this.indBoxPrecLbl.Name = "indBoxPrecLbl";
            this.indBoxPrecLbl.Size = new System.Drawing.Size(81, 19);
            this.indBoxPrecLbl.TabIndex = 0;
            this.indBoxPrecLbl.Text = "Precision";
            this.indBoxPrecLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // codeNavTab
            // 
            this.codeNavTab.BackColor = System.Drawing.SystemColors.Control;
            this.codeNavTab.Controls.Add(this.codeNavMainPnl);
            this.codeNavTab.Controls.Add(this.codeNavSelLbl);
            this.codeNavTab.Location = new System.Drawing.Point(4, 25);
            this.codeNavTab.Name = "codeNavTab";
            this.codeNavTab.Padding = new System.Windows.Forms.Padding(3);
            this.codeNavTab.Size = new System.Drawing.Size(705, 445);
            this.codeNavTab.TabIndex = 1;
            this.codeNavTab.Text = "Code Navigator";
            // 
            // codeNavMainPnl
            // 
            this.codeNavMainPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.codeNavMainPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.codeNavMainPnl.Controls.Add(this.orphanBoxPnl);
            this.codeNavMainPnl.Controls.Add(this.docFcnPnl);
            this.codeNavMainPnl.Controls.Add(this.ctrlArrayPnl);
            this.codeNavMainPnl.Controls.Add(this.comMarkerPnl);
            this.codeNavMainPnl.Location = new System.Drawing.Point(6, 28);
            this.codeNavMainPnl.Name = "codeNavMainPnl";
            this.codeNavMainPnl.Size = new System.Drawing.Size(693, 410);
            this.codeNavMainPnl.TabIndex = 1;
            // 
            // orphanBoxPnl
            // 
            this.orphanBoxPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orphanBoxPnl.Controls.Add(this.orphanBoxList);
            this.orphanBoxPnl.Controls.Add(this.orphanBoxLbl);
            this.orphanBoxPnl.Location = new System.Drawing.Point(578, 14);
            this.orphanBoxPnl.Name = "orphanBoxPnl";
            this.orphanBoxPnl.Size = new System.Drawing.Size(100, 245);
            this.orphanBoxPnl.TabIndex = 3;
            // 
            // orphanBoxList
            // 
            this.orphanBoxList.FormattingEnabled = true;
            this.orphanBoxList.IntegralHeight = false;
            this.orphanBoxList.ItemHeight = 16;
            this.orphanBoxList.Location = new System.Drawing.Point(-2, 21);
            this.orphanBoxList.Name = "orphanBoxList";
            this.orphanBoxList.Size = new System.Drawing.Size(101, 222);
            this.orphanBoxList.TabIndex = 1;
            this.orphanBoxList.Click += new System.EventHandler(this.orphanBoxList_Click);
            // 
            // orphanBoxLbl
            // 
            this.orphanBoxLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.orphanBoxLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.orphanBoxLbl.Location = new System.Drawing.Point(-2, 0);
            this.orphanBoxLbl.Name = "orphanBoxLbl";
            this.orphanBoxLbl.Size = new System.Drawing.Size(101, 23);
            this.orphanBoxLbl.TabIndex = 0;
            this.orphanBoxLbl.Text = "Orphan Boxes";
            this.orphanBoxLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // docFcnPnl
            // 
            this.docFcnPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.docFcnPnl.Controls.Add(this.docFcnList);
            this.docFcnPnl.Controls.Add(this.docFcnLbl);
            this.docFcnPnl.Location = new System.Drawing.Point(15, 14);
            this.docFcnPnl.Name = "docFcnPnl";
            this.docFcnPnl.Size = new System.Drawing.Size(213, 130);
            this.docFcnPnl.TabIndex = 2;
            // 
            // docFcnList
            // 
            this.docFcnList.FormattingEnabled = true;
            this.docFcnList.HorizontalScrollbar = true;
            this.docFcnList.IntegralHeight = false;
            this.docFcnList.ItemHeight = 16;
            this.docFcnList.Location = new System.Drawing.Point(-1, 21);
            this.docFcnList.Name = "docFcnList";
            this.docFcnList.Size = new System.Drawing.Size(212, 110);
            this.docFcnList.TabIndex = 1;
            this.docFcnList.Click += new System.EventHandler(this.docFcnList_Click);
            // 
            // docFcnLbl
            // 
            this.docFcnLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.docFcnLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.docFcnLbl.Location = new System.Drawing.Point(-1, -1);
            this.docFcnLbl.Name = "docFcnLbl";
            this.docFcnLbl.Size = new System.Drawing.Size(212, 23);
            this.docFcnLbl.TabIndex = 0;
            this.docFcnLbl.Text = "Functions";
            this.docFcnLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ctrlArrayPnl
            // 
            this.ctrlArrayPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlArrayPnl.Controls.Add(this.ctrlArrayList);
            this.ctrlArrayPnl.Controls.Add(this.ctrlArrayLbl);
            this.ctrlArrayPnl.Location = new System.Drawing.Point(14, 159);
            this.ctrlArrayPnl.Name = "ctrlArrayPnl";
            this.ctrlArrayPnl.Size = new System.Drawing.Size(214, 100);
            this.ctrlArrayPnl.TabIndex = 1;
            // 
            // ctrlArrayList
            // 
            this.ctrlArrayList.FormattingEnabled = true;
            this.ctrlArrayList.IntegralHeight = false;
            this.ctrlArrayList.ItemHeight = 16;
            this.ctrlArrayList.Location = new System.Drawing.Point(-1, 21);
            this.ctrlArrayList.Name = "ctrlArrayList";
            this.ctrlArrayList.Size = new System.Drawing.Size(213, 77);
            this.ctrlArrayList.TabIndex = 1;
            this.ctrlArrayList.Click += new System.EventHandler(this.ctrlArrayList_Click);
            // 
            // ctrlArrayLbl
            // 
            this.ctrlArrayLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ctrlArrayLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ctrlArrayLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ctrlArrayLbl.Location = new System.Drawing.Point(-1, -1);
            this.ctrlArrayLbl.Name = "ctrlArrayLbl";
            this.ctrlArrayLbl.Size = new System.Drawing.Size(213, 23);
            this.ctrlArrayLbl.TabIndex = 0;
            this.ctrlArrayLbl.Text = "Control Arrays";
            this.ctrlArrayLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comMarkerPnl
            // 
            this.comMarkerPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.comMarkerPnl.Controls.Add(this.comMarkerList);
            this.comMarkerPnl.Controls.Add(this.comMarkerLbl);
            this.comMarkerPnl.Location = new System.Drawing.Point(234, 14);
            this.comMarkerPnl.Name = "comMarkerPnl";
            this.comMarkerPnl.Size = new System.Drawing.Size(337, 245);
            this.comMarkerPnl.TabIndex = 0;
            // 
            // comMarkerList
            // 
            this.comMarkerList.FormattingEnabled = true;
            this.comMarkerList.HorizontalScrollbar = true;
            this.comMarkerList.IntegralHeight = false;
            this.comMarkerList.ItemHeight = 16;
            this.comMarkerList.Location = new System.Drawing.Point(-1, 21);
            this.comMarkerList.Name = "comMarkerList";
            this.comMarkerList.Size = new System.Drawing.Size(336, 222);
            this.comMarkerList.TabIndex = 1;
            this.comMarkerList.Click += new System.EventHandler(this.comMarkerList_Click);
            // 
            // comMarkerLbl
            // 
            this.comMarkerLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.comMarkerLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.comMarkerLbl.Location = new System.Drawing.Point(-1, 0);
            this.comMarkerLbl.Name = "comMarkerLbl";
            this.comMarkerLbl.Size = new System.Drawing.Size(336, 23);
            this.comMarkerLbl.TabIndex = 0;
            this.comMarkerLbl.Text = "Comment Markers";
            this.comMarkerLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // codeNavSelLbl
            // 
            this.codeNavSelLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.codeNavSelLbl.BackColor = System.Drawing.SystemColors.Info;
            this.codeNavSelLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.codeNavSelLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.codeNavSelLbl.Location = new System.Drawing.Point(6, 7);
            this.codeNavSelLbl.Name = "codeNavSelLbl";
            this.codeNavSelLbl.Size = new System.Drawing.Size(693, 18);
            this.codeNavSelLbl.TabIndex = 0;
            this.codeNavSelLbl.Text = "Select a list element to navigate to that area in Visual Studio Code";
            this.codeNavSelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnPickTab
            // 
            this.fcnPickTab.BackColor = System.Drawing.SystemColors.Control;
            this.fcnPickTab.Controls.Add(this.fcnPickMainPnl);
            this.fcnPickTab.Controls.Add(this.fcnSnipPickSelLbl);
            this.fcnPickTab.Location = new System.Drawing.Point(4, 25);
            this.fcnPickTab.Name = "fcnPickTab";
            this.fcnPickTab.Padding = new System.Windows.Forms.Padding(3);
            this.fcnPickTab.Size = new System.Drawing.Size(705, 445);
            this.fcnPickTab.TabIndex = 3;
            this.fcnPickTab.Text = "Function Picker";
            // 
            // fcnPickMainPnl
            // 
            this.fcnPickMainPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fcnPickMainPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnPickMainPnl.Controls.Add(this.fcnCodePnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnDescPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnCallDescPnl);
            this.fcnPickMainPnl.Controls.Add(this.fcnCallPnl);
            this.fcnPickMainPnl.Location = new System.Drawing.Point(6, 26);
            this.fcnPickMainPnl.Name = "fcnPickMainPnl";
            this.fcnPickMainPnl.Size = new System.Drawing.Size(693, 410);
            this.fcnPickMainPnl.TabIndex = 3;
            // 
            // fcnCodePnl
            // 
            this.fcnCodePnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCodePnl.Controls.Add(this.fcnCodeTextBox);
            this.fcnCodePnl.Controls.Add(this.insertFcnCodeBtn);
            this.fcnCodePnl.Controls.Add(this.fcnCodeLbl);
            this.fcnCodePnl.Location = new System.Drawing.Point(107, 152);
            this.fcnCodePnl.Name = "fcnCodePnl";
            this.fcnCodePnl.Size = new System.Drawing.Size(297, 241);
            this.fcnCodePnl.TabIndex = 14;
            // 
            // fcnCodeTextBox
            // 
            this.fcnCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fcnCodeTextBox.Location = new System.Drawing.Point(-2, 21);
            this.fcnCodeTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.fcnCodeTextBox.Multiline = true;
            this.fcnCodeTextBox.Name = "fcnCodeTextBox";
            this.fcnCodeTextBox.ReadOnly = true;
            this.fcnCodeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.fcnCodeTextBox.Size = new System.Drawing.Size(296, 157);
            this.fcnCodeTextBox.TabIndex = 2;
            this.fcnCodeTextBox.WordWrap = false;
            // 
            // insertFcnCodeBtn
            // 
            this.insertFcnCodeBtn.AutoSize = true;
            this.insertFcnCodeBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.insertFcnCodeBtn.ForeColor = System.Drawing.Color.Blue;
            this.insertFcnCodeBtn.Location = new System.Drawing.Point(28, 193);
            this.insertFcnCodeBtn.Name = "insertFcnCodeBtn";
            this.insertFcnCodeBtn.Size = new System.Drawing.Size(217, 30);
            this.insertFcnCodeBtn.TabIndex = 13;
            this.insertFcnCodeBtn.Text = "Insert Function Snippet";
            this.insertFcnCodeBtn.UseVisualStyleBackColor = true;
            this.insertFcnCodeBtn.Click += new System.EventHandler(this.insertFcnCodeBtn_Click);
            // 
            // fcnCodeLbl
            // 
            this.fcnCodeLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fcnCodeLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCodeLbl.Location = new System.Drawing.Point(-2, 0);
            this.fcnCodeLbl.Name = "fcnCodeLbl";
            this.fcnCodeLbl.Size = new System.Drawing.Size(297, 23);
            this.fcnCodeLbl.TabIndex = 0;
            this.fcnCodeLbl.Text = "Function Code";
            this.fcnCodeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnDescPnl
            // 
            this.fcnDescPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnDescPnl.Controls.Add(this.fcnDescTextBox);
            this.fcnDescPnl.Controls.Add(this.fcnDescLbl);
            this.fcnDescPnl.Location = new System.Drawing.Point(107, 14);
            this.fcnDescPnl.Name = "fcnDescPnl";
            this.fcnDescPnl.Size = new System.Drawing.Size(298, 130);
            this.fcnDescPnl.TabIndex = 2;
            // 
            // fcnDescTextBox
            // 
            this.fcnDescTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fcnDescTextBox.Location = new System.Drawing.Point(-2, 21);
            this.fcnDescTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.fcnDescTextBox.Multiline = true;
            this.fcnDescTextBox.Name = "fcnDescTextBox";
            this.fcnDescTextBox.ReadOnly = true;
            this.fcnDescTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.fcnDescTextBox.Size = new System.Drawing.Size(298, 106);
            this.fcnDescTextBox.TabIndex = 1;
            this.fcnDescTextBox.WordWrap = false;
            // 
            // fcnDescLbl
            // 
            this.fcnDescLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fcnDescLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnDescLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcnDescLbl.Location = new System.Drawing.Point(-2, 0);
            this.fcnDescLbl.Name = "fcnDescLbl";
            this.fcnDescLbl.Size = new System.Drawing.Size(297, 23);
            this.fcnDescLbl.TabIndex = 0;
            this.fcnDescLbl.Text = "Function Description";
            this.fcnDescLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnPnl
            // 
            this.fcnPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnPnl.Controls.Add(this.fcnNameList);
            this.fcnPnl.Controls.Add(this.fcnNameLbl);
            this.fcnPnl.Location = new System.Drawing.Point(3, 14);
            this.fcnPnl.Name = "fcnPnl";
            this.fcnPnl.Size = new System.Drawing.Size(98, 379);
            this.fcnPnl.TabIndex = 2;
            // 
            // fcnNameList
            // 
            this.fcnNameList.FormattingEnabled = true;
            this.fcnNameList.HorizontalScrollbar = true;
            this.fcnNameList.IntegralHeight = false;
            this.fcnNameList.ItemHeight = 16;
            this.fcnNameList.Location = new System.Drawing.Point(-1, 21);
            this.fcnNameList.Name = "fcnNameList";
            this.fcnNameList.Size = new System.Drawing.Size(96, 355);
            this.fcnNameList.TabIndex = 1;
            this.fcnNameList.SelectedIndexChanged += new System.EventHandler(this.fcnNameList_SelectedIndexChanged);
            // 
            // fcnNameLbl
            // 
            this.fcnNameLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fcnNameLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnNameLbl.Location = new System.Drawing.Point(-1, -1);
            this.fcnNameLbl.Name = "fcnNameLbl";
            this.fcnNameLbl.Size = new System.Drawing.Size(96, 23);
            this.fcnNameLbl.TabIndex = 0;
            this.fcnNameLbl.Text = "Function";
            this.fcnNameLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnCallDescPnl
            // 
            this.fcnCallDescPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCallDescPnl.Controls.Add(this.fcnCallDescTextBox);
            this.fcnCallDescPnl.Controls.Add(this.fcnCallDescLbl);
            this.fcnCallDescPnl.Location = new System.Drawing.Point(409, 14);
            this.fcnCallDescPnl.Name = "fcnCallDescPnl";
            this.fcnCallDescPnl.Size = new System.Drawing.Size(277, 178);
            this.fcnCallDescPnl.TabIndex = 1;
            // 
            // fcnCallDescTextBox
            // 
            this.fcnCallDescTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fcnCallDescTextBox.Location = new System.Drawing.Point(-2, 21);
            this.fcnCallDescTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.fcnCallDescTextBox.Multiline = true;
            this.fcnCallDescTextBox.Name = "fcnCallDescTextBox";
            this.fcnCallDescTextBox.ReadOnly = true;
            this.fcnCallDescTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.fcnCallDescTextBox.Size = new System.Drawing.Size(276, 153);
            this.fcnCallDescTextBox.TabIndex = 1;
            this.fcnCallDescTextBox.WordWrap = false;
            // 
            // fcnCallDescLbl
            // 
            this.fcnCallDescLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fcnCallDescLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCallDescLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcnCallDescLbl.Location = new System.Drawing.Point(-2, 0);
            this.fcnCallDescLbl.Name = "fcnCallDescLbl";
            this.fcnCallDescLbl.Size = new System.Drawing.Size(276, 23);
            this.fcnCallDescLbl.TabIndex = 0;
            this.fcnCallDescLbl.Text = "Function Call Description";
            this.fcnCallDescLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnCallPnl
            // 
            this.fcnCallPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCallPnl.Controls.Add(this.fcnCallTextBox);
            this.fcnCallPnl.Controls.Add(this.insertFcnCallBtn);
            this.fcnCallPnl.Controls.Add(this.fcnCallLbl);
            this.fcnCallPnl.Location = new System.Drawing.Point(410, 199);
            this.fcnCallPnl.Name = "fcnCallPnl";
            this.fcnCallPnl.Size = new System.Drawing.Size(277, 194);
            this.fcnCallPnl.TabIndex = 0;
            // 
            // fcnCallTextBox
            // 
            this.fcnCallTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.fcnCallTextBox.Location = new System.Drawing.Point(-2, 21);
            this.fcnCallTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.fcnCallTextBox.Multiline = true;
            this.fcnCallTextBox.Name = "fcnCallTextBox";
            this.fcnCallTextBox.ReadOnly = true;
            this.fcnCallTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.fcnCallTextBox.Size = new System.Drawing.Size(276, 110);
            this.fcnCallTextBox.TabIndex = 2;
            this.fcnCallTextBox.WordWrap = false;
            // 
            // insertFcnCallBtn
            // 
            this.insertFcnCallBtn.AutoSize = true;
            this.insertFcnCallBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.insertFcnCallBtn.ForeColor = System.Drawing.Color.Blue;
            this.insertFcnCallBtn.Location = new System.Drawing.Point(28, 146);
            this.insertFcnCallBtn.Name = "insertFcnCallBtn";
            this.insertFcnCallBtn.Size = new System.Drawing.Size(217, 30);
            this.insertFcnCallBtn.TabIndex = 13;
            this.insertFcnCallBtn.Text = "Insert Function Call Snippet";
            this.insertFcnCallBtn.UseVisualStyleBackColor = true;
            this.insertFcnCallBtn.Click += new System.EventHandler(this.insertFcnCallBtn_Click);
            // 
            // fcnCallLbl
            // 
            this.fcnCallLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.fcnCallLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnCallLbl.Location = new System.Drawing.Point(-2, 0);
            this.fcnCallLbl.Name = "fcnCallLbl";
            this.fcnCallLbl.Size = new System.Drawing.Size(276, 23);
            this.fcnCallLbl.TabIndex = 0;
            this.fcnCallLbl.Text = "Function Call";
            this.fcnCallLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // fcnSnipPickSelLbl
            // 
            this.fcnSnipPickSelLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fcnSnipPickSelLbl.BackColor = System.Drawing.SystemColors.Info;
            this.fcnSnipPickSelLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.fcnSnipPickSelLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fcnSnipPickSelLbl.Location = new System.Drawing.Point(6, 3);
            this.fcnSnipPickSelLbl.Name = "fcnSnipPickSelLbl";
            this.fcnSnipPickSelLbl.Size = new System.Drawing.Size(693, 20);
            this.fcnSnipPickSelLbl.TabIndex = 2;
            this.fcnSnipPickSelLbl.Text = "Click an insert button to insert a function or the call to the function into Visual Studio Code";
            this.fcnSnipPickSelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // snipPickTab
            // 
            this.snipPickTab.BackColor = System.Drawing.SystemColors.Control;
            this.snipPickTab.Controls.Add(this.snipPickMainPnl);
            this.snipPickTab.Controls.Add(this.snipPickSelLbl);
            this.snipPickTab.Location = new System.Drawing.Point(4, 25);
            this.snipPickTab.Name = "snipPickTab";
            this.snipPickTab.Padding = new System.Windows.Forms.Padding(3);
            this.snipPickTab.Size = new System.Drawing.Size(705, 445);
            this.snipPickTab.TabIndex = 2;
            this.snipPickTab.Text = "Snippet Picker";
            // 
            // snipPickMainPnl
            // 
            this.snipPickMainPnl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.snipPickMainPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipPickMainPnl.Controls.Add(this.snipInsertBtn);
            this.snipPickMainPnl.Controls.Add(this.snipPrefixPnl);
            this.snipPickMainPnl.Controls.Add(this.snipCatPnl);
            this.snipPickMainPnl.Controls.Add(this.snipDescPnl);
            this.snipPickMainPnl.Controls.Add(this.snipCodePnl);
            this.snipPickMainPnl.Location = new System.Drawing.Point(6, 24);
            this.snipPickMainPnl.Name = "snipPickMainPnl";
            this.snipPickMainPnl.Size = new System.Drawing.Size(693, 410);
            this.snipPickMainPnl.TabIndex = 2;
            // 
            // snipInsertBtn
            // 
            this.snipInsertBtn.AutoSize = true;
            this.snipInsertBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.snipInsertBtn.ForeColor = System.Drawing.Color.Blue;
            this.snipInsertBtn.Location = new System.Drawing.Point(17, 310);
            this.snipInsertBtn.Name = "snipInsertBtn";
            this.snipInsertBtn.Size = new System.Drawing.Size(142, 30);
            this.snipInsertBtn.TabIndex = 13;
            this.snipInsertBtn.Text = "Insert Snippet";
            this.snipInsertBtn.UseVisualStyleBackColor = true;
            this.snipInsertBtn.Click += new System.EventHandler(this.snipInsertBtn_Click);
            // 
            // snipPrefixPnl
            // 
            this.snipPrefixPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipPrefixPnl.Controls.Add(this.snipPrefixList);
            this.snipPrefixPnl.Controls.Add(this.snipPrefixLbl);
            this.snipPrefixPnl.Location = new System.Drawing.Point(177, 15);
            this.snipPrefixPnl.Name = "snipPrefixPnl";
            this.snipPrefixPnl.Size = new System.Drawing.Size(191, 378);
            this.snipPrefixPnl.TabIndex = 3;
            // 
            // snipPrefixList
            // 
            this.snipPrefixList.FormattingEnabled = true;
            this.snipPrefixList.HorizontalScrollbar = true;
            this.snipPrefixList.IntegralHeight = false;
            this.snipPrefixList.ItemHeight = 16;
            this.snipPrefixList.Location = new System.Drawing.Point(-2, 21);
            this.snipPrefixList.Name = "snipPrefixList";
            this.snipPrefixList.Size = new System.Drawing.Size(191, 355);
            this.snipPrefixList.TabIndex = 1;
            this.snipPrefixList.SelectedIndexChanged += new System.EventHandler(this.snipPrefixList_SelectedIndexChanged);
            // 
            // snipPrefixLbl
            // 
            this.snipPrefixLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.snipPrefixLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipPrefixLbl.Location = new System.Drawing.Point(-2, 0);
            this.snipPrefixLbl.Name = "snipPrefixLbl";
            this.snipPrefixLbl.Size = new System.Drawing.Size(191, 23);
            this.snipPrefixLbl.TabIndex = 0;
            this.snipPrefixLbl.Text = "Snippet Prefix";
            this.snipPrefixLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // snipCatPnl
            // 
            this.snipCatPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipCatPnl.Controls.Add(this.snipCatList);
            this.snipCatPnl.Controls.Add(this.snipCatLbl);
            this.snipCatPnl.Location = new System.Drawing.Point(3, 15);
            this.snipCatPnl.Name = "snipCatPnl";
            this.snipCatPnl.Size = new System.Drawing.Size(168, 239);
            this.snipCatPnl.TabIndex = 2;
            // 
            // snipCatList
            // 
            this.snipCatList.FormattingEnabled = true;
            this.snipCatList.HorizontalScrollbar = true;
            this.snipCatList.IntegralHeight = false;
            this.snipCatList.ItemHeight = 16;
            this.snipCatList.Location = new System.Drawing.Point(-1, 21);
            this.snipCatList.Name = "snipCatList";
            this.snipCatList.Size = new System.Drawing.Size(167, 216);
            this.snipCatList.TabIndex = 1;
            this.snipCatList.SelectedIndexChanged += new System.EventHandler(this.snipCatList_SelectedIndexChanged);
            // 
            // snipCatLbl
            // 
            this.snipCatLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.snipCatLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipCatLbl.Location = new System.Drawing.Point(-1, -1);
            this.snipCatLbl.Name = "snipCatLbl";
            this.snipCatLbl.Size = new System.Drawing.Size(167, 23);
            this.snipCatLbl.TabIndex = 0;
            this.snipCatLbl.Text = "Snippet Categories";
            this.snipCatLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // snipDescPnl
            // 
            this.snipDescPnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipDescPnl.Controls.Add(this.snipDescTextBox);
            this.snipDescPnl.Controls.Add(this.snipDescLbl);
            this.snipDescPnl.Location = new System.Drawing.Point(374, 15);
            this.snipDescPnl.Name = "snipDescPnl";
            this.snipDescPnl.Size = new System.Drawing.Size(312, 100);
            this.snipDescPnl.TabIndex = 1;
            // 
            // snipDescTextBox
            // 
            this.snipDescTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.snipDescTextBox.Location = new System.Drawing.Point(-2, 22);
            this.snipDescTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.snipDescTextBox.Multiline = true;
            this.snipDescTextBox.Name = "snipDescTextBox";
            this.snipDescTextBox.ReadOnly = true;
            this.snipDescTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.snipDescTextBox.Size = new System.Drawing.Size(312, 76);
            this.snipDescTextBox.TabIndex = 1;
            this.snipDescTextBox.WordWrap = false;
            // 
            // snipDescLbl
            // 
            this.snipDescLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.snipDescLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipDescLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.snipDescLbl.Location = new System.Drawing.Point(-2, -1);
            this.snipDescLbl.Name = "snipDescLbl";
            this.snipDescLbl.Size = new System.Drawing.Size(312, 23);
            this.snipDescLbl.TabIndex = 0;
            this.snipDescLbl.Text = "Snippet Description";
            this.snipDescLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // snipCodePnl
            // 
            this.snipCodePnl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipCodePnl.Controls.Add(this.snipCodeTextBox);
            this.snipCodePnl.Controls.Add(this.snipCodeLbl);
            this.snipCodePnl.Location = new System.Drawing.Point(374, 130);
            this.snipCodePnl.Name = "snipCodePnl";
            this.snipCodePnl.Size = new System.Drawing.Size(312, 263);
            this.snipCodePnl.TabIndex = 0;
            // 
            // snipCodeTextBox
            // 
            this.snipCodeTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.snipCodeTextBox.Location = new System.Drawing.Point(-2, 21);
            this.snipCodeTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.snipCodeTextBox.Multiline = true;
            this.snipCodeTextBox.Name = "snipCodeTextBox";
            this.snipCodeTextBox.ReadOnly = true;
            this.snipCodeTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.snipCodeTextBox.Size = new System.Drawing.Size(312, 240);
            this.snipCodeTextBox.TabIndex = 2;
            this.snipCodeTextBox.WordWrap = false;
            // 
            // snipCodeLbl
            // 
            this.snipCodeLbl.BackColor = System.Drawing.SystemColors.ControlLight;
            this.snipCodeLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipCodeLbl.Location = new System.Drawing.Point(-2, 0);
            this.snipCodeLbl.Name = "snipCodeLbl";
            this.snipCodeLbl.Size = new System.Drawing.Size(312, 23);
            this.snipCodeLbl.TabIndex = 0;
            this.snipCodeLbl.Text = "Snippet Code";
            this.snipCodeLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // snipPickSelLbl
            // 
            this.snipPickSelLbl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.snipPickSelLbl.BackColor = System.Drawing.SystemColors.Info;
            this.snipPickSelLbl.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.snipPickSelLbl.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.snipPickSelLbl.Location = new System.Drawing.Point(6, 3);
            this.snipPickSelLbl.Name = "snipPickSelLbl";
            this.snipPickSelLbl.Size = new System.Drawing.Size(693, 20);
            this.snipPickSelLbl.TabIndex = 1;
            this.snipPickSelLbl.Text = "Select a snippet then click the Insert Snippet button to insert the snippet into" +
    " Visual Studio Code";
            this.snipPickSelLbl.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ToolBelt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(713, 501);
            this.Controls.Add(this.toolBeltTabCtrl);
            this.Controls.Add(this.toolStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ToolBelt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "CalcHelper - Tools";
            this.Load += new System.EventHandler(this.ToolBelt_Load);
            this.MouseEnter += new System.EventHandler(this.ToolBelt_MouseEnter);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.opLockGroupBox.ResumeLayout(false);
            this.opLockGroupBox.PerformLayout();
            this.OpGroupBox.ResumeLayout(false);
            this.OpGroupBox.PerformLayout();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.toolBeltTabCtrl.ResumeLayout(false);
            this.boxSelTab.ResumeLayout(false);
            this.boxSelTab.PerformLayout();
            this.groupingGroupBox.ResumeLayout(false);
            this.indBoxedGrpBox.ResumeLayout(false);
            this.indBoxVarPnl.ResumeLayout(false);
            this.indBoxVarPnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.codeNavTab.ResumeLayout(false);
            this.codeNavMainPnl.ResumeLayout(false);
            this.orphanBoxPnl.ResumeLayout(false);
            this.docFcnPnl.ResumeLayout(false);
            this.ctrlArrayPnl.ResumeLayout(false);
            this.comMarkerPnl.ResumeLayout(false);
            this.fcnPickTab.ResumeLayout(false);
            this.fcnPickMainPnl.ResumeLayout(false);
            this.fcnCodePnl.ResumeLayout(false);
            this.fcnCodePnl.PerformLayout();
            this.fcnDescPnl.ResumeLayout(false);
            this.fcnDescPnl.PerformLayout();
            this.fcnPnl.ResumeLayout(false);
            this.fcnCallDescPnl.ResumeLayout(false);
            this.fcnCallDescPnl.PerformLayout();
            this.fcnCallPnl.ResumeLayout(false);
            this.fcnCallPnl.PerformLayout();
            this.snipPickTab.ResumeLayout(false);
            this.snipPickMainPnl.ResumeLayout(false);
            this.snipPickMainPnl.PerformLayout();
            this.snipPrefixPnl.ResumeLayout(false);
            this.snipCatPnl.ResumeLayout(false);
            this.snipDescPnl.ResumeLayout(false);
            this.snipDescPnl.PerformLayout();
            this.snipCodePnl.ResumeLayout(false);
            this.snipCodePnl.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Container for non-control components; Dispose releases it when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton toolBeltExitBtn;
        private System.Windows.Forms.Label boxSelMsg1Label;
        /// <summary>
        /// Holds the comma-separated waiting box names; BoxSelections_UnSel parses this text back,
        /// so its format matters.
        /// </summary>
        private System.Windows.Forms.RichTextBox boxSelTextBox;
        private System.Windows.Forms.Label boxSelMsg2Label;
        private System.Windows.Forms.GroupBox opLockGroupBox;
        private System.Windows.Forms.Button boxSelOpLockDivBtn;
        private System.Windows.Forms.Button boxSelOpLockMinusBtn;
        private System.Windows.Forms.Button boxSelOpLockMultBtn;
        private System.Windows.Forms.Button boxSelOpLockPlusBtn;
        private System.Windows.Forms.GroupBox OpGroupBox;
        private System.Windows.Forms.Button boxSelDivBtn;
        private System.Windows.Forms.Button boxSelMultBtn;
        private System.Windows.Forms.Button boxSelMinusBtn;
        private System.Windows.Forms.Button boxSelPlusBtn;
        private System.Windows.Forms.ToolStrip toolStrip3;
        /// <summary>
        /// Default box format; its item order matches boxSelOneShot, and its index is stored in
        /// _boxSel.boxSelFormatsIndex.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox boxFormatComboBox;
        private System.Windows.Forms.TabControl toolBeltTabCtrl;
        private System.Windows.Forms.TabPage boxSelTab;
        private System.Windows.Forms.TabPage codeNavTab;
        private System.Windows.Forms.TabPage snipPickTab;
        private System.Windows.Forms.TabPage fcnPickTab;
        private System.Windows.Forms.Label codeNavSelLbl;
        private System.Windows.Forms.Panel codeNavMainPnl;
        private System.Windows.Forms.Panel comMarkerPnl;
        private System.Windows.Forms.ListBox comMarkerList;
        private System.Windows.Forms.Label comMarkerLbl;
        private System.Windows.Forms.Panel docFcnPnl;
        private System.Windows.Forms.ListBox docFcnList;
        private System.Windows.Forms.Label docFcnLbl;
        private System.Windows.Forms.Panel ctrlArrayPnl;
        private System.Windows.Forms.ListBox ctrlArrayList;
        private System.Windows.Forms.Label ctrlArrayLbl;
        private System.Windows.Forms.Panel orphanBoxPnl;
        private System.Windows.Forms.ListBox orphanBoxList;
        private System.Windows.Forms.Label orphanBoxLbl;
        private System.Windows.Forms.ToolStripButton box_to_fToolBtn;
        private System.Windows.Forms.ToolStripButton box_to_iToolBtn;
        private System.Windows.Forms.ToolStripButton boxNoFormatToolBtn;
        private System.Windows.Forms.ToolStripButton box_to_f_absToolBtn;
        private System.Windows.Forms.Button boxSelCommaBtn;
        private System.Windows.Forms.GroupBox indBoxedGrpBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label indBoxPrecLbl;
        /// <summary>
        /// Precision choices: the digits after '.' give the precision, and "POST" selects raw
        /// concatenation.
        /// </summary>
        private System.Windows.Forms.ComboBox indBoxPrecComboBox;
        private System.Windows.Forms.Panel indBoxVarPnl;
        /// <summary>
        /// Variable name for individually boxed calcs; both calc buttons refuse an empty name.
        /// </summary>
        private System.Windows.Forms.TextBox indBoxVarTxtBox;
        private System.Windows.Forms.Label indBoxVarLbl;
        private System.Windows.Forms.Button indBoxCalcFromVarBtn;
        private System.Windows.Forms.Button indBoxCalcToVarBtn;
        private System.Windows.Forms.Button boxSelAbortBtn;
        private System.Windows.Forms.GroupBox groupingGroupBox;
        private System.Windows.Forms.Button grpParenBtn;
        private System.Windows.Forms.Button grpCurlyBraceBtn;
        private System.Windows.Forms.Button grpBracketBtn;
        private System.Windows.Forms.Button boxSelClearAllBtn;
        private System.Windows.Forms.ToolStripButton boxUnformatQuotedToolBtn;
        private System.Windows.Forms.Label boxSelMsg3Label;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Button grpDollCurlyBraceBtn;
        private System.Windows.Forms.Panel snipPickMainPnl;
        private System.Windows.Forms.Panel snipPrefixPnl;
        private System.Windows.Forms.ListBox snipPrefixList;
        private System.Windows.Forms.Label snipPrefixLbl;
        private System.Windows.Forms.Panel snipCatPnl;
        private System.Windows.Forms.ListBox snipCatList;
        private System.Windows.Forms.Label snipCatLbl;
        private System.Windows.Forms.Panel snipDescPnl;
        private System.Windows.Forms.TextBox snipDescTextBox;
        private System.Windows.Forms.Label snipDescLbl;
        private System.Windows.Forms.Panel snipCodePnl;
        private System.Windows.Forms.TextBox snipCodeTextBox;
        private System.Windows.Forms.Label snipCodeLbl;
        private System.Windows.Forms.Label snipPickSelLbl;
        private System.Windows.Forms.Button snipInsertBtn;
        private System.Windows.Forms.Panel fcnPickMainPnl;
        private System.Windows.Forms.Button insertFcnCallBtn;
        private System.Windows.Forms.Panel fcnPnl;
        private System.Windows.Forms.ListBox fcnNameList;
        private System.Windows.Forms.Label fcnNameLbl;
        private System.Windows.Forms.Panel fcnCallDescPnl;
        private System.Windows.Forms.TextBox fcnCallDescTextBox;
        private System.Windows.Forms.Label fcnCallDescLbl;
        private System.Windows.Forms.Panel fcnCallPnl;
        private System.Windows.Forms.TextBox fcnCallTextBox;
        private System.Windows.Forms.Label fcnCallLbl;
        private System.Windows.Forms.Label fcnSnipPickSelLbl;
        private System.Windows.Forms.Panel fcnDescPnl;
        private System.Windows.Forms.TextBox fcnDescTextBox;
        private System.Windows.Forms.Label fcnDescLbl;
        private System.Windows.Forms.Panel fcnCodePnl;
        private System.Windows.Forms.TextBox fcnCodeTextBox;
        private System.Windows.Forms.Button insertFcnCodeBtn;
        private System.Windows.Forms.Label fcnCodeLbl;
        #endregion

        public void Test() { }
    }
}
