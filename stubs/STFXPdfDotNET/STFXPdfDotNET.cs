// A stand-in for the STFXPdfDotNET PDF library: only the members Calc Helper calls, rendering
// through PDFium (libpdfium.so from the bblanchon.PDFium.Linux package). Mono finds the library
// for the machine's cpu through the "pdfium" dllmaps in CalcHelper.exe.config (src/CalcHelper/App.config).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace STFXPdfDotNET {
    /// <summary>
    /// An open document: the PDFium document and the pinned buffer it reads from for its whole life.
    /// </summary>
    public class PdfHandle {
        internal IntPtr doc;
        internal GCHandle buffer;
    }

    /// <summary>
    /// Pages run from 1; sizes are in PDF points as displayed (after /Rotate); rotation is in degrees.
    /// </summary>
    public class CSTFPdf {
        private const string Pdfium = "pdfium";
        private const int FPDF_ANNOT = 0x01;
        private const int FPDF_PRINTING = 0x800;

        [StructLayout(LayoutKind.Sequential)]
        private struct FS_SIZEF {
            public float width;
            public float height;
        }

        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FPDF_InitLibrary();
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr FPDF_LoadMemDocument64(IntPtr data, UIntPtr size, string password);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FPDF_CloseDocument(IntPtr doc);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern int FPDF_GetPageCount(IntPtr doc);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern int FPDF_GetPageSizeByIndexF(IntPtr doc, int index, out FS_SIZEF size);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr FPDF_LoadPage(IntPtr doc, int index);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FPDF_ClosePage(IntPtr page);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern int FPDFPage_GetRotation(IntPtr page);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr FPDFBitmap_Create(int width, int height, int alpha);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern int FPDFBitmap_FillRect(IntPtr bitmap, int left, int top, int width, int height, uint color);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FPDF_RenderPageBitmap(IntPtr bitmap, IntPtr page, int x, int y, int width, int height, int rotate, int flags);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr FPDFBitmap_GetBuffer(IntPtr bitmap);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern int FPDFBitmap_GetStride(IntPtr bitmap);
        [DllImport(Pdfium, CallingConvention = CallingConvention.Cdecl)]
        private static extern void FPDFBitmap_Destroy(IntPtr bitmap);

        static CSTFPdf() {
            FPDF_InitLibrary();
        }

        /// <summary>
        /// Returns null if PDFium cannot open the bytes. PDFium takes one password, which may be
        /// either the owner or the user password.
        /// </summary>
        public PdfHandle OpenPdfMem(byte[] buf, string ownerPassword, string userPassword) {
            PdfHandle h = new PdfHandle();
            string password = ownerPassword != "" ? ownerPassword : userPassword;
            h.buffer = GCHandle.Alloc(buf, GCHandleType.Pinned);
            h.doc = FPDF_LoadMemDocument64(h.buffer.AddrOfPinnedObject(), (UIntPtr)buf.Length, password == "" ? null : password);
            if (h.doc == IntPtr.Zero) {
                h.buffer.Free();
                return null;
            }
            return h;
        }

        public void ClosePdf(PdfHandle h) {
            FPDF_CloseDocument(h.doc);
            h.buffer.Free();
        }

        public uint GetPageCount(PdfHandle h) {
            return (uint)FPDF_GetPageCount(h.doc);
        }

        public double GetPageWidth(PdfHandle h, uint page) {
            FS_SIZEF size;
            FPDF_GetPageSizeByIndexF(h.doc, (int)page - 1, out size);
            return size.width;
        }

        public double GetPageHeight(PdfHandle h, uint page) {
            FS_SIZEF size;
            FPDF_GetPageSizeByIndexF(h.doc, (int)page - 1, out size);
            return size.height;
        }

        public int GetPageRotation(PdfHandle h, uint page) {
            IntPtr pg = FPDF_LoadPage(h.doc, (int)page - 1);
            int rotation = FPDFPage_GetRotation(pg) * 90;
            FPDF_ClosePage(pg);
            return rotation;
        }

        /// <summary>
        /// Renders the page on white at dpi into a bitmap of round(W*dpi/72) x round(H*dpi/72)
        /// pixels. The meaning of the first two bools is unknown (perhaps use-MediaBox and crop)
        /// and they are ignored; the third is taken as "printing".
        /// </summary>
        public Bitmap ConvertPageToBitmap(PdfHandle h, uint page, double dpi, bool useMediaBox, bool crop, bool printing) {
            FS_SIZEF size;
            FPDF_GetPageSizeByIndexF(h.doc, (int)page - 1, out size);
            int w = (int)Math.Round(size.width * dpi / 72);
            int hgt = (int)Math.Round(size.height * dpi / 72);

            IntPtr pg = FPDF_LoadPage(h.doc, (int)page - 1);
            IntPtr fbmp = FPDFBitmap_Create(w, hgt, 0);
            FPDFBitmap_FillRect(fbmp, 0, 0, w, hgt, 0xFFFFFFFF);
            FPDF_RenderPageBitmap(fbmp, pg, 0, 0, w, hgt, 0, FPDF_ANNOT | (printing ? FPDF_PRINTING : 0));

            // PDFium's BGRx rows have the same byte layout as a 32bpp Rgb Bitmap.
            Bitmap bmp = new Bitmap(w, hgt, PixelFormat.Format32bppRgb);
            BitmapData data = bmp.LockBits(new Rectangle(0, 0, w, hgt), ImageLockMode.WriteOnly, PixelFormat.Format32bppRgb);
            IntPtr src = FPDFBitmap_GetBuffer(fbmp);
            int srcStride = FPDFBitmap_GetStride(fbmp);
            byte[] row = new byte[w * 4];
            for (int y = 0; y < hgt; y++) {
                Marshal.Copy(src + y * srcStride, row, 0, row.Length);
                Marshal.Copy(row, 0, data.Scan0 + y * data.Stride, row.Length);
            }
            bmp.UnlockBits(data);

            FPDFBitmap_Destroy(fbmp);
            FPDF_ClosePage(pg);
            return bmp;
        }
    }
}
