using System;
using System.Collections.Generic;
using System.Resources;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.IO.Pipes;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using Ionic.Zip;
using STFXmlParser;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PdfDocument;
using CTNet;

namespace CalcHelper
{
  public partial class Form1 : Form
  {
    /// <param name="pdf">Current pdf bing displayed.</param>
    /// <param name="pa">PageArray for the current pdf.</param>
    public void ProcessMinMaxRestore( ref Pdf pdf, ref PageArray pa )
    {
      if( pa == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                "null PageArray argument:\n\n" +
                                                "ProcessMinMaxRestore() received a null pa argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else
      {
        if( WindowState == FormWindowState.Maximized )
        {
          pdf.panel.Visible = true;
        }

        if( pdf.panel.BackColor == SystemColors.Control )
        {
          if( pdf.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa ) )
          {
            if( pdf.numPages != 0 )
            {
              // Also sets pdf1.curPage to 1
              pdf.ShowPage( ref docFile.hPdf, ( int )pdf.curPage, true, ref pa );
              DisableZoomResetBtns( ref pdf );
            } // if( pdf.numPages != 0 )
          } // if( pdf.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa ) )
        } // if( pdf.panel.BackColor == SystemColors.Control )
      } // else if( pa == null )
    }

    /// <summary>
    /// Called from Form1_Resize() to handle picture panel sizing/resizing/scalling issues when the form
    /// size changes.
    /// </summary>
    /// <param name="pdf">
    /// The current pdf being displayed.
    /// </param>
    /// <param name="pa">
    /// The current PageArray object for the #pdf argument.
    /// </param>
    public void ProcessResize( ref Pdf pdf, ref PageArray pa )
    {
      int panelState;

      if( pdf == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null ProcessPdf argument:\n\n" +
                                                  "ProcessResize() received a null pdf argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else if( pa == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null PageArray argument:\n\n" +
                                                  "ProcessResize() received a null pa argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else
      {
        panelState = 0;

        pdf.ScaleRects( ref docFile.hPdf, "Resize", ref pa );

        if( pdf.curPageZoomDelta )
        {
          pdf.curPageZoomDelta = false;
          DisableZoomResetBtns( ref pdf );
        }

        if( WindowState == FormWindowState.Maximized )
        {
          pdf.panel.Visible = true;
        }

        // Packs both overflow tests into one code: tens digit is 1 when the panel is wider than
        // the picture, units digit is 1 when it is taller. For example, a panel larger in both
        // directions gives 11, and a picture larger in both gives 0.
        panelState = ( ( pdf.panel.ClientSize.Width > pdf.pictureBox.Width  ) ? 10 : 0 ) +
                     ( ( pdf.panel.ClientSize.Height > pdf.pictureBox.Height ) ? 1  : 0 );

        switch( panelState )
        {
          // Code 0 means the picture is at least as large as the panel both ways, so any positive
          // offset left from centering is pulled back to 0 on that axis.
          case 0:
            // pic fits in panel completely looks odd, just show at 0,0, resize does centering
            if( pdf.pictureBox.Location.X > 0 || pdf.pictureBox.Location.Y > 0 )
            {
              Point location = pdf.pictureBox.Location;

              if( pdf.pictureBox.Location.X > 0 )
              {
                location.X = 0;
              }

              if( pdf.pictureBox.Location.Y > 0 )
              {
                location.Y = 0;
              }

              pdf.pictureBox.Location = location;
            } // if( ( pdf.pictureBox.Location.X > 0 ) || ( pdf.pictureBox.Location.Y > 0 ) )
          break;
          case 1:   // pic too tall
          case 10:  // pic too wide
            // Scroll bar reset is suppressed only while centering, then turned back on so later
            // page shows reset them as usual.
            pdf.resetScrollBars = false;
            pdf.CenterPicPanel();
            pdf.resetScrollBars = true;
          break;
          // The picture is smaller than the panel both ways, so the page is shown again at its
          // current page number.
          case 11:  // pic both tall & wide
            pdf.ShowPage( ref docFile.hPdf, ( int )pdf.curPage, true, ref pa );
          break;
        } // switch( panelState )
      } // else if( pa == null )
    }

    /// <summary>
    /// Switches the page navigation mode of the given pdf and shows its first page in that mode.
    /// </summary>
    /// <param name="navMode">
    /// The currently displayed page navigation mode.
    /// </param>
    /// <param name="pdf">
    /// The current thread pdf1 or pdf2 object.
    /// </param>
    /// <param name="pa">
    /// The current thread pa1 or pa2 object.
    /// </param>
    public void ProcessPageNavToolStripClick( Pdf.pageNavMode navMode, ref Pdf pdf, ref PageArray pa )
    {
      if( pdf == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null ProcessPdf argument:\n\n" +
                                                  "ProcessPageNavToolStripClick() received a null pdf argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else if( pa == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null PageArray argument:\n\n" +
                                                  "ProcessPageNavToolStripClick() received a null pa argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else
      {
        pdf.pageNav = navMode;

        // In page mode the current page is kept. Only the page number and nav mode displays are
        // updated.
        if( pdf.pageNav != Pdf.pageNavMode.page )
        {
          pdf.boxedPageList = pa.GetBoxedPageList( navMode.ToString() );
          pdf.boxedPageIndex = 0;
          // Takes the first page of the boxed list, so the list for navMode must not be empty or
          // indexing throws.
          pdf.curPage = pdf.boxedPageList[0]; // 1 based page nums

          // Also sets Pdf[x].curPage
          pdf.ShowPage( ref docFile.hPdf, ( int )pdf.curPage, true, ref pa );
        } // if( pdf.pageNav != Pdf.pageNavMode.page )

        ProcessPageNum( ref pdf );
        
        ProcessPageNavMode( pdf.pageNav, pdf.id );
      } // else if( pa == null )
    }
    
    /// <summary>
    /// Returns a rectangle considering p1 or p2 the 
    /// upper bounds of the rectangle, using the smaller
    /// of the x & y values as the upper bound.
    /// </summary>
    /// <param name="p1">Point</param>
    /// <param name="p2">Point</param>
    /// <returns>Rectangle</returns>
    public static Rectangle GetRectangle( Point p1, Point p2 )
    {
      return new Rectangle( Math.Min( p1.X, p2.X ),
                            Math.Min( p1.Y, p2.Y ),
                            Math.Abs( p1.X - p2.X ),
                            Math.Abs( p1.Y - p2.Y ) );
    }
  
    /// <summary>
    /// Called in Form1_MinimumSizeChanged().
    /// </summary>
    public void ProcessSingleScrnCLick()
    {
      // Same digit packing as ProcessResize: tens is pdf1 present, units is pdf2 present. Codes 10
      // (only pdf1) and 01 (only pdf2) fall through with no changes other than collapsing the
      // split.
      int state = ( pdf1 == null ? 0 : 10 ) +
                  ( pdf2 == null ? 0 : 1  );

      splitScreen = false;
      splitContainer1.Panel2Collapsed = true;

      switch( state )
      {
        case 00:  // pdf1 and pdf2 null, not possible
          singleScrnBtn.Enabled = false;
          singleScreenToolStripMenuItem.Enabled = false;

          splitVertBtn.Enabled = false;
          splitScreenVerticallyToolStripMenuItem.Enabled = false;

          splitHorizBtn.Enabled = false;
          splitScreenHorizontallyToolStripMenuItem.Enabled = false;
        break;
        case 11:  // pdf1 not null, pdf2 not null
          singleScrnBtn.Enabled = false;
          singleScreenToolStripMenuItem.Enabled = false;

          splitVertBtn.Enabled = true;
          splitScreenVerticallyToolStripMenuItem.Enabled = true;

          splitHorizBtn.Enabled = true;
          splitScreenHorizontallyToolStripMenuItem.Enabled = true;

          if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )
          {
            if( pdf1.numPages != 0 )
            {
              // Also sets pdf1.curPage to 1
              pdf1.ShowPage( ref docFile.hPdf, ( int )pdf1.curPage, true, ref pa1 );
              DisableZoomResetBtns( ref pdf1 );
            } // if( pdf1.numPages != 0 )
          } // if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )

          pdf2.ClearBmaps();
          DisableZoomResetBtns( ref pdf2 );
          // The second view is dropped entirely. A later split calls SetupPdf2 to build it again.
          pdf2 = null;
          pa2 = null;
        break;
      }
    }

    /// <summary>
    /// Called from SplitHorScrnBtn_Click and splitScreenHorizontallyToolStripMenuItem_Click.
    /// </summary>
    public void ProcessSplitHorScrnCLick()
    {
      splitHorizBtn.Enabled = false;
      splitScreenHorizontallyToolStripMenuItem.Enabled = false;

      splitContainer1.Orientation = Orientation.Horizontal;
      splitContainer1.SplitterDistance = ( int )( splitContainer1.ClientSize.Height * 0.5 );

      // splitScreen is already true only when switching between horizontal and vertical, so the
      // second view exists and is only rescaled. Otherwise this is the first split, and the second
      // view is created from the document zip.
      if( splitScreen )
      {
        splitVertBtn.Enabled = true;
        splitScreenVerticallyToolStripMenuItem.Enabled = true;

        if( pdf2 != null )
        {
          if( pa2 != null )
          {
            if( pdf2.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa2 ) )
            {
              if( pdf2.numPages != 0 )
              {
                // Also sets pdf2.curPage to 1
                pdf2.ShowPage( ref docFile.hPdf, ( int )pdf2.curPage, true, ref pa2 );
                DisableZoomResetBtns( ref pdf2 );
              } // if( pdf2.numPages != 0 )
            } // if( pdf2.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa2 ) )
          } // if( pa2 != null )
        } // if( pdf2 != null )
      }
      else
      {
        splitScreen = true;
        singleScrnBtn.Enabled = true;
        singleScreenToolStripMenuItem.Enabled = true;
        splitContainer1.Panel2Collapsed = false;
        // doc file settings r validated elsewhere
        if( pdf1 != null )
        {
          SetupPdf2( docFile.zipFile, true );
        }
      }

      // pdf1 is rescaled after the splitter moves because its panel size changed in both paths.
      if( pdf1 != null )
      {
        if( pa1 != null )
        {
          if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )
          {
            if( pdf1.numPages != 0 )
            {
              // Also sets pdf1.curPage to 1
              pdf1.ShowPage( ref docFile.hPdf, ( int )pdf1.curPage, true, ref pa1 );
              DisableZoomResetBtns( ref pdf1 );
            } // if( pdf1.numPages != 0 )
          } // if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )
        } // if( pa1 != null )
      } // if( pdf1 != null )
    }

