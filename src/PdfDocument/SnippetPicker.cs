/*
 * Collects, for one category name set by the constructor, snippet names, prefixes, descriptions
 * and bodies in four string lists that start empty.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace PdfDocument {
    public class SnippetPicker {
        public string catName;
        public List<string> snipNames = new List<string>();
        public List<string> snipPrefixes = new List<string> ();
        public List<string> snipDescs = new List<string> ();
        public List<string> snipBodys = new List<string> ();

        public SnippetPicker(string categoryName) {
            this.catName = categoryName;
        }
    }
}
