/*
 * Plain holder of eight public strings, a name, prefix, body and description for a function and
 * the same four for a call, each initialised to "NOT ASSIGNED".
 */
using System.Windows.Forms;

namespace PdfDocument {
    public class FunctionPicker {
        public string fcnName = "NOT ASSIGNED";
        public string fcnPrefix = "NOT ASSIGNED";
        public string fcnBody = "NOT ASSIGNED";
        public string fcnDesc = "NOT ASSIGNED";
        public string fcnCallName = "NOT ASSIGNED";
        public string fcnCallPrefix = "NOT ASSIGNED";
        public string fcnCallBody = "NOT ASSIGNED";
        public string fcnCallDesc = "NOT ASSIGNED";
    }
}
