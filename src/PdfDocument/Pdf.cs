/*
 * Renders the pages of an opened PDF into a WinForms PictureBox inside a scrolling Panel and
 * overlays the data field rectangles held in a PageArray. ScaleRects runs per mode, OpenFile
 * first: it sizes each page's bitmap against the panel and stores the dpi, bitmap size and x/y
 * scale factors in the PageArray. It also converts every field's PDF box into a pixel rectangle.
 * ShowPage then renders or reuses the page bitmap at that dpi, draws field boxes, labels and
 * selection marks on a copy, and centres it with CenterPicPanel. SetZoomResets snapshots each
 * page's size so ZoomReset and ZoomIn can return to it later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using STFXPdfDotNET;
using STFXmlParser;

namespace PdfDocument {
    public class Pdf {
        public enum pageNavMode {
            page,
            boxedpages,
            checkbox,
            code39,
            int2of5,
            pdf417,
            qrcode
        }

        public Point mDown;
        public Rectangle lassoRect;
        public int boxedPageIndex;
        /// <summary>
        /// numPages is set by ScaleRects(OpenFile) and bounds every per-page loop; curPage is
        /// compared with the 1-based page numbers used there.
        /// </summary>
        public uint numPages;
        public uint curPage;
        public List<uint> boxedPageList;
        public pageNavMode pageNav;
        public Panel panel;
        public PictureBox pictureBox;
        /// <summary>
        /// System scroll bar sizes, subtracted from the usable panel area when a bitmap overflows
        /// on the other axis and a scroll bar would cover part of the page.
        /// </summary>
        private int _vertScrollW = SystemInformation.VerticalScrollBarWidth;
        private int _horScrollH = SystemInformation.HorizontalScrollBarHeight;
        /// <summary>
        /// The two zoom steps are reciprocal, 0.8 × 1.25 = 1.0, so one scaled ZoomOut followed by
        /// one scaled ZoomIn returns a page to its previous size; pages snapped to full width or
        /// height are restored from saved zoom data instead.
        /// </summary>
        public double zoomOutVal = 0.800000;
        public double zoomInVal = 1.250000;
        /// <summary>
        /// ScaleRects(ZoomIn) stops enlarging a page once its own per-page zoom counter reaches
        /// this value.
        /// </summary>
        public int zoomCntMax = 5;
        public int zoomCnt = 0;
        /// <summary>
        /// Raised by ScaleRects after a successful OpenFile, and by FullWidth, FullPage and growing
        /// Resize runs, and lowered by SetZoomResets, marking that page sizes changed since they
        /// were last snapshotted.
        /// </summary>
        public bool initZoomReset = false;
        /// <summary>
        /// Set by ScaleRects whenever the page equal to curPage is rescaled by a zoom or resize;
        /// nothing in this class clears it.
        /// </summary>
        public bool curPageZoomDelta = false;
        public int vScrollPos = 0;
        public int hScrollPos = 0;
        /// <summary>
        /// When true, ShowPage recentres the picture box after every display.
        /// </summary>
        public bool centerPic = true;
        /// <summary>
        /// When true, CenterPicPanel scrolls the panel to its origin and starts from (0,0); when
        /// false it keeps the picture box's current location on any axis it does not centre.
        /// </summary>
        public bool resetScrollBars = true;
        public bool mLassoDown = false;
        public bool mLassoMove = false;
        public bool refreshPage = false;
        public string id = "";
        /// <summary>
        /// _bMapBase is the plain rendering of the current page; bMap is a fresh copy of it with
        /// the field overlay drawn on, and is the image the picture box shows. Keeping the base
        /// lets ShowPage redraw selections without rendering the PDF again.
        /// </summary>
        private Bitmap _bMapBase = null;
        public Bitmap bMap = null;
        /// <summary>
        /// Fill colours for fields whose ctrlType is not -1, indexed directly by ctrlType, so that
        /// value must lie between 0 and 3.
        /// </summary>
        public Brush[] ctrlColors = { Brushes.Silver, Brushes.CornflowerBlue, Brushes.Cyan, Brushes.GreenYellow };


        /// <summary>
        /// Only stores the id and the panel and picture box references; ShowPage depends on the
        /// scale data ScaleRects writes to the PageArray.
        /// </summary>
        public Pdf(string pdfId, ref Panel pnl, ref PictureBox picBox) {
            id = pdfId;
            panel = pnl;
            pictureBox = picBox;
        }

        /// <summary>
        /// page is 1-based while PageArray entries are 0-based, hence page - 1 throughout. newBase
        /// true renders the page from the PDF; false reuses the cached base bitmap, which must
        /// exist from an earlier call with newBase true, otherwise the copy below throws and the
        /// catch reports it. Nothing is drawn when hPdf is null.
        /// </summary>
        public void ShowPage(ref PdfHandle hPdf, int page, bool newBase, ref PageArray pa) {
            CSTFPdf stfPdf = new CSTFPdf();
            RectangleF[] boxes = new RectangleF[1];
            //Create a pen and brush for drawing data field boxes.
            Pen boxPen = new Pen(Color.Blue, 2);
            SolidBrush textBrush = new SolidBrush(Color.Blue);
            List<Field> fields = null;
            bool checkbox = false;
            bool multiline = false;
            bool bcRotate = false;
            double dpi = 0;
            string fontName = "";
            string txt = "";
            // Single characters drawn in the Wingdings font over checkbox and multiline fields.
            char[] wingdingCheck = { '\u00fc' };
            char[] wingdingX = { '2' };
            float fontSize = 0;
            FontStyle fontStyle;
            // GenericTypographic stops GDI+ from padding the text; the flags set later turn off
            // wrapping and clipping, so a label longer than its box spills past it instead of
            // being cut.
            StringFormat strFormat = new StringFormat(StringFormat.GenericTypographic);


            if (hPdf != null) {
                try {
                    PageScale scale = pa.GetPageScale(page - 1);
                    if (scale == null) {
                        MessageBox.Show(string.Format("pa.GetPageScale({0}) has returned a null ScaleField.", page - 1), "ShowPage():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (newBase) {
                        dpi = scale.dpi;
                        //Dispose of any existing "base" Bitmap of the previous PDF page and then
                        //create and get a reference to a new "base" Bitmap for the current PDF page.
                        if (_bMapBase != null) {
                            _bMapBase.Dispose();
                        }

                        // The page is rendered at the dpi ScaleRects computed for the bitmap size
                        // it stored, which is the same scale used for the field sboxes.
                        _bMapBase = stfPdf.ConvertPageToBitmap(hPdf, (uint)page, dpi, false, false, true);
                    }
                    //Dispose of any existing Bitmap and then create and draw data field rectangles on a
                    //copy of the base Bitmap for the current PDF page, which is then displayed as the new Image.
                    if (bMap != null) {
                        bMap.Dispose();
                    }

                    // Every call rebuilds the overlay on a new copy of the base, so marks from a
                    // previous selection never carry over.
                    bMap = new Bitmap(_bMapBase);
                    //Create references to and draw all the data field rectangles on the new bitmap.
                    pa.GetFieldArrayRef(page - 1, ref fields);
                    if (fields != null) {
                        // ScaleRects stores a yScale of 0 for pages that had no field list when it
                        // ran; font sizes are multiplied by it, and a zero-size Font would throw,
                        // so the page is abandoned with a message.
                        if (scale.yScale == 0) {
                            MessageBox.Show(string.Format("pa.GetPageScale({0}) has returned a yScale of 0.0.", page - 1), "ShowPage():",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                        strFormat.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
                        // LineAlignment Far puts the text on the bottom edge of its layout box,
                        // or, for rotated labels drawn at a point, just above the origin line.
                        strFormat.LineAlignment = StringAlignment.Far;
                        strFormat.Trimming = StringTrimming.None;

                        // Draws directly onto bMap; the finally disposes it even if one field
                        // fails to draw.
                        Graphics g = Graphics.FromImage(bMap);
                        try {
                            g.TextRenderingHint = TextRenderingHint.AntiAlias;
                            Font font = null;
                            //now that we know we have data fields, crank through all of them to draw boxes.
                            for (int i = 0; i < fields.Count; i++) {
                                Field fld = fields[i];
                                if (fld.ref_name == "box1_65535") continue; //Just Show Main Data Fields.
                                // Style is reset for each field so bold or italic never leaks to
                                // the next one; pen colour, alignment, font name and size are not
                                // reset, so a field of a kind matched by none of the branches
                                // reuses the previous field's values.
                                fontStyle = FontStyle.Regular;
                                // Barcode fields are always orange, left aligned, in Courier New
                                // at 12 units scaled by yScale; the label is ref_name without its
                                // first three characters, and Substring(3) throws on shorter
                                // names, which ends the whole page through the catch.
                                if (fld is BarcodeField) {
                                    boxPen.Color = Color.FromArgb(255, 128, 0);
                                    textBrush.Color = Color.FromArgb(255, 128, 0);
                                    strFormat.Alignment = StringAlignment.Near;
                                    fontName = "Courier New";
                                    fontSize = 12 * (float)scale.yScale;
                                    txt = fld.ref_name.Substring(3);
                                } else if (fld is TextField) {
                                    checkbox = ((TextField)fld).checkbox;
                                    multiline = ((TextField)fld).multiline;
                                    fontName = ((TextField)fld).font_name;
                                    // Font sizes are in page units scaled by yScale, so labels
                                    // grow and shrink with the zoom.
                                    fontSize = ((TextField)fld).font_size * (float)scale.yScale;
                                    txt = fld.ref_name.Substring(3);
                                    if (((TextField)fld).font_bold) { fontStyle = FontStyle.Bold; }
                                    if (((TextField)fld).font_italic) { fontStyle = fontStyle | FontStyle.Italic; }
                                    // Justification picks both colour and alignment: left is blue
                                    // and Near, right red and Far, centre magenta and Center, and
                                    // the two decimal kinds bright and dark green, both right
                                    // aligned.
                                    switch (((TextField)fld).just) {
                                        case TextField.justification.left:
                                            boxPen.Color = Color.Blue;
                                            textBrush.Color = Color.Blue;
                                            strFormat.Alignment = StringAlignment.Near;
                                            break;
                                        case TextField.justification.right:
                                            boxPen.Color = Color.Red;
                                            textBrush.Color = Color.Red;
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case TextField.justification.center:
                                            boxPen.Color = Color.Magenta;
                                            textBrush.Color = Color.Magenta;
                                            strFormat.Alignment = StringAlignment.Center;
                                            break;
                                        case TextField.justification.dec:
                                            boxPen.Color = Color.FromArgb(0, 192, 0);
                                            textBrush.Color = Color.FromArgb(0, 192, 0);
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case TextField.justification.dec_np:
                                            boxPen.Color = Color.FromArgb(0, 100, 0);
                                            textBrush.Color = Color.FromArgb(0, 100, 0);
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                    }
                                } else if (fld is CidField) {
                                    fontName = ((CidField)fld).font_name;
                                    fontSize = ((CidField)fld).font_size * (float)scale.yScale;
                                    // Cid fields show the whole ref_name, unlike the other two
                                    // kinds.
                                    txt = fld.ref_name;
                                    if (((CidField)fld).font_bold) { fontStyle = FontStyle.Bold; }
                                    if (((CidField)fld).font_italic) { fontStyle = fontStyle | FontStyle.Italic; }
                                    switch (((CidField)fld).just) {
                                        case CidField.justification.left:
                                            boxPen.Color = Color.Blue;
                                            textBrush.Color = Color.Blue;
                                            strFormat.Alignment = StringAlignment.Near;
                                            break;
                                        case CidField.justification.right:
                                            boxPen.Color = Color.Red;
                                            textBrush.Color = Color.Red;
                                            strFormat.Alignment = StringAlignment.Far;
                                            break;
                                        case CidField.justification.center:
                                            boxPen.Color = Color.Magenta;
                                            textBrush.Color = Color.Magenta;
                                            strFormat.Alignment = StringAlignment.Center;
                                            break;
                                    }
                                    // Any rotation text other than "0" sends the label down the
                                    // rotated drawing path below.
                                    if (((CidField)fld).rotation != "0") { bcRotate = true; }
                                }
                                boxes[0] = fld.sbox;
                                // A ctrlType fill takes precedence over the yellow fill of a
                                // right-calc selection; the coloured outline is drawn on top
                                // either way.
                                if (fld.ctrlType > -1) {
                                    g.FillRectangle(ctrlColors[fld.ctrlType], boxes[0]);
                                } else if (fld.rightCalcBoxSel) {
                                    g.FillRectangle(Brushes.Yellow, boxes[0]);
                                }
                                g.DrawRectangles(boxPen, boxes);
                                // Selection is a 4-pixel black outline drawn outside the box
                                // (Outset): dotted for a left-box or right-calc selection, solid
                                // for a right-ctrl selection, with the dotted form winning when
                                // both hold.
                                if (fld.leftBoxSel || fld.rightCalcBoxSel) {
                                    using (Pen selBoxPen = new Pen(Color.Black, 4)) {
                                        selBoxPen.Alignment = PenAlignment.Outset;
                                        selBoxPen.DashStyle = DashStyle.Dot;
                                        g.DrawRectangles(selBoxPen, boxes);
                                    }
                                }
                                else if (fld.rightCtrlBoxSel) {
                                    using (Pen selBoxPen = new Pen(Color.Black, 4)) {
                                        selBoxPen.Alignment = PenAlignment.Outset;
                                        selBoxPen.DashStyle = DashStyle.Solid;
                                        g.DrawRectangles(selBoxPen, boxes);
                                    }
                                }
                                // Pixel units make the size map straight onto the bitmap, e.g. a
                                // field font size of 10 with yScale 1.25 gives a 12.5-pixel font.
                                font = new Font(fontName, fontSize, fontStyle, GraphicsUnit.Pixel);
                                if (bcRotate) {
                                    bcRotate = false;
                                    // The origin moves to the box edge or middle that matches the
                                    // justification, the axes are rotated, and the label is drawn
                                    // at (0,0), so Near, Center and Far align it against that
                                    // point. GDI+ angles turn clockwise: for "90" the text runs
                                    // upward with its body left of the right edge, for "180" it
                                    // runs leftward below the top edge, for "270" it runs downward
                                    // right of the left edge. A rotation value not listed leaves
                                    // the origin at (0,0) with no transform.
                                    PointF pt = new Point();
                                    switch (((CidField)fld).rotation) {
                                        case "90":
                                            pt.X = fld.sbox.X + fld.sbox.Width;
                                            switch (((CidField)fld).just) {
                                                case CidField.justification.left:
                                                    pt.Y = fld.sbox.Y + fld.sbox.Height;
                                                    break;
                                                case CidField.justification.center:
                                                    pt.Y = fld.sbox.Y + (fld.sbox.Height / 2);
                                                    break;
                                                case CidField.justification.right:
                                                    pt.Y = fld.sbox.Y;
                                                    break;
                                            }
                                            g.TranslateTransform(pt.X, pt.Y);
                                            g.RotateTransform(270);
                                            break;
                                        case "180":
                                            pt.Y = fld.sbox.Y;
                                            switch (((CidField)fld).just) {
                                                case CidField.justification.left:
                                                    pt.X = fld.sbox.X + fld.sbox.Width;
                                                    break;
                                                case CidField.justification.center:
                                                    pt.X = fld.sbox.X + (fld.sbox.Width / 2);
                                                    break;
                                                case CidField.justification.right:
                                                    pt.X = fld.sbox.X;
                                                    break;
                                            }
                                            g.TranslateTransform(pt.X, pt.Y);
                                            g.RotateTransform(180);
                                            break;
                                        case "270":
                                            pt.X = fld.sbox.X;
                                            switch (((CidField)fld).just) {
                                                case CidField.justification.left:
                                                    pt.Y = fld.sbox.Y;
                                                    break;
                                                case CidField.justification.center:
                                                    pt.Y = fld.sbox.Y + (fld.sbox.Height / 2);
                                                    break;
                                                case CidField.justification.right:
                                                    pt.Y = fld.sbox.Y + fld.sbox.Height;
                                                    break;
                                            }
                                            g.TranslateTransform(pt.X, pt.Y);
                                            g.RotateTransform(90);
                                            break;
                                    }
                                    g.DrawString(txt, font, textBrush, 0, 0, strFormat);
                                    // Restores the identity transform so the next field is drawn
                                    // unrotated.
                                    g.ResetTransform();
                                } else {
                                    // Unrotated labels are laid out inside the field's pixel box,
                                    // aligned to its bottom edge.
                                    g.DrawString(txt, font, textBrush, fld.sbox, strFormat);
                                }
                                font.Dispose();
                                // The flags come from the TextField branch and are cleared once
                                // used, so the Wingdings mark lands in the same box only for the
                                // field that set them; checkbox wins if both are set.
                                if (checkbox || multiline) {
                                    fontStyle = FontStyle.Regular;
                                    font = new Font("wingdings", fontSize, fontStyle, GraphicsUnit.Pixel);
                                    if (checkbox) {
                                        txt = new string(wingdingCheck);
                                        checkbox = false;
                                    } else {
                                        txt = new string(wingdingX);
                                        multiline = false;
                                    }
                                    g.DrawString(txt, font, textBrush, fld.sbox, strFormat);
                                    font.Dispose();
                                }
                            }
                        } finally {
                            if (g != null) g.Dispose();
                        }
                    }

                    // The previous image is disposed before the new overlay is shown; the picture
                    // box then holds bMap, which is disposed on the next call or by ClearBmaps.
                    if (pictureBox.Image != null) {
                        pictureBox.Image.Dispose();
                    }

                    pictureBox.Image = bMap;

                    //Re-fresh every display.
                    pictureBox.Refresh();

                    if (centerPic) {
                        CenterPicPanel();
                    }
                } catch (Exception ex) {
                    MessageBox.Show(ex.ToString(), "ShowPage():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            boxPen.Dispose();
            textBrush.Dispose();
            strFormat.Dispose();
        }

        /// <summary>
        /// Recomputes, for every page, the bitmap size and render dpi that fit the panel under the
        /// given mode (OpenFile, FullWidth, FullPage, ZoomOut, ZoomIn, ZoomReset or Resize), stores
        /// them in pa, and converts each field's PDF box into the pixel rectangle sbox that
        /// ShowPage draws. Returns false after a missing page record or an exception, otherwise
        /// true, including when hPdf is null and nothing changes.
        /// </summary>
        public bool ScaleRects(ref PdfHandle hPdf, string mode, ref PageArray pa) {
            bool success = true;
            CSTFPdf pdf = new CSTFPdf();
            List<Field> fields = null;
            PageData pd;
            PageScale sd = null;
            PgBMapData bd = null;
            PgZoomData zd = null;
            double newPgBmapW = 0;
            double newPgBmapH = 0;
            double newDpi = 0;
            double stfPageH = 0;
            double stfPageW = 0;
            double xFactor, yFactor;

            if (pa == null) {
                MessageBox.Show("ScaleRects() received a null pa argument.", "null PageArray argument:",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (hPdf != null) {
                try {
                    if (mode == "OpenFile") {
                        // numPages is refreshed only when a file is opened; every other mode
                        // iterates over the count stored then.
                        numPages = pdf.GetPageCount(hPdf);
                    }
                    // Each pass handles one page; a page skipped with continue keeps its earlier
                    // size, scale and field boxes.
                    for (uint page = 1; page <= numPages; page++) {
                        // Other modes read the page size stored at open time; zoom modes also need
                        // the current bitmap size and, except Resize, the current scale, and any
                        // missing record aborts the whole run with false.
                        if (mode != "OpenFile") {
                            pd = pa.GetPageData((int)page - 1);
                            if (pd == null) {
                                MessageBox.Show(string.Format("pa.GetPageData({0}) has returned a null PageData.", page - 1), string.Format("ScaleRects({0}):", mode),
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                            stfPageH = pd.pageH;
                            stfPageW = pd.pageW;
                            int rotation = pd.pageRot;
                            if (mode == "ZoomIn" || mode == "ZoomOut" || mode == "ZoomReset" || mode == "Resize") {
                                if (mode != "Resize") {
                                    sd = pa.GetPageScale((int)page - 1);
                                    if (sd == null) {
                                        MessageBox.Show(string.Format("pa.GetPageScale({0}) has returned a null ScaleField.", page - 1), string.Format("ScaleRects({0}):", mode),
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        return false;
                                    }
                                }
                                bd = pa.GetPgBMapData((int)page - 1);
                                if (bd == null) {
                                    MessageBox.Show(string.Format("pa.GetPgBMapData({0}) has returned a null PgBMapData.", page - 1), string.Format("ScaleRects({0}):", mode),
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                            }
                        }
                        switch (mode) {
                            case "OpenFile":
                                stfPageH = pdf.GetPageHeight(hPdf, page);
                                stfPageW = pdf.GetPageWidth(hPdf, page);
                                int rotation = pdf.GetPageRotation(hPdf, page);
                                //Store existing values read from the Meta Data for later use just in case.
                                pa.SetPageData((int)page - 1, stfPageH, stfPageW, rotation);
                                // Landscape or quarter-turned pages get a bitmap height equal to
                                // the usable panel width, with the width following the page's
                                // aspect ratio; e.g. panel 1002 wide, page 792×612: H = 1000, W =
                                // 1000/612×792 ≈ 1294.1, dpi = 72×1000/612 ≈ 117.6.
                                bool pageFullWidth = (rotation == 90 || rotation == 270 || stfPageW > stfPageH);
                                if (pageFullWidth) {
                                    newPgBmapH = (panel.Width - 2);
                                    newPgBmapW = newPgBmapH / stfPageH * stfPageW;
                                    newDpi = 72 * (newPgBmapH / stfPageH);
                                } else {
                                    newPgBmapW = (panel.Width - 2);
                                    newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                    if (newPgBmapH > (panel.Height - 2)) {
                                        newPgBmapW = panel.Width - (2 + _vertScrollW);
                                        newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                    }
                                    // Page sizes are treated as 1/72-inch units, so dpi = 72 ×
                                    // pixels / page units renders the page at exactly the bitmap
                                    // size.
                                    newDpi = 72 * (newPgBmapW / stfPageW);
                                }
                                // A bitmap still smaller than the panel on both axes is then grown
                                // to touch the nearer edge.
                                CheckFullWidthPage(ref newPgBmapW, ref newPgBmapH, ref newDpi, stfPageW, stfPageH);
                                break;
                            // FullWidth and FullPage ignore the current zoom and refit from the
                            // stored page size; FullPage is the same calculation with width and
                            // height swapped, using the horizontal scroll bar height.
                            case "FullWidth":
                                initZoomReset = true;
                                newPgBmapW = panel.Width - 2;
                                newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                if (newPgBmapH > (panel.Height - 2)) {
                                    newPgBmapW = panel.Width - (2 + _vertScrollW);
                                    newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                }
                                newDpi = 72 * (newPgBmapW / stfPageW);
                                CheckFullWidthPage(ref newPgBmapW, ref newPgBmapH, ref newDpi, stfPageW, stfPageH);
                                break;
                            case "FullPage":
                                initZoomReset = true;
                                newPgBmapH = (panel.Height - 2);
                                newPgBmapW = newPgBmapH / stfPageH * stfPageW;
                                if (newPgBmapW > (panel.Width - 2)) {
                                    newPgBmapH = panel.Height - (2 + _horScrollH);
                                    newPgBmapW = newPgBmapH / stfPageH * stfPageW;
                                }
                                newDpi = 72 * (newPgBmapH / stfPageH);
                                CheckFullWidthPage(ref newPgBmapW, ref newPgBmapH, ref newDpi, stfPageW, stfPageH);
                                break;
                            case "ZoomOut":
                                // Overflow is encoded as 10 for too tall plus 1 for too wide,
                                // giving 0, 1, 10 or 11; a page that already fits both ways (0) is
                                // not shrunk and keeps its sizes and sboxes.
                                int fullAxisCond = 0;
                                bool fullDimZoom = false;
                                pa.GetPgZoomDataRef((int)page - 1, ref zd);
                                if (zd == null) {
                                    MessageBox.Show(string.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nPage will not be Zoomed Out.", page - 1), "ScaleRects(ZoomOut)",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }
                                if (zd.curDpiAutoDelta) {
                                    //The page is already shown as FullWidth and/or FullHeight, so it is left as it is.
                                    continue;
                                }
                                if (bd.pgBmapH > (panel.Height - 2)) {
                                    fullAxisCond = 10;
                                }
                                if (bd.pgBmapW > (panel.Width - 2)) {
                                    fullAxisCond++;
                                }

                                if (fullAxisCond > 0) {  //either fullHeight aor fullWidth conditions are TRUE.
                                    switch (fullAxisCond) {
                                        case 1: //FullWidth, but not FullHeight
                                            // Too wide only: scale by zoomOutVal while the width
                                            // still overflows, otherwise snap to exactly the
                                            // usable width. E.g. usable width 1000, bitmap 1250:
                                            // 1250×0.8 = 1000 is not > 1000, so W = 1000 and
                                            // fullDimZoom is set.
                                            newPgBmapW = bd.pgBmapW * zoomOutVal;
                                            if (newPgBmapW > (panel.Width - 2)) {
                                                newPgBmapH = bd.pgBmapH * zoomOutVal;
                                                newDpi = sd.dpi * zoomOutVal;
                                            } else {
                                                newPgBmapW = panel.Width - 2;
                                                newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                                newDpi = 72 * (newPgBmapW / stfPageW);
                                                fullDimZoom = true;
                                            }
                                            break;
                                        case 10: //FullHeight, but not FullWidth
                                            // Same rule on the height axis.
                                            newPgBmapH = bd.pgBmapH * zoomOutVal;
                                            if (newPgBmapH > (panel.Height - 2)) {
                                                newPgBmapW = bd.pgBmapW * zoomOutVal;
                                                newDpi = sd.dpi * zoomOutVal;
                                            } else {
                                                newPgBmapH = panel.Height - 2;
                                                newPgBmapW = newPgBmapH / stfPageH * stfPageW;
                                                newDpi = 72 * (newPgBmapH / stfPageH);
                                                fullDimZoom = true;
                                            }
                                            break;
                                        case 11: //FullHeight and FullWidth
                                            // Both overflow: shrink both; if either still
                                            // overflows keep the scaled dpi, otherwise
                                            // CheckFullWidthPage grows the bitmap to the nearer
                                            // panel edge, which counts as a snap when it changes
                                            // anything.
                                            fullAxisCond = 0;
                                            newPgBmapH = bd.pgBmapH * zoomOutVal;
                                            newPgBmapW = bd.pgBmapW * zoomOutVal;
                                            if (newPgBmapH > (panel.Height - 2)) {
                                                fullAxisCond = 10;
                                            }
                                            if (newPgBmapW > (panel.Width - 2)) {
                                                fullAxisCond++;
                                            }
                                            if (fullAxisCond > 0) {
                                                newDpi = sd.dpi * zoomOutVal;
                                            } else if (CheckFullWidthPage(ref newPgBmapW, ref newPgBmapH, ref newDpi, stfPageW, stfPageH)) {
                                                fullDimZoom = true;
                                            }
                                            break; //end of case 11
                                    } //end of switch()
                                    // A snap at zoom level 0 or below marks the page as
                                    // auto-fitted: curDpiAutoDelta makes later ZoomOut runs skip
                                    // it, and mstrDpiAutoDelta tells ZoomIn to restore the saved
                                    // size on the way back.
                                    if (fullDimZoom) {
                                        if (zd.zoomCnt < 1) { //This is to NOT reset dpiAutoDelta for each page after zooming out
                                            zd.curDpiAutoDelta = true;                 //if the page is already showing as FullWidth and FullHeight.
                                            zd.mstrDpiAutoDelta = true;
                                        }
                                    }
                                    // The counter drops once per shrink, so it records how many
                                    // steps below the saved baseline the page sits.
                                    zd.zoomCnt--;
                                    if (curPage == page) {  //Set curPageZoomDelta to indicate that current page was zoomed-Out
                                        curPageZoomDelta = true;
                                    }
                                } else {
                                    continue;
                                }
                                break;
                            case "ZoomIn":
                                // zoomMode 0 leaves the page untouched, 1 multiplies the current
                                // size and dpi by zoomInVal, 2 restores the baseline saved in zd
                                // by SetZoomResets. At -2 or lower it always scales up and clears
                                // curDpiAutoDelta so ZoomOut stops skipping the page; at -1 it
                                // restores the baseline for an auto-fitted page and scales
                                // otherwise; at 0 or above it scales only while zoomCnt is below
                                // zoomCntMax.
                                int zoomMode = 0;
                                pa.GetPgZoomDataRef((int)page - 1, ref zd);
                                if (zd == null) {
                                    MessageBox.Show(string.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nPage will not be Zoomed In.", page - 1), "ScaleRects(ZoomIn)",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }

                                if (zd.zoomCnt < 0) {    //If we have zoomed out, zoom should only increase as far as Zoom-Normal.
                                    if (zd.zoomCnt < -1) {
                                        zoomMode = 1;
                                        zd.curDpiAutoDelta = false;
                                    } else if (zd.mstrDpiAutoDelta) {
                                        zoomMode = 2;  //To restore a page view that was FullHeight and FullWidth.
                                        zd.mstrDpiAutoDelta = false;
                                        zd.curDpiAutoDelta = false;
                                    } else {
                                        zoomMode = 1;
                                    }
                                } else if (zd.zoomCnt < zoomCntMax) {
                                    zoomMode = 1;
                                }
                                if (zoomMode > 0) {
                                    if (zoomMode == 1) {
                                        newPgBmapH = bd.pgBmapH * zoomInVal;
                                        newPgBmapW = bd.pgBmapW * zoomInVal;
                                        newDpi = sd.dpi * zoomInVal;
                                    } else {
                                        newPgBmapH = zd.pgBmapH;
                                        newPgBmapW = zd.pgBmapW;
                                        newDpi = zd.dpi;
                                    }
                                    zd.zoomCnt++;
                                    if (curPage == page) {  //Set curPageZoomDelta to indicate that current page was zoomed-In
                                        curPageZoomDelta = true;
                                    }
                                } else {
                                    continue;
                                }
                                break;
                            case "ZoomReset":
                                pa.GetPgZoomDataRef((int)page - 1, ref zd);
                                if (zd == null) {
                                    MessageBox.Show(string.Format("pa.GetPgZoomDataRef({0}, ref zd) has returned a null PgZoomData\n\nAborting Zoom Reset for this Page.", page - 1), "ScaleRects(ZoomReset)",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    continue;
                                }
                                // Restores the size and dpi snapshotted by SetZoomResets and
                                // clears the zoom counter and both auto-fit flags.
                                newPgBmapH = zd.pgBmapH;
                                newPgBmapW = zd.pgBmapW;
                                newDpi = zd.dpi;
                                zd.zoomCnt = 0;
                                zd.mstrDpiAutoDelta = false;
                                zd.curDpiAutoDelta = false;
                                break;
                            case "Resize":
                                // Resize only grows a page smaller than the usable area on both
                                // axes, to the nearer edge as CheckFullWidthPage does; a page
                                // overflowing either axis is left for zooming or scrolling and
                                // keeps its old values.
                                if (((panel.Width - 2) - bd.pgBmapW) > 0) {
                                    if ((panel.Height - 2) - bd.pgBmapH > 0) {  //Picture Box is smaller than viewable panel in both directions.
                                        double wDelta = (panel.Width - 2) - bd.pgBmapW;
                                        double hDelta = (panel.Height - 2) - bd.pgBmapH;
                                        if (wDelta < hDelta) { //resize to fit nearest width limit
                                            newPgBmapW = (panel.Width - 2);
                                            newPgBmapH = newPgBmapW / stfPageW * stfPageH;
                                            newDpi = 72 * (newPgBmapW / stfPageW);
                                        } else { //resize to fit nearest height limit
                                            newPgBmapH = (panel.Height - 2);
                                            newPgBmapW = newPgBmapH / stfPageH * stfPageW;
                                            newDpi = 72 * (newPgBmapH / stfPageH);
                                        }
                                        initZoomReset = true;
                                        if (curPage == page) {  //Set curPageZoomDelta to indicate that current page was resized
                                            curPageZoomDelta = true;
                                        }
                                    } else { //Picture Box is too high  Zoom or Scroll
                                        continue;
                                    }
                                } else {     //Picture Box is too wide.  Zoom or Scroll.
                                    continue;
                                }
                                break;
                        } //end of switch(mode)

                        // Reached only by pages whose size was recomputed in this pass.
                        pa.SetPgBMapData((int)page - 1, newPgBmapH, newPgBmapW);
                        pa.GetFieldArrayRef((int)page - 1, ref fields);
                        if (fields == null) {
                            // With no field list both scale factors are stored as 0, which
                            // ShowPage refuses if fields exist for the page later.
                            pa.SetPageScale((int)page - 1, newDpi, 0, 0);
                        } else {
                            //Calculate the proportion between the STF document and the bitmap size.
                            xFactor = newPgBmapW / stfPageW;
                            yFactor = newPgBmapH / stfPageH;
                            pa.SetPageScale((int)page - 1, newDpi, xFactor, yFactor);
                            for (int i = 0; i < fields.Count; i++) {
                                Field fld = fields[i];
                                // PDF boxes have a bottom-left origin with y growing upward while
                                // the bitmap's y grows downward, so the top edge maps to stfPageH
                                // - top (bottom plus height is top). E.g. page height 792, top
                                // 700, bottom 680, yFactor 1.25: y = 92×1.25 = 115, height = 25.
                                float x = (float)(fld.bbox.left * xFactor);
                                float y = (float)((stfPageH - fld.bbox.bottom - (fld.bbox.top - fld.bbox.bottom)) * yFactor);
                                float width = (float)((fld.bbox.right - fld.bbox.left) * xFactor);
                                float height = (float)((fld.bbox.top - fld.bbox.bottom) * yFactor);
                                fld.sbox = new RectangleF(x, y, width, height);
                            }
                        }

                    }
                } catch (Exception ex) {
                    success = false;
                    MessageBox.Show(ex.ToString(), "ScaleRects():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                } finally {
                    // Only a successful open raises initZoomReset here; the other modes set it
                    // inside the switch.
                    if (mode == "OpenFile") {
                        if (success) {
                            initZoomReset = true;
                        }
                    }
                } // end of try..catch..finally
            } // end of if (hPdf != null)
            return success;
        } // end of ScaleRects()

        /// <summary>
        /// Grows a bitmap smaller than the usable panel area (panel size minus 2) on both axes
        /// until it touches the nearer limit, keeping the aspect ratio and recomputing dpi; returns
        /// true only when it changed the values. E.g. usable 1000×800, page 612×792 at 500×647.1:
        /// wDelta 500 is not below hDelta 152.9, so H = 800, W ≈ 618.2, dpi ≈ 72.7.
        /// </summary>
        public bool CheckFullWidthPage(ref double pgBmapW, ref double pgBmapH, ref double dpi, double stfPageW, double stfPageH) {
            double wDelta, hDelta;
            bool fullDimZoom = false;
            if ((panel.Width - 2) > pgBmapW) {
                wDelta = (panel.Width - 2) - pgBmapW;
                if ((panel.Height - 2) > pgBmapH) {
                    hDelta = (panel.Height - 2) - pgBmapH;
                    if (wDelta < hDelta) { //resize to fit nearest width limit
                        pgBmapW = (panel.Width - 2);
                        pgBmapH = pgBmapW / stfPageW * stfPageH;
                        dpi = 72 * (pgBmapW / stfPageW);
                    } else { //resize to fit nearest height limit
                        pgBmapH = (panel.Height - 2);
                        pgBmapW = pgBmapH / stfPageH * stfPageW;
                        dpi = 72 * (pgBmapH / stfPageH);
                    }
                    fullDimZoom = true;
                }
            }
            return fullDimZoom;
        }

        /// <summary>
        /// Centres the picture box on each axis where bMap is smaller than the visible area; bMap
        /// must already be set, so this runs after ShowPage builds it. The visible height loses the
        /// horizontal scroll bar when bMap is wider than the panel, and the visible width loses the
        /// vertical one when it is taller. E.g. usable 1000×800 and bMap 618×800: Y keeps its start
        /// value and X = (1000-618)/2 = 191.
        /// </summary>
        public void CenterPicPanel() {
            Point pt = new Point(0, 0);
            if (resetScrollBars) {
                panel.VerticalScroll.Value = 0;
                panel.VerticalScroll.Value = 0;
                panel.HorizontalScroll.Value = 0;
                panel.HorizontalScroll.Value = 0;
            } else {
                pt = pictureBox.Location;
            }

            int vH, vW;
            if (bMap.Width > (panel.Width - 2)) {
                vH = panel.Height - (2 + _horScrollH);
            } else {
                vH = panel.Height - 2;
            }

            if (bMap.Height > (panel.Height - 2)) {
                vW = panel.Width - (2 + _vertScrollW);
            } else {
                vW = panel.Width - 2;
            }

            if (vH > bMap.Height) {
                pt.Y = (int)((float)(vH - bMap.Height) / 2.0F);
            }

            if (vW >= bMap.Width) {
                pt.X = (int)((float)(vW - bMap.Width) / 2.0F);
            }

            pictureBox.Location = pt;
        }

        /// <summary>
        /// Disposes the displayed image and both page bitmaps and shrinks the picture box to 5×5.
        /// The bMap and _bMapBase fields still refer to the disposed bitmaps afterwards, so
        /// ShowPage must be called with newBase true before a page is shown again.
        /// </summary>
        public void ClearBmaps() {
            if (pictureBox.Image != null) {
                pictureBox.Image.Dispose();
                pictureBox.Image = null;
                pictureBox.Size = new Size(5, 5);
            }
            if (bMap != null) {
                bMap.Dispose();
            }
            if (_bMapBase != null) {
                _bMapBase.Dispose();
            }
        }
        /// <summary>
        /// Snapshots every page's current dpi and bitmap size into its zoom data, the baseline that
        /// ZoomReset and ZoomIn's restore step return to, then lowers initZoomReset. Pages with a
        /// missing record are reported and skipped. Loops over this instance's numPages, so
        /// ScaleRects(OpenFile) must have run first.
        /// </summary>
        public void SetZoomResets(ref Pdf pdf, ref PageArray pa) {
            PageScale sd = null;
            PgBMapData bd = null;
            int numPages = (int)this.numPages;
            for (int i = 0; i <= numPages - 1; i++) {
                sd = pa.GetPageScale(i);
                if (sd == null) {
                    MessageBox.Show(string.Format("pa.GetPageScale({0}) has returned a null ScaleField.", i), "SetZoomResets()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                bd = pa.GetPgBMapData(i);
                if (bd == null) {
                    MessageBox.Show(string.Format("pa.GetPgBMapData({0}) has returned a null PgBMapData.", i), "SetZoomResets()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }
                pa.SetPgZoomData(i, sd.dpi, bd.pgBmapH, bd.pgBmapW);
            }
            initZoomReset = false;
        }
    }
}
