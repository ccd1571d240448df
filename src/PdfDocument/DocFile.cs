/*
 * Unpacks a zipped PDF and XML into a temporary folder, loads them into a PDF memory handle and a
 * PageArray, and scans a JavaScript file to sort the document's box names into
 * checkbox-controlled, calc_controlled, dataflow and calculated sets, stamping a control type on
 * each box's field in one or two page arrays. Two JSON snippet files fill category and function
 * picker dictionaries, each emptied when its file fails a check. ProcessJSFile needs docBoxList
 * filled and SetBoxFormat run first, and its function, marker and orphan lists feed
 * SetCodeNavLists. Refresh scans rewrite only boxes that changed since the last applied scan, and
 * CleanupFiles removes the folder ExtractFiles made.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using STFXmlParser;
using STFXPdfDotNET;
using CalcHelper;


namespace PdfDocument
{
    /// <summary>
    /// Each box list and navigation list comes in two generations: the list refilled by a scan, and
    /// a State snapshot kept from the last scan that was fully applied. Refreshes work by comparing
    /// the two.
    /// </summary>
    public class DocFile
    {
        /// <summary>
        /// Toolbar whose code navigation lists SetCodeNavLists pauses, refills and reselects. While
        /// this is null, those UI calls are skipped and only the bound lists change.
        /// </summary>
        public ToolBelt tb;

        /// <summary>
        /// Temporary folder made by ExtractFiles. It is set even when extraction fails, so
        /// CleanupFiles can still delete it; CleanupFiles resets it to null.
        /// </summary>
        private string _extPath = null;

        /// <summary>
        /// Archive read by ExtractFiles, given by the constructor.
        /// </summary>
        public string zipFile = null;
        /// <summary>
        /// Set by ExtractFiles to doc.pdf inside the extraction folder. It is null when either
        /// doc.pdf or doc.xml is missing after extraction.
        /// </summary>
        public string pdfFile = null;
        /// <summary>
        /// Follows the same rule as pdfFile for doc.xml. GetXmlData returns false while it is null
        /// or the file is gone.
        /// </summary>
        public string xmlFile = null;
        /// <summary>
        /// Code file scanned line by line by ProcessJSFile.
        /// </summary>
        public string vscFile = null;
        /// <summary>
        /// Snippet file with a category map header, read by GetJSONCodeSnippets.
        /// </summary>
        private string _codeSnipFile = null;
        /// <summary>
        /// Snippet file with a note header and Fcn- and FcnCall- entries, read by
        /// GetJSONFcnSnippets.
        /// </summary>
        private string _fcnSnipFile = null;

        /// <summary>
        /// Whole PDF file read by SetPdfBuffer and passed to OpenPdfMem. It stays referenced here
        /// after opening.
        /// </summary>
        public byte[] pdfBuffer = null;
        /// <summary>
        /// Handle returned by OpenPdfMem. CleanupFiles closes it after deleting the extraction
        /// folder.
        /// </summary>
        public PdfHandle hPdf = null;

        /// <summary>
        /// Control type code that ProcessBoxCtrl writes into a field's ctrlType for boxes from the
        /// checkbox list. A ctrlType of -1 means no control, so the four codes here must stay
        /// distinct from each other and from -1.
        /// </summary>
        public int chkBoxCtrl = 0;
        /// <summary>
        /// Code for boxes listed in the calc_controlled array.
        /// </summary>
        public int blueField = 1;
        /// <summary>
        /// Code for boxes set through setValue during the dataflow section.
        /// </summary>
        public int dataflow = 2;
        /// <summary>
        /// Code for boxes assigned directly, as in box7 = expression, in the code file.
        /// </summary>
        public int calcs = 3;

        /// <summary>
        /// Box names of the document, used by ProcessJSFile as a filter. A box found in code joins
        /// a control list only if it is in here, and a name absent from here becomes an orphan.
        /// </summary>
        public List<string> docBoxList = new List<string>();
        /// <summary>
        /// True for names like box12 and false for names like box12_3. SetBoxFormat only ever
        /// clears it, and ProcessJSFile picks its box regexes from it.
        /// </summary>
        public bool newBoxFormat = true;

        /// <summary>
        /// Snapshots of the four control lists from the last ProcessJSFile run where every
        /// ProcessBoxCtrl call succeeded. A refresh diffs the new scan against these.
        /// </summary>
        public List<string> cbcStateBoxes = new List<string>();
        List<string> bfcStateBoxes = new List<string>();
        List<string> dfStateBoxes = new List<string>();
        List<string> calcStateBoxes = new List<string>();

        /// <summary>
        /// Lists refilled by each scan. On refresh they are cleared first; otherwise they are added
        /// to as they stand.
        /// </summary>
        List<string> cbcBoxes = new List<string>();
        List<string> bfcBoxes = new List<string>();
        List<string> dfBoxes = new List<string>();
        List<string> calcBoxes = new List<string>();

        /// <summary>
        /// Raw text of the line after the getCheckBoxList header when it held box names, rebuilt on
        /// every scan.
        /// </summary>
        public string vscodeChkBoxSets = "";

        /// <summary>
        /// Snapshots that SetCodeNavLists compares against orphanBoxes, docFunctions and
        /// comMarkers. Each is replaced with a copy when a difference is found.
        /// </summary>
        public List<string> orphanStateBoxes = new List<string>();
        public List<string> docStateFunctions = new List<string>();
        public List<string> comStateMarkers = new List<string>();
        /// <summary>
        /// Names of the checkbox and calc_controlled arrays as written in the code file. They are
        /// added only on a non-refresh scan, so refreshes don't add them again.
        /// </summary>
        public List<string> ctrlArrays = new List<string>();

        /// <summary>
        /// Filled by ProcessJSFile with three kinds of entry: box or cid names found in code but
        /// not in docBoxList, whole function declaration lines, and section comment lines.
        /// </summary>
        public List<string> orphanBoxes = new List<string>();
        public List<string> docFunctions = new List<string>();
        public List<string> comMarkers = new List<string>();

        /// <summary>
        /// Bound copies shown in the UI. BindingList raises list change events, so SetCodeNavLists
        /// turns off toolbar selection while it rebuilds them.
        /// </summary>
        public BindingList<string> codeNavOrphanBoxes = new BindingList<string>();
        public BindingList<string> codeNavDocFcns = new BindingList<string>();
        public BindingList<string> codeNavComMarkers = new BindingList<string>();
        /// <summary>
        /// Code snippet pickers keyed by the category code from the map header. Each picker keeps
        /// four parallel lists that share one index.
        /// </summary>
        public Dictionary<string, SnippetPicker> snipPickDict = new Dictionary<string, SnippetPicker>();
        /// <summary>
        /// Function pickers keyed by the name after the dash, kept in sorted key order. Each picker
        /// pairs the definition snippet and the call snippet of one function.
        /// </summary>
        public SortedDictionary<string, FunctionPicker> fcnSnipPickDict = new SortedDictionary<string, FunctionPicker>();
        
        /// <summary>
        /// Only stores paths. No file is touched until ExtractFiles, the snippet readers or
        /// ProcessJSFile run.
        /// </summary>
        public DocFile(string zip_File, string vsc_File, string codeSnip_File, string fcnSnip_File)
        {
            zipFile = zip_File;
            vscFile = vsc_File;
            _codeSnipFile = codeSnip_File;
            _fcnSnipFile = fcnSnip_File;
        }

        /// <summary>
        /// Same folder path that ExtractFiles sets and CleanupFiles deletes and clears.
        /// </summary>
        public string ExtPath
        {
            get { return _extPath; }
            set { _extPath = value; }
        }

        /// <summary>
        /// Decides the box name format from the first entry that does not start with cid; that
        /// entry must match box digits underscore digits in full to switch to the old format. For
        /// example, [cid4_1, box12_3, box7] gives false, while [box12, box3_1] keeps true because
        /// only box12 is checked. An empty list, or one holding only cid names, leaves the flag as
        /// it is.
        /// </summary>
        public void SetBoxFormat()
        {
            Regex r = new Regex(@"^box\d+_\d+$");
            if (docBoxList.Count > 0)
            {
                foreach (string item in docBoxList)
                {
                    if (!item.StartsWith("cid"))
                    {
                        if (r.IsMatch(item))
                        {
                            // Never set back to true here, so once cleared it stays cleared for
                            // this instance.
                            newBoxFormat = false;
                        }
                        // Stops after the first non-cid entry whether or not it matched, so later
                        // names never affect the result.
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Reads the header of the code snippet file line by line to build one picker per category,
        /// then parses the rest as a JSON object of snippets. Each snippet is filed under the
        /// category before the first dash in its key, and each category is then sorted by prefix.
        /// Every failure sets msgText, which leads to one error dialog and an emptied snipPickDict,
        /// so callers see either all categories or none.
        /// </summary>
        public void GetJSONCodeSnippets()
        {
            int iDash;
            string cat = "";        // category
            string line;
            string msgText = "";
            string snpJSON = "{";
            List<string> origPrefixes;
            List<string> origNames;
            List<string> origDescs;
            List<string> origBodys;
            SnippetPicker snpPkr;
            // Loop flag for the header scan. start_Map marks that the Start marker has passed, so
            // only lines between the Start and Stop markers are read as mappings.
            bool sect_Cat_Map = true;
            bool start_Map = false;
            JObject snippets = null;
            // Matches an indented map line such as "/Loop-/": "Loop statements", with the trailing
            // comma. Group 1 is the code Loop and group 2 the display text.
            Regex rgx_Cat_Map = new Regex(@"\s+""\/([A-Za-z0-9]+)-\/"":\s+""(.+)"",");

            try
            {
                // A null, empty or missing path goes straight to the not-found error.
                if (!String.IsNullOrEmpty(_codeSnipFile) && File.Exists(_codeSnipFile))
                {
                    Match m;
                    Snippet snp;

                    using (var sr = new StreamReader(_codeSnipFile))
                    {
                        while (sect_Cat_Map)
                        {
                            line = sr.ReadLine();
                            // Reaching end of file before the Stop marker means no snippet entries
                            // follow, so parsing is skipped.
                            if (line == null)
                            {
                                msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nCould not read the 'Category Mapper' section in the Snippet Extension file:\n\n{0}\n\n" +
                                    "You will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                                break;
                            }
                            if (line.TrimStart().StartsWith("\"/Cat. Map-Start/\":"))
                            {
                                start_Map = true;
                            }
                            else if (line.TrimStart().StartsWith("\"/Cat. Map-Stop/\":"))
                            {
                                sect_Cat_Map = false;
                            }
                            else if (start_Map)
                            {
                                m = rgx_Cat_Map.Match(line);
                                if (m.Success)
                                {
                                    // A repeated category code keeps its first display text.
                                    if (!snipPickDict.ContainsKey(m.Groups[1].Value))
                                    {
                                        SnippetPicker sniPkr = new SnippetPicker(m.Groups[2].Value);
                                        snipPickDict.Add(m.Groups[1].Value, sniPkr);
                                    }
                                }
                            }
                        }

                        // Parsing runs only when the Stop marker was found.
                        if (msgText.Length == 0)
                        {
                            // Only the text after the Stop marker line is parsed, with { put in
                            // front so it reads as one JSON object. The remainder must therefore
                            // hold the snippet entries and the closing brace.
                            snpJSON += sr.ReadToEnd();
                            // Doubles the backslash of every \n escape, so a body keeps the two
                            // characters backslash and n instead of a newline once parsed.
                            snpJSON = snpJSON.Replace("\\n", "\\\\n");
                            snippets = JObject.Parse(snpJSON);
                        }
                    }
                    if (msgText.Length == 0)
                    {
                        // A map with no categories, or a file with no snippet entries, is treated
                        // as an error.
                        if (snipPickDict.Count == 0 || snippets == null || snippets.Count == 0)
                        {
                            msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\n" +
                                "You will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                        }
                        else
                        {
                            foreach (KeyValuePair<string, JToken> snippet in snippets)
                            {
                                // Each entry value is converted to a Snippet giving prefix,
                                // description and body lines. The body lines are joined with the
                                // platform newline below.
                                snp = snippet.Value.ToObject<Snippet>();
                                // The category is the text before the first dash, so key
                                // Loop-ForEach gives Loop. A key without a dash stops processing.
                                iDash = snippet.Key.IndexOf('-');
                                if (iDash < 0)
                                {
                                    msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}" +
                                        "\n\nYou will not be able to insert code snippets from Calc Helper.", _codeSnipFile, snippet.Key);
                                    break;
                                }
                                cat = snippet.Key.Substring(0, iDash);
                                // A snippet whose category is missing from the map stops
                                // processing, and the error path then discards every picker.
                                if (snipPickDict.TryGetValue(cat, out snpPkr))
                                {
                                    snpPkr.snipNames.Add(snippet.Key);
                                    snpPkr.snipPrefixes.Add(snp.prefix);
                                    snpPkr.snipDescs.Add(snp.description);
                                    snpPkr.snipBodys.Add(String.Join(Environment.NewLine, snp.body));
                                }
                                else
                                {
                                    msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\n" +
                                        "Code snippet category {1} was not in the code snippet dictionary.\n\n" +
                                        "You will not be able to insert code snippets from Calc Helper.", _codeSnipFile, cat);
                                    break;
                                }
                            }
                            if (msgText.Length == 0)
                            {
                                // Each category is sorted by prefix, and the name, description and
                                // body lists follow their prefixes.
                                foreach (KeyValuePair<string, SnippetPicker> entry in snipPickDict)
                                {
                                    // Rebuilding by index needs all four lists to have the same
                                    // length. Otherwise the whole dictionary is discarded.
                                    if (entry.Value.snipNames.Count == entry.Value.snipPrefixes.Count &&
                                        entry.Value.snipNames.Count == entry.Value.snipDescs.Count &&
                                        entry.Value.snipNames.Count == entry.Value.snipBodys.Count)
                                    {
                                        // sort and update
                                        origPrefixes = new List<string>(entry.Value.snipPrefixes);
                                        // Copies are taken before clearing, so the reordered lists
                                        // can be rebuilt from them.
                                        origNames = new List<string>(entry.Value.snipNames);
                                        origDescs = new List<string>(entry.Value.snipDescs);
                                        origBodys = new List<string>(entry.Value.snipBodys);
                                        // snipPrefixes is not cleared, because it is sorted in
                                        // place and then drives the rebuild.
                                        entry.Value.snipNames.Clear();
                                        entry.Value.snipDescs.Clear();
                                        entry.Value.snipBodys.Clear();
                                        // Sorting goes by prefix, and the other lists are rebuilt
                                        // through IndexOf. A prefix that has been used is blanked,
                                        // so a duplicate maps to the next original index. For
                                        // example, prefixes [b, a, a] with names [N0, N1, N2]
                                        // become [a, a, b] with names [N1, N2, N0].
                                        entry.Value.snipPrefixes.Sort();
                                        int i;
                                        foreach (string pre in entry.Value.snipPrefixes)
                                        {
                                            // IndexOf returns the first original position holding
                                            // this prefix that has not yet been blanked.
                                            i = origPrefixes.IndexOf(pre);
                                            origPrefixes[i] = null;
                                            entry.Value.snipNames.Add(origNames[i]);
                                            entry.Value.snipDescs.Add(origDescs[i]);
                                            entry.Value.snipBodys.Add(origBodys[i]);
                                        }
                                    }
                                    else
                                    {
                                        msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\n" +
                                            "The lists sizes in the code snippet category {1} were not equal.\n\n" +
                                            "You will not be able to insert code snippets from Calc Helper.", _codeSnipFile, entry.Key);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    msgText = String.Format("DocFile-GetJSONCodeSnippets() Error:\n\nCalc Helper can not locate this Snippet Extension JSON file:\n\n{0}\n\n" +
                        "You will not be able to insert code snippets from Calc Helper.", _codeSnipFile);
                }
                // Any recorded error shows one dialog and clears every picker, so partly filled
                // categories are never offered.
                if (msgText.Length > 0)
                {
                    using (MessageForm frmMsg = new MessageForm(MessageForm.msgIcon.error, msgText))
                    {
                        frmMsg.ShowDialog(Form.ActiveForm);
                    }
                    if (snipPickDict != null && snipPickDict.Count > 0)
                    {
                        snipPickDict.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, such as a JSON parse failure, only shows its text. The clearing
                // above is skipped, so pickers added before the throw stay in snipPickDict.
                MessageBox.Show(ex.ToString(), "DocFile-GetJSONCodeSnippets():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Skips header lines through the Note2 marker and parses the rest as a JSON object. Fcn-
        /// and FcnCall- entries are paired into one FunctionPicker by the name after the dash. For
        /// example, Fcn-SumRows fills the definition fields and FcnCall-SumRows the call fields of
        /// the picker under SumRows, in either order. Errors show one dialog and clear
        /// fcnSnipPickDict.
        /// </summary>
        public void GetJSONFcnSnippets()
        {
            int iDash;
            string cat = "";        // category
            string fcnName = "";
            string line;
            string msgText = "";
            string snpJSON = "{";
            bool sect_Cat_Map = true;
            bool add = false;
            JObject snippets = null;

            try
            {
                if (!String.IsNullOrEmpty(_fcnSnipFile) && File.Exists(_fcnSnipFile))
                {
                    Snippet snp;
                    FunctionPicker fcnPkr;

                    using (var sr = new StreamReader(_fcnSnipFile))
                    {
                        while (sect_Cat_Map)
                        {
                            line = sr.ReadLine();
                            if (line == null)
                            {
                                msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nCould not read the 'Note' section in the Snippet Extension file:\n\n{0}\n\n" +
                                    "You will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);
                                break;
                            }
                            // Only the Note2 marker ends the header, and every line before it is
                            // ignored; this file has no category map.
                            if (line.TrimStart().StartsWith("\"/Note2/\":"))
                            {
                                sect_Cat_Map = false;
                            }
                        }
                        if (msgText.Length == 0)
                        {
                            // As in GetJSONCodeSnippets, { goes in front of the text after the
                            // marker line and \n escapes are doubled, so bodies keep them as text.
                            snpJSON += sr.ReadToEnd();
                            snpJSON = snpJSON.Replace("\\n", "\\\\n");
                            snippets = JObject.Parse(snpJSON);
                        }
                    }
                    if (msgText.Length == 0)
                    {
                        // snippets is set here: an empty msgText means JObject.Parse ran, and a
                        // failed parse would have thrown to the catch.
                        if (snippets.Count == 0)
                        {
                            msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\n" +
                                "You will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);
                        }
                        else
                        {
                            foreach (KeyValuePair<string, JToken> snippet in snippets)
                            {
                                snp = snippet.Value.ToObject<Snippet>();
                                // The key splits at its first dash, so Fcn-a-b gives category Fcn
                                // and name a-b.
                                iDash = snippet.Key.IndexOf('-');
                                if (iDash < 0)
                                {
                                    msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}" +
                                        "\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, snippet.Key);
                                    break;
                                }
                                cat = snippet.Key.Substring(0, iDash);
                                // A key that ends at its dash, such as Fcn-, has no function name
                                // and is rejected.
                                if (iDash + 1 < snippet.Key.Length)
                                {
                                    fcnName = snippet.Key.Substring(iDash + 1);
                                    if (cat == "Fcn")
                                    {
                                        // A picker already made by the partner entry is reused.
                                        // Otherwise a new one is flagged for adding after its
                                        // fields are set.
                                        if (!fcnSnipPickDict.TryGetValue(fcnName, out fcnPkr))
                                        {
                                            add = true;
                                            fcnPkr = new FunctionPicker();
                                        }
                                        // The full key, not the bare name, is kept as the
                                        // snippet's name.
                                        fcnPkr.fcnName = snippet.Key;
                                        fcnPkr.fcnPrefix = snp.prefix;
                                        fcnPkr.fcnDesc = snp.description;
                                        fcnPkr.fcnBody = String.Join(Environment.NewLine, snp.body);
                                    }
                                    else if (cat == "FcnCall")
                                    {
                                        if (!fcnSnipPickDict.TryGetValue(fcnName, out fcnPkr))
                                        {
                                            add = true;
                                            fcnPkr = new FunctionPicker();
                                        }
                                        fcnPkr.fcnCallName = snippet.Key;
                                        fcnPkr.fcnCallPrefix = snp.prefix;
                                        fcnPkr.fcnCallDesc = snp.description;
                                        fcnPkr.fcnCallBody = String.Join(Environment.NewLine, snp.body);
                                    }
                                    else
                                    {
                                        msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}" +
                                            "\n\nSnippet name must start with either 'Fcn-' or 'FcnCall-'.\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, snippet.Key);
                                        break;
                                    }
                                    // add is reset after each insertion, so a later entry that
                                    // finds an existing picker does not add it again under the
                                    // same key.
                                    if (add)
                                    {
                                        fcnSnipPickDict.Add(fcnName, fcnPkr);
                                        add = false;
                                    }
                                }
                                else
                                {
                                    msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nThere was an error processing the Snippet Extension JSON file:\n\n{0}\n\nIll formed snippet name {1}" +
                                        "\n\nYou will not be able to insert function snippets from Calc Helper.", _fcnSnipFile, snippet.Key);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    msgText = String.Format("DocFile-GetJSONFcnSnippets() Error:\n\nCalc Helper can not locate this Snippet Extension JSON file:\n\n{0}\n\n" +
                        "You will not be able to insert function snippets from Calc Helper.", _fcnSnipFile);

                }
                // Any recorded error shows one dialog and clears every function picker, including
                // those from earlier valid entries.
                if (msgText.Length > 0)
                {
                    using (MessageForm frmMsg = new MessageForm(MessageForm.msgIcon.error, msgText))
                    {
                        frmMsg.ShowDialog(Form.ActiveForm);
                    }
                    if (fcnSnipPickDict != null && fcnSnipPickDict.Count > 0)
                    {
                        fcnSnipPickDict.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "DocFile-GetJSONFcnSnippets():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Compares each of three scan lists with its snapshot using Except in both directions.
        /// Only when one side has an element the other lacks does it rebuild the bound list, save a
        /// new snapshot and let the toolbar restore its selection. Except works on distinct values,
        /// so a change only in order or in the number of duplicates leaves the bound list
        /// untouched.
        /// </summary>
        public void SetCodeNavLists()
        {
            List<string> dif1 = new List<string>();
            List<string> dif2 = new List<string>();

            // Checking both directions catches added entries as well as removed ones.
            dif1 = docFunctions.Except(docStateFunctions).ToList();
            dif2 = docStateFunctions.Except(docFunctions).ToList();
            if (dif1.Count > 0 || dif2.Count > 0)
            {
                // Selection is switched off while the bound list is cleared and refilled, then
                // switched back on and reselected.
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.docFcns, false);
                }
                codeNavDocFcns.Clear();
                foreach (string item in docFunctions)
                {
                    // Strips the leading function keyword and the trailing brace, so function
                    // calcTotals(a, b) { becomes calcTotals(a, b).
                    codeNavDocFcns.Add(Regex.Replace(item, @"(^function\s+)|(\s*{$)", ""));
                }
                // ToList stores a copy, so clearing docFunctions on the next refresh leaves the
                // snapshot intact.
                docStateFunctions = docFunctions.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.docFcns, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.docFcns);
                }
            }

            dif1 = comMarkers.Except(comStateMarkers).ToList();
            dif2 = comStateMarkers.Except(comMarkers).ToList();
            if (dif1.Count > 0 || dif2.Count > 0)
            {
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.comMrkrs, false);
                }
                codeNavComMarkers.Clear();
                foreach (string item in comMarkers)
                {
                    codeNavComMarkers.Add(item);
                }
                comStateMarkers = comMarkers.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.comMrkrs, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.comMrkrs);
                }
            }

            dif1 = orphanBoxes.Except(orphanStateBoxes).ToList();
            dif2 = orphanStateBoxes.Except(orphanBoxes).ToList();
            if (dif1.Count > 0 || dif2.Count > 0)
            {
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.orphBoxes, false);
                }
                codeNavOrphanBoxes.Clear();
                foreach (string item in orphanBoxes)
                {
                    codeNavOrphanBoxes.Add(item);
                }
                orphanStateBoxes = orphanBoxes.ToList();
                if (tb != null)
                {
                    tb.CodeNavListSelectMode(ToolBelt.codeNavList.orphBoxes, true);
                    tb.SetCodeNavListSel(ToolBelt.codeNavList.orphBoxes);
                }
            }
        }

        /// <summary>
        /// Reads the code file as phases that must appear in order: the getCheckBoxList header with
        /// its box line, the calc_controlled array, the global variables comment, the dataflow
        /// section, and the rest. Each phase's flag opens the next, so a missing marker leaves all
        /// later lists empty and selects the error message. Found boxes are applied through
        /// ProcessBoxCtrl: all of them on a first load, or only the differences from the snapshots
        /// on refresh. Returns false if any call fails or an exception occurs.
        /// </summary>
        public bool ProcessJSFile(bool refresh, ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2)
        {
            bool boolOK = true;
            bool blDataflowEnd = false;
            bool blVscChkBs = false;
            bool blCalTblEntry = false;
            bool blUndocFcn = false;
            bool blGlobalVars = false;

            string[] arrVscContents;
            string msgString = "";
            string strLine = "";
            string vscStr = "";
            int entityCount = 0;
            MatchCollection collect;
            Match match;
            Regex rgx_set1;
            Regex rgx_set2;
            Regex rgx_boxAssign;               // box assignment test
            Regex rgx_entity;                  // entities test
            Regex rgx_fn;                      // function test
            Regex rgx_dfEnd;                   // end of dataflow test
            Regex rgx_relWf;
            Regex rgx_posting;
            Regex rgx_callMethods;
            Regex rgx_formCalcs;
            Regex rgx_1dBarcode;
            Regex rgx_2dBarcode;
            Regex rgx_scanLine;
            Regex rgx_scanBand;
            Regex rgx_globalVars;              // global variable comment line regex test

            // The setValue and assignment regexes follow the box name format. docBoxList is
            // matched by exact string, so the wrong format would match nothing.
            if (newBoxFormat)
            {
                // Takes a literal box name passed as the second setValue argument;
                // setValue(formInstanceId, "box12", v) gives box12. The lookahead rejects the
                // match when the next argument is itself a box name.
                rgx_set1 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,\s*[""'](box\d+)['""](?!\s*,\s*box\d+)");
                // Takes both names from a conditional second argument. setValue(formInstanceId, f
                // ? "box3" : "box4", v) gives box3 in group 1 and box4 in group 2.
                rgx_set2 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,.+\?\s*[""'](box\d+)['""]\s*:\s*['""](box\d+)[""'](?!\s*\)?,\s*box\d+)");
                // Matches a trimmed line starting with a box name and a single =, so box7 = box5 +
                // box6; gives box7. The lookahead excludes == comparisons.
                rgx_boxAssign = new Regex(@"^(box\d+)\s*=(?!=).+");
            }
            else
            {
                rgx_set1 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,\s*[""'](box\d+_\d+)['""](?!\s*,\s*box\d+_\d+)");
                rgx_set2 = new Regex(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,.+\?\s*[""'](box\d+_\d+)['""]\s*:\s*['""](box\d+_\d+)[""'](?!\s*\)?,\s*box\d+_\d+)");
                rgx_boxAssign = new Regex(@"^(box\d+_\d+)\s*=(?!=).+");
            }
            vscodeChkBoxSets = "";

            // Only a refresh clears the scan lists. A first load appends to them, so it expects
            // them to start empty.
            if (refresh)
            {
                cbcBoxes.Clear();
                bfcBoxes.Clear();
                dfBoxes.Clear();
                calcBoxes.Clear();
                orphanBoxes.Clear();
                docFunctions.Clear();
                comMarkers.Clear();
            }
            // Matches lines that refer to an entity object, such as preparer.name. A setValue
            // counts as dataflow only after such a line has appeared.
            rgx_entity = new Regex(@"(entity|equifax|fiduciary|individual|preparer)\.");
            // The section regexes run on the normalized line built below. For example, // End of
            // Dataflow becomes //endofdataflow and matches here.
            rgx_dfEnd = new Regex(@"^//(((no|stop|end(of)?)dataflow)|(dataflow(end|stop)))$");
            rgx_relWf = new Regex(@"^//relevantworkflow/spec/formattingnotes$");
            rgx_posting = new Regex(@"^//posting(stuff)?$");
            rgx_callMethods = new Regex(@"^//callmethods/tables$");
            rgx_formCalcs = new Regex(@"^//formcalcs$");
            rgx_1dBarcode = new Regex(@"^//1dbarcode((\(s\))|s)?$");
            rgx_2dBarcode = new Regex(@"^//2dbarcode((\(s\))|s)?$");
            rgx_scanLine = new Regex(@"^//scanline((\(s\))|s)?$");
            rgx_scanBand = new Regex(@"^//scanband((\(s\))|s)?$");
            rgx_globalVars = new Regex(@"^//globalvariables$");
            // Matches a whole trimmed line that declares a named function with a plain parameter
            // list and its opening brace, such as function calcTotals(a, b) {. A brace on the next
            // line does not match.
            rgx_fn = new Regex(@"^(function\s+\w+)\s*\((\s*\w+\s*(,\s*\w+\s*)*)?\)\s*\{$");
            List<string> dif1 = new List<string>();
            List<string> docBoxes = new List<string>();

            try
            {
                // Empty lines are dropped, so the box line must be the next non-blank line after
                // getCheckBoxList. A missing file throws here and ends in the catch with false.
                arrVscContents = File.ReadAllText(vscFile).Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
                for (int i = 0; i < arrVscContents.Length; i++)
                {
                    // Phase one lasts until the line after the checkbox header has been read.
                    if (!blCalTblEntry)
                    {
                        // The line right after the header is taken as the box line even if it
                        // holds no box names. It feeds vscodeChkBoxSets and vscStr only when it
                        // does.
                        if (blVscChkBs)
                        {
                            blVscChkBs = false;
                            blCalTblEntry = true;

                            // Every box name on the line joins cbcBoxes if the document has it,
                            // duplicates included.
                            collect = Regex.Matches(arrVscContents[i], newBoxFormat ? @"box\d+" : @"box\d+_\d+");
                            if (collect.Count > 0)
                            {
                                vscodeChkBoxSets += arrVscContents[i];
                                vscStr = arrVscContents[i];
                            }
                            foreach (Match box in collect)
                            {
                                if (docBoxList.Contains(box.Value))
                                {
                                    cbcBoxes.Add(box.Value);
                                }
                            }
                        }
                        else if (arrVscContents[i].Replace(" ", string.Empty).Contains("functiongetCheckBoxList()"))
                        {
                            if (!refresh)
                            {
                                // The header test ignores spaces, so function getCheckBoxList ()
                                // also matches. The text through the first ) is recorded as the
                                // array name.
                                ctrlArrays.Add(arrVscContents[i].Substring(0, arrVscContents[i].IndexOf(')') + 1).TrimStart());
                            }
                            blVscChkBs = true;
                        }
                    }
                    else if (!blUndocFcn)
                    {
                        // Phase two looks for the first line containing var calc_controlled=[ once
                        // spaces are removed. Only this one line is searched for box names, so the
                        // array must fit on it.
                        if (arrVscContents[i].Replace(" ", string.Empty).Contains("varcalc_controlled=["))
                        {
                            if (!refresh)
                            {
                                // Records the text before =, such as var calc_controlled.
                                ctrlArrays.Add(arrVscContents[i].Substring(0, arrVscContents[i].IndexOf('=')).Trim());
                            }
                            collect = Regex.Matches(arrVscContents[i], newBoxFormat ? @"box\d+" : @"box\d+_\d+");
                            if (collect.Count > 0)
                            {
                                vscStr += arrVscContents[i];
                            }
                            foreach (Match box in collect)
                            {
                                if (docBoxList.Contains(box.Value))
                                {
                                    if (!bfcBoxes.Contains(box.Value))
                                    {
                                        bfcBoxes.Add(box.Value);
                                    }
                                }
                            }
                            // Opens phase three, which lasts for the rest of the file.
                            blUndocFcn = true;
                        }
                    }
                    else
                    {
                        // Normalized form used by every comment marker test: lower case, with
                        // whitespace, #, ., * and - removed.
                        strLine = Regex.Replace(arrVscContents[i].ToLower(), @"[\s#.*-]", string.Empty);
                        if (!blGlobalVars)
                        {
                            // Nothing after the calc_controlled line counts until this comment is
                            // seen. For example, // --- Global Variables --- normalizes to
                            // //globalvariables.
                            if (rgx_globalVars.IsMatch(strLine))
                            {
                                comMarkers.Add(arrVscContents[i].Trim());
                                blGlobalVars = true;
                            }
                        }
                        else
                        {
                            // Every non-comment line after the marker that mentions box or cid, in
                            // any case, is collected for the orphan search at the end.
                            if (!strLine.StartsWith("//"))
                            {
                                if (strLine.Contains("box") || strLine.Contains("cid"))
                                {
                                    vscStr += arrVscContents[i];
                                }
                            }
                            // The dataflow phase runs until the first end-of-dataflow or section
                            // comment, function declaration or box assignment.
                            if (!blDataflowEnd)
                            {
                                // The count only grows, so once any entity line has been seen,
                                // every later setValue on a document box is dataflow. A setValue
                                // of box3 before the first entity line is skipped; one after it is
                                // added.
                                if (rgx_entity.IsMatch(arrVscContents[i]))
                                {
                                    entityCount++;
                                }
                                match = rgx_set1.Match(arrVscContents[i]);
                                if (match.Success)
                                {
                                    // Only boxes the document has are recorded.
                                    if (docBoxList.Contains(match.Groups[1].Value))
                                    {
                                        if (entityCount > 0)
                                        {
                                            if (!dfBoxes.Contains(match.Groups[1].Value))
                                            {
                                                dfBoxes.Add(match.Groups[1].Value);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    match = rgx_set2.Match(arrVscContents[i]);
                                    if (match.Success)
                                    {
                                        // Groups 1 and 2 hold the two names of the conditional;
                                        // group 0, the whole match, is skipped.
                                        for (int iMch = 1; iMch < match.Groups.Count; iMch++)
                                        {
                                            if (docBoxList.Contains(match.Groups[iMch].Value))
                                            {
                                                if (entityCount > 0)
                                                {
                                                    if (!dfBoxes.Contains(match.Groups[iMch].Value))
                                                    {
                                                        dfBoxes.Add(match.Groups[iMch].Value);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (rgx_dfEnd.IsMatch(strLine) || rgx_relWf.IsMatch(strLine) || rgx_posting.IsMatch(strLine) ||
                                        rgx_callMethods.IsMatch(strLine) || rgx_formCalcs.IsMatch(strLine) || rgx_1dBarcode.IsMatch(strLine) || rgx_2dBarcode.IsMatch(strLine) || rgx_scanLine.IsMatch(strLine) || rgx_scanBand.IsMatch(strLine))
                                    {
                                        // Any of these comments ends dataflow and is kept as a
                                        // navigation marker. A setValue line, tested first, never
                                        // ends it.
                                        blDataflowEnd = true;
                                        comMarkers.Add(arrVscContents[i].Trim());
                                    }
                                    else
                                    {
                                        match = rgx_fn.Match(arrVscContents[i].Trim());
                                        if (match.Success)
                                        {
                                            // A function declaration ends dataflow and is kept for
                                            // navigation.
                                            blDataflowEnd = true;
                                            docFunctions.Add(match.Groups[0].Value);
                                        }
                                        else
                                        {
                                            match = rgx_boxAssign.Match(arrVscContents[i].Trim());
                                            if (match.Success)
                                            {
                                                // A box assignment also ends dataflow. The box
                                                // counts as calculated unless it is already in the
                                                // calc_controlled list.
                                                blDataflowEnd = true;
                                                if (docBoxList.Contains(match.Groups[1].Value))
                                                {
                                                    if (!bfcBoxes.Contains(match.Groups[1].Value))
                                                    {
                                                        if (!calcBoxes.Contains(match.Groups[1].Value))
                                                        {
                                                            calcBoxes.Add(match.Groups[1].Value);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // After dataflow, box assignments, function declarations and
                                // section comments are collected. The end-of-dataflow comments are
                                // not tested here, so a later one is not listed as a marker.
                                match = rgx_boxAssign.Match(arrVscContents[i].Trim());
                                if (match.Success)
                                {
                                    // A box in calc_controlled keeps its bluefield type instead of
                                    // also becoming calculated.
                                    if (docBoxList.Contains(match.Groups[1].Value))
                                    {
                                        if (!bfcBoxes.Contains(match.Groups[1].Value))
                                        {
                                            if (!calcBoxes.Contains(match.Groups[1].Value))
                                            {
                                                calcBoxes.Add(match.Groups[1].Value);
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    match = rgx_fn.Match(arrVscContents[i].Trim());
                                    if (match.Success)
                                    {
                                        docFunctions.Add(match.Groups[0].Value);
                                    }
                                    else if (rgx_relWf.IsMatch(strLine) || rgx_posting.IsMatch(strLine) || rgx_callMethods.IsMatch(strLine) || rgx_formCalcs.IsMatch(strLine) || rgx_1dBarcode.IsMatch(strLine) ||
                                        rgx_2dBarcode.IsMatch(strLine) || rgx_scanLine.IsMatch(strLine) || rgx_scanBand.IsMatch(strLine))
                                    {
                                        comMarkers.Add(arrVscContents[i].Trim());
                                    }
                                }
                            }
                        }
                    }
                }
                // Orphans are the distinct box and cid names in the collected text that the
                // document lacks; cid names take the form cid digits underscore digits in both
                // formats. When no text was collected, the previous orphanBoxes stays in place.
                if (!String.IsNullOrEmpty(vscStr))
                {
                    if (newBoxFormat)
                    {
                        docBoxes = Regex.Matches(vscStr, @"(box\d+)|(cid\d+_\d+)").Cast<Match>().Select(box => box.Value).ToList<string>();
                    }
                    else
                    {
                        docBoxes = Regex.Matches(vscStr, @"(box\d+_\d+)|(cid\d+_\d+)").Cast<Match>().Select(box => box.Value).ToList<string>();
                    }
                    docBoxes = docBoxes.Distinct().ToList<string>();
                    // Replaces the list object rather than refilling it, so earlier copies taken
                    // by SetCodeNavLists are unaffected.
                    orphanBoxes = docBoxes.Except(docBoxList).ToList<string>();
                }
                // Every control type's removal pass runs before the add passes, so a box that
                // moves from one list to another ends with the type of its new list. The first
                // failure skips every later pass, and the snapshots are then left unchanged, so
                // the next refresh retries against the old state.
                if (refresh)
                {
                    // A box that left the checkbox list is passed with false, which resets its
                    // field to -1.
                    dif1 = cbcStateBoxes.Except(cbcBoxes).ToList();
                    if (dif1.Count > 0)
                    {
                        boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, chkBoxCtrl, false);
                    }
                    if (boolOK)
                    {
                        dif1 = bfcStateBoxes.Except(bfcBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, blueField, false);
                        }
                    }
                    if (boolOK)
                    {
                        dif1 = dfStateBoxes.Except(dfBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, dataflow, false);
                        }
                    }
                    if (boolOK)
                    {
                        dif1 = calcStateBoxes.Except(calcBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, calcs, false);
                        }
                    }
                    if (boolOK)
                    {
                        // Added boxes are passed with true, which writes the list's type code.
                        dif1 = cbcBoxes.Except(cbcStateBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, chkBoxCtrl, true);
                        }
                    }
                    if (boolOK)
                    {
                        dif1 = bfcBoxes.Except(bfcStateBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, blueField, true);
                        }
                    }
                    if (boolOK)
                    {
                        dif1 = dfBoxes.Except(dfStateBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, dataflow, true);
                        }
                    }
                    if (boolOK)
                    {
                        dif1 = calcBoxes.Except(calcStateBoxes).ToList();
                        if (dif1.Count > 0)
                        {
                            boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dif1, calcs, true);
                        }
                    }
                }
                else
                {
                    // On a first load, every box in each list is stamped with its type in the
                    // order checkbox, calc_controlled, dataflow, calculated. A box in more than
                    // one list ends with the last type written.
                    if (cbcBoxes.Count > 0)
                    {
                        // The lists are passed by ref, but ProcessBoxCtrl only reads them.
                        boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref cbcBoxes, chkBoxCtrl, true);
                    }
                    if (boolOK && bfcBoxes.Count > 0)
                    {
                        boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref bfcBoxes, blueField, true);
                    }
                    if (boolOK && dfBoxes.Count > 0)
                    {
                        boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref dfBoxes, dataflow, true);
                    }
                    if (boolOK && calcBoxes.Count > 0)
                    {
                        boolOK = ProcessBoxCtrl(ref pa1, ref pdf1, ref pa2, ref pdf2, ref calcBoxes, calcs, true);
                    }
                }
                // Snapshots move forward only when every pass succeeded.
                if (boolOK)
                {
                    cbcStateBoxes = cbcBoxes.ToList();
                    bfcStateBoxes = bfcBoxes.ToList();
                    dfStateBoxes = dfBoxes.ToList();
                    calcStateBoxes = calcBoxes.ToList();
                }
            }
            catch (Exception ex)
            {
                // An exception also leaves the snapshots unchanged.
                boolOK = false;
                MessageBox.Show(ex.ToString(), "DocFile-ProcessJSFile():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // The message names the first phase that was not reached. It is shown even after an
            // exception and does not change the return value, so a file missing a marker can still
            // return true.
            if (!blCalTblEntry)
            {
                msgString = "ProcessJSFile() Error:\n\nCheckbox Control box array could not be located.\n\n" +
                    "This will prevent controlled boxes from being correctly displayed.";
            }
            else if (!blUndocFcn)
            {
                msgString = "ProcessJSFile() Error:\n\ncalc_controlled box array could not be located.\n\nThis holds the 'bluefield control' boxes.\n\n" +
                    "This will prevent controlled boxes from being correctly displayed.";
            }
            else if (!blGlobalVars)
            {
                msgString = "ProcessJSFile() Error:\n\n'Global Variables' comment line could not be located.\n\nThis will prevent controlled boxes from being correctly displayed.";
            }
            else if (!blDataflowEnd)
            {
                // With entity lines but no end marker, dataflow boxes were collected to the end of
                // the file, so the message asks for an end of dataflow comment.
                if (entityCount > 0)
                {
                    msgString = "ProcessJSFile() Error:\n\nIt could not be determined whether there is or is not any Dataflow.\n\n" +
                        "This will prevent controlled boxes from being correctly displayed.\n\n" +
                        "Please check if there is an end of Dataflow comment and add one if there is not, then save the code file and Refresh Calc Helper.";
                }
                else
                {
                    msgString = "ProcessJSFile() Error:\n\nIt could not be determined whether there is or is not any Dataflow.\n\n" +
                        "This will prevent controlled boxes from being correctly displayed.";
                }
            }
            if (msgString.Length > 0)
            {
                MessageBox.Show(Form.ActiveForm, msgString, "DocFile-ProcessJSFile():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return boolOK;
        }

        /// <summary>
        /// Sets ctrlType on each listed box's field to boxType when ctrlStatus is true, or to -1
        /// when it is false. pa1 is always updated, and pa2 too when both pa2 and pdf2 are given.
        /// Boxes are grouped by page so each page's field array is fetched once, and a Pdf showing
        /// a touched page gets refreshPage set. Returns false when pa1 gives no field array or an
        /// exception occurs; boxes already processed keep their new type. A pa2 failure only turns
        /// off the second display.
        /// </summary>
        public bool ProcessBoxCtrl(ref PageArray pa1, ref Pdf pdf1, ref PageArray pa2, ref Pdf pdf2, ref List<string> boxList, int boxType, bool ctrlStatus)
        {
            bool boolOK = true;
            int ndx;
            int iPageNum1, iCtrlPage = -1;

            bool dual = false;
            List<Field> pg1_fA = null;
            List<Field> pg2_fA = null;
            Dictionary<string, int> dictPages = new Dictionary<string, int>();

            // The second display is used only when both its page array and its Pdf are given.
            if (pdf2 !=null && pa2 != null)
            {
                dual = true;
            }
            foreach (string item in boxList)
            {
                // Duplicate names in boxList are processed once.
                if (!dictPages.ContainsKey(item))
                {
                    // The page number from pa1 is used for both displays.
                    dictPages.Add(item, pa1.GetBoxPageNum(item));
                }
            }
            try
            {
                // Sorting by page means the field array is fetched again only when the page number
                // changes. Boxes on pages 2, 5, 2 are visited as 2, 2, 5, with two fetches.
                foreach (KeyValuePair<string, int> entry in dictPages.OrderBy(key => key.Value))
                {
                    iPageNum1 = entry.Value;

                    // refreshPage is only raised here and stays raised for this call. The one
                    // exception is pdf2's flag, which is lowered if its field array cannot be
                    // fetched.
                    if (!pdf1.refreshPage)
                    {
                        if ((long)pdf1.curPage == iPageNum1)
                        {
                            pdf1.refreshPage = true;
                        }
                    }
                    if (dual)
                    {
                        if (!pdf2.refreshPage)
                        {
                            if ((long)pdf2.curPage == iPageNum1)
                            {
                                pdf2.refreshPage = true;
                            }
                        }
                    }

                    // Page numbers are one-based and field arrays zero-based, so page 3 reads
                    // array 2.
                    if (iPageNum1 != iCtrlPage)
                    {
                        // get the field array
                        pa1.GetFieldArrayRef(iPageNum1 - 1, ref pg1_fA);
                        iCtrlPage = iPageNum1;
                        if (pg1_fA == null)
                        {
                            using (MessageForm frmMsg = new MessageForm(MessageForm.msgIcon.error, string.Format("ProcessBoxCtrl() Error:\n\npa1.GetFieldArrayRef() returned null field\narray while processing {0}.", entry.Key)))
                            {
                                frmMsg.ShowDialog(Form.ActiveForm);
                            }
                            // Stops at the first page with no field array; boxes on earlier pages
                            // keep their new type.
                            boolOK = false;
                            break;
                        }
                        if (dual)
                        {
                            // pa2 is read at the same page as pa1.
                            pa2.GetFieldArrayRef(iPageNum1 - 1, ref pg2_fA);
                            if (pg2_fA == null)
                            {
                                using (MessageForm frmMsg = new MessageForm(MessageForm.msgIcon.error, string.Format("ProcessBoxCtrl() Error:\n\npa2.GetFieldArrayRef() returned null field\narray while processing {0}.\n\n" +
                                                                                                                                "Refresh changes will not be displayed for\nthe second display screen.", entry.Key)))
                                {
                                    frmMsg.ShowDialog(Form.ActiveForm);
                                }
                                // The second display stays off for the rest of this call, and its
                                // page is not refreshed.
                                pdf2.refreshPage = false;
                                dual = false;
                            }
                        }
                    }
                    // The index comes from pa1 and is used for pa2 as well, so both arrays must
                    // list a page's fields in the same order.
                    ndx = pa1.GetBoxFieldArrayIndex(entry.Key);
                    // -1 marks a field with no control.
                    pg1_fA[ndx].ctrlType = ctrlStatus ? boxType : -1;
                    if (dual)
                    {
                        pg2_fA[ndx].ctrlType = pg1_fA[ndx].ctrlType;
                    }
                }
            }
            catch (Exception ex)
            {
                boolOK = false;
                MessageBox.Show(ex.ToString(), "DocFile-ProcessBoxCtrl():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return boolOK;
        }

        /// <summary>
        /// Replaces pa with a new PageArray, lets XmlParser fill it from the XML bytes, and returns
        /// the parser's result. When xmlFile is null or missing, pa is left as passed and false is
        /// returned. After a failed parse or an exception, pa still holds the new array.
        /// </summary>
        public bool GetXmlData(ref PageArray pa)
        {
            bool ret = false;

            if (File.Exists(xmlFile))
            {
                try
                {
                    pa = new PageArray();
                    byte[] xmlBuf = File.ReadAllBytes(xmlFile);
                    if (xmlBuf != null)
                    {
                        var xp = new XmlParser(ref pa, xmlBuf);
                        ret = xp.Parse();
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                    MessageBox.Show(ex.ToString(), "GetXmlData():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return ret;
        }

        /// <summary>
        /// Reads the whole PDF into pdfBuffer and opens it from memory through a new CSTFPdf
        /// manager. Returns true once OpenPdfMem returns without throwing; a null or missing
        /// pdfFile returns false with nothing opened.
        /// </summary>
        public bool SetPdfBuffer()
        {
            bool ret = false;

            CSTFPdf myPdfMgr = new CSTFPdf();

            if (File.Exists(pdfFile))
            {
                try
                {
                    pdfBuffer = File.ReadAllBytes(pdfFile);
                    if (pdfBuffer != null)
                    {
                        hPdf = myPdfMgr.OpenPdfMem(pdfBuffer, "", "");
                        ret = true;
                    }
                }
                catch (Exception ex)
                {
                    ret = false;
                    if (hPdf != null)
                    {
                        myPdfMgr.ClosePdf(hPdf);
                    }
                    MessageBox.Show(ex.ToString(), "SetPdfBuffer():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return ret;
        }

        /// <summary>
        /// Extracts only the .pdf and .xml entries of zipFile into a new temporary folder, then
        /// requires doc.pdf and doc.xml directly inside it. Returns true only when both exist;
        /// otherwise pdfFile and xmlFile are set back to null.
        /// </summary>
        public bool ExtractFiles()
        {
            string extractPath = null;
            string pwd = "ZIP_PASSWORD_PLACEHOLDER";
            bool boolOK = false;

            extractPath = GetTempDirectory();
            if (!String.IsNullOrEmpty(extractPath))
            {
                if (Directory.Exists(extractPath))
                {
                    try
                    {
                        // create reader from zip file
                        using (ZipFile zip = ZipFile.Read(zipFile))
                        {
                            foreach (ZipEntry entry in zip)
                            {
                                // The suffix test is case sensitive, so an entry ending in .PDF is
                                // skipped.
                                if (entry.FileName.EndsWith(".pdf") || entry.FileName.EndsWith(".xml"))
                                {
                                    // Entries marked as encrypted are extracted with pwd; other
                                    // entries need no password.
                                    if (entry.UsesEncryption)
                                    {
                                        entry.ExtractWithPassword(extractPath, pwd);
                                    }
                                    else
                                    {
                                        entry.Extract(extractPath);
                                    }
                                }
                            }
                        }
                        // Extracted entries keep their folder paths, so the two files are looked
                        // for only at the top of the folder.
                        pdfFile = Path.Combine(extractPath, "doc.pdf");
                        xmlFile = Path.Combine(extractPath, "doc.xml");
                        if (File.Exists(pdfFile) && File.Exists(xmlFile))
                        {
                            boolOK = true;
                        }
                        else
                        {
                            pdfFile = null;
                            xmlFile = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), "ExtractFiles():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            // Stored even on failure, so CleanupFiles can remove whatever was extracted. It is
            // null if no folder could be made.
            _extPath = extractPath;
            return boolOK;
        }

        /// <summary>
        /// Makes a folder with a random name under the user's temp path and returns its path. After
        /// a failure it shows the error and returns null.
        /// </summary>
        private string GetTempDirectory()
        {
            string tempDirectory = null;

            try
            {
                tempDirectory = Path.GetRandomFileName();
                tempDirectory = Path.Combine(Path.GetTempPath(), tempDirectory);
                Directory.CreateDirectory(tempDirectory);
            }
            catch (Exception ex)
            {
                tempDirectory = null;
                MessageBox.Show(ex.ToString(), "GetTempDirectory():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return tempDirectory;
        }

        /// <summary>
        /// Deletes the extraction folder and everything in it, then closes the PDF handle. The
        /// handle is closed only when the folder exists and deletion succeeds; a failure shows the
        /// error instead.
        /// </summary>
        public void CleanupFiles()
        {
            if (!String.IsNullOrEmpty(_extPath))
            {
                if (Directory.Exists(_extPath))
                {
                    try
                    {
                        Directory.Delete(_extPath, true);
                        if (hPdf != null)
                        {
                            CSTFPdf myPdfMgr = new CSTFPdf();

                            myPdfMgr.ClosePdf(hPdf);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.ToString(), string.Format("CleanupFiles({0}):", _extPath), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                // Cleared even when deletion failed, so a later call does nothing and the folder
                // is not retried.
                _extPath = null;
            }
        }
    }
}
