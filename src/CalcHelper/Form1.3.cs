using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using STFXmlParser;
using Newtonsoft.Json;
using Ionic.Zip;
using PdfDocument;

//*********************************************************************************************
// Project:     CalcHelper
// File Name:   Form1.cs  Class Form1
// 
// Description: This file contains part of the C# source code for the CalcHelper GUI.  The
//              Form1 partial class in this file opens a document, sets up the pdf preview
//              panes, and handles page navigation, zoom and page fit.
//*********************************************************************************************

namespace CalcHelper
{
   //*********************************************************************************************
   // public class Form1:  This class derives from C#'s Windows Form class.  The Form1 class in
   //                      this file adds:
   //
   //                       - File open function
   //                       - Pdf setup functions
   //                       - Paging Functions
   //                       - Zoom Functions
   //                       - Page Fit Functions
   //*********************************************************************************************

   public partial class Form1 : Form
   {
      //******************************************************************************************
      //  OpenFile() - This is the CalcHelper's "File->Open..." event handler.
      //******************************************************************************************

      public void OpenFile(string zipFile, string vscFile)
      {
         // Initialize

         if (string.IsNullOrEmpty(zipFile))
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null or empty zipFile argument:" +
                                                   "\n\n" +
                                                   "OpenFile() received a null or empty zipFile argument." +
                                                   "\n\n" +
                                                   "Aborting application."))
            {
               m.ShowDialog(this);
            }
            // Application.Exit only queues the shutdown and does not return from this method, so
            // execution carries on to the next check and into DocFile with the bad argument.
            Application.Exit();
         }
         if (string.IsNullOrEmpty(vscFile))
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null or empty vscFile argument:" +
                                                   "\n\n" +
                                                   "OpenFile() received a null or empty vscFile argument." +
                                                   "\n\n" +
                                                   "Aborting application."))
            {
               m.ShowDialog(this);
            }
            // As above, the method keeps running after Exit is requested.
            Application.Exit();
         }

         // Create docFile object.

         docFile = new PdfDocument.DocFile(zipFile, vscFile, codeSnippetsFile, fcnSnippetsFile);

         // Need pdf curDir for SaveFile().

         pdfCurDir = Path.GetDirectoryName(zipFile);

         // Extract pdf, xml, as, cs and vsc files from the  .zip File and setup pdf buffer.

         if (docFile.ExtractFiles())
         {
            // If the buffer or pane 1 setup fails, nothing is reported here and the form stays
            // open with its controls still disabled.
            if (docFile.SetPdfBuffer())
            {
               // Setup Pdf1 object and set up contents of the 1st PdfDocument.

               if (SetupPdf1(zipFile))
               {
                  if (splitScreen)
                  {
                     // Create 2nd PdfDocument.

                     SetupPdf2(zipFile, false);  // Don't setup box sel or calcbox sels.
                  }
               }
            }
         }
         else
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.information,
                                                   "Calc Helper can not open " + Path.GetFileName(zipFile) + ":" +
                                                   "\n\n" +
                                                   "Calc Helper needs BOTH the .pdf and the .xml [boxes] files." +
                                                   "\n\n" +
                                                   "Calc Helper will close."))
            {
               m.ShowDialog(this);
            }
            // The message names both files because ExtractFiles failing is taken to mean the .pdf
            // or the .xml is missing from the package.
            Application.Exit();
         }
      }

      //******************************************************************************************
      //   Calc Helper Setup Preview Controls Functions  -  Called by OpenFile()
      //******************************************************************************************

      //******************************************************************************************
      //  SetupPdf1() - This function will setup most fields in the Pdf1 object for a Pdf1 
      //                document.  Some fields will have to be setup by calling program.
      //******************************************************************************************

      public bool SetupPdf1(string fileName)
      {
         // Stays false unless processing reaches the JS step, whether or not the xml and scaling
         // steps succeeded before it.
         bool r = false;

         // Create new Pdf1.

         pdf1 = new PdfDocument.Pdf("pdf1", ref this.panel1, ref this.pictureBox1);

         // Get Xml Field Data into a Fields Array.

         if (docFile.GetXmlData(ref pa1))
         {
            // Scale boxes, rotate pdf and pa according to values in the @scaleFactor &
            // @rotate attributes in the <ocslocations> element in the xml file.

            if (pdf1.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa1))
            {
               // A page count of 0 is treated as an unusable pdf, and setup stops with false so
               // OpenFile skips the second pane.
               if (pdf1.numPages != 0)  // Valid pdf.  Do your thing.
               {
                  // Get boxInfo array from pa in the Form1's object.

                  docFile.docBoxList = pa1.GetDocBoxList();

                  // This must run before BoxSelSetBoxFormat, which copies newBoxFormat into the
                  // calculator.
                  docFile.SetBoxFormat(); // docBox fmt is setup by SetFieldBoxes().
                                          // Change it to better value if necessary.

                  // Set calculator's box format to match GUI's. These will be used when a new xml
                  // file is created. Need to do this before processing Js file because
                  // ProcessJsFile() calls SetFieldBoxes() to create the box expressions.

                  boxSel.BoxSelSetBoxFormat(docFile.newBoxFormat);

                  // Process JS file and setup calculator variables in the Pdf1 object and the
                  // Form1's object.

                  if (docFile.ProcessJSFile(false, ref pa1, ref pdf1, ref pa2, ref pdf2))  // Don't setup BoxSel & CalcBoxSel
                  {
                     // Success means the JS file was processed; later steps in this block do not
                     // change the result.
                     r = true;

                     // Setup code snippet and control navigation lists.

                     docFile.SetCodeNavLists();

                     // Enable page control buttons.

                     EnablePageNavMenuItems(pdf1.id, ref pa1);

                     // Show file in caption.

                     this.Text = Path.GetFileName(fileName) + " - Calc Helper " + version;
                     docLabel.Text = fileName;

                     // Set Pdf1 panel to normal background color. (just in case border is unavailable and must
                     // be sacrificed and Pdf1 takes up entire panels.

                     pdf1.panel.BackColor = SystemColors.Control;

                     // Setup pdf1 curPage's boxedPageList and boxedPageIndex.

                     if (boxedPageToolStripMenuItem.Enabled)
                     {
                        // Boxed mode is used only when the boxed-page menu item was enabled by
                        // EnablePageNavMenuItems, which is taken to mean the list has a first page
                        // to show.
                        pdf1.pageNav = Pdf.pageNavMode.boxedpages;
                        pdf1.boxedPageList = pa1.GetBoxedPageList(pdf1.pageNav.ToString());
                        pdf1.boxedPageIndex = 0;
                        // The entries in boxedPageList are page numbers, not indexes, so curPage
                        // can be set from them directly.
                        pdf1.curPage = pdf1.boxedPageList[0];
                     }
                     else
                     {
                        pdf1.pageNav = Pdf.pageNavMode.page;
                        pdf1.curPage = 1;
                     }

                     // setup pageNav button images & tooltips.

                     ProcessPageNavMode(pdf1.pageNav, pdf1.id);

                     // Show page.

                     pdf1.ShowPage(ref docFile.hPdf, (int)pdf1.curPage, true, ref pa1);

                     // Enable/Disable nav buttons.

                     ProcessPageNum(ref pdf1);

                     // Enable zoom & page navigation buttons that should always be enabled once pdf1 is
                     // working.

                     zoomInBtn.Enabled = true;
                     zoomInToolStripMenuItem.Enabled = true;
                     zoomOutBtn.Enabled = true;
                     zoomOutToolStripMenuItem.Enabled = true;

                     fullWidthBtn.Enabled = true;
                     fullWidthToolStripMenuItem.Enabled = true;
                     fullPageBtn.Enabled = true;
                     fullPageToolStripMenuItem.Enabled = true;

                     pageNavigateModeBtn.Enabled = true;

                     // Enable tools menu and split screen controls.

                     toolsToolStripMenuItem.Enabled = true;
                     // Split controls are offered only while one pane is showing, so a second
                     // split cannot be requested.
                     if (!splitScreen)
                     {
                        splitHorizBtn.Enabled = true;
                        splitScreenHorizontallyToolStripMenuItem.Enabled = true;
                        splitVertBtn.Enabled = true;
                        splitScreenVerticallyToolStripMenuItem.Enabled = true;
                     }

                     // Create JSON strings of Code & Function Snippets-- after
                     // docFile.ProcessJsFile has been called.
                     docFile.GetJSONCodeSnippets();
                     docFile.GetJSONFcnSnippets();

                     // Setup orphan boxes button.

                     ProcessOrphanBoxesButton();
                  }
               }
            }
         }
         return r;
      }

      //*******************************************************************************************
      //   SetupPdf2() - This function will setup most fields in the Pdf2 object for a Pdf2 
      //                 document.  Some fields will have to be setup by calling program.
      //
      //    Notes:  1)  This function has to be called after SetupPdf1() and Pdf1 has been 
      //                work with below:
      //
      //                   a) Setup pdf2's panel & picturebox  [done in this function]
      //                   b) Set pdf2's boxedPageList, pageNav, curpage, & boxedPageIndex
      //                        b1 - boxedPageList--  use pdf1's boxedPageList
      //                        b2 - pageNav & boxedPageIndex -- use pdf1's
      //                        b3 - curPage - use pdf1's curPage
      //                   c) Enable nav buttons
      //                   d) Set zoom buttons                                     [done in this function]
      //                   e) Copy BoxSel & CalcBoxSel values from pa1 to pa2      [done in this function]
      //
      //*******************************************************************************************

      public void SetupPdf2(string fileName, bool setBoxSelCal)
      {
         if (pdf1 == null)  // SetupPdf1() should've created Pdf1 first.
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "SetupPdf2(): pdf1 is null."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Create new Pdf2.

            pdf2 = new PdfDocument.Pdf("pdf2", ref this.panel2, ref this.pictureBox2);

            // Get Xml Field Data into a Fields Array.

            if (docFile.GetXmlData(ref pa2))
            {
               if (pdf2.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa2))
               {
                  if (pdf2.numPages != 0)  // Valid pdf.  Do your thing.
                  {
                     // Enable page control buttons.

                     EnablePageNavMenuItems(pdf2.id, ref pa2);

                     // Show file in caption.

                     docLabel2.Text = fileName;

                     // Set Pdf2 panel to normal background color. (just in case border is unavailable and must
                     // be sacrificed and Pdf1 takes up entire panels.

                     pdf2.panel.BackColor = SystemColors.Control;

                     // Setup and resync Pdf2's paging to Pdf1.

                     pdf2.boxedPageList = pdf1.boxedPageList;
                     // Pane 2 opens on the same mode, list position and page as pane 1. The boxed
                     // page list is shared by reference, so both panes step through the same list.
                     pdf2.pageNav = pdf1.pageNav;
                     pdf2.boxedPageIndex = pdf1.boxedPageIndex;
                     pdf2.curPage = pdf1.curPage;

                     // Setup and resync pa2's BoxSel & CalcBoxSel vars to pa1's.

                     if (setBoxSelCal)
                     {
                        if (pa1 != null)
                        {
                           if (pa2 != null)
                           {
                              // Declare field lists.

                              List<STFXmlParser.Field> fieldList1 = null;
                              List<STFXmlParser.Field> fieldList2 = null;

                              // The field lists are copied entry by entry, by index, which assumes
                              // pa2 was built from the same xml and holds the same fields in the
                              // same order as pa1.
                              for (int pgNum = pa1.Length(), i = 0; i < pgNum; i++)
                              {
                                 pa1.GetFieldArrayRef(i, ref fieldList1);  // page fields in pageArray, pa.field[pgNum].fieldArray[].
                                 // Pages with no field list in pa1 are skipped; pa2 is assumed to
                                 // have a list wherever pa1 has one.
                                 if (fieldList1 != null)
                                 {
                                    pa2.GetFieldArrayRef(i, ref fieldList2);  // page fields in pageArray, pa.field[pgNum].fieldArray[].

                                    // Transfer BoxSel & CalcBoxSel info.

                                    for (int j = 0; j < fieldList1.Count; j++)
                                    {
                                       // BoxSel

                                       fieldList2[j].leftBoxSel = fieldList1[j].leftBoxSel;

                                       // CalcBoxSel

                                       fieldList2[j].isCalculated = fieldList1[j].isCalculated;
                                       fieldList2[j].rightCalcBoxSel = fieldList1[j].rightCalcBoxSel;
                                       fieldList2[j].rightCtrlBoxSel = fieldList1[j].rightCtrlBoxSel;
                                       fieldList2[j].ctrlType = fieldList1[j].ctrlType;
                                    }
                                 }
                              }
                           }
                        }
                     }

                     // Setup pageNav button images & tooltips.

                     ProcessPageNavMode(pdf2.pageNav, pdf2.id);

                     // Show page.

                     pdf2.ShowPage(ref docFile.hPdf, (int)pdf2.curPage, true, ref pa2);

                     // Enable/Disable nav buttons.

                     ProcessPageNum(ref pdf2);

                     // Enable zoom & page navigation buttons that should always be enabled once pdf2 is
                     // working.

                     zoomInBtn2.Enabled = true;
                     zoomInToolStripMenuItem2.Enabled = true;
                     zoomOutBtn2.Enabled = true;
                     zoomOutToolStripMenuItem2.Enabled = true;
                     fullWidthBtn2.Enabled = true;
                     fullWidthToolStripMenuItem2.Enabled = true;
                     fullPageBtn2.Enabled = true;
                     fullPageToolStripMenuItem2.Enabled = true;
                     pageNavigateModeBtn2.Enabled = true;
                  }
               }
            }
         }
      }

      //******************************************************************************************
      //   Calc Helper Pdf & Page Navigation Functions
      //******************************************************************************************

      //******************************************************************************************
      //  ProcessPageNum() - This function will process page nav buttons, page label, and 
      //                     Go To menu item.  This should be done any time the page changes.
      //******************************************************************************************

      public void ProcessPageNum(ref Pdf pdf)
      {
         int index, maxIndex, minIndex;

         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessPageNum() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            if (pdf.pageNav == Pdf.pageNavMode.page)
            {
               // In page mode the index is the 1-based page number with bounds 1..numPages; in the
               // other modes it is a position in boxedPageList with bounds 0..Count-1. Both cases
               // share the comparisons below.
               index = (int)pdf.curPage;
               maxIndex = (int)pdf.numPages;
               minIndex = 1;
            }
            else
            {
               index = pdf.boxedPageIndex;
               // With an empty boxedPageList this gives -1, so next and last are turned off.
               maxIndex = pdf.boxedPageList.Count - 1;
               minIndex = 0;
            }

            // Pane ids are the literal strings given to the Pdf constructors in SetupPdf1 and
            // SetupPdf2; any other id changes no controls.
            switch (pdf.id)
            {
               case "pdf1":

                  // Enable/disable next, last page buttons.

                  if (index < maxIndex)
                  {
                     // The four next/last controls are always turned on or off together, so the
                     // state of lastPageBtn stands for the whole group and they are rewritten only
                     // when the state changes.
                     if (!lastPageBtn.Enabled)
                     {
                        nextPageBtn.Enabled = true;
                        nextPageToolStripMenuItem.Enabled = true;
                        lastPageBtn.Enabled = true;
                        lastPageToolStripMenuItem.Enabled = true;
                     }
                  }
                  else
                  {
                     nextPageBtn.Enabled = false;
                     nextPageToolStripMenuItem.Enabled = false;
                     lastPageBtn.Enabled = false;
                     lastPageToolStripMenuItem.Enabled = false;
                  }

                  // Enable/disable prev, first page buttons.

                  if (index > minIndex)
                  {
                     // As above, firstPageBtn stands for the prev/first group.
                     if (!firstPageBtn.Enabled)
                     {
                        prevPageBtn.Enabled = true;
                        previousPageToolStripMenuItem.Enabled = true;
                        firstPageBtn.Enabled = true;
                        firstPageToolStripMenuItem.Enabled = true;
                     }
                  }
                  else
                  {
                     prevPageBtn.Enabled = false;
                     previousPageToolStripMenuItem.Enabled = false;
                     firstPageBtn.Enabled = false;
                     firstPageToolStripMenuItem.Enabled = false;
                  }

                  // Enable Go To menu item.

                  if (pdf.numPages > 1)
                  {
                     goToPageToolStripMenuItem.Enabled = true;
                  }
                  else
                  {
                     goToPageToolStripMenuItem.Enabled = false;
                  }

                  // Display page number(s).

                  pageLabel.Text = String.Format("Page {0} of {1}", pdf.curPage, pdf.numPages);

                  break;

               case "pdf2":

                  // Enable/disable next, last page buttons.

                  if (index < maxIndex)
                  {
                     if (!lastPageBtn2.Enabled)
                     {
                        nextPageBtn2.Enabled = true;
                        nextPageToolStripMenuItem2.Enabled = true;
                        lastPageBtn2.Enabled = true;
                        lastPageToolStripMenuItem2.Enabled = true;
                     }
                  }
                  else
                  {
                     nextPageBtn2.Enabled = false;
                     nextPageToolStripMenuItem2.Enabled = false;
                     lastPageBtn2.Enabled = false;
                     lastPageToolStripMenuItem2.Enabled = false;
                  }

                  // Enable/disable prev, first page buttons.

                  if (index > minIndex)
                  {
                     if (!firstPageBtn2.Enabled)
                     {
                        prevPageBtn2.Enabled = true;
                        previousPageToolStripMenuItem2.Enabled = true;
                        firstPageBtn2.Enabled = true;
                        firstPageToolStripMenuItem2.Enabled = true;
                     }
                  }
                  else
                  {
                     prevPageBtn2.Enabled = false;
                     previousPageToolStripMenuItem2.Enabled = false;
                     firstPageBtn2.Enabled = false;
                     firstPageToolStripMenuItem2.Enabled = false;
                  }

                  // Enable Go To menu item.

                  if (pdf.numPages > 1)
                  {
                     goToPageToolStripMenuItem2.Enabled = true;
                  }
                  else
                  {
                     goToPageToolStripMenuItem2.Enabled = false;
                  }

                  // Display page number(s).

                  pageLabel2.Text = String.Format("Page {0} of {1}", pdf.curPage, pdf.numPages);

                  break;

               default:

                  // Do nothing.

                  break;
            }
         }
      }

      //******************************************************************************************
      //  ProcessPageNavMode() - This function will setup pageNav tooltips and text based on
      //                         the pdf.pageNavMode.  This should be done any time 
      //                         pdf.pageNavMode changes
      //******************************************************************************************

      public void ProcessPageNavMode(Pdf.pageNavMode pageMode, string pdfId)
      {
         // Mode vars.

         string toolTipText1 = "";
         string modeText = "";
         string toolTipText2 = "";
         string toolTipText3 = "";
         string toolTipText4 = "";
         string toolTipText5 = "";

         // A mode not handled here leaves every label and tooltip empty.
         switch (pageMode)
         {
            case Pdf.pageNavMode.page:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Any Page";
                  modeText = "Page";
                  toolTipText2 = "First Page";
                  toolTipText3 = "Previous Page";
                  toolTipText4 = "Next Page";
                  toolTipText5 = "Last Page";

                  break;
               }
            case Pdf.pageNavMode.boxedpages:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With Boxes";
                  modeText = "Boxed";
                  toolTipText2 = "First Boxed Page";
                  toolTipText3 = "Previous Boxed Page";
                  toolTipText4 = "Next Boxed Page";
                  toolTipText5 = "Last Boxed Page";

                  break;
               }
            case Pdf.pageNavMode.checkbox:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With Checkboxes";
                  modeText = "Checkbox";
                  toolTipText2 = "First Checkbox Page";
                  toolTipText3 = "Previous Checkbox Page";
                  toolTipText4 = "Next Checkbox Page";
                  toolTipText5 = "Last Checkbox Page";

                  break;
               }
            case Pdf.pageNavMode.code39:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With Code39 Barcodes";
                  modeText = "Code39";
                  toolTipText2 = "First Code39 Page";
                  toolTipText3 = "Previous Code39 Page";
                  toolTipText4 = "Next Code39 Page";
                  toolTipText5 = "Last Code39 Page";

                  break;
               }
            case Pdf.pageNavMode.int2of5:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With Int2of5 Barcodes";
                  modeText = "Int2of5";
                  toolTipText2 = "First Int2of5 Page";
                  toolTipText3 = "Previous Int2of5 Page";
                  toolTipText4 = "Next Int2of5 Page";
                  toolTipText5 = "Last Int2of5 Page";

                  break;
               }
            case Pdf.pageNavMode.pdf417:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With Pdf417 Barcodes";
                  modeText = "Pdf417";
                  toolTipText2 = "First Pdf417 Page";
                  toolTipText3 = "Previous Pdf417 Page";
                  toolTipText4 = "Next Pdf417 Page";
                  toolTipText5 = "Last Pdf417 Page";

                  break;
               }
            case Pdf.pageNavMode.qrcode:
               {
                  // Setup tooltips.

                  toolTipText1 = "Navigate: To Just Pages With QR Codes";
                  modeText = "QR Code";
                  toolTipText2 = "First QR Code Page";
                  toolTipText3 = "Previous QR Code Page";
                  toolTipText4 = "Next QR Code Page";
                  toolTipText5 = "Last QR Code Page";

                  break;
               }
         }

         // Set button tooltips & text.

         switch (pdfId)
         {
            case "pdf1":
               pageNavigateModeBtn.ToolTipText = toolTipText1;
               pageNavigateModeBtn.Text = modeText;

               firstPageBtn.ToolTipText = toolTipText2;
               firstPageToolStripMenuItem.Text = toolTipText2;

               prevPageBtn.ToolTipText = toolTipText3;
               previousPageToolStripMenuItem.Text = toolTipText3;

               nextPageBtn.ToolTipText = toolTipText4;
               nextPageToolStripMenuItem.Text = toolTipText4;

               lastPageBtn.ToolTipText = toolTipText5;
               lastPageToolStripMenuItem.Text = toolTipText5;
               break;

            case "pdf2":
               pageNavigateModeBtn2.ToolTipText = toolTipText1;
               pageNavigateModeBtn2.Text = modeText;

               firstPageBtn2.ToolTipText = toolTipText2;
               firstPageToolStripMenuItem2.Text = toolTipText2;

               prevPageBtn2.ToolTipText = toolTipText3;
               previousPageToolStripMenuItem2.Text = toolTipText3;

               nextPageBtn2.ToolTipText = toolTipText4;
               nextPageToolStripMenuItem2.Text = toolTipText4;

               lastPageBtn2.ToolTipText = toolTipText5;
               lastPageToolStripMenuItem2.Text = toolTipText5;
               break;
         }
      }

      //******************************************************************************************
      //   Calc Helper Zoom Functions
      //******************************************************************************************

      //******************************************************************************************
      //  EnableZoomResetBtns() - This function will enable zoom reset button(s).
      //******************************************************************************************

      public void EnableZoomResetBtns(ref Pdf pdf)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "EnableZoomResetBtns() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            switch (pdf.id)
            {
               case "pdf1":
                  if (!zoomResetBtn.Enabled)
                  {
                     // The icon is swapped along with the enabled state, and only when the state
                     // changes, so the image always matches the button.
                     zoomResetBtn.Image = Properties.Resources.ZoomResetOn;
                     zoomResetBtn.Enabled = true;
                     zoomResetToolStripMenuItem.Enabled = true;
                  }
                  break;

               case "pdf2":
                  if (!zoomResetBtn2.Enabled)
                  {
                     zoomResetBtn2.Image = Properties.Resources.ZoomResetOn;
                     zoomResetBtn2.Enabled = true;
                     zoomResetToolStripMenuItem2.Enabled = true;
                  }
                  break;

               default:

                  // Do nothing.

                  break;
            }
         }
      }

      //******************************************************************************************
      //  DisableZoomResetBtns() - This function will disable zoom reset button(s).
      //******************************************************************************************

      public void DisableZoomResetBtns(ref Pdf pdf)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "DisableZoomResetBtns() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            switch (pdf.id)
            {
               case "pdf1":
                  if (zoomResetBtn.Enabled)
                  {
                     // ZoomResetOff is shown only while the button is disabled.
                     zoomResetBtn.Image = Properties.Resources.ZoomResetOff;
                     zoomResetBtn.Enabled = false;
                     zoomResetToolStripMenuItem.Enabled = false;
                  }
                  break;

               case "pdf2":
                  if (zoomResetBtn2.Enabled)
                  {
                     zoomResetBtn2.Image = Properties.Resources.ZoomResetOff;
                     zoomResetBtn2.Enabled = false;
                     zoomResetToolStripMenuItem2.Enabled = false;
                  }
                  break;

               default:

                  // Do nothing.

                  break;
            }
         }
      }

      //******************************************************************************************
      //  ProcessZoomIn() - This function will zoom the page in and update the scrollbar.
      //******************************************************************************************

      public void ProcessZoomIn(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomIn() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomIn() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            PgZoomData zd = null;

            // Initialize zoom.

            if (pdf.initZoomReset)
            {
               // Zoom reset data is set up lazily on the first zoom of a pane, not at load time;
               // ProcessZoomResetBtns keeps the reset buttons off until this has happened.
               pdf.SetZoomResets(ref pdf, ref pa);
            }

            // Redraw boxes with ratio.

            pdf.ScaleRects(ref docFile.hPdf, "ZoomIn", ref pa);

            // Process scrollbar and ratio.

            if (pdf.curPageZoomDelta)
            {
               // Reset and setup ZoomIn Scroll values

               pdf.curPageZoomDelta = false;
               // Zoom-in scales the current scroll offsets by zoomInVal before the page is
               // redrawn, so the same area of the page stays in view once the bitmap grows; the
               // offsets are taken from the panel before ShowPage changes its size.
               pdf.vScrollPos = (int)(pdf.panel.VerticalScroll.Value * pdf.zoomInVal);
               pdf.hScrollPos = (int)(pdf.panel.HorizontalScroll.Value * pdf.zoomInVal);

               // Redraw page.

               pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

               // Enable zoom reset buttons if curpage is zoomed in or out.

               pa.GetPgZoomDataRef((int)pdf.curPage - 1, ref zd);  // zero base index.
               if (zd == null)
               {
                  // A missing zoom entry leaves the reset buttons and scroll offsets untouched,
                  // but the page has already been redrawn at the new zoom.
                  using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                         String.Format("ProcessZoomIn():" +
                                                                       "\n\n" +
                                                                       "pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData.",
                                                                       pdf.curPage - 1)))
                  {
                     m.ShowDialog(this);
                  }
               }
               else
               {
                  // Enable/disable zoom buttons.

                  if (zd.zoomCnt == 0)
                  {
                     // Disable zoom reset buttons.

                     DisableZoomResetBtns(ref pdf);
                  }
                  else
                  {
                     // Enable zoom reset buttons.

                     EnableZoomResetBtns(ref pdf);
                  }

                  // Reset Scroll.

                  pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                  // The scroll value is assigned twice on purpose in every zoom and reset path;
                  // keep both assignments together if this code is touched, since the pair is
                  // applied the same way for both axes throughout the form.
                  pdf.panel.VerticalScroll.Value = pdf.vScrollPos;

                  pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                  pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
               }
            }
         }
      }

      //******************************************************************************************
      //  ProcessZoomOut() - This function will zoom the page out and update the scrollbars.
      //******************************************************************************************

      public void ProcessZoomOut(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomOut() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomOut() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            PgZoomData zd = null;

            // Initialize zoom.

            if (pdf.initZoomReset)
            {
               pdf.SetZoomResets(ref pdf, ref pa);
            }

            // Redraw boxes with ratio.

            pdf.ScaleRects(ref docFile.hPdf, "ZoomOut", ref pa);

            // Process scrollbar and ratio.

            if (pdf.curPageZoomDelta)
            {
               // Reset and setup Zoom Scroll values

               pdf.curPageZoomDelta = false;
               // Zoom-out stores the raw offsets here and multiplies by zoomOutVal only after the
               // redraw, and only on an axis that still has a scrollbar, because a shrunk page may
               // no longer need one.
               pdf.vScrollPos = pdf.panel.VerticalScroll.Value;
               pdf.hScrollPos = pdf.panel.HorizontalScroll.Value;

               // Redraw page.

               pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

               // Enable zoom reset buttons if curpage is zoomed in or out.

               pa.GetPgZoomDataRef((int)pdf.curPage - 1, ref zd);  // zero base index.
               if (zd == null)
               {
                  using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                         String.Format("ProcessZoomOut():" +
                                                                       "\n\n" +
                                                                       "pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData.",
                                                                       pdf.curPage - 1)))
                  {
                     m.ShowDialog(this);
                  }
               }
               else
               {
                  // Enable/disable zoom buttons.

                  if (zd.zoomCnt == 0)
                  {
                     DisableZoomResetBtns(ref pdf);  // Disable zoom reset buttons.
                  }
                  else
                  {
                     EnableZoomResetBtns(ref pdf);  // Enable zoom reset buttons.
                  }

                  // Process ratio.

                  if (pdf.bMap.Width > (pdf.panel.Width - 2))  // Horizontal scrollbar is on.
                  {
                     pdf.hScrollPos = (int)(pdf.hScrollPos * pdf.zoomOutVal);
                     pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                     pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                  }

                  if (pdf.bMap.Height > (pdf.panel.Height - 2))  // Vertical scrollbar.
                  {
                     pdf.vScrollPos = (int)(pdf.vScrollPos * pdf.zoomOutVal);
                     pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                     pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                  }
               }
            }
         }
      }

      //******************************************************************************************
      //  ProcessZoomReset() - This function will reset the zoom back to the initial zooms 
      //                       while returning the scrollbars back to the initial scroll values.
      //******************************************************************************************

      public void ProcessZoomReset(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomReset() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomReset() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            PgZoomData zd = null;

            // Get zoom count for current page.

            pa.GetPgZoomDataRef((int)pdf.curPage - 1, ref zd);  // zero base index.
            if (zd == null)
            {
               using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                      String.Format("ProcessZoomReset():" +
                                                                    "\n\n" +
                                                                    "pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData." +
                                                                    "\n\n" +
                                                                    "Aborting Zoom Reset operation.",
                                                                    pdf.curPage - 1)))
               {
                  m.ShowDialog(this);
               }
            }
            else
            {
               // The zoom count is read before ScaleRects runs, because the reset may change the
               // stored count and the scroll ratio below must use the count from before the reset.
               int curPageZoomCnt = zd.zoomCnt;  // Zoom count for current page.

               // Redraw boxes with ratio.

               pdf.ScaleRects(ref docFile.hPdf, "ZoomReset", ref pa);

               // Setup scrolls for current page.

               pdf.vScrollPos = pdf.panel.VerticalScroll.Value;
               pdf.hScrollPos = pdf.panel.HorizontalScroll.Value;

               // Redraw page.

               pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

               // Process horizontal ratio.

               if (pdf.bMap.Width > (pdf.panel.Width - 2))  // Horizontal scrollbar is on.
               {
                  if (curPageZoomCnt < 0)
                  {
                     // A negative zoom count means the page was zoomed out that many times, so the
                     // offset is grown by zoomInVal raised to that count. For example, a count of
                     // -2 with a zoomInVal of 1.25 multiplies the offset by 1.5625.
                     pdf.hScrollPos = (int)(pdf.hScrollPos * Math.Pow(pdf.zoomInVal, Math.Abs(curPageZoomCnt)));
                  }
                  else // (curPageZoomCnt >= 0)
                  {
                     // A count of zero or more is undone with zoomOutVal raised to the count; a
                     // count of 0 gives a factor of 1 and leaves the offset unchanged.
                     pdf.hScrollPos = (int)(pdf.hScrollPos * Math.Pow(pdf.zoomOutVal, curPageZoomCnt));
                  }
                  pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
                  pdf.panel.HorizontalScroll.Value = pdf.hScrollPos;
               }

               // Process vertical ratio.

               if (pdf.bMap.Height > (pdf.panel.Height - 2))  // Vertical scrollbar.
               {
                  if (curPageZoomCnt < 0)
                  {
                     pdf.vScrollPos = (int)(pdf.vScrollPos * Math.Pow(pdf.zoomInVal, Math.Abs(curPageZoomCnt)));
                  }
                  else // (curPageZoomCnt >= 0)
                  {
                     pdf.vScrollPos = (int)(pdf.vScrollPos * Math.Pow(pdf.zoomOutVal, curPageZoomCnt));
                  }
                  pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
                  pdf.panel.VerticalScroll.Value = pdf.vScrollPos;
               }

               // Disable zoom reset buttons for current page.

               DisableZoomResetBtns(ref pdf);
            }
         }
      }

      //******************************************************************************************
      //  ProcessZoomResetBtns() - This function will enable/disable zoom reset button based on the
      //                           curPage's pa zoom count.
      //******************************************************************************************

      public void ProcessZoomResetBtns(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomResetBtns() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessZoomResetBtns() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            PgZoomData zd = null;

            // Get zoom count for current page.

            pa.GetPgZoomDataRef((int)pdf.curPage - 1, ref zd);  // zero base index.
            if (zd == null)
            {
               // A page with no zoom data leaves the reset buttons as they are, with no message,
               // unlike the zoom handlers.
               return;
            }

            // Enable/disable zoom buttons.

            if ((zd.zoomCnt == 0) ||  // Reset btns disabled: current page NOT zoomed in/out so there is nothing to reset.
                (pdf.initZoomReset))  // Zoom resets have not been initialized.
            {
               // Disable zoom reset buttons.

               DisableZoomResetBtns(ref pdf);
            }
            else
            {
               // Enable zoom reset buttons.

               EnableZoomResetBtns(ref pdf);
            }
         }
      }

      //******************************************************************************************
      //   Calc Helper Page Navigation Functions
      //******************************************************************************************

      //******************************************************************************************
      //  ProcessFirstPageNav() - This function will display the first page and process all of the 
      //                          buttons.
      //******************************************************************************************

      public void ProcessFirstPageNav(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessFirstPageNav() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessFirstPageNav() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Set first page.

            if (pdf.pageNav == Pdf.pageNavMode.page)
            {
               pdf.curPage = 1;
            }
            else
            {
               // Get first index and set new page number.

               pdf.boxedPageIndex = 0;
               // Boxed modes expect boxedPageList to have at least one entry; an empty list throws
               // here.
               pdf.curPage = pdf.boxedPageList[0];
            }

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Enable/Disable nav buttons.

            ProcessPageNum(ref pdf);

            // Enable/disable zoom buttons

            ProcessZoomResetBtns(ref pdf, ref pa);
         }
      }

      //******************************************************************************************
      //  ProcessPrevPageNav() - This function will display the previous page and process all of 
      //                          the buttons.
      //******************************************************************************************

      public void ProcessPrevPageNav(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessPrevPageNav() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessPrevPageNav() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Decrement page Index.

            if (pdf.pageNav == Pdf.pageNavMode.page)
            {
               // No bounds check is done here; the caller relies on ProcessPageNum having disabled
               // Previous at the first page.
               pdf.curPage--;
            }
            else
            {
               // Decrement pdf.boxedPageList index and set new page number.

               pdf.boxedPageIndex--;
               // The index must stay inside boxedPageList; the disabled Previous button at index 0
               // is what keeps it from going to -1.
               pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
            }

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Enable/Disable nav buttons.

            ProcessPageNum(ref pdf);

            // Enable/disable zoom buttons

            ProcessZoomResetBtns(ref pdf, ref pa);
         }
      }

      //******************************************************************************************
      //  ProcessNextPageNav() - This function will display the next page and process all of the 
      //                         buttons.
      //******************************************************************************************

      public void ProcessNextPageNav(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessNextPageNav() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessNextPageNav() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Increment page Index.

            if (pdf.pageNav == Pdf.pageNavMode.page)
            {
               pdf.curPage++;
            }
            else
            {
               // Increment pdf.boxedPageList index and set new page number.

               pdf.boxedPageIndex++;
               // As with Previous, the disabled Next button at the last index is what keeps this
               // inside the list.
               pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
            }

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Enable/Disable nav buttons.

            ProcessPageNum(ref pdf);

            // Enable/disable zoom buttons

            ProcessZoomResetBtns(ref pdf, ref pa);
         }
      }

      //******************************************************************************************
      //  ProcessLastPageNav() - This function will display the last page and process all of the 
      //                         buttons.
      //******************************************************************************************

      public void ProcessLastPageNav(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessLastPageNav() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessLastPageNav() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Set last page.

            if (pdf.pageNav == Pdf.pageNavMode.page)
            {
               pdf.curPage = pdf.numPages;
            }
            else
            {
               // Get last index and set new page number.

               pdf.boxedPageIndex = pdf.boxedPageList.Count - 1;
               // Count - 1 is the last entry, so the index and curPage stay consistent for later
               // Previous steps.
               pdf.curPage = pdf.boxedPageList[pdf.boxedPageIndex];
            }

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Enable/Disable nav buttons.

            ProcessPageNum(ref pdf);

            // Enable/disable zoom buttons

            ProcessZoomResetBtns(ref pdf, ref pa);
         }
      }

      //******************************************************************************************
      //   Calc Helper Page Fit Functions
      //******************************************************************************************

      //******************************************************************************************
      //  ProcessFullPage() - This function will fit the entire page into the picturebox.
      //******************************************************************************************

      public void ProcessFullPage(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessFullPage() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessFullPage() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Resize pdf.

            pdf.ScaleRects(ref docFile.hPdf, "FullPage", ref pa);

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Disable zoom reset btns because zoom will be zero mode zoom ratio.

            DisableZoomResetBtns(ref pdf);
         }
      }

      //******************************************************************************************
      //  ProcessFullWidth() - This function will fit all the pdf into panel's picturebox's width.
      //******************************************************************************************

      public void ProcessFullWidth(ref Pdf pdf, ref PageArray pa)
      {
         if (pdf == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null ProcessPdf argument:" +
                                                   "\n\n" +
                                                   "ProcessFullWidth() received a null pdf argument."))
            {
               m.ShowDialog(this);
            }
         }
         else if (pa == null)
         {
            using (MessageForm m = new MessageForm(MessageForm.msgIcon.error,
                                                   "null PageArray argument:" +
                                                   "\n\n" +
                                                   "ProcessFullWidth() received a null pa argument."))
            {
               m.ShowDialog(this);
            }
         }
         else
         {
            // Resize pdf.

            pdf.ScaleRects(ref docFile.hPdf, "FullWidth", ref pa);

            // Show page.

            pdf.ShowPage(ref docFile.hPdf, (int)pdf.curPage, true, ref pa);

            // Disable zoom reset btns because zoom will be zero mode zoom ratio.

            DisableZoomResetBtns(ref pdf);
         }
      }
   }
}