    /// <summary>
    /// Called from SplitVerScrnBtn_Click and splitScreenVerticallyToolStripMenuItem_Click.
    /// </summary>
    public void ProcessSplitVerScrnCLick()
    {
      splitVertBtn.Enabled = false;
      splitScreenVerticallyToolStripMenuItem.Enabled = false;

      splitContainer1.Orientation = Orientation.Vertical;
      splitContainer1.SplitterDistance = ( int )( splitContainer1.ClientSize.Width * 0.5 );

      // Mirrors ProcessSplitHorScrnCLick with the splitter halving the width instead of the
      // height.
      if( splitScreen )
      {
        splitHorizBtn.Enabled = true;
        splitScreenHorizontallyToolStripMenuItem.Enabled = true;

        if( pdf2 != null )
        {
          if( pa2 != null )
          {
            if( pdf2.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa2 ) )
            {
              if( pdf2.numPages != 0 )
              {
                // Also sets pdf2.curPage to 1
                pdf2.ShowPage( ref docFile.hPdf, ( int )pdf2.curPage, true, ref pa2 );
                DisableZoomResetBtns( ref pdf2 );
              } // if( pdf2.numPages != 0 )
            } // if( pdf2.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa2 ) )
          } // if( pa2 != null )
        } // if( pdf2 != null )
      }
      else
      {
        splitScreen = true;
        singleScrnBtn.Enabled = true;
        singleScreenToolStripMenuItem.Enabled = true;
        splitContainer1.Panel2Collapsed = false;
        // doc file settings r validated elsewhere
        if( pdf1 != null )
        {
          SetupPdf2( docFile.zipFile, true );
        }
      }

