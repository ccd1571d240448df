/*
 * Holds a snippet's prefix, description and its body as a list of strings.
 */
using System.Collections.Generic;

namespace PdfDocument {
    public class Snippet {
        public string prefix { get; set; }
        public List<string> body { get; set; }
        public string description { get; set; }
    }
}
