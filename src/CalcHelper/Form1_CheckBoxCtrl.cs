/*
 * Handles checkbox selection on the page viewers for the Checkbox Control feature. It keeps a list
 * of comma-joined checkbox sets in boxSel.cbcBoxSetsList, and boxSel.cbcCurIndex marks the current
 * set, with -1 meaning none. A lasso mouse-up or a single click on the current page sorts the
 * checkboxes it hits into uncontrolled, controlled-unselected and already-selected groups. It then
 * dispatches to one of three handlers: add to the current set, make a set current, or remove a box
 * from the current set. Each change updates field flags on the first screen (pa1/pdf1) and, when
 * present, the second (pa2/pdf2), refreshes the panels and usually reports a "type|payload" string
 * through ctClient.SendBoxSelections. Several of these methods first unselect the current set's
 * boxes through unselLeftBoxes and ResetSelections before changing the sets. The last three
 * methods move the screens to a set's page, delete sets, and flatten sets into
 * docFile.cbcStateBoxes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PdfDocument;
using STFXmlParser;
using Selections;
using CTNet;

namespace CalcHelper
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Form controls for the first viewer and the shared menus and toolbar; of all these
        /// control fields, only chkboxToolStripMenuItem2 is read by the methods in this file.
        /// </summary>
        private MenuStrip menuStrip1;
        private Panel panel1;
        private PictureBox pictureBox1;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem fullPageToolStripMenuItem;
        private ToolStripMenuItem fullWidthToolStripMenuItem;
        private Label docLabel;
        private Label pageLabel;
        private TableLayoutPanel tableLayoutPanel1;
        private ToolStrip toolStrip1;
        private ToolStripButton refreshBtn;
        private ToolStripButton singleScrnBtn;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton firstPageBtn;
        private ToolStripButton prevPageBtn;
        private ToolStripButton nextPageBtn;
        private ToolStripButton lastPageBtn;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton zoomInBtn;
        private ToolStripButton zoomOutBtn;
        private ToolStripButton fullWidthBtn;
        private ToolStripButton fullPageBtn;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton zoomResetBtn;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripDropDownButton pageNavigateModeBtn;
        private ToolStripMenuItem pageToolStripMenuItem;
        private ToolStripMenuItem boxedPageToolStripMenuItem;
        private ToolStripMenuItem goToPageToolStripMenuItem;
        private ToolStripMenuItem firstPageToolStripMenuItem;
        private ToolStripMenuItem previousPageToolStripMenuItem;
        private ToolStripMenuItem nextPageToolStripMenuItem;
        private ToolStripMenuItem lastPageToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem zoomInToolStripMenuItem;
        private ToolStripMenuItem zoomOutToolStripMenuItem;
        private ToolStripMenuItem zoomResetToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        /// <summary>
        /// Fields with a 2 suffix repeat the first viewer's control names for the second viewer;
        /// chkboxToolStripMenuItem2's Enabled state gates paging the second screen in
        /// ProcessCBCNewPage.
        /// </summary>
        private SplitContainer splitContainer1;
        private Label docLabel2;
        private Panel panel2;
        private Label pageLabel2;
        private PictureBox pictureBox2;
        private ToolStrip toolStrip2;
        private ToolStripButton firstPageBtn2;
        private ToolStripButton prevPageBtn2;
        private ToolStripButton nextPageBtn2;
        private ToolStripButton lastPageBtn2;
        private ToolStripDropDownButton pageNavigateModeBtn2;
        private ToolStripMenuItem pageToolStripMenuItem2;
        private ToolStripMenuItem boxedPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator12;
        private ToolStripButton zoomInBtn2;
        private ToolStripButton zoomOutBtn2;
        private ToolStripButton zoomResetBtn2;
        private ToolStripSeparator toolStripSeparator13;
        private ToolStripButton fullWidthBtn2;
        private ToolStripButton fullPageBtn2;
        private ToolStripSeparator toolStripSeparator14;
        private MenuStrip menuStrip2;
        private ToolStripMenuItem viewToolStripMenuItem2;
        private ToolStripMenuItem firstPageToolStripMenuItem2;
        private ToolStripMenuItem previousPageToolStripMenuItem2;
        private ToolStripMenuItem nextPageToolStripMenuItem2;
        private ToolStripMenuItem lastPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripMenuItem goToPageToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem zoomInToolStripMenuItem2;
        private ToolStripMenuItem zoomOutToolStripMenuItem2;
        private ToolStripMenuItem zoomResetToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator10;
        private ToolStripMenuItem fullWidthToolStripMenuItem2;
        private ToolStripMenuItem fullPageToolStripMenuItem2;
        private TableLayoutPanel tableLayoutPanel2;
        private ToolStripSeparator toolStripSeparator15;
        private ToolStripButton splitHorizBtn;
        private ToolStripButton splitVertBtn;
        private ToolStripMenuItem singleScreenToolStripMenuItem;
        private ToolStripMenuItem splitScreenHorizontallyToolStripMenuItem;
        private ToolStripMenuItem splitScreenVerticallyToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator16;
        private ToolStripMenuItem toolsToolStripMenuItem;
        private ToolStripMenuItem boxSelToolStripMenuItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        private ToolStripLabel vsCodeIconLbl;
        private ToolStripSeparator toolStripSeparator11;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem chkboxPageToolStripMenuItem;
        private ToolStripMenuItem code39ToolStripMenuItem;
        private ToolStripMenuItem int2of5ToolStripMenuItem;
        private ToolStripMenuItem pdf417ToolStripMenuItem;
        private ToolStripMenuItem qrCodesToolStripMenuItem;
        private ToolStripMenuItem chkboxToolStripMenuItem2;
        private ToolStripMenuItem code39ToolStripMenuItem2;
        private ToolStripMenuItem int2of5ToolStripMenuItem2;
        private ToolStripMenuItem pdf417ToolStripMenuItem2;
        private ToolStripMenuItem qrCodesToolStripMenuItem2;
        private ToolStripMenuItem codeNavToolStripMenuItem;
        private ToolStripMenuItem fcnPickToolStripMenuItem;
        private ToolStripMenuItem snipPickToolStripMenuItem;
        private ToolStripDropDownButton boxSelModeDropDwnBtn;
        private ToolStripMenuItem docBoxSelToolStripMenuItem;
        private ToolStripMenuItem chkBoxCtrlToolStripMenuItem;
        private ToolStripMenuItem dfRetToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator17;
        private ToolStripMenuItem docBoxSelModeAtStartupToolStripMenuItem;
        private ToolStripMenuItem boxNumMagToolStripMenuItem;
        private ToolStripButton orphanBoxesBtn;
        /// <summary>
        /// Public, unlike the other control fields, so code outside this class can reach it.
        /// </summary>
        public ToolTip boxNumMagToolTip;

        /// <summary>
        /// Finishes a lasso drag: gathers the checkboxes on the current page whose screen box
        /// overlaps pdf.lassoRect, rejects disallowed mixes, and hands the names to at most one
        /// handler. Nothing happens unless mLassoMove is set. Example: a lasso over two unselected
        /// plain checkboxes yields nonCtrlBoxes with two names and calls ProcessSelectedNonCtrlBox
        /// with lasso true.
        /// </summary>
        public void ProcessLeftMouseUpChkBoxCtrl (ref Pdf pdf, ref PageArray pa)
        {
            if (pdf.mLassoMove)
            {
                // Stays true unless a mixing error, an exception, a failed set lookup or an empty
                // lasso stops the dispatch at the end.
                bool boxSelProceed = true;
                List<Field> fieldList = null;
                List<string> nonCtrlBoxes = new List<string>();
                List<string> ctrlBoxes = new List<string>();
                List<string> unselList = new List<string>();
                // curPage is 1-based while the page field arrays are 0-based, so page 3 reads
                // array 2.
                int topBoxArrayIndex = (int)pdf.curPage - 1;
                int selIndex = -1;
                string selBoxError = "";

                pa.GetFieldArrayRef ( topBoxArrayIndex, ref fieldList );
                // With no field list nothing is collected; the handler chosen below then receives
                // empty lists and makes no change.
                if ( fieldList != null )
                {
                    try
                    {
                        for ( int row = 0; row < fieldList.Count; row++ )
                        {
                            // Overlap, not containment, decides: a box only partly inside the
                            // lasso still counts.
                            if ( fieldList[row].sbox.IntersectsWith ( pdf.lassoRect ) )
                            {
                                Field f = fieldList[row];
                                if ( f is TextField )
                                {
                                    if ( ( (TextField)f ).checkbox )
                                    {
                                        // ctrlType -1 marks a checkbox no control owns; such a box
                                        // already marked leftBoxSel goes into no list, and boxes
                                        // of any other control type are ignored as well.
                                        if ( f.ctrlType == -1 )
                                        {
                                            if ( !f.leftBoxSel )
                                                nonCtrlBoxes.Add ( f.ref_name );
                                        }
                                        else if ( f.ctrlType == docFile.chkBoxCtrl )
                                        {
                                            // An unselected colored box asks for its set to become
                                            // current; one already selected asks to be removed
                                            // from the current set.
                                            if ( !f.leftBoxSel )
                                                ctrlBoxes.Add ( f.ref_name );
                                            else
                                                unselList.Add ( f.ref_name );
                                        }


                                        // Checked after every checkbox so the first bad box stops
                                        // the scan. Example: one selected and one unselected
                                        // colored box give 1 + 1 = 2, over the limit of one, even
                                        // though they sit in different lists.
                                        if ( ctrlBoxes.Count + unselList.Count > 1 )
                                            selBoxError = "Bad Checkbox Lasso:\n\nYou can only lasso one Checkbox Controlled checkbox [the colored checkboxes] at a time.\n\nAborting selection.";
                                        else if ( nonCtrlBoxes.Count > 0 && ( ctrlBoxes.Count > 0 || unselList.Count > 0 ) )
                                            selBoxError = "Bad Checkbox Lasso:\n\nYou cannot lasso both Checkbox Controlled checkboxes [the colored checkboxes] and uncontrolled checkboxes at the same time.\n\nAborting selection.";


                                        // On error the loop breaks and boxSelProceed turns false,
                                        // so the partly filled lists are never applied.
                                        if ( selBoxError.Length > 0 )
                                        {
                                            using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, selBoxError ) )
                                                mf.ShowDialog ( this );
                                            boxSelProceed = false;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch ( Exception error )
                    {
                        // An exception during the scan also cancels the dispatch; the lasso flags
                        // are still cleared below.
                        MessageBox.Show ( error.ToString(), "ProcessLeftMouseUpChkBoxCtrl():", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        boxSelProceed = false;
                    }


                    if ( boxSelProceed )
                    {
                        // Uncontrolled boxes win the choice of action; the mixing check above
                        // guarantees the other two lists are empty whenever this branch runs.
                        if ( nonCtrlBoxes.Count > 0 )
                            boxSel.cbcSelections = cbcSelection.selNonCtrlBox;
                        else if ( ctrlBoxes.Count > 0 )
                        {
                            // Only ctrlBoxes[0] is looked up; the one-colored-box limit means the
                            // list holds exactly one name here, and the first set that lists it is
                            // taken.
                            for ( int index = 0; index < boxSel.cbcBoxSetsList.Count; index++ )
                            {
                                // The comma-joined set string is split, so only an exact box name
                                // matches, not a part of a longer name in an earlier set.
                                if ( boxSel.cbcBoxSetsList[index].Split ( ',' ).Contains ( ctrlBoxes[0] ) )
                                {
                                    selIndex = index;
                                    boxSel.cbcSelections = cbcSelection.selCtrlBoxSet;
                                    break;
                                }
                            }

                            // A colored box found in no set is reported and dropped, with no
                            // change to the sets.
                            if ( selIndex == -1 )
                            {
                                selBoxError = string.Format ( "ProcessLeftMouseChkBoxCtrlClick() Unexpected Error:\n\n{0}  Could not be located in Calc Helpers copy of Checkbox Controls 'Check Box Sets'. This box will be ignored..sorry.", ctrlBoxes[0] );
                                using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, selBoxError ) )
                                    mf.ShowDialog ( this );
                                boxSelProceed = false;
                            }
                        }
                        else if ( unselList.Count > 0 )
                            boxSel.cbcSelections = cbcSelection.unSelCtrlBox;
                        else
                            boxSelProceed = false;
                    }
                }
                // Both lasso flags are cleared on every path through a moved lasso, before any
                // handler runs.
                pdf.mLassoMove = false;
                pdf.mLassoDown = false;

                // When nothing is dispatched the picture box is repainted directly, since no
                // handler will refresh the panels.
                if ( boxSelProceed )
                {
                    switch ( boxSel.cbcSelections )
                    {
                        case cbcSelection.selCtrlBoxSet:
                            // selIndex is checked again, so -1 is never passed to
                            // ProcessSelectedIndex from here.
                            if ( selIndex > -1 )
                                ProcessSelectedIndex ( selIndex, "CH" );
                            break;
                        case cbcSelection.selNonCtrlBox:
                            ProcessSelectedNonCtrlBox ( nonCtrlBoxes, true, ref pdf );
                            break;
                        case cbcSelection.unSelCtrlBox:
                            ProcessCtrlBoxUnsel ( unselList );
                            break;
                    }
                }
                else
                    pdf.pictureBox.Refresh();
            }
        }

        /// <summary>
        /// Handles a single left click at location on the current page: the first checkbox whose
        /// screen box contains the point decides the action. An unselected plain box (ctrlType -1)
        /// is added to the current set, an unselected colored box makes its set current, and any
        /// selected box is removed. Example: clicking an unselected box owned by another control
        /// type sets proceed false and changes nothing.
        /// </summary>
        public void ProcessLeftMouseChkBoxCtrlClick ( ref Pdf pdf, ref PageArray pa, Point location )
        {
            // A click ends any lasso press.
            pdf.mLassoDown = false;
            List<Field> fieldList = null;
            bool firstSel = true;
            bool proceed = true;
            // 1-based page number to 0-based field array index.
            int arrayIndex = (int)pdf.curPage - 1;
            int ctrlTypeIndex = -1;
            List<string> selFieldRefList = new List<string>();
            string selBoxError = "";

            pa.GetFieldArrayRef ( arrayIndex, ref fieldList );
            if ( fieldList != null )
            {
                try
                {
                    for ( int row = 0; row < fieldList.Count; row++ )
                    {
                        if ( fieldList[row].sbox.Contains ( location ) )
                        {
                            Field ff = fieldList[row];
                            if ( ff is TextField )
                            {
                                if ( ( (TextField)ff ).checkbox )
                                {
                                    // leftBoxSel marks a box already in the current selection, so
                                    // firstSel true means the click selects and false means it
                                    // removes.
                                    firstSel = !ff.leftBoxSel;

                                    if ( firstSel )
                                    {
                                        //user clicked on CtrlType = -1 checkbox..i.e. not CBC Controlled Checkbox
                                        if ( ff.ctrlType == -1 )
                                        {
                                            boxSel.cbcSelections = cbcSelection.selNonCtrlBox;
                                            selFieldRefList.Add ( ff.ref_name );
                                        }
                                        //user clicked on a checkbox that belongs to same ctrl index as CBC
                                        else if ( ff.ctrlType == docFile.chkBoxCtrl )
                                        {
                                            // Takes the first set that lists the box by exact
                                            // name; later sets are not searched.
                                            for ( int index = 0; index < boxSel.cbcBoxSetsList.Count; index++ )
                                            {
                                                if ( boxSel.cbcBoxSetsList[index].Split ( ',' ).Contains ( ff.ref_name ) )
                                                {
                                                    ctrlTypeIndex = index;
                                                    boxSel.cbcSelections = cbcSelection.selCtrlBoxSet;
                                                    break;
                                                }
                                            }

                                            // A colored box found in no set is reported and the
                                            // click is ignored.
                                            if ( ctrlTypeIndex == -1 )
                                            {
                                                selBoxError = string.Format ( "ProcessLeftMouseChkBoxCtrlClick() Unexpected Error:\n\n{0}  Could not be located in Calc Helpers copy of Checkbox Controls 'Check Box Sets'. This box will be ignored..sorry.", ff.ref_name );
                                                using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, selBoxError ) )
                                                    mf.ShowDialog ( this );
                                                proceed = false;
                                            }
                                        }
                                        else
                                            proceed = false;
                                    }
                                    else
                                    {
                                        // Any selected checkbox is routed to removal, whatever its
                                        // ctrlType.
                                        boxSel.cbcSelections = cbcSelection.unSelCtrlBox;
                                        selFieldRefList.Add ( ff.ref_name );
                                    }
                                    // Only the first checkbox under the point is used, even when
                                    // several boxes overlap there.
                                    break;
                                }
                            }
                        }
                    }

                }
                catch ( Exception error )
                {
                    MessageBox.Show ( error.ToString(), "ProcessLeftMouseChkBoxCtrlClick():", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    proceed = false;
                }

                // If the point hit no checkbox, each case below does nothing: the set case needs
                // an index above -1, and the other two handlers return on an empty list.
                if ( proceed == true )
                {
                    switch ( boxSel.cbcSelections )
                    {
                        case cbcSelection.selCtrlBoxSet:
                            if ( ctrlTypeIndex > -1 )
                                ProcessSelectedIndex ( ctrlTypeIndex, "CH" );
                            break;
                        case cbcSelection.selNonCtrlBox:
                            // lasso false means a page error in the handler will not repaint the
                            // picture box.
                            ProcessSelectedNonCtrlBox ( selFieldRefList, false, ref pdf );
                            break;
                        case cbcSelection.unSelCtrlBox:
                            ProcessCtrlBoxUnsel ( selFieldRefList );
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Removes one box from the current set. It clears the box's highlight on both screens,
        /// deletes the box from the set string, and drops the whole set once it is empty. It then
        /// passes the box to docFile.ProcessBoxCtrl with false and sends the result. Lists of any
        /// size but one do nothing. Example: set "Q21,R34" and box R34 give "Q21" and an updateSel
        /// message with payload [Q21]; a set of just "R34" is removed and a delBoxSet message
        /// carries its old index.
        /// </summary>
        public void ProcessCtrlBoxUnsel ( List<string> boxList )
        {
            if ( boxList.Count == 1 )
            {
                List<string> tempList = new List<string>();
                bool deleteSet = false;
                string setStr = "";

                try
                {
                    // Without a current set there is nothing to remove from, and the call makes no
                    // change.
                    if ( boxSel.cbcCurIndex > -1 )
                    {
                        // Queued in unselLeftBoxes for ResetSelections to clear on both screens.
                        boxSel.unselLeftBoxes.Add ( boxList[0] );
                        boxSel.ResetSelections ( boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );

                        //this little exercise reflects in the selection a 'box(s)' has been removed
                        tempList = boxSel.cbcBoxSetsList[boxSel.cbcCurIndex].Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                        //if the user lassoed the current checkbox..go ahead an remove it (this also catches same Left & Right Page screen selections)
                        if ( tempList.Contains ( boxList[0] ) )
                        {
                            tempList.Remove ( boxList[0] );
                            if ( tempList.Count == 0 )
                            {
                                deleteSet = true;
                                // Removing the set shifts every later set down one index;
                                // cbcCurIndex still holds the removed index and is sent below
                                // before being reset to -1.
                                boxSel.cbcBoxSetsList.RemoveAt ( boxSel.cbcCurIndex );
                            }
                            else
                            {
                                // Rejoined without empty entries, so the string gains no stray
                                // commas.
                                setStr = string.Join ( ",", tempList.ToArray().Where ( s => !string.IsNullOrEmpty ( s ) ) );
                                boxSel.cbcBoxSetsList[boxSel.cbcCurIndex] = setStr;
                            }
                        }
                        // Called for the box whether or not it was found in the current set.
                        docFile.ProcessBoxCtrl ( ref pa1, ref pdf1, ref pa2, ref pdf2, ref boxList, docFile.chkBoxCtrl, false );
                        RefreshPanels();

                        if ( deleteSet )
                        {
                            // The payload is the index the set had before it was removed.
                            ctClient.SendBoxSelections ( string.Format ( "{0}|{1}", cbcBoxSelTypes.delBoxSet, boxSel.cbcCurIndex ) );
                            boxSel.cbcCurIndex = -1;
                        }
                        else
                        {
                            // When the box was not in the set, this sends the set unchanged.
                            string shipStr = string.Format ( "[{0}]", boxSel.cbcBoxSetsList[boxSel.cbcCurIndex] );
                            ctClient.SendBoxSelections ( string.Format ( "{0}|{1}", cbcBoxSelTypes.updateSel, shipStr ) );
                        }
                    }
                }
                catch ( Exception error )
                {
                    MessageBox.Show ( error.ToString(), "ProcessCtrlBoxUnsel():", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
        }

        /// <summary>
        /// Adds uncontrolled boxes to the current set, creating a new set when none is current.
        /// Each box is marked controlled and selected in both screens' field arrays and appended to
        /// the set string, and the whole set is then sent as a new set or an update. Example: with
        /// no current set and boxes A and B on page 3, a set "A,B" is added, cbcCurPage becomes 2
        /// and a newCHSet message with payload [A,B] is sent.
        /// </summary>
        public void ProcessSelectedNonCtrlBox ( List<string> boxList, bool lasso, ref Pdf pdf )
        {
            int selBoxTypeIndex;
            string pageError = "";
            bool abortSel = false;
            bool screen2Validated = false;
            bool makeLiveCBC = false;

            List<Field> screen1FieldList = null;
            List<Field> screen2FieldList = null;
            List<LeftBoxSel> lboxList = new List<LeftBoxSel>();

            /*
             * The next little chunks of code will save the users checkbox selections will be added to the current checkbox set.
             * The idea is for the user to lasso checkboxes and the checkboxes will be added to the current set but 
             * the program will not reflect CBC controlling of checkboxes until saving to a form or other tomfoolery is encountered.
             */
            try
            {
                if ( boxList.Count > 0 )
                {
                    // A new set starts as an empty string and takes the first box's page, which
                    // makes the page check below always pass for it.
                    if ( boxSel.cbcCurIndex == -1 )
                    {
                        boxSel.cbcBoxSetsList.Add ( "" );
                        boxSel.cbcCurIndex = boxSel.cbcBoxSetsList.Count - 1;
                        // The -1 converts to the 0-based numbering used by the field arrays and by
                        // pageNum below.
                        boxSel.cbcCurPage = pa1.GetBoxPageNum ( boxList[0] ) - 1;
                        makeLiveCBC = true;
                    }

                    int pageNum = pa1.GetBoxPageNum ( boxList[0] ) - 1;
                    // Only the first box's page is tested; the callers in this file pass boxes
                    // taken from one page's field list.
                    if ( pageNum == boxSel.cbcCurPage )
                    {
                        // The second screen is updated only when both its Pdf and its PageArray
                        // exist.
                        if ( pdf2 != null && pa2 != null )
                            screen2Validated = true;

                        // A screen is flagged to refresh only when it is showing the page being
                        // edited; curPage is 1-based, hence pageNum + 1.
                        if ( pdf1.refreshPage == false )
                            if ( pdf1.curPage == pageNum + 1 )
                                pdf1.refreshPage = true;

                        if ( screen2Validated && !pdf2.refreshPage )
                            if ( pdf2.curPage == pageNum + 1 )
                                pdf2.refreshPage = true;

                        pa1.GetFieldArrayRef ( pageNum, ref screen1FieldList );
                        // Without the first screen's fields nothing can be marked, so the whole
                        // selection is aborted and nothing is sent.
                        if ( screen1FieldList == null )
                        {
                            using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, string.Format ( "ProcessSelectedNonCtrlBox() Error:\n\npa1.GetFieldArrayRef() returned null field\narray while processing page {0}.", pageNum ) ) )
                                mf.ShowDialog ( Form.ActiveForm );
                            abortSel = true;
                        }

                        if ( screen2Validated )
                        {
                            pa2.GetFieldArrayRef ( pageNum, ref screen2FieldList );
                            if ( screen2FieldList == null )
                            {
                                using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, string.Format ( "ProcessSelectedNonCtrlBox() Error:\n\npa2.GetFieldArrayRef() returned null field\narray while processing page {0}.\n\nSelection changes will not be displayed for\nthe second display screen.", pageNum ) ) )
                                    mf.ShowDialog ( Form.ActiveForm );
                                // A missing second-screen array only stops updates there; the
                                // first screen is still changed.
                                pdf2.refreshPage = false;
                                screen2Validated = false;
                            }
                        }


                        if ( abortSel == false )
                        {
                            // Each box is appended with a leading comma, and the trim after the
                            // loop drops the one before a new set: "" to ",A" to ",A,B" to "A,B";
                            // an existing set "Q21" becomes "Q21,A".
                            foreach ( string box in boxList )
                            {
                                // The index found through pa1 is used for both screens' field
                                // lists.
                                selBoxTypeIndex = pa1.GetBoxFieldArrayIndex ( box );
                                /*
                                 * add box to the dictionary as well
                                 *
                                 * the set list will be officially created
                                 *   i) @ save time when the CBC Sel Dialog is initialized.
                                 *  ii) When a user selects an area of a page that has a CBC Controller Set from the current set.
                                 * iii) If the CBC Dialog is in edit mode
                                 */
                                LeftBoxSel lbs = new LeftBoxSel ( box, pageNum, selBoxTypeIndex );
                                // Keyed by box name.
                                boxSel.leftBoxSelDict.Add ( lbs.box, lbs );

                                //this is just the simulation of box ctrling..no saving has been done and items not live in calc pdf file yet
                                boxSel.cbcBoxSetsList[boxSel.cbcCurIndex] += "," + box;
                                // ctrlType makes the box count as a colored box in later clicks
                                // and lassos, and leftBoxSel makes it count as selected, so
                                // clicking it again routes it to removal.
                                screen1FieldList[selBoxTypeIndex].ctrlType = docFile.chkBoxCtrl;
                                screen1FieldList[selBoxTypeIndex].leftBoxSel = true;

                                if ( screen2Validated )
                                {
                                    screen2FieldList[selBoxTypeIndex].ctrlType = docFile.chkBoxCtrl;
                                    screen2FieldList[selBoxTypeIndex].leftBoxSel = true;
                                }
                            }

                            //comma separated list
                            boxSel.cbcBoxSetsList[boxSel.cbcCurIndex] = boxSel.cbcBoxSetsList[boxSel.cbcCurIndex].TrimStart ( ',' );


                            RefreshPanels();
                        }
                    }
                    //this will cause app to terminate bc Distribution Generator will creash..because selected
                    //boxes must reside on the same page as the 'live' CBC selection that is saved in the pdf calc sheet..yo?
                    else
                    {
                        // A box on a different page from the set aborts the whole list; lasso
                        // callers also get their picture box repainted.
                        pageError = string.Format ( "Box Selection Page Error\n\nSelected boxes must be on the same page\nas the box set you are editing.\n\n{0} is on page {1} but the checkbox set is on page {2}.\n\nAborting selection.", boxList[0], pageNum + 1, boxSel.cbcCurPage + 1 );
                        using ( MessageForm mf = new MessageForm ( MessageForm.msgIcon.error, pageError ) )
                            mf.ShowDialog ( this );
                        abortSel = true;

                        if ( lasso )
                            pdf.pictureBox.Refresh();
                    }

                    // Sent only after a successful change: newCHSet when this call created the
                    // set, updateSel otherwise, each carrying the full set in square brackets.
                    if ( abortSel == false )
                    {
                        string setStr = string.Format ( "[{0}]", boxSel.cbcBoxSetsList[boxSel.cbcCurIndex] );
                        if ( makeLiveCBC )
                            ctClient.SendBoxSelections ( string.Format ( "{0}|{1}", cbcBoxSelTypes.newCHSet, setStr ) );
                        else
                            ctClient.SendBoxSelections ( string.Format ( "{0}|{1}", cbcBoxSelTypes.updateSel, setStr ) );
                    }
                }
            }
            catch ( Exception error )
            {
                MessageBox.Show ( error.ToString(), "ProcessSelectedNonCtrlBox():", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }

        //this usually gets called from dialog selection/key navigation any time the user changes selection
        public void ProcessSelectedIndex ( int selIndex, string user )
        {
            // Makes set selIndex current. The old current set's boxes are first unselected on both
            // screens, then the new set's boxes become LeftBoxSel entries for
            // boxSel.ProcessLeftBoxSel. selIndex -1 only clears the current set. The user tag sets
            // the side effects: "CBC" first pages the screens to the set's page, and "CH" sends
            // newCHSelIndex afterwards; the calls in this file pass "CH". Example: with set 0
            // current and selIndex 2, set 0's boxes are unselected, set 2's boxes are selected and
            // cbcCurIndex becomes 2.
            List<string> unList = new List<string>();
            List<string> boxList = new List<string>();
            List<LeftBoxSel> lBoxList = new List<LeftBoxSel>();

            try
            {
                //if the user has changed from one set to another..that's what this chunk will do..unselect the previously selected set..sort of cleanup
                if ( boxSel.cbcCurIndex > -1 )
                {
                    // This also runs when selIndex equals the current index, so reselecting a set
                    // clears it and selects it again.
                    unList = boxSel.cbcBoxSetsList[boxSel.cbcCurIndex].Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                    foreach ( string box in unList )
                        boxSel.unselLeftBoxes.Add ( box );

                    //this will do the donkey work to unselect the checkbox set
                    boxSel.ResetSelections ( boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );
                    RefreshPanels();
                }

                if ( selIndex == -1 )
                {
                    boxSel.cbcCurIndex = -1;
                }
                else
                {
                    //box names in boxList will be formated like this: Q21, R34, P21
                    boxList = boxSel.cbcBoxSetsList[selIndex].Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                    if ( user == "CBC" )
                    {
                        //this will change calc page to where the new set of switches are located
                        int pageNum = pa1.GetBoxPageNum ( boxList[0] );
                        // The page number is passed unchanged because ProcessCBCNewPage compares
                        // it with the 1-based curPage.
                        ProcessCBCNewPage ( pageNum );
                    }

                    foreach ( string box in boxList )
                    {
                        // The page is stored 0-based, matching the LeftBoxSel entries built in
                        // ProcessSelectedNonCtrlBox.
                        LeftBoxSel lbs = new LeftBoxSel ( box, pa1.GetBoxPageNum ( box ) - 1, pa1.GetBoxFieldArrayIndex ( box ) );
                        lBoxList.Add ( lbs );
                    }

                    //this will do the donkey work to change colors and redraw panel(s)
                    if ( lBoxList.Count > 0 )
                    {
                        //will return false if selection wasn't processed
                        if ( boxSel.ProcessLeftBoxSel ( ref lBoxList, ref pdf1, ref pa1, ref pdf2, ref pa2 ) )
                            RefreshPanels();

                        // cbcCurIndex and cbcCurPage are updated even when ProcessLeftBoxSel
                        // returns false.
                        boxSel.cbcCurIndex = selIndex;
                        boxSel.cbcCurPage = pa1.GetBoxPageNum ( lBoxList[0].box ) - 1;

                        if ( user == "CH" )
                            ctClient.SendBoxSelections ( string.Format ( "{0}|{1}", cbcBoxSelTypes.newCHSelIndex, selIndex ) );
                    }
                }
            }
            catch ( Exception error )
            {
                MessageBox.Show ( error.ToString(), "ProcessSelectedIndex():", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }


        /// <summary>
        /// Shows page cbcPage, numbered like curPage, on the first screen and, in split mode, on
        /// the second. Each screen is first switched to checkbox page navigation, rebuilding its
        /// boxedPageList, because the page is located by its position in that list. Example: with
        /// boxedPageList [2, 5, 9] and cbcPage 5, boxedPageIndex becomes 1 and page 5 is shown.
        /// </summary>
        public void ProcessCBCNewPage ( int cbcPage )
        {
            try
            {
                if ( pdf1.pageNav != Pdf.pageNavMode.checkbox )
                {
                    pdf1.pageNav = Pdf.pageNavMode.checkbox;
                    pdf1.boxedPageList = pa1.GetBoxedPageList ( pdf1.pageNav.ToString() );
                    ProcessPageNavMode ( pdf1.pageNav, pdf1.id );
                }

                // No page change happens when the screen already shows cbcPage.
                if ( (int)pdf1.curPage != cbcPage )
                {
                    pdf1.boxedPageIndex = (int)pdf1.boxedPageList.IndexOf ( (uint)cbcPage );
                    pdf1.curPage = pdf1.boxedPageList[pdf1.boxedPageIndex];
                    pdf1.ShowPage ( ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1 );
                    ProcessPageNum ( ref pdf1 );
                }

                // The second screen follows only in split mode, when both of its objects exist and
                // its checkbox navigation item is enabled.
                if ( splitScreen == true && pdf2 != null && pa2 != null && chkboxToolStripMenuItem2.Enabled == true )
                {
                    if ( pdf2.pageNav != Pdf.pageNavMode.checkbox )
                    {
                        pdf2.pageNav = Pdf.pageNavMode.checkbox;
                        pdf2.boxedPageList = pa2.GetBoxedPageList ( pdf2.pageNav.ToString() );
                        ProcessPageNavMode ( pdf2.pageNav, pdf2.id );
                    }

                    if ( (int)pdf2.curPage != cbcPage )
                    {
                        pdf2.boxedPageIndex = (int)pdf2.boxedPageList.IndexOf ( (uint)cbcPage );
                        pdf2.curPage = pdf2.boxedPageList[pdf2.boxedPageIndex];
                        pdf2.ShowPage ( ref docFile.hPdf, (int)pdf2.curPage, true, ref pa2 );
                        ProcessPageNum ( ref pdf2 );

                    }
                }
            }
            catch ( Exception error )
            {
                MessageBox.Show ( error.ToString(), "ProcessCBCNewPage():", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
        }


        /// <summary>
        /// Removes set setIndex, or every set when setIndex is -1, after unselecting the current
        /// set. Each removed box then goes through docFile.ProcessBoxCtrl with false and the panels
        /// are refreshed; no message is sent through ctClient here. Example: sets ["A,B", "C"] with
        /// setIndex -1 give boxes A, B, C and an empty list; with setIndex 0 they give boxes A and
        /// B and the list ["C"].
        /// </summary>
        public void ProcessSetDeletion ( int setIndex )
        {
            // With no sets there is nothing to delete, and the current selection is left as it is.
            if ( boxSel.cbcBoxSetsList.Count > 0 )
            {
                string setStr = "";
                List<string> unList = new List<string>();

                try
                {
                    //the next two operations simulate deleting the box selection
                    if ( boxSel.cbcCurIndex > -1 )
                    {
                        List<string> tempList = new List<string>();
                        tempList = boxSel.cbcBoxSetsList[boxSel.cbcCurIndex].Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                        foreach ( string box in tempList )
                            boxSel.unselLeftBoxes.Add ( box );

                        //this will do the donkey work unselect the checkbox set
                        boxSel.ResetSelections ( boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );

                        // Reset whenever a set was current, even when a different set is deleted,
                        // so no set stays current afterwards.
                        boxSel.cbcCurIndex = -1;
                    }

                    //only delete the current index
                    if ( setIndex > -1 )
                    {
                        unList = boxSel.cbcBoxSetsList[setIndex].Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                        // RemoveAt shifts every later set down by one index.
                        boxSel.cbcBoxSetsList.RemoveAt ( setIndex );
                    }
                    else
                    {
                        // Empty set strings are dropped before joining so they add no blank names;
                        // RemoveEmptyEntries in the split drops any that remain.
                        setStr = string.Join ( ",", boxSel.cbcBoxSetsList.ToArray().Where ( s => !string.IsNullOrEmpty ( s ) ) );
                        setStr = setStr.TrimEnd ( ',' );
                        unList = setStr.Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                        boxSel.cbcBoxSetsList.Clear();
                    }

                    docFile.ProcessBoxCtrl ( ref pa1, ref pdf1, ref pa2, ref pdf2, ref unList, docFile.chkBoxCtrl, false );
                    RefreshPanels();

                }
                catch ( Exception error )
                {
                    MessageBox.Show ( error.ToString(), "ProcessSetDeletion():", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
            }
        }

        /// <summary>
        /// Fills docFile.cbcStateBoxes with box names: from all of boxSel's sets when
        /// useCurrCBCList is true, ignoring setBoxStr, and otherwise from the comma list setBoxStr.
        /// The list is cleared first, so an empty set list or an empty setBoxStr leaves it empty.
        /// Example: sets ["A,B", "", "C"] give [A, B, C], and setBoxStr "Q21,,R34" gives [Q21,
        /// R34].
        /// </summary>
        public void SetCBCStateList ( string setBoxStr, bool useCurrCBCList )
        {
            docFile.cbcStateBoxes.Clear();
            if ( useCurrCBCList )
            {
                if ( boxSel.cbcBoxSetsList.Count > 0 )
                {
                    string setStr = "";
                    setStr = string.Join ( ",", boxSel.cbcBoxSetsList.ToArray().Where ( s => !string.IsNullOrEmpty ( s ) ) );
                    setStr = setStr.TrimEnd ( ',' );
                    docFile.cbcStateBoxes = setStr.Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
                }
            }
            else
            {
                if ( setBoxStr.Length > 0 )
                    docFile.cbcStateBoxes = setBoxStr.Split ( new[] { "," }, StringSplitOptions.RemoveEmptyEntries ).ToList();
            }
        }

    }
}
