using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using PdfDocument;
using STFXmlParser;
using Xunit;

namespace CalcHelper.Tests
{
    public class DocumentTests
    {
        public static readonly string SampleDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sample");

        // Job: open a document. DocFile extracts doc.pdf and doc.xml from the sample zip, the XML
        // parser fills the PageArray and Pdf scales the boxes onto a page rendered by the PDF library.
        [Fact]
        public void OpensTheSampleDocumentAndDrawsItsFirstPage()
        {
            var docFile = new DocFile(Path.Combine(SampleDir, "ABCD1234.zip"), Path.Combine(SampleDir, "abcd1234.js"), "", "");
            try
            {
                Assert.True(docFile.ExtractFiles());
                Assert.True(docFile.SetPdfBuffer());
                PageArray pa = null;
                Assert.True(docFile.GetXmlData(ref pa));

                Panel panel = new Panel { Size = new Size(1002, 1400) };
                PictureBox pictureBox = new PictureBox();
                var pdf = new Pdf("pdf1", ref panel, ref pictureBox);
                Assert.True(pdf.ScaleRects(ref docFile.hPdf, "OpenFile", ref pa));

                Assert.Equal(3u, pdf.numPages);
                Assert.Equal(new List<uint> { 1, 2, 3 }, pa.GetBoxedPageList("boxedpages"));
                Assert.Equal(new List<uint> { 1, 3 }, pa.GetBoxedPageList("checkbox"));
                Assert.Equal(new List<uint> { 2 }, pa.GetBoxedPageList("code39"));

                pdf.ShowPage(ref docFile.hPdf, 1, true, ref pa);
                Bitmap page = (Bitmap)pictureBox.Image;
                // A 612 x 792 pt page fitted to the 1000 px wide panel.
                Assert.Equal(1000, page.Width);
                Assert.Equal(1294, page.Height);

                // box1 (left justified, l72 t720 r300 b702) is outlined in blue at its scaled place.
                double f = 1000.0 / 612;
                Assert.Equal(Color.Blue.ToArgb(), page.GetPixel((int)(72 * f), (int)((792 - 711) * f)).ToArgb());
                // The PDF417 barcode that the PDF draws inside box6 (l360 t200 r540 b120) is rendered.
                int dark = 0;
                for (int x = (int)(380 * f); x < (int)(520 * f); x += 3)
                {
                    Color c = page.GetPixel(x, (int)((792 - 150) * f));
                    if (c.R < 64 && c.G < 64 && c.B < 64) dark++;
                }
                Assert.True(dark > 10, "the page's barcode is not rendered");
            }
            finally
            {
                docFile.CleanupFiles();
            }
        }

        // A document written back by WriteXML reads back the same: text beyond ASCII, a link and
        // fractional coordinates, also where the decimal separator is a comma.
        [Fact]
        public void AWrittenDocumentReadsBackTheSame()
        {
            var docFile = new DocFile(Path.Combine(SampleDir, "ABCD1234.zip"), Path.Combine(SampleDir, "abcd1234.js"), "", "");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Assert.True(docFile.ExtractFiles());
                PageArray pa = null;
                Assert.True(docFile.GetXmlData(ref pa));
                var box1 = (TextField)pa.GetFieldArray(0)[0];
                box1.data = "§ 12";
                box1.link_page = 2;
                box1.bbox = new FloatRect(72.5f, 720, 300, 702.25f);
                Assert.True(pa.WriteXML(docFile.xmlFile));

                Assert.True(docFile.GetXmlData(ref pa));
                box1 = (TextField)pa.GetFieldArray(0)[0];
                Assert.Equal("§ 12", box1.data);
                Assert.Equal(2u, box1.link_page);
                Assert.Equal(72.5f, box1.bbox.left);
                Assert.Equal(702.25f, box1.bbox.bottom);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
                docFile.CleanupFiles();
            }
        }
    }
}
