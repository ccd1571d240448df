using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace STFXmlParser
{
    /**
     * The Page Array class that will contain the parsed STF
     * field list data, organized by page.
     */
    public class PageArray
    {
        // keyed by page
        Dictionary<int, List<Field>> _PageArray;

        // Name of STF form image
        public string STFName { get; set; } = "";
        // These two dictionaries are used to look up field list page numbers and field
        // list array indexes when given a box ID.
        Dictionary<string, DocBoxData> _DocBoxDict { get; set; } = new Dictionary<string, DocBoxData>();
        /// <summary>
        /// Boxes whose names start with "cid" are kept apart from the others; GetBoxPageNum and
        /// GetBoxFieldArrayIndex check the regular dictionary first.
        /// </summary>
        Dictionary<string, DocBoxData> _DocCidBoxDict { get; set; } = new Dictionary<string, DocBoxData>();

        // Boxes can have multiple options, boxed keyed by option
        public Dictionary<string, List<uint>> BoxPageDict { get; set; } = new Dictionary<string, List<uint>>();

        // Page height and width info keyed by page number
        public Dictionary<int, PageScale> ScaleDict { get; set; } = new Dictionary<int, PageScale>();
        // management of stf page dimensions
        public Dictionary<int, PageData> PageDict { get; set; } = new Dictionary<int, PageData>();
        // bitmap dimensions and reference
        public Dictionary<int, PgBMapData> PgBMapDict { get; set; } = new Dictionary<int, PgBMapData>();
        // contains values that support zoom ups and zoom downs on stf images
        public Dictionary<int, PgZoomData> PgZoomDict { get; set; } = new Dictionary<int, PgZoomData>();

        /**
         * Constructs a new PageArray class instance
         */
        public PageArray()
        {
            _PageArray = new Dictionary<int, List<Field>>();
        }

        /**
         * The length of the page array, meaning the number of field list arrays
         */
        public int Length()
        {
            return _PageArray.Count;
        }

        /**
         * Retrieve the array of Field objects stored at the given index. 
         * This is generally used to iterate through the page arrays.
         */
        public List<Field> GetFieldArrayAt(int index)
        {
            // indexing through dictionary
            int i = 0;
            List<Field> _l = null;
            // Dictionary enumeration order is not guaranteed to be key order, so the index counts
            // insertion-order entries rather than page numbers; an index out of range returns
            // null.
            foreach (KeyValuePair<int, List<Field>> _Page in _PageArray)
            {
                if (i == index)
                {
                    _l = _Page.Value;
                    break;
                }
                i++;
            }
            return _l;
        }

        /**
         * Retrieves a box type's field array (page)list by box type.
         */
        public List<uint> GetBoxedPageList(string boxType)
        {
            List<uint> _l = null;
            BoxPageDict.TryGetValue(boxType, out _l);
            return _l;
        }

        /**
         * Returns the number of pages in the boxed page list. This is used
         * to populate the combo box of ToolBelt containing page numbers
         * where boxes are located.
         */
        public int GetBoxedPageListCount(string boxType)
        {
            List<uint> _l = null;
            int _i = 0;
            if (BoxPageDict.TryGetValue(boxType, out _l))
            {
                _i = _l.Count;
            }
            return _i;
        }

        /**
         * Sets a page list used in the ToolBelt form called "boxedpages"
         * to correspond to the pages in a STF that contain boxes - meaning 
         * pages the code will process.
         * A first page holding only the "box1_65535" field is skipped.
         */
        public void SetBoxedPageList()
        {
            List<uint> _l = new List<uint>();
            foreach (KeyValuePair<int, List<Field>> _Page in _PageArray)
            {
                // Key 0 is the first page, since page keys are 0-based.
                if (_Page.Key == 0)
                {
                    List<Field> _fl = GetFieldArray(0);

                    if (_fl.Count == 1)
                    {
                        if (_fl[0].ref_name == "box1_65535")
                        {
                            continue;
                        }
                    }
                }
                _l.Add((uint)(_Page.Key + 1));
            }
            // Add throws if "boxedpages" is already present, so this can run only once for each
            // PageArray.
            BoxPageDict.Add("boxedpages", _l);
        }

        /**
         * Get total box count across pages - this is used in the
         * loading dialog form when loading omn data.
         */
        public int GetTotalBoxCount()
        {
            int _iBCnt = 0;
            foreach (KeyValuePair<int, List<Field>> _Page in _PageArray)
                _iBCnt += _Page.Value.Count;
            return _iBCnt;
        }

        /**
         * Returns a field array that corresponds to a specified page.
         */
        public List<Field> GetFieldArray(int page)
        {
            List<Field> _l = null;
            _PageArray.TryGetValue(page, out _l);
            return _l;
        }

        /**
         * This version of GetFieldArray() returns the field array by reference
         * while also returning null if there is not page reference in the page array.
         */
        public void GetFieldArrayRef(int page, ref List<Field> fa)
        {
            // TryGetValue already sets fa to null on a miss; the explicit null keeps the contract
            // visible to callers.
            if (!_PageArray.TryGetValue(page, out fa))
            {
                fa = null;
            }
        }

        /**
         * Returns the document's entire list of boxes n no page order. This info is 
         * used by methods that search the entire data set of boxes in the docuemnt.
         */
        public List<string> GetDocBoxList()
        {
            List<string> l = new List<string>(_DocBoxDict.Keys);
            if (_DocCidBoxDict.Count > 0)
            {
                l.AddRange(new List<string>(_DocCidBoxDict.Keys));
            }
            return l;
        }

        /**
        Method GetPageScale() returns a scale object
        corresponding to the given page id.
        */
        public PageScale GetPageScale(int page)
        {
            PageScale s;
            if (!ScaleDict.TryGetValue(page, out s))
            {
                s = null;
            }
            return s;
        }

        /**
        Method GetPageData() returns a page data object
        corresponding to the given page id.
        */
        public PageData GetPageData(int page)
        {
            PageData pd;
            if (!PageDict.TryGetValue(page, out pd))
            {
                pd = null;
            }
            return pd;
        }

        /**
        Method GetPgBMapData() returns a PgBMapData object corresponding
        to the given page id.
        */
        public PgBMapData GetPgBMapData(int page)
        {
            PgBMapData bmd;
            if (!PgBMapDict.TryGetValue(page, out bmd))
            {
                bmd = null;
            }
            return bmd;
        }

        /**
        Method GetPgZoomDataRef() returns a zoom object by reference
        corresponding to the given page id.
        */
        public void GetPgZoomDataRef(int page, ref PgZoomData zd)
        {
            // When no zoom data exists, zd is set to null, whatever it held before.
            PgZoomDict.TryGetValue(page, out zd);
        }

        /**
        Method SetPageScale() sets the calculated scale of a page
        generated by the STF XML parser. This is generated when boxes
        are coupled with bitmap page dimensions in order to translate 
        points (defined in pixels?) to box pixels.
        */
        public void SetPageScale(int page, double dpi, double xScale, double yScale)
        {
            PageScale s = null;
            if (ScaleDict.TryGetValue(page, out s))
            {
                s.dpi = dpi;
                s.xScale = xScale;
                s.yScale= yScale;
            }
            else
            {
                s = new PageScale();
                s.dpi = dpi;
                s.xScale = xScale;
                s.yScale = yScale;
                ScaleDict.Add(page, s);
            }
        }

        /**
        Method SetPageData() sets the page height, width and rotation
        of a page, creating the page data entry if it doesn't exist.
        */
        public void SetPageData(int page, double pageH, double pageW,  int pageRot)
        {
            PageData pd = null;
            if (PageDict.TryGetValue(page, out pd))
            {
                pd.pageH = pageH;
                pd.pageW = pageW;
                pd.pageRot = pageRot;
            }
            else
            {
                pd = new PageData();
                pd.pageH = pageH;
                pd.pageW = pageW;
                pd.pageRot = pageRot;
                PageDict.Add(page, pd);
            }
        }

        public void SetPgBMapData(int page, double pgBmapH, double pgBmapW)
        {
            PgBMapData bmd = null;
            if (PgBMapDict.TryGetValue(page, out bmd))
            {
                bmd.pgBmapH = pgBmapH;
                bmd.pgBmapW = pgBmapW;
            }
            else
            {
                bmd = new PgBMapData();
                bmd.pgBmapH = pgBmapH;
                bmd.pgBmapW = pgBmapW;
                PgBMapDict.Add(page, bmd);
            }
        }

        /**
        Method SetPgZoomData() initializes the full page zoom management data for a page.
        */
        public void SetPgZoomData(int page, double dpi, double pgBmapH, double pgBmapW)
        {
            PgZoomData zd = null;
            if (PgZoomDict.TryGetValue(page, out zd))
            {
                // Reinitializing an existing page resets the zoom count and auto-delta flags, and
                // a new object relies on the PgZoomData defaults instead.
                zd.zoomCnt = 0;
                zd.dpi = dpi;
                zd.pgBmapH = pgBmapH;
                zd.pgBmapW = pgBmapW;
                zd.mstrDpiAutoDelta = false;
                zd.curDpiAutoDelta = false;
            }
            else
            {
                zd = new PgZoomData();
                zd.dpi = dpi;
                zd.pgBmapH = pgBmapH;
                zd.pgBmapW = pgBmapW;
                PgZoomDict.Add(page, zd);
            }
        }

        /**
         * Allows storing of the page indexes where a box type is located in a dictionary. 
         * The dictionary "BoxPageDict" will be used for page navigation. Most boxes
         * are written to the standard "box1" field, although other boxes can have
         * multiple boxes, one for each option.
         */
        public void AddBoxPage(string boxType, uint page)
        {
            List<uint> _l;
            if (BoxPageDict.TryGetValue(boxType, out _l))
            {
                if (!_l.Contains(page))
                {
                    _l.Add(page);
                }
            }
            else
            {
                _l = new List<uint>();
                _l.Add(page);
                BoxPageDict.Add(boxType, _l);
            }
        }

        /**
         * Add a Field to a page, creating a page and Field list if the page
         * isn't already represented. Some minor bookkeeping allows for quick retrieval
         * of field list data
         */
        public void AddPageField(int page, Field cField)
        {
            List<Field> _l;
            if (_PageArray.TryGetValue(page, out _l))
            {
                _l.Add(cField);
            }
            else
            {
                _l = new List<Field>();
                _l.Add(cField);
                _PageArray.Add(page, _l);
            }

            // A box1_65535 listing is either a user-prompted-to-scan page, which has
            // its own conventional flows, or an unbox1listed page, like the cover
            // letter, which may require manual entry. In either case, make these
            // listings anonymous so that code that searches the list by box name
            // doesn't shoot itself in the foot by searching for a box that just
            // doesn't happen to be there.
            if (cField.ref_name != "box1_65535")
            {
                // The page is stored 1-based and the index is the field's position just added; for
                // example, the third field on key 1 gives page 2, index 2.
                DocBoxData cData = new DocBoxData(page + 1, _l.Count - 1);
                if (!cField.ref_name.StartsWith("cid"))
                {
                    // If the same name is added again, the first location wins and later
                    // duplicates cannot be looked up by name.
                    if (!_DocBoxDict.ContainsKey(cField.ref_name))
                    {
                        _DocBoxDict.Add(cField.ref_name, cData);
                    }
                }
                else
                {
                    if (!_DocCidBoxDict.ContainsKey(cField.ref_name))
                    {
                        _DocCidBoxDict.Add(cField.ref_name, cData);
                    }
                }
            }
        }

        /**
         * This method allows lookup of the page number by supplying a box id string.
         * The regular box dictionary is searched first, then the cid box dictionary,
         * and the 1-based page number of the box is returned.
         **/
        public int GetBoxPageNum(string box)
        {
            DocBoxData data;
            if (!_DocBoxDict.TryGetValue(box, out data))
            {
                _DocCidBoxDict.TryGetValue(box, out data);
            }
            // DocBoxData is a class, so a box found in neither dictionary leaves data null and
            // this line throws NullReferenceException.
            return data.paPage;
        }

        /**
         * This method allows lookup of the index into the field list of the id of 
         * the box that is its parameter. Given an stf image, this lookup will
         * find the index into the field list array containing the requested box id.
         **/
        public int GetBoxFieldArrayIndex(string box)
        {
            //  try first search regular list then try chid box list
            DocBoxData data;
            if (!_DocBoxDict.TryGetValue(box, out data))
            {
                _DocCidBoxDict.TryGetValue(box, out data);
            }
            // As with GetBoxPageNum, an unknown box name throws here instead of returning a marker
            // value.
            return data.faIndex;
        }

        /**
         * This simple method retrieves the back page field, which is the last
         * element in the Field List array. 
         **/
        public Field GetBackPageField(int page)
        {
            List<Field> _l;
            Field _f = null;
            if (_PageArray.TryGetValue(page, out _l))
            {
                // An empty list for an existing page would throw here, since the index would be
                // -1.
                _f = _l[_l.Count - 1];
            }
            return _f;
        }

        /**
         * This method writes a STF document XML strucure to file.
         * Returns false if the file could not be written.
        **/
        public bool WriteXML(string FileName)
        {
            bool status = true;
            string docContent = "";
            string pageContent = "";

            string fullPageContent = "";

            List<Field> l = null;

            //  this is the stuff in the XML file: <?xml version="1.0" encoding="ISO-8859-1" standalone="no"?>
            //  <!DOCTYPE form SYSTEM "http://cdn.stf.com/dtd/xml_pdf_form_2.dtd">
            //  <form ref="Canned Librarian blank v4 (incomplete).stf">
            //  <page ref="pg1">
            //  <box1 coord="264,1224,106,169">1</box1>
            //  <box1 coord="270,1211,111,137">2</box1>
            //  <box1 coord="573,476,111,137">test</box1>
            //  </page>
            //  <page ref="pg2">
            //  <text coord="338,1189,2481,2550">§box1[106]§</text>
            //  <text coord="338,1122,2481,2550">§box1[107]§</text>
            //  </page>
            //  </form>
            //

            for (int i = 1; i <= _PageArray.Count; i++)
            {
                if (_PageArray.TryGetValue(i - 1, out l))
                {
                    if (l.Count > 0)
                    {
                        pageContent = "";
                        foreach (Field f in l)
                        {
                            pageContent += f.OutputToXML();
                        }
                        // Fields whose OutputToXML returns "" add nothing, so a page made only of
                        // them is left out altogether.
                        if (pageContent.Length > 0)
                        {
                            fullPageContent += "<page ref=\"pg" + i.ToString() + "\">\n";
                            fullPageContent += pageContent;
                            fullPageContent += "</page>\n";
                        }
                    }
                }
            }
            // When no page has content, no file is written and true is still returned.
            if (fullPageContent.Length > 0)
            {
                docContent += "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" standalone=\"no\"?>\n";
                docContent += "<!DOCTYPE form SYSTEM \"http://cdn.stf.com/dtd/xml_pdf_form_2.dtd\">\n";
                // STFName is escaped, so quotes, ampersands and angle brackets stay well-formed.
                docContent += "<form ref=\"" + System.Security.SecurityElement.Escape(STFName) + "\">\n";
                docContent += fullPageContent;
                docContent += "</form>";
                try
                {
                    // The bytes are ISO-8859-1, as the header declares.
                    byte[] content = System.Text.Encoding.GetEncoding("ISO-8859-1").GetBytes(docContent);
                    // FileMode.Create truncates an existing file, so a failure during the write
                    // can leave it partly written.
                    using (FileStream file_stream = new FileStream(FileName, FileMode.Create, System.IO.FileAccess.ReadWrite))
                    {
                        file_stream.Write(content, 0, content.Length);
                        file_stream.Close();
                    }
                }
                catch
                {
                    status = false;
                }
            }
            return status;
        }
    }

    /**
     * Field/box data class declarations. The Field class defines the base data members of
     * field list elements - from the STF parser.
     **/
    public class FloatRect
    {
        public FloatRect(Single left, Single top, Single right, Single bottom)
        {
            this.left = left;
            this.top = top;
            this.right = right;
            this.bottom = bottom;
        }
        public Single top { get; set; }
        public Single left { get; set; }
        public Single bottom { get; set; }
        public Single right { get; set; }
    }

    /**
     * A Field is one object that allows tracking/processing of STF document fields.
     **/
    public class Field
    {
        // Defines the coordinates for a box.
        public RectangleF sbox { get; set; }
        public FloatRect bbox { get; set; }
        public string ref_name { get; set; }
        public string data { get; set; }
        // tracks left box selections
        public Boolean leftBoxSel { get; set; }
        // tracks right box selections tied to the control key
        public Boolean rightCtrlBoxSel { get; set; }
        // tracks right box selections (for calculation)
        public Boolean rightCalcBoxSel { get; set; }
        // box selection style, as text into VSCODE or clipboard copy copy
        public int ctrlType { get; set; }
        // is box populated by a calculation
        public Boolean isCalculated { get; set; }

        /**
        Field Constructor

        Allows building a Field class with default settings.
        */
        public Field()
        {
            data = "";
            leftBoxSel = false;
            rightCtrlBoxSel = false;
            isCalculated = false;
            rightCalcBoxSel = false;
            ctrlType = -1;
        }

        /**
        OutputToXML() Method

        Defines the method of the polymorphic hierarchical box types used by this
        class. The intent is for the derived method to override this method
        to generate the appropriate XML for the corresponding box type from the data
        it stores.
        */
        public virtual string OutputToXML()
        {
            return "";
        }
    }

    /**
    DocBoxData Class

    Contains references to STF boxes. Used by the STF PageArray class
    to build dictionaries used to look up boxes by id.
    */
    public class DocBoxData {

        /// <summary>
        /// page is the 1-based page number and index is the 0-based position in that page's field
        /// list.
        /// </summary>
        public DocBoxData(int page, int index)
        {
            paPage = page;
            faIndex = index;
        }
        public int paPage { get; set; }
        public int faIndex { get; set; }
    }

    /**
    PageScale Class

    This class instantiates an object that tracks the scale of 
    an STF page, which is the ratio of STF coordinates, once 
    adjusted for "height," to STF parser field list object
    coordinates.
    */
    public class PageScale
    {
        public PageScale() { }
        public double dpi { get; set; }
        public double xScale { get; set; }
        public double yScale { get; set; }
    }

    /** 
    PageData Class

    This class instantiates an object that tracks page dimensions
    including page height, page width and page rotation.
    */
    public class PageData
    {
        public PageData() { }
        public double pageH { get; set; }
        public double pageW { get; set; }
        public int pageRot { get; set; }
    }

    /**
    PgBMapData Class

    This class instantiates an object that tracks page bitmap
    dimensions - height and width.
    */
    public class PgBMapData
    {
        public PgBMapData() { }
        public double pgBmapH { get; set; }
        public double pgBmapW { get; set; }
    }
}
