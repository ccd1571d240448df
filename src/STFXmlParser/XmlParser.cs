/*
 * Field data classes here are filled by an XML parser that walks a byte buffer with an XmlReader
 * and writes the results into a shared PageArray. Parse collects each start element's attributes
 * and passes them to ProcessStartElement. That method either creates a field and appends it to the
 * current page, or changes the field most recently appended there (bbox, font, cid_font).
 * CurrentPage, taken from a page element's ref, and ElementName, the last element that carries
 * text, are the state that later calls rely on. TextField.OutputToXML writes a field back out,
 * emitting each attribute only when it differs from the constructor default.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace STFXmlParser
{
    /// <summary>
    /// Holds a zoom count, a dpi, page bitmap height and width, and two auto-delta flags.
    /// </summary>
    public class PgZoomData
    {
        /// <summary>
        /// Only the count and the two flags are set here; dpi, pgBmapH and pgBmapW keep the double
        /// default of 0.
        /// </summary>
        public PgZoomData()
        {
            zoomCnt             =   0;
            mstrDpiAutoDelta    =   false;
            curDpiAutoDelta     =   false;
        }

        public int  zoomCnt         { get; set; }
        public double dpi           { get; set; }
        public double pgBmapH       { get; set; }
        public double pgBmapW       { get; set; }
        public bool mstrDpiAutoDelta { get; set; }
        public bool curDpiAutoDelta { get; set; }
    }
    //
    // Cover classes, all from field class are for holding returned xml parsed field data
    //
    public class BarcodeField : Field
    {
        public BarcodeField()
        {}
        /// <summary>
        /// A barcode field serialises to an empty string, so it contributes nothing to written XML.
        /// </summary>
        public override string OutputToXML() { return "";}
    }
    
    public class CidField : Field
    {
        /// <summary>
        /// Cid fields accept only three justifications, unlike the five on TextField.
        /// </summary>
        public enum justification { left, right, center }
        
        public justification just;
        public bool visible;
        public string font_name;
        public uint font_size;
        public bool font_bold;
        public bool font_italic;
        /// <summary>
        /// Kept as text; the parser overwrites it only for rotate values other than "0".
        /// </summary>
        public string rotation;
        
        /// <summary>
        /// These defaults stay in place for every attribute that a cid element omits.
        /// </summary>
        public CidField()
        {
            just = justification.left;
            visible = true;
            font_name = "Arial";
            font_size = 6;
            font_bold = false;
            font_italic = false;
            rotation = (@"0");
        }
        /// <summary>
        /// Like barcode fields, cid fields serialise to an empty string.
        /// </summary>
        public override string OutputToXML() { return ""; }
    }
    
    public class TextField : Field
    {
        /// <summary>
        /// dec and dec_np are read and written as "decimal" and "decimal_no_point".
        /// </summary>
        public enum justification { left, right, center, dec, dec_np }
        public enum text_case { upper, lower, mixed }
        public enum vert_align { bottom, baseline }
        public justification just;
        public text_case tc;
        public vert_align va;
        public bool visible;
        public bool editable;
        public bool multiline;
        /// <summary>
        /// insert_commas and commas_locked together hold one of four states that map to the
        /// attribute values true, false, true_locked and false_locked; negs_in_parens and
        /// negs_locked pair the same way.
        /// </summary>
        public bool insert_commas;
        public bool commas_locked;
        public bool negs_in_parens;
        public bool negs_locked;
        // link is the destination page index
        public uint link_page;
        public string font_name;
        public bool font_locked;
        public uint font_size;
        public bool font_bold;
        public bool font_italic;
        public bool checkbox;
        /// <summary>
        /// Holds a regular expression; while it is empty OutputToXML writes no validation element.
        /// </summary>
        public string validation;
        public string validation_description;

        /// <summary>
        /// These values are the defaults that OutputToXML leaves out, so a field built here and
        /// never changed writes only its ref, data, bbox and font.
        /// </summary>
        public TextField()
        {
            just = justification.left;
            va = vert_align.bottom;
            tc = text_case.mixed;
            multiline = false;
            visible = true;
            editable = true;
            insert_commas = true;
            commas_locked = false;
            negs_in_parens = true;
            negs_locked = false;
            link_page = 0;
            font_locked = false;
            font_name = "Courier New";
            font_size = 12;
            font_bold = false;
            font_italic = false;
            validation = "";
            validation_description = "";
            checkbox = false;
        }

        //
        //  Create a xml string from the data
        //
        public override string OutputToXML()
        {
            // Built by concatenation, with one attribute per field that differs from its default.
            string ret = "";
            
            ret += "<text ref=\"" + ref_name + "\"";
            switch (just)
            {
                // The default label shares the left branch, so any value outside the declared
                // members is written as left.
                case(justification.left):
                default:
                    ret += " justification=\"left\"";
                    break;
                case(justification.right):
                    ret += " justification=\"right\"";
                    break;
                case(justification.center):
                    ret += " justification=\"center\"";
                    break;
                case(justification.dec):
                    ret += " justification=\"decimal\"";
                    break;
                case(justification.dec_np):
                    ret += " justification=\"decimal_no_point\"";
                    break;

            }

            // Anything other than bottom is written as baseline, the only other declared value.
            if (va != vert_align.bottom) ret += " vertical_alignment=\"baseline\"";
            if (multiline) ret += " multiline=\"true\"";
            if (checkbox) ret += " checkbox=\"true\"";
            // The attribute is spelled "visable", the same key the parser reads, so the two must
            // stay in step.
            if (!visible) ret += " visable=\"false\"";
            if (!editable) ret += " editable=\"false\"";
            if (link_page != 0) ret += " link=\"" + link_page + "\"";
            // Written only for upper or lower; the ternary supplies the closing quote along with
            // the value.
            if (!(tc == text_case.mixed)) ret += " case=\"" + (tc == text_case.upper ? "upper\"" : "lower\"");

            // Written only when the state differs from unlocked true. Example: insert_commas false
            // and unlocked gives "false", true and locked gives "true_locked", false and locked
            // gives "false_locked", and true unlocked writes nothing; the parser maps each value
            // back to the same pair.
            if (!insert_commas || commas_locked)
            {
                if (insert_commas) ret += " insert_commas=\"true_locked\"";
                else
                {
                    if (commas_locked) ret += " insert_commas=\"false_locked\"";
                    else ret += " insert_commas=\"false\"";
                }
            }

            // Same four-state encoding as commas: nothing is written for unlocked true.
            if (!negs_in_parens || negs_locked)
            {
                if (negs_in_parens) ret += " negatives_in_parenthesis=\"true_locked\"";
                else
                {
                    if (negs_locked) ret += " negatives_in_parenthesis=\"false_locked\"";
                    else ret += " negatives_in_parenthesis=\"false\"";
                }
            }

            // The opening tag closes here; data, bbox, font and validation follow as child
            // elements.
            ret += ">\n"; // end the text starting element
            // Empty data becomes a self-closing element; otherwise the text is wrapped in CDATA so
            // markup characters in it need no escaping.
            if (data.Length == 0) ret += "<data/>\n";
            else ret += "<data><![CDATA[" + data + "]]></data>\n";
            // The invariant culture always writes '.' as the decimal separator, matching the
            // parser, which reads bbox values with the invariant culture.
            ret += string.Format(CultureInfo.InvariantCulture, "<bbox left=\"{0}\" top=\"{1}\" right=\"{2}\" bottom=\"{3}\"/>\n", bbox.left, bbox.top, bbox.right, bbox.bottom);
            ret += "<font size=\"" + font_size + "\"";
            // Two flags yield four styles; the parser sets the flags from these same style names.
            if (font_bold && font_italic) ret += " style=\"bolditalic\"";
            else if (font_bold) ret += " style=\"bold\"";
            else if (font_italic) ret += " style=\"italic\"";
            else ret += " style=\"regular\"";

            // Locking is written only when set, since the parser treats a missing locked attribute
            // as false.
            if (font_locked) ret += " locked=\"true\"";
            ret += ">" + font_name + "</font>\n";
            // The description is written whenever a regex exists, even if the description is
            // empty.
            if (validation.Length > 0) 
            {
                ret += "<validation>";
                ret += "<description><![CDATA[" + validation_description + "]]></description>";
                ret += "<regex><![CDATA[" + validation + "]]></regex></validation>\n";
            }
            ret += "</text>\n";
            return ret;
        }
    }

    //
    // XmlParser
    // Internal class to parse the xml in a PDFM package
    //
    class XmlParser
    {
        /// <summary>
        /// Reads over buffer; created once in the constructor, so one parser instance parses its
        /// data once.
        /// </summary>
        private XmlReader reader;
        private MemoryStream buffer;
        /// <summary>
        /// Receives every parsed field; the caller's PageArray is filled in place.
        /// </summary>
        private PageArray pageArray;
        /// <summary>
        /// 1-based page number from the last page element; fields are stored at CurrentPage-1, and
        /// 0 means no page has been seen yet.
        /// </summary>
        private int CurrentPage;
        /// <summary>
        /// Name of the last opened element that carries text, which tells ProcessCharacters where
        /// to store text; it is reset only by the next such element, not by end tags.
        /// </summary>
        private string ElementName;

        //
        // Default creator for XmlParser
        public XmlParser(ref PageArray pa, byte[] data)
        { 
            // The reader works directly over the supplied bytes.
            buffer = new MemoryStream(data);
            ElementName = "";
            // default the settings
            XmlReaderSettings settings      = new XmlReaderSettings();
            // Ignoring whitespace keeps indentation between elements from reaching
            // ProcessCharacters as text.
            settings.IgnoreWhitespace       = true;
            settings.IgnoreComments         = true;
            // A DTD in the input is skipped instead of processed or rejected.
            settings.DtdProcessing          = DtdProcessing.Ignore;
            reader = XmlReader.Create(buffer, settings);
            pageArray = pa;
        }

        //
        // Parse the xml data into the page array
        //
        public bool Parse()
        {

            // One dictionary is reused for every element and cleared after each dispatch; XML
            // forbids repeated attribute names on one element, so Add meets no duplicate key.
            Dictionary<string, string> Attributes = new Dictionary<string, string>();

            while (reader.Read()) 
            {
                if (reader.IsStartElement()) 
                {
                    if (reader.HasAttributes) 
                    {
                        while (reader.MoveToNextAttribute()) 
                        {
                            Attributes.Add(reader.Name, reader.Value);
                        }
                        // Returns the reader from the last attribute to the element, so Name and
                        // IsEmptyElement below describe the element itself.
                        reader.MoveToElement();
                    }
                    ProcessStartElement(reader.Name, Attributes);
                    Attributes.Clear();

                    // A self-closing element such as <data/> produces no EndElement node, so its
                    // end is handled here.
                    if (reader.IsEmptyElement)
                        ProcessEndElement(reader.Name);
                }
                else if (reader.NodeType == XmlNodeType.EndElement) 
                {
                    ProcessEndElement(reader.Name);
                }
                else if (reader.NodeType == XmlNodeType.CDATA || reader.NodeType == XmlNodeType.Text) 
                {
                    // ReadContentAsString joins adjacent text and CDATA nodes and leaves the
                    // reader on the following node; the loop's next Read would step past that
                    // node, so an end tag reached this way is handled here.
                    ProcessCharacters(reader.ReadContentAsString());
                    if (reader.NodeType == XmlNodeType.EndElement) 
                        ProcessEndElement(reader.Name);
                }
            }
            // Runs after the whole document, once every box page has been registered through
            // AddBoxPage.
            pageArray.SetBoxedPageList();
            // Always returns true; malformed XML or unparsable numbers surface as exceptions from
            // the reader or from Convert.
            return true;
        }

        //
        // Element parsing functions
        //
        //
        // pdfm element holds the form that refers to the .stf file
        //
        private void ProcessStartElement(string name, Dictionary<string, string> Attributes)
        {
            string value;
            //
            // pdfm file element
            //
            if (name.ToLower() == "form")
            {
                // Only the ref attribute is used; it names the form file and is stored on the page
                // array.
                foreach(KeyValuePair<string, string> kvp in Attributes)
                {
                    switch (kvp.Key)
                    {
                        case"ref":
                            pageArray.STFName = kvp.Value;
                            break;
                        default:
                            break;
                    }
                }
            }
            //
            // image page spec element
            //
            else if (name.ToLower() == "page")
            {
                // A page element without attributes leaves CurrentPage unchanged, so following
                // fields go to the previous page.
                if (Attributes.Count > 0)
                {
                    if (Attributes.TryGetValue("ref", out value))
                    {
                        // The first two characters of ref are dropped and the rest parsed as the
                        // page number, e.g. "xx5" gives 5; a ref shorter than two characters or
                        // with non-digits after them throws.
                        value = value.Substring(2);
                        CurrentPage = Convert.ToInt32(value);
                    }
                }

            }
            else if(name.ToLower() == "pdf417" ||
                 name.ToLower() == "code39" ||
                 name.ToLower() == "int2of5" ||
                 name.ToLower() == "qrcode")
            {
                // Barcode elements carry only a ref; the lowercased element name records which
                // barcode type the page holds.
                BarcodeField c = new BarcodeField();

                foreach(KeyValuePair<string, string> kvp in Attributes)
                {
                    switch (kvp.Key)
                    {
                        case"ref":
                            c.ref_name = kvp.Value;
                            break;
                        default:
                            break;
                    } // end switch
                }

                // Fields with an empty ref are not stored.
                if (c.ref_name.Length > 0)
                {
                    pageArray.AddPageField(CurrentPage-1, c);
                    // The page is registered under the barcode type, e.g. a qrcode element on page
                    // 3 adds ("qrcode", 3).
                    pageArray.AddBoxPage(name.ToLower(), (uint)CurrentPage);
                }
            }
            else if (name.ToLower() == "text")
            {
                TextField tf = new TextField();
                foreach (KeyValuePair<string, string> kvp in Attributes)
                {
                    switch (kvp.Key)
                    {
                        case "ref":
                            tf.ref_name = kvp.Value;
                            break;
                        case "justification":
                            // Unrecognised justification values leave the default left.
                            switch (kvp.Value)
                            {
                                case "left":
                                    tf.just = TextField.justification.left;
                                    break;
                                case "right":
                                    tf.just = TextField.justification.right;
                                    break;
                                case "center":
                                    tf.just = TextField.justification.center;
                                    break;
                                case "decimal":
                                    tf.just = TextField.justification.dec;
                                    break;
                                case "decimal_no_point":
                                    tf.just = TextField.justification.dec_np;
                                    break;
                            }
                            break;
                        case "multiline":
                            // Boolean attributes are compared to exact lowercase strings; only the
                            // value that differs from the default changes the field.
                            if (kvp.Value == "true") tf.multiline = true;
                            break;
                        case "visable":
                            if (kvp.Value == "false") tf.visible = false;
                            break;
                        case "editable":
                            if (kvp.Value == "false") tf.editable = false;
                            break;
                        case "checkbox":
                            if (kvp.Value == "true") tf.checkbox = true;
                            break;
                        case "case":
                            if (kvp.Value == "upper") tf.tc = TextField.text_case.upper;
                            else if (kvp.Value == "lower") tf.tc = TextField.text_case.lower;
                            else tf.tc = TextField.text_case.mixed;
                            break;
                        case "vertical_alignment":
                            if (kvp.Value == "bottom") tf.va = TextField.vert_align.bottom;
                            else if(kvp.Value == "baseline") tf.va = TextField.vert_align.baseline;
                            else tf.va = TextField.vert_align.bottom;
                            break;
                        // Convert.ToUInt32 throws on negative or non-numeric text.
                        case "link":
                            tf.link_page = Convert.ToUInt32(kvp.Value);
                            break;
                        // Inverse of the encoding in OutputToXML; unrecognised values leave the
                        // unlocked true default.
                        case "insert_commas":
                            if (kvp.Value == "true") tf.insert_commas = true;
                            else if (kvp.Value == "false") tf.insert_commas = false;
                            else if (kvp.Value == "true_locked")
                            {
                                tf.insert_commas = true;
                                tf.commas_locked = true;
                            }
                            else if (kvp.Value == "false_locked")
                            {
                                tf.insert_commas = false;
                                tf.commas_locked = true;
                            }
                            break;
                        case "negatives_in_parenthesis":
                            if (kvp.Value == "true") tf.negs_in_parens = true;
                            else if (kvp.Value == "false") tf.negs_in_parens = false;
                            else if (kvp.Value == "true_locked")
                            {
                                tf.negs_in_parens = true;
                                tf.negs_locked = true;
                            }
                            else if (kvp.Value == "false_locked")
                            {
                                tf.negs_in_parens = false;
                                tf.negs_locked = true;
                            }
                            break;
                        default:
                            break;
                    } // end switch
                }
                // end foreach
                if (tf.ref_name.Length > 0)
                {
                    pageArray.AddPageField(CurrentPage-1, tf);
                    // Checkbox text fields also register their page as a box page under
                    // "checkbox".
                    if (tf.checkbox == true)
                    {
                        pageArray.AddBoxPage("checkbox", (uint)CurrentPage);
                    }
                }
            }
            else if(name.ToLower() == "cid")
            {
                // Cid elements read only ref, justification, visable and rotate; font details
                // arrive later in a cid_font child.
                CidField f = new CidField();
                foreach (KeyValuePair<string, string> kvp in Attributes)
                {
                    switch(kvp.Key)
                    {
                        case"ref":
                            f.ref_name = kvp.Value;
                            break;
                        case"justification":
                            switch(kvp.Value)
                            {
                                case"left":
                                    f.just = CidField.justification.left;
                                    break;
                                case"right":
                                    f.just = CidField.justification.right;
                                    break;
                                case"center":
                                    f.just = CidField.justification.center;
                                    break;
                            }
                            break;
                        case"visable":
                            if (kvp.Value == "false")
                                f.visible = false;
                            break;
                        // "0" is skipped because it is already the default rotation.
                        case"rotate":
                            if(kvp.Value != "0")
                                { f.rotation = kvp.Value; }
                            break;
                        default:
                            break;
                    } // end switch
                }
                if (f.ref_name.Length > 0)
                    pageArray.AddPageField(CurrentPage-1, f);
            }
            // for elements with character data
            else if (name.ToLower() == "data" || name.ToLower() == "cid_value" )
            {
                // Only the name is recorded; the text itself reaches the current field in
                // ProcessCharacters.
                ElementName = name.ToLower();               
            }
            else if (name.ToLower() == "bbox" || name.ToLower() == "cid_bbox")
            {
                // bbox and cid_bbox are children of a field, so they apply to the field most
                // recently appended on the current page.
                Field f = pageArray.GetBackPageField(CurrentPage-1);

                float left, right, top, bottom;

                // Any side missing from the attributes stays 0.
                left = right = top = bottom = 0.0f;

                foreach (KeyValuePair<string, string> kvp in Attributes)
                {
                    switch (kvp.Key)
                    {
                        case "left":
                            left = (float)Convert.ToDouble(kvp.Value, CultureInfo.InvariantCulture);
                            break;
                        case "right":
                            right = (float)Convert.ToDouble(kvp.Value, CultureInfo.InvariantCulture);
                            break;
                        case "top":
                            top = (float)Convert.ToDouble(kvp.Value, CultureInfo.InvariantCulture);
                            break;
                        case "bottom":
                            bottom = (float)Convert.ToDouble(kvp.Value, CultureInfo.InvariantCulture);
                            break;
                    }
                }
                // FloatRect takes its arguments in the order left, top, right, bottom.
                f.bbox = new FloatRect(left, top, right, bottom);
            }
            else if (name.ToLower() == "font")
            {
                // The field before a font element must be a TextField; a null result skips the
                // element and leaves ElementName unchanged.
                TextField f = (TextField)pageArray.GetBackPageField(CurrentPage-1);
                if(f != null)
                {
                    // Set so the font element's text becomes the font name.
                    ElementName = name.ToLower();
                    foreach (KeyValuePair<string, string> kvp in Attributes)
                    {
                        // Only bold, italic and bolditalic set flags; any other style, such as
                        // regular, leaves both false.
                        if (kvp.Key == "size")
                            f.font_size = Convert.ToUInt32(kvp.Value);
                        else if (kvp.Key == "style")
                        {
                            if (kvp.Value == "bold")
                                f.font_bold = true;
                            else if (kvp.Value == "italic")
                                f.font_italic = true;
                            else if (kvp.Value == "bolditalic")
                            {
                                f.font_bold = true;
                                f.font_italic = true;
                            }
                        }
                        else if (kvp.Key == "locked")
                        {
                            if (kvp.Value == "true")
                                f.font_locked = true;
                        }
                    }
                }                
            }
            else if(name.ToLower() == "cid_font")
            {
                // Same pattern as font for cid fields, except that there is no locked attribute.
                CidField f = (CidField)pageArray.GetBackPageField(CurrentPage-1);
                if (f != null)
                {
                    ElementName = name.ToLower();
                    foreach (KeyValuePair<string, string> kvp in Attributes)
                    {
                        if (kvp.Key == "size")
                            f.font_size = Convert.ToUInt32(kvp.Value);
                        else if (kvp.Key == "style")
                        {
                            if (kvp.Value == "bold")
                                f.font_bold = true;
                            else if (kvp.Value == "italic")
                                f.font_italic = true;
                            else if (kvp.Value == "bolditalic")
                            {
                                f.font_bold = true;
                                f.font_italic = true;
                            }
                        }
                    }
                }
            }
            else if (name.ToLower() == "description")
                ElementName = name.ToLower();
            else if (name.ToLower() == "regex")
                ElementName = name.ToLower();

        }

        //
        // End element handler
        //
        private void ProcessEndElement(string name)
        {

        }

        //
        // Get the CDATA of the parsed xml
        //
        private void ProcessCharacters(string characters)
        {
            // Text is dropped before the first page element or before any text-carrying element
            // has opened.
            if(CurrentPage > 0 && ElementName.Length > 0)
            {
                // Text always goes to the last field appended on the current page.
                Field f = pageArray.GetBackPageField(CurrentPage-1);
                if (ElementName == "data" || ElementName == "cid_value" )
                {
                       // Both data and cid_value fill the shared data member of Field.
                       f.data = characters;
                }
                else if (ElementName == "cid_font")
                {
                    // Only cid_font text is routed to a CidField; it sets the font name.
                    CidField cf = (CidField)f;
                    if (cf != null)
                    {
                        if (ElementName == "cid_font")
                        {
                            cf.font_name = characters;
                        }
                    }
                }
                else
                {
                    // The remaining names (font, description, regex) belong to text fields, so the
                    // last field is treated as a TextField.
                    TextField tf = (TextField)f;
                    if (tf != null)
                    {
                        if (ElementName == "font")
                        {
                            tf.font_name = characters;
                        }
                        else if (ElementName == "description")
                        {
                            tf.validation_description = characters;
                        }
                        else if (ElementName == "regex")
                        {
                            tf.validation = characters;
                        }
                    }
                
                }
            }
        }
    } // end XmlParser
}