      if( pdf1 != null )
      {
        if( pa1 != null )
        {
          if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )
          {
            if( pdf1.numPages != 0 )
            {
              // Also sets pdf1.curPage to 1
              pdf1.ShowPage( ref docFile.hPdf, ( int )pdf1.curPage, true, ref pa1 );
              DisableZoomResetBtns( ref pdf1 );
            } // if( pdf1.numPages != 0 )
          } // if( pdf1.ScaleRects( ref docFile.hPdf, "OpenFile", ref pa1 ) )
        } // if( pa1 != null )
      } // if( pdf1 != null )
    }

    /// <summary>
    /// Handles the image capture start point or box selection start point.
    /// </summary>
    /// <param name="pdf"></param>
    /// <param name="location"></param>
    public void ProcessLeftMouseDown( ref Pdf pdf, Point location )
    {
      pdf.mDown = location;
      pdf.mLassoDown = true;
    }

    public void ProcessLeftMouseMove( ref Pdf pdf, Point location )
    {
      if( pdf.mLassoDown )
      {
        pdf.mLassoMove = true;

        // Refresh erases the previous lasso before the new rectangle is drawn, so only one dotted
        // outline is visible while dragging.
        using( Graphics pb = pdf.pictureBox.CreateGraphics() )
        {
          Pen p = new Pen( Color.Black, ( float )2 );
          p.DashStyle = DashStyle.Dot;
          pdf.pictureBox.Refresh();
          // GetRectangle normalises the corners so a drag in any direction gives a positive size.
          // For example, (50,40) and (10,70) give X=10, Y=40, W=40, H=30.
          pdf.lassoRect = GetRectangle( pdf.mDown, location );
          pb.DrawRectangle( p, pdf.lassoRect );
          p.Dispose();
        } // using( Graphics pb = pdf.pictureBox.CreateGraphics() )
      }
    }

    public void ProcessLeftMouseClick( ref Pdf pdf, ref PageArray pa, Point location )
    {
      pdf.mLassoDown = false;

      List<Field> field = null;
      List<Selections.LeftBoxSel> clStack = new List<Selections.LeftBoxSel>();
      Selections.LeftBoxSel clItem;
      bool lstBoxSelState = true;
      bool boxSelClientErr = false;
      // curPage is 1 based, while the field arrays are indexed from 0.
      int ipage = ( int )pdf.curPage - 1;
      string msgStr = "";

      pa.GetFieldArrayRef( ipage, ref field );

      if( field != null )
      {
        for( int i = 0; i < field.Count; ++i )
        {
          if( field[i].sbox.Contains( location ) )
          {
            // A click toggles the box: an unselected box becomes a selection, a selected one is
            // queued for unselection.
            lstBoxSelState = !field[i].leftBoxSel;
            if( lstBoxSelState )
            {
              // Selecting needs document box selection mode and an unlocked editor link.
              // Unselecting is allowed in any mode.
              if( ctClient.vscodeLock || ctClient.boxSelClient != boxSelDest.document )
              {
                msgStr = "Box Selection Error:" +
                         "\n\n" +
                         "Calc Helper's Box Selection Mode is OFF (red 'X').\n\n" +
                         "Box will not be selected.";

                using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error, msgStr ) )
                {
                  mf.ShowDialog( this );
                }

                boxSelClientErr = true;
                break;
              }

              clItem = new Selections.LeftBoxSel( field[i].ref_name, ipage, i );

              // Unselect right Ctrl selection.
              if( field[i].rightCtrlBoxSel )
              {
                field[i].rightCtrlBoxSel = false;
                boxSel.rightCtrlBoxSel = null;
              }

              clStack.Add( clItem );
            }
            else
            {
              boxSel.unselLeftBoxes.Add( field[i].ref_name );
            }

            // Only the first box containing the point is handled, even when boxes overlap.
            break;
          }
        } // for( int i = 0; i < field.Count; ++i )

        if( boxSelClientErr == false )
        {
          if( lstBoxSelState )
          {
            if( clStack.Count > 0 )
            {
              if( boxSel.ProcessLeftBoxSel( ref clStack, ref pdf1, ref pa1, ref pdf2, ref pa2 ) )
              {
                RefreshPanels();
                SendOffLeftBoxSel( ref clStack );
              }
            } // if( clStack.Count > 0 )
          }
          else // if( lstBoxSelState ) else
          {
            // Unselection uses the shared pa1/pdf1 state, so both must be present before the
            // queued names are reset.
            if( !Pa1OrPdf1AreNull( "ProcessLeftMouseClick", "Can not handle box unselection."  ) )
            {
              boxSel.ResetSelections( Selections.boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );
              RefreshPanels();
            }
          } // if( lstBoxSelState ) else
        } // if( boxSelClientErr == false )
      } // if( field != null )
    }

    /// <summary>
    /// Called from pictureBox1_MouseUp and pictureBox2_MouseUp.
    /// </summary>
    /// <param name="pdf">Current left mouse up box selection Pdf object.</param>
    /// <param name="pa">Current left mouse up box selection PageArray object.</param>
    public void ProcessLeftMouseUp( ref Pdf pdf, ref PageArray pa )
    {
      if( pdf.mLassoMove )
      {
        List<Field> field = null;
        List<Selections.LeftBoxSel> clStack = new List<Selections.LeftBoxSel>();
        Selections.LeftBoxSel clItem;
        bool lstBoxSelState = true;
        int count = 0;
        int ipage = ( int )pdf.curPage - 1;
        string msgStr = "";

        pa.GetFieldArrayRef( ipage, ref field );

        if( field != null )
        {
          for( int i = 0; i < field.Count; ++i )
          {
            if( field[i].sbox.IntersectsWith( pdf.lassoRect ) )
            {
              ++count;

              // This test has to be attempted, before re-assigning lstBoxSelState
              if( count > 1 )
              {
                // From the second box on, a box must already be in the opposite state to the first
                // box's target, so every box in the lasso ends up selected or every one
                // unselected. If the first box was unselected (target selected), an already
                // selected box aborts, and the reverse holds as well.
                if( ( lstBoxSelState && field[i].leftBoxSel ) || ( !lstBoxSelState && !field[i].leftBoxSel ) )
                {
                  msgStr = "Bad Lasso:" +
                           "\n\n" +
                           "All boxes must be either selected or unselected." +
                           "\n\n" +
                           "Aborting the operation.";

                  using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error, msgStr ) )
                  {
                    mf.ShowDialog( this );
                  }

                  // Zeroing count skips the send and reset steps below and clears any unselected
                  // names queued in unselLeftBoxes before the abort.
                  count = 0;
                  break;
                }
              } // if( count > 1 )
              else
              {
                lstBoxSelState = !field[i].leftBoxSel;

                if( lstBoxSelState )
                {
                  if( ctClient.vscodeLock || ctClient.boxSelClient != boxSelDest.document )
                  {
                    msgStr = "Box Selection Error:" +
                             "\n\n" +
                             "Calc Helper's Box Selection Mode is OFF (red 'X').\n\n" +
                             "Boxes will not be selected.";

                    using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error, msgStr ) )
                    {
                      mf.ShowDialog( this );
                    }

                    // Same abort path as a mixed lasso. Nothing queued so far is sent, and the
                    // picture box is refreshed to erase the dotted lasso.
                    count = 0;
                    break;
                  }
                } // // if( lstBoxSelState )
              } // if( count == 1 ) else

              if( lstBoxSelState )
              {
                clItem = new Selections.LeftBoxSel( field[i].ref_name, ipage, i );

                // Unselect right Ctrl selection.
                if( field[i].rightCtrlBoxSel )
                {
                  field[i].rightCtrlBoxSel = false;
                  boxSel.rightCtrlBoxSel = null;
                }

                clStack.Add( clItem );
              }
              else
              {
                boxSel.unselLeftBoxes.Add( field[i].ref_name );
              }
            }
          } // for( int i = 0; i < field.Count; ++i )

          if( count > 0 )
          {
            if( lstBoxSelState )
            {
              if( clStack.Count > 0 )
              {
                if( boxSel.ProcessLeftBoxSel( ref clStack, ref pdf1, ref pa1, ref pdf2, ref pa2 ) )
                {
                  RefreshPanels();
                  SendOffLeftBoxSel( ref clStack );
                }
                else
                {
                  count = 0;
                } // if( boxSel.ProcessLeftBoxSel( ref clStack, ref pdf1, ref pa1, ref pdf2, ref pa2 ) ) else
              }
              else // if( clStack.Count > 0 )
              {
                count = 0;
              } // if( clStack.Count > 0 ) else
            }
            else // if( lstBoxSelState ) else
            {
              if( Pa1OrPdf1AreNull( "ProcessLeftMouseUp", "Can not handle box unselection(s)." ) )
              {
                count = 0;
              }
              else
              {
                boxSel.ResetSelections( Selections.boxSelTypes.leftSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );
                RefreshPanels();
              } // if( Pa1OrPdf1AreNull( "ProcessLeftMouseUp", "Can not handle box unselection(s)." ) ) else
            } // if( lstBoxSelState ) else
          } // if( count > 0 )
        } // if( field != null )

        // count is 0 when nothing intersected, when the lasso was aborted, or when selection
        // processing refused the boxes. In each case the pending unselections are dropped and the
        // lasso drawing is wiped by the refresh.
        if( count == 0 )
        {
          if( boxSel.unselLeftBoxes.Count > 0 )
          {
            boxSel.unselLeftBoxes.Clear();
          }

          pdf.pictureBox.Refresh();
        }

        pdf.mLassoMove = false;
        pdf.mLassoDown = false;
      } // if( pdf.mLassoMove )
    }

    public void SendOffLeftBoxSel( ref List<Selections.LeftBoxSel> boxSelList )
    {
      bool isDone = false;
      string clStr = "";
      string boStr = "";
      string fmtStr = "";

      // Checkbox control and dataflow retriever modes end here, and nothing is sent to the editor.
      switch( ctClient.boxSelClient )
      {
        case boxSelDest.chkBoxCtrl:
          isDone = true;
        break;
        case boxSelDest.dfRetriever:
          foreach( Selections.LeftBoxSel clItem in boxSelList )
          {
            clStr += clItem.box + ",";
          }

          clStr.TrimEnd( new char [] { ',' } );
          isDone = true;
        break;
      }

      if( isDone )
      {
        // do nothing, or here so last else doesn't fire
      }
      else if( boxSelList.Count > 1 )
      {
        // With no operator lock, several boxes go to the tool belt's box selection page, which is
        // opened or brought forward first, to wait for an operator.
        if( boxSel.bsOpLockState == Selections.boxSelOpLock.none )
        {
          BoxSelArgs bSel;

          if( toolBelt == null )
          {
            ToolBeltStartUp( ToolBelt.tbTabPage.boxSel );
          }
          else
          {
            if( toolBelt.tabPage != ToolBelt.tbTabPage.boxSel )
            {
              toolBelt.SelectTabPage( ToolBelt.tbTabPage.boxSel );
            }

            if( toolBelt.WindowState == FormWindowState.Minimized )
            {
              toolBelt.WindowState = FormWindowState.Normal;
            }

            toolBelt.Activate();
          }

          bSel = new BoxSelArgs();
          bSel.cmd = "MultiBoxWait";
          bSel.boxes = new List<String>();

          foreach( Selections.LeftBoxSel clItem in boxSelList )
          {
            bSel.boxes.Add( clItem.box );
          }

          OnBoxSel( bSel );
          isDone = true;
        }
        else
        {
          // With an operator lock set, a one-shot tool belt state still takes the boxes ahead of
          // the direct send below.
          if( toolBelt != null )
          {
            if( toolBelt.bsOneShotState != ToolBelt.boxSelOneShot.none )
            {
              BoxSelArgs bSel;

              if( toolBelt.tabPage != ToolBelt.tbTabPage.boxSel )
              {
                toolBelt.SelectTabPage( ToolBelt.tbTabPage.boxSel );
              }

              bSel = new BoxSelArgs();
              bSel.cmd = "MultiBoxOpLockOneShot";
              bSel.boxes = new List<String>();

              foreach( Selections.LeftBoxSel clItem in boxSelList )
              {
                bSel.boxes.Add( clItem.box );
              }

              OnBoxSel( bSel );
              isDone = true;
            }
          }
        }

        if( !isDone )
        {
          // When no operator is matched, boStr stays empty and the formatted references are joined
          // with nothing between them.
          switch( boxSel.bsOpLockState )
          {
            case Selections.boxSelOpLock.add:
              boStr = " + ";
            break;
            case Selections.boxSelOpLock.div:
              boStr = " / ";
            break;
            case Selections.boxSelOpLock.mult:
              boStr = " * ";
            break;
            case Selections.boxSelOpLock.sub:
              boStr = " - ";
            break;
          }

          // Each box is written through the chosen format string with the box name as argument
          // {0}.
          fmtStr= boxSel.boxSelFormats[( int )boxSel.boxSelFormatsIndex];

          // The operator goes between items only, never after the last. For example, A, B and C
          // with add give fmt(A) + fmt(B) + fmt(C).
          for( int i = 0; i< boxSelList.Count; ++i )
          {
            if( i < boxSelList.Count -1 )
            {
              clStr += string.Format( fmtStr, boxSelList[i].box ) + boStr;
            }
            else
            {
              clStr += string.Format( fmtStr, boxSelList[i].box );
            }
          }

          ctClient.SendBoxSelections( clStr );

          isDone = true;
        }
      }
      else // if( boxSelList.Count > 1 )
      {
        if( toolBelt != null )
        {
          if( boxSel.toolBeltOpWaitBoxes.Count > 0 || toolBelt.bsOneShotState != ToolBelt.boxSelOneShot.none )
          {
            BoxSelArgs bSel;

            if( toolBelt.tabPage != ToolBelt.tbTabPage.boxSel )
            {
              toolBelt.SelectTabPage( ToolBelt.tbTabPage.boxSel );
            }

            bSel = new BoxSelArgs();
            // Pending operator wait boxes take precedence over a one-shot state when choosing the
            // command.
            bSel.cmd = boxSel.toolBeltOpWaitBoxes.Count > 0 ? "SingleBoxWait" : "SingleBoxOneShot";
            bSel.boxes = new List<String>();
            // This branch runs when the list holds one box. Callers only pass a list with at least
            // one item, so index 0 exists.
            bSel.boxes.Add( boxSelList[0].box ); // will only be the 1 box

            OnBoxSel( bSel );
            isDone = true;
          }
        }

        if( !isDone )
        {
          fmtStr = boxSel.boxSelFormats[( int )boxSel.boxSelFormatsIndex];
          clStr = string.Format( fmtStr, boxSelList[0].box );

          ctClient.SendBoxSelections( clStr );
        }
      } // if( boxSelList.Count > 1 ) else
    }

    /// <summary>
    /// tool belt not passed in on this start up, Reference Field stuff fires before initial tabbed panel selected.
    /// </summary>
    /// <param name="tabPage"></param>
    public void ToolBeltStartUp( ToolBelt.tbTabPage tabPage )
    {
      // The tool belt receives only pa1, so its page data always comes from the first view.
      toolBelt = new ToolBelt( ref boxSel, ref ctClient, ref docFile, ref pa1, tabPage );
      docFile.tb = toolBelt;
      ToolBelt.ToolBeltEvent += new EventHandler<ToolBeltArgs>( toolBelt_ToolBeltEvent );

      // not modal so no MessageForm issues coming up
      toolBelt.Show( this );

      // The close handler is attached after Show, so ToolBeltClosed handles the close of this
      // instance.
      toolBelt.FormClosed += new FormClosedEventHandler( ToolBeltClosed );
    }
    
    /// <summary>
    /// Called from ctClient_ExportedBtnState().
    /// </summary>
    public void ProcessOrphanBoxesButton()
    {
      if( docFile.orphanBoxes.Count > 0 )
      {
        // In checkbox control mode the orphan state is kept on the client for later restore
        // instead of being shown on the button.
        if( ctClient != null && ctClient.boxSelClient == boxSelDest.chkBoxCtrl )
        {
          ctClient.orphanBtnState = btnState.on;
        }
        else
        {
          // The image and tooltip change only on an actual switch, so repeated calls leave the
          // button unchanged.
          if( orphanBoxesBtn.Enabled == false )
          {
            orphanBoxesBtn.Enabled = true;
            orphanBoxesBtn.Image = Properties.Resources.orphanBoxesOn;
            orphanBoxesBtn.ToolTipText = "Orphan Boxes Detected";
          }
        }
      }
      else
      {
        if( ctClient != null && ctClient.boxSelClient == boxSelDest.chkBoxCtrl )
        {
          ctClient.orphanBtnState = btnState.off;
        }
        else
        {
          if( orphanBoxesBtn.Enabled == true )
          {
            orphanBoxesBtn.Enabled = false;
            orphanBoxesBtn.Image = Properties.Resources.orphanBoxesOff;
            orphanBoxesBtn.ToolTipText = "No Orphan Boxes Detected";
          }
        }
      }
    }

    /// <summary>
    /// Called when opening the zip file (Zip button), CalcHelper_Load or ctCLient_ControlDocInfo,
    /// or when the doc is enabled ( ctClient_EnableDoc ).
    /// </summary>
    /// <param name="pdfId">String "pdfId".</param>
    public void EnablePageNavMenuItems( string pdfId, ref PageArray pa )
    {
      if( pa == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null PageArray argument:\n\n" +
                                                  "EnablePageNavMenuItems() received a null pa argument." ) )
        {
          mf.ShowDialog( this );
        }
      }
      else
      {
        // Only the ids "pdf1" and "pdf2" are handled, and any other id does nothing. Menu items
        // are only switched on here, never off.
        switch( pdfId )
        {
          case "pdf1":
            if( pa.GetBoxedPageListCount( "boxedpages" ) > 0 )
            {
              boxedPageToolStripMenuItem.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "checkbox" ) > 0 )
            {
              chkboxPageToolStripMenuItem.Enabled = true;

              if( ctClient != null )
              {
                // Checkbox presence is reported to the client only from the first view.
                ctClient.docHasCheckboxes = true;
              }
            }

            if( pa.GetBoxedPageListCount( "code39" ) > 0 )
            {
              code39ToolStripMenuItem.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "int2of5" ) > 0 )
            {
              int2of5ToolStripMenuItem.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "pdf417" ) > 0 )
            {
              pdf417ToolStripMenuItem.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "qrcode" ) > 0 )
            {
              qrCodesToolStripMenuItem.Enabled = true;
            }
          break;
          case "pdf2":
            if( pa.GetBoxedPageListCount( "boxedpages" ) > 0 )
            {
              boxedPageToolStripMenuItem2.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "checkbox" ) > 0 )
            {
              chkboxToolStripMenuItem2.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "code39" ) > 0 )
            {
              code39ToolStripMenuItem2.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "int2of5" ) > 0 )
            {
              int2of5ToolStripMenuItem2.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "pdf417" ) > 0 )
            {
              pdf417ToolStripMenuItem2.Enabled = true;
            }

            if( pa.GetBoxedPageListCount( "qrcode" ) > 0 )
            {
              qrCodesToolStripMenuItem2.Enabled = true;
            }
          break;
        }
      }
    }

    /// <summary>
    /// Called from ctClient_ControlClientMsg.
    /// </summary>
    /// <param name="mode"></param>
    public void ProcessDocLock( bool mode )
    {
      // Locking saves the refresh and orphan button states on the client before disabling them,
      // and unlocking restores them from there.
      if( mode ) // lock doc
      {
        // MUST be turned off first, from this app, or an exception is
        // thrown when trying to stop recording in other app
        if( ctClient != null )
        {
          if( ctClient.boxSelClient == boxSelDest.document )
          {
            ProcessBoxSelMode( boxSelDest.off );
          }
          else if( ctClient.boxSelClient == boxSelDest.chkBoxCtrl )
          {
            // where ToolBelt.ChkBoxCtrlStatus = false fires
            ProcessChkBoxCtrlMode( false, true, true );
          }
          else if( boxSel.rightCtrlBoxSel != null )
          {
            string msgStr = string.Format( "Cannot unselect {0}.", boxSel.rightCtrlBoxSel.box );

            if( !Pa1OrPdf1AreNull( "ProcessDocLock", msgStr ) )
            {
              boxSel.ResetSelections( Selections.boxSelTypes.rightCtrlSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );
              RefreshPanels();
            }
          }

          // This is saved before the buttons are disabled below, so the saved value reflects their
          // state before the lock.
          ctClient.refreshBtnState = ( refreshBtn.Enabled == true ) ? btnState.on : btnState.off;
          ctClient.orphanBtnState = ( orphanBoxesBtn.Enabled == true ) ? btnState.on : btnState.off;
        }

        if( toolBelt != null )
        {
          // The tool belt is closed on lock because the tools menu that reopens it is disabled
          // next.
          toolBelt.Close();
        }

        vsCodeIconLbl.Image = Properties.Resources.VscodeYellow;
        vsCodeIconLbl.ToolTipText = "Not Connected To Vscode File";
        refreshBtn.Enabled = false;
        orphanBoxesBtn.Enabled = false;
        toolsToolStripMenuItem.Enabled = false;
        docBoxSelToolStripMenuItem.Enabled = false;
      }
      else // unlock doc
      {
        vsCodeIconLbl.Image = Properties.Resources.VscodeGreen;
        vsCodeIconLbl.ToolTipText = "Connected To Vscode File";
        toolsToolStripMenuItem.Enabled = true;
        docBoxSelToolStripMenuItem.Enabled = true;

        if( ctClient != null )
        {
          refreshBtn.Enabled = ( ctClient.refreshBtnState == btnState.on ) ? true : false;
          orphanBoxesBtn.Enabled = ( ctClient.orphanBtnState == btnState.on ) ? true : false;
        }
      }
    }

    /// <summary>
    /// Sets the box selection mode, updates the mode button and clears all current selections.
    /// </summary>
    /// <param name="boxSelDest">The new box selection destination.</param>
    public void ProcessBoxSelMode( boxSelDest boxSelDest )
    {
      // Runs before boxSelClient is overwritten, so it still sees the old mode; leaving box number
      // magnification is the only case that turns the magnifier tooltip off.
      if( ctClient.boxSelClient == boxSelDest.boxNumMag )
      {
        boxNumMagToolTip.Active = false;
      }
      
      ctClient.boxSelClient = boxSelDest;

      switch( boxSelDest )
      {
        case boxSelDest.chkBoxCtrl:
          boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelChkBoxCtrl;
          boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Checkbox Control Tool";
        break;
        case boxSelDest.dfRetriever:
          boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelDFRet;
          boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Dataflow Retriever Tool";
        break;
        case boxSelDest.document:
          boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelDoc;
          boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Document's Vscode File";
        break;
        case boxSelDest.boxNumMag:
          // Entering magnification cancels any lasso in progress in both views, so a pending mouse
          // up draws no selection.
          boxNumMagToolTip.Active = true;

          if( pdf1 != null )
          {
            pdf1.mLassoDown = false;
            pdf1.mLassoMove = false;
            boxNumMagToolTip.SetToolTip( this.pictureBox1, "" );
          }

          if( pdf2 != null )
          {
            pdf2.mLassoDown = false;
            pdf2.mLassoMove = false;
            boxNumMagToolTip.SetToolTip( this.pictureBox2, "" );
          }

          boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelBoxNumMag;
          boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: Box Number Magnification";
        break;
        default:
          boxSelModeDropDwnBtn.Image = Properties.Resources.boxSelOff;
          boxSelModeDropDwnBtn.ToolTipText = "Box Selection Mode: No Selection";
        break;
      }

      // Clear all box bitmaps & current sels, then redraw targetted box bitmaps, this fixes the toggle
      // back display issue
      if( !Pa1OrPdf1AreNull( "ProcessBoxSelMode", "Selection resets will not be possible." ) )
      {
        boxSel.ResetSelections( Selections.boxSelTypes.allSel, ref pa1, ref pdf1, ref pa2, ref pdf2 );
        RefreshPanels();
      }
    }

    /// <summary>
    /// Handles the UI element state changes that control the display of Checkbox Pages via that "Boxed Page Nav"
    /// button.
    /// </summary>
    /// <param name="status"></param>
    public void ProcessChkBoxCtrlMode( bool status, bool informTool, bool setBoxSelMode )
    {
      if( ctClient == null )
      {
        using( MessageForm mf = new MessageForm( MessageForm.msgIcon.error,
                                                  "null ctClient:\n\n" +
                                                  "ProcessChkBoxCtrlMode() has detected a null ctClient." +
                                                  "\n\n" +
                                                  "The Checkbox Control box selection mode cannot be processed."
                                                  ) )
        {
          mf.ShowDialog( this );
        }
      }
      else if( status )
      {
        // Button states are saved before the buttons are disabled, so leaving this mode can
        // restore them.
        ctClient.refreshBtnState = ( refreshBtn.Enabled == true ) ? btnState.on : btnState.off;
        ctClient.orphanBtnState = ( orphanBoxesBtn.Enabled == true ) ? btnState.on : btnState.off;

        refreshBtn.Enabled = false;
        orphanBoxesBtn.Enabled = false;
        chkBoxCtrlToolStripMenuItem.Enabled = true;

        if( setBoxSelMode )
        {
          ProcessBoxSelMode( boxSelDest.chkBoxCtrl );
        }

        if( toolBelt != null )
        {
          toolBelt.Close();
        }

        toolsToolStripMenuItem.Enabled = false;

        if( pdf1 != null && chkboxPageToolStripMenuItem.Enabled == true )
        {
          if( pdf1.pageNav == Pdf.pageNavMode.checkbox )
          {
            // same as click below, resets 2 chkbox display if on when doc locks and chkbox is on
            pdf1.boxedPageIndex = 0;
            // A checkbox nav mode here means that view's checkbox page list was built earlier, and
            // restarting at its first entry needs a non-empty list.
            pdf1.curPage = pdf1.boxedPageList[0]; // 1 based page nums

            pdf1.ShowPage( ref docFile.hPdf, ( int )pdf1.curPage, true, ref pa1 );

            ProcessPageNum( ref pdf1 );
          }
          else
          {
            // PerformClick runs the menu handler, which switches the view into checkbox nav mode.
            chkboxPageToolStripMenuItem.PerformClick();
          }
        }

        if( splitScreen && pdf2 != null && chkboxToolStripMenuItem2.Enabled == true )
        {
          if( pdf2.pageNav == Pdf.pageNavMode.checkbox )
          {
            // same as click below, resets 2 chkbox display if on when doc locks and chkbox is on
            pdf2.boxedPageIndex = 0;
            pdf2.curPage = pdf2.boxedPageList[0]; // 1 based page nums

            pdf2.ShowPage( ref docFile.hPdf, ( int )pdf2.curPage, true, ref pa2 );

            ProcessPageNum( ref pdf2 );
          }
          else
          {
            chkboxToolStripMenuItem2.PerformClick();
          }
        }
      } // if( status )
      else
      {
        chkBoxCtrlToolStripMenuItem.Enabled = false;

        // The states restored here are the ones saved when the mode was entered or the doc locked.
        refreshBtn.Enabled = ( ctClient.refreshBtnState == btnState.on ) ? true : false;
        orphanBoxesBtn.Enabled = ( ctClient.orphanBtnState == btnState.on ) ? true : false;

        if( setBoxSelMode )
        {
          ProcessBoxSelMode( boxSelDest.off );
        }

        if( pdf1 != null && boxedPageToolStripMenuItem.Enabled == true )
        {
          boxedPageToolStripMenuItem.PerformClick();
        }

        if( splitScreen && pdf2 != null && boxedPageToolStripMenuItem2.Enabled == true )
        {
          boxedPageToolStripMenuItem2.PerformClick();
        }

        if( informTool )
        {
          // Tells the client that checkbox control has ended, and only when the caller asks for
          // it.
          ctClient.BoxSelOff( boxSelDest.chkBoxCtrl );
          SetCBCStateList( "", true );
        }

        // The tools menu stays disabled while the editor link is locked.
        if( !ctClient.vscodeLock )
        {
          toolsToolStripMenuItem.Enabled = true;
        }
      }
    }
  }
}
