using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CTNet;
using PdfDocument;
using STFXmlParser;
using Xunit;

namespace CalcHelper.Tests
{
    /// <summary>
    /// The editor link: the Checkbox Control and Dataflow Retriever sessions, the lock, Refresh,
    /// shutdown and the Tool Belt's Code Navigator and pickers, driven by notices sent over the
    /// loopback connection and by Form1's and the Tool Belt's own handlers.
    /// </summary>
    [Collection("Calc Helper")]
    public class EditorLinkTests
    {
        // Job 1: a Checkbox Control session, from the request through the set notices to its end.
        [Fact]
        public void CheckboxControlSessionFollowsTheNotices()
        {
            using (var app = new AppSession())
            {
                Assert.NotNull(Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck"));
                Assert.Equal(boxSelDest.chkBoxCtrl, Client(app).boxSelClient);
                Assert.Equal(Pdf.pageNavMode.checkbox, app.Get<Pdf>("pdf1").pageNav);
                Assert.False(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Assert.False(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);

                CTMessage nack = Notice(app, "CBCBoxSel", Path.Combine(app.Folder, "other1234.js"), "", "CBCBoxSelFileNack");
                Assert.Equal(Client(app).vscFile, nack.FileName);

                Assert.Equal("boxSets|[box4,box5]![box12]", Notice(app, "CBCBoxSel", "ChkBoxSetsReq", "", "BoxSelCBC").Data);

                Tell(app, "CBCBoxSets", app.JsFile, "newCBCSelIndex|1");
                Assert.True(app.Box("box12").leftBoxSel);
                Assert.Equal(3u, app.Get<Pdf>("pdf1").curPage);

                Tell(app, "CBCBoxSets", app.JsFile, "setCBCState|box4,box5");
                Assert.Equal(new[] { "box4", "box5" }, Doc(app).cbcStateBoxes);

                Tell(app, "CBCBoxSets", app.JsFile, "delBoxSet|0");
                Assert.Equal(-1, app.Box("box4").ctrlType);
                Assert.Equal(-1, app.Box("box5").ctrlType);
                Assert.Equal(new[] { "box12" }, app.Get<Selections.BoxSelections>("boxSel").cbcBoxSetsList);

                Tell(app, "CBCBoxSets", app.JsFile, "delAllBoxSets|-1");
                Assert.Equal(-1, app.Box("box12").ctrlType);
                Assert.Empty(app.Get<Selections.BoxSelections>("boxSel").cbcBoxSetsList);

                Tell(app, "CBCBoxSelOff", app.JsFile);
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.Equal(Pdf.pageNavMode.boxedpages, app.Get<Pdf>("pdf1").pageNav);
                Assert.True(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
                Assert.Empty(app.Dialogs);
            }
        }

        // Job 1: clicks and lassos on checkboxes in Checkbox Control mode edit the sets and send
        // what changed.
        [Fact]
        public void CheckboxClicksAndLassosEditTheSets()
        {
            using (var app = new AppSession())
            {
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Notice(app, "CBCBoxSel", "ChkBoxSetsReq", "", "BoxSelCBC");

                // A click on a controlled box selects its set.
                Assert.Equal("newCHSelIndex|0", ClickBox(app, "box5"));
                Assert.True(app.Box("box4").leftBoxSel && app.Box("box5").leftBoxSel);
                // A lasso over a selected box takes it out of the set; a click puts it back.
                Assert.Equal("updateSel|[box4]", LassoBox(app, "box5"));
                Assert.Equal(-1, app.Box("box5").ctrlType);
                Assert.Equal("updateSel|[box4,box5]", ClickBox(app, "box5"));
                Assert.Equal(0, app.Box("box5").ctrlType);

                // The last box taken out deletes the set; a click on a plain checkbox with no set
                // selected starts a new one.
                Tell(app, "CBCBoxSets", app.JsFile, "newCBCSelIndex|1");
                Assert.True(app.Box("box12").leftBoxSel);
                Assert.Equal("delBoxSet|1", ClickBox(app, "box12"));
                Assert.Equal(-1, app.Box("box12").ctrlType);
                Assert.Equal("newCHSet|[box12]", LassoBox(app, "box12"));
                Assert.Equal(new[] { "box4,box5", "box12" }, app.Get<Selections.BoxSelections>("boxSel").cbcBoxSetsList);
                Assert.Empty(app.Dialogs);
            }
        }

        // Job 1: a colored box opens the set that holds its name, not an earlier set that holds a
        // longer name (box12 begins with box1), by a click and by a lasso.
        [Fact]
        public void AColoredBoxOpensItsOwnSet()
        {
            using (var app = new AppSession(folder =>
            {
                string zip = Path.Combine(folder, "ABCD1234.zip");
                using (var z = Ionic.Zip.ZipFile.Read(zip))
                {
                    var xml = new MemoryStream();
                    z["doc.xml"].Extract(xml);
                    z.UpdateEntry("doc.xml", Encoding.UTF8.GetString(xml.ToArray()).Replace("<text ref=\"box1\" justification=\"left\">", "<text ref=\"box1\" justification=\"left\" checkbox=\"true\">"));
                    z.Save();
                }
                string js = Path.Combine(folder, "abcd1234.js");
                File.WriteAllText(js, File.ReadAllText(js).Replace("[[\"box4\",\"box5\"],[\"box12\"]]", "[[\"box12\"],[\"box1\"]]")
                    .Replace("SFForms.StorageManager.setValue(formInstanceId, 'box1', entity.name);", ""));
            }))
            {
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Assert.Equal("boxSets|[box12]![box1]", Notice(app, "CBCBoxSel", "ChkBoxSetsReq", "", "BoxSelCBC").Data);
                Assert.Equal("newCHSelIndex|1", ClickBox(app, "box1"));

                Tell(app, "CBCBoxSelOff", app.JsFile);
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Notice(app, "CBCBoxSel", "ChkBoxSetsReq", "", "BoxSelCBC");
                Assert.Equal("newCHSelIndex|1", LassoBox(app, "box1"));
            }
        }

        // Job 1 and 2: each way a session ends: the editor's two notices and the menu item, which
        // tells the editor.
        [Fact]
        public void SessionsEndByNoticeOrMenuItem()
        {
            using (var app = new AppSession())
            {
                foreach (string off in new[] { "CBCBoxSelOff", "Disconnect-CBC" })
                {
                    Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                    Tell(app, off, app.JsFile);
                    Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                }
                foreach (string off in new[] { "DFRBoxSelOff", "Disconnect-DFR" })
                {
                    Notice(app, "DFRBoxSel", app.JsFile, "", "DFRBoxSelAck");
                    Tell(app, off, app.JsFile);
                    Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                }
                Assert.DoesNotContain(app.Editor.Received, m => m.Command.StartsWith("CHBoxSelOff"));

                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                app.Click("chkBoxCtrlToolStripMenuItem");
                Assert.NotNull(app.WaitFor("CHBoxSelOffCBC"));
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.True(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);

                Notice(app, "DFRBoxSel", app.JsFile, "", "DFRBoxSelAck");
                app.Click("dfRetToolStripMenuItem");
                Assert.NotNull(app.WaitFor("CHBoxSelOffDFR"));
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.True(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
            }
        }

        // Job 2: a Dataflow Retriever session: the mode goes on with the Tool Belt closed and boxed
        // pages shown; a request for another file is refused with this file's name.
        [Fact]
        public void DataflowRetrieverSessionFollowsTheNotices()
        {
            using (var app = new AppSession())
            {
                app.Click("pageToolStripMenuItem");
                app.Click("codeNavToolStripMenuItem");
                Assert.NotNull(app.Get<ToolBelt>("toolBelt"));

                Assert.NotNull(Notice(app, "DFRBoxSel", app.JsFile, "", "DFRBoxSelAck"));
                Assert.True(AppSession.Pump(() => app.Get<ToolBelt>("toolBelt") == null));
                Assert.Equal(boxSelDest.dfRetriever, Client(app).boxSelClient);
                Assert.Equal(Pdf.pageNavMode.boxedpages, app.Get<Pdf>("pdf1").pageNav);
                Assert.False(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);

                CTMessage nack = Notice(app, "DFRBoxSel", Path.Combine(app.Folder, "other1234.js"), "", "DFRBoxSelFileNack");
                Assert.Equal(Client(app).vscFile, nack.FileName);
                Assert.Equal(boxSelDest.dfRetriever, Client(app).boxSelClient);
            }
        }

        // Only one session holds box selection: a request from the other tool ends the one that is
        // on, and the editor is told.
        [Fact]
        public void ARequestFromTheOtherToolEndsTheSessionThatIsOn()
        {
            using (var app = new AppSession())
            {
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Notice(app, "DFRBoxSel", app.JsFile, "", "DFRBoxSelAck");
                Assert.NotNull(app.WaitFor("CHBoxSelOffCBC"));
                Assert.Equal(boxSelDest.dfRetriever, Client(app).boxSelClient);

                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Assert.NotNull(app.WaitFor("CHBoxSelOffDFR"));
                Assert.Equal(boxSelDest.chkBoxCtrl, Client(app).boxSelClient);
            }
        }

        // Job 3: the editor showing another file locks Calc Helper, this file unlocks it; a save
        // of another file locks, a save of this file unlocks and enables Refresh.
        [Fact]
        public void AnotherFileLocksAndThisFileUnlocks()
        {
            using (var app = new AppSession())
            {
                string other = Path.Combine(app.Folder, "other1234.js");
                DocumentMode(app);
                app.Click("codeNavToolStripMenuItem");

                Tell(app, "OpenDoc", other);
                Assert.True(Client(app).vscodeLock);
                Assert.True(AppSession.Pump(() => app.Get<ToolBelt>("toolBelt") == null));
                Assert.Contains(app.Dialogs, d => d.StartsWith("Editor opened a different file."));
                Assert.Equal("Not Connected To Vscode File", app.Get<ToolStripLabel>("vsCodeIconLbl").ToolTipText);
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.False(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
                Assert.False(app.Get<ToolStripMenuItem>("docBoxSelToolStripMenuItem").Enabled);

                Tell(app, "OpenDoc", app.JsFile);
                Assert.False(Client(app).vscodeLock);
                Assert.True(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
                // A notice with no file name changes nothing, and the notices after it are handled.
                Tell(app, "OpenDoc", "");
                Assert.False(Client(app).vscodeLock);
                Assert.Equal("Connected To Vscode File", app.Get<ToolStripLabel>("vsCodeIconLbl").ToolTipText);

                Tell(app, "SaveDoc", other);
                Assert.Contains(app.Dialogs, d => d.StartsWith("Mismatching Files."));
                Assert.True(Client(app).vscodeLock);

                Tell(app, "SaveDoc", app.JsFile);
                Assert.True(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Assert.False(Client(app).vscodeLock);
                Assert.True(app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
            }
        }

        // The lock's other notices: the active editor switching and this file closing; a lock in
        // Checkbox Control mode ends the session and tells the editor, and a locked Calc Helper
        // refuses a new one.
        [Fact]
        public void ActiveEditorAndCloseLockAndEndACheckboxSession()
        {
            using (var app = new AppSession())
            {
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Tell(app, "ActiveTextEditorDelta", Path.Combine(app.Folder, "other1234.js"));
                Assert.NotNull(app.WaitFor("CHBoxSelOffCBC"));
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.True(Client(app).vscodeLock);
                Assert.Contains(app.Dialogs, d => d.StartsWith("Editor switched to a different file."));

                Notice(app, "CBCBoxSel", app.JsFile, "", "CHBoxSelOffCBC");
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);

                Tell(app, "ActiveTextEditorDelta", app.JsFile);
                Assert.False(Client(app).vscodeLock);
                Tell(app, "CloseDoc", app.JsFile);
                Assert.True(Client(app).vscodeLock && !app.Get<ToolStripMenuItem>("toolsToolStripMenuItem").Enabled);
            }
        }

        // While Checkbox Control holds box selection a save does not enable Refresh; the state
        // saved when the session started comes back when it ends.
        [Fact]
        public void ASaveDuringACheckboxSessionEnablesRefreshOnlyAfterIt()
        {
            using (var app = new AppSession())
            {
                Tell(app, "SaveDoc", app.JsFile);
                Assert.True(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Notice(app, "CBCBoxSel", app.JsFile, "", "CBCBoxSelAck");
                Assert.False(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Assert.False(app.Get<ToolStripButton>("orphanBoxesBtn").Enabled);

                Tell(app, "SaveDoc", app.JsFile);
                Assert.False(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Tell(app, "CBCBoxSelOff", app.JsFile);
                Assert.Equal(boxSelDest.off, Client(app).boxSelClient);
                Assert.True(app.Get<ToolStripButton>("refreshBtn").Enabled);
                Assert.True(app.Get<ToolStripButton>("orphanBoxesBtn").Enabled);

                // A set notice outside the session is refused with its message.
                Tell(app, "CBCBoxSets", app.JsFile, "newCBCSelIndex|0");
                Assert.Contains(app.Dialogs, d => d.StartsWith("Checkbox Control Checkbox Index Error"));
            }
        }

        // Job 4: after a save, Refresh re-reads the .js, recolours the boxes whose control
        // changed and updates the code navigator lists and the orphan-boxes button.
        [Fact]
        public void RefreshAfterASaveRereadsTheScript()
        {
            using (var app = new AppSession())
            {
                string js = File.ReadAllText(app.JsFile)
                    .Replace("var calc_controlled = [\"box3\"];", "var calc_controlled = [\"box2\"];")
                    .Replace("box99", "box98") + "\nfunction padIt(text) {\n    return text;\n}\n";
                File.WriteAllText(app.JsFile, js);
                Tell(app, "SaveDoc", app.JsFile);
                Assert.True(app.Get<ToolStripButton>("refreshBtn").Enabled);

                app.Click("refreshBtn");
                Assert.Equal(Doc(app).calcs, app.Box("box3").ctrlType);
                Bitmap page = (Bitmap)app.Get<PictureBox>("pictureBox1").Image;
                Point p = Centre(app.Box("box3"));
                Assert.Equal(Color.GreenYellow.ToArgb(), page.GetPixel(p.X - 5, p.Y).ToArgb());
                // box2 moves the other way, from the calcs into the earlier calc_controlled list.
                Assert.Equal(Doc(app).blueField, app.Box("box2").ctrlType);
                p = Centre(app.Box("box2"));
                Assert.Equal(Color.CornflowerBlue.ToArgb(), page.GetPixel(p.X - 5, p.Y).ToArgb());
                Assert.Contains("padIt(text)", Doc(app).codeNavDocFcns);
                Assert.Equal(new[] { "box98" }, Doc(app).codeNavOrphanBoxes);
                Assert.True(app.Get<ToolStripButton>("orphanBoxesBtn").Enabled);
                Assert.False(app.Get<ToolStripButton>("refreshBtn").Enabled);

                // With no orphans left, the button goes off.
                File.WriteAllText(app.JsFile, js.Replace("box98", "box8"));
                Tell(app, "SaveDoc", app.JsFile);
                Assert.True(app.Get<ToolStripButton>("refreshBtn").Enabled);
                app.Click("refreshBtn");
                Assert.Empty(Doc(app).codeNavOrphanBoxes);
                Assert.False(app.Get<ToolStripButton>("orphanBoxesBtn").Enabled);
                Assert.Empty(app.Dialogs);
            }
        }

        // Job 5: Disconnecting, and the Exit menu item, close Calc Helper and remove the files it
        // extracted.
        [Fact]
        public void DisconnectingAndExitCloseAndCleanUp()
        {
            foreach (string close in new[] { "Disconnecting", "exitToolStripMenuItem" })
            {
                using (var app = new AppSession())
                {
                    string extracted = Doc(app).ExtPath;
                    Assert.True(Directory.Exists(extracted));
                    // Added after Form1's own handler, so it runs when that one is done.
                    bool closed = false;
                    app.Form.FormClosing += (sender, e) => closed = true;
                    if (close == "Disconnecting")
                    {
                        app.Editor.Send(close, app.JsFile);
                        AppSession.Pump(() => closed);
                    }
                    else
                    {
                        app.Click(close);
                    }
                    Assert.True(closed, close);
                    Assert.False(Directory.Exists(extracted), close);
                    Assert.False(Client(app).IsConnected(), close);
                }
            }
        }

        // Job 6: the Code Navigator, opened by the orphan-boxes button, sends the editor to a
        // control array, a function, a comment marker or an orphan box.
        [Fact]
        public void CodeNavigatorGoesToTheCode()
        {
            using (var app = new AppSession())
            {
                app.Click("orphanBoxesBtn");
                ToolBelt toolBelt = app.Get<ToolBelt>("toolBelt");
                Assert.Equal(ToolBelt.tbTabPage.codeNav, toolBelt.tabPage);

                Assert.Equal("GotoCodeCloseFind function getCheckBoxList()", Navigate(app, "ctrlArrayList", 0));
                Assert.Equal("GotoCodeCloseFind var calc_controlled", Navigate(app, "ctrlArrayList", 1));
                Assert.Equal("GotoCodeCloseFind function formatSsn", Navigate(app, "docFcnList", 1));
                Assert.Equal("GotoCodeCloseFind // Form Calcs", Navigate(app, "comMarkerList", 2));
                Assert.Equal("GotoCode box99", Navigate(app, "orphanBoxList", 0));
            }
        }

        // Job 7: the Function and Snippet Pickers show what the snippet files hold, and insert
        // sends the entry's name.
        [Fact]
        public void PickersInsertTheChosenSnippet()
        {
            using (var app = new AppSession())
            {
                DocumentMode(app);
                app.Click("fcnPickToolStripMenuItem");
                ToolBelt toolBelt = app.Get<ToolBelt>("toolBelt");
                Assert.Equal(ToolBelt.tbTabPage.fcnPick, toolBelt.tabPage);

                ListBox fcnNames = app.Belt<ListBox>("fcnNameList");
                Assert.Equal(new[] { "isBlank", "roundTo" }, fcnNames.Items.Cast<string>());
                fcnNames.SelectedIndex = 1;
                Assert.StartsWith("function roundTo(value, places) {", app.Belt<TextBox>("fcnCodeTextBox").Text);
                Assert.Equal("Fcn-roundTo", Insert(app, toolBelt, "insertFcnCodeBtn_Click"));
                Assert.Equal("FcnCall-roundTo", Insert(app, toolBelt, "insertFcnCallBtn_Click"));

                app.Click("snipPickToolStripMenuItem");
                Assert.Equal(ToolBelt.tbTabPage.snipPick, toolBelt.tabPage);
                ListBox categories = app.Belt<ListBox>("snipCatList");
                ListBox prefixes = app.Belt<ListBox>("snipPrefixList");
                Assert.Equal(new[] { "Math Helpers", "String Helpers" }, categories.Items.Cast<string>());
                Assert.Equal(new[] { "capmax", "round2" }, prefixes.Items.Cast<string>());
                prefixes.SelectedIndex = 1;
                Assert.Equal("Math-round2", Insert(app, toolBelt, "snipInsertBtn_Click"));
                categories.SelectedIndex = 1;
                Assert.Equal(new[] { "padleft" }, prefixes.Items.Cast<string>());
                Assert.StartsWith("Left-pad", app.Belt<TextBox>("snipDescTextBox").Text);
                Assert.Equal("Str-padLeft", Insert(app, toolBelt, "snipInsertBtn_Click"));
            }
        }

        // Job 7: a missing function file and a malformed snippet file each end in their message,
        // and the pickers and the rest of the Tool Belt still work.
        [Fact]
        public void MissingOrMalformedSnippetFilesEndInTheirMessage()
        {
            using (var app = new AppSession())
            {
                DocFile doc = Doc(app);
                string malformed = Path.Combine(app.Folder, "bad-snippets.json");
                File.WriteAllText(malformed, File.ReadAllText(AppSession.CodeSnippetsFile).Replace("\"Str-padLeft\": {", "\"Str-padLeft\" {"));
                typeof(DocFile).GetField("_codeSnipFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(doc, malformed);
                typeof(DocFile).GetField("_fcnSnipFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(doc, Path.Combine(app.Folder, "none.json"));
                doc.snipPickDict.Clear();
                doc.fcnSnipPickDict.Clear();

                doc.GetJSONCodeSnippets();
                doc.GetJSONFcnSnippets();
                Assert.Contains(app.Dialogs, d => d.Contains("JsonReaderException"));
                Assert.Contains(app.Dialogs, d => d.Contains("Calc Helper can not locate this Snippet Extension JSON file"));

                DocumentMode(app);
                app.Click("fcnPickToolStripMenuItem");
                ToolBelt toolBelt = app.Get<ToolBelt>("toolBelt");
                Assert.Equal("Calc Helper was not able to load the Function Picker code snippets", app.Belt<Label>("fcnSnipPickSelLbl").Text);
                int dialogs = app.Dialogs.Count;
                toolBelt.GetType().GetMethod("insertFcnCodeBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolBelt, new object[] { null, EventArgs.Empty });
                toolBelt.GetType().GetMethod("snipInsertBtn_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolBelt, new object[] { null, EventArgs.Empty });
                Assert.True(AppSession.Pump(() => app.Dialogs.Count == dialogs + 2));
                Assert.All(app.Dialogs.Skip(dialogs), d => Assert.Contains("You must have an active selection", d));
                Assert.DoesNotContain(app.Editor.Received, m => m.Command == "InsertSnippet");

                app.Click("codeNavToolStripMenuItem");
                Assert.Equal("GotoCode box99", Navigate(app, "orphanBoxList", 0));
            }
        }

        /// <summary>
        /// Puts Calc Helper in Document box selection mode, unless the saved startup setting has
        /// already done so (the menu item toggles).
        /// </summary>
        private static void DocumentMode(AppSession app)
        {
            if (Client(app).boxSelClient != boxSelDest.document)
            {
                app.Click("docBoxSelToolStripMenuItem");
            }
            Assert.Equal(boxSelDest.document, Client(app).boxSelClient);
        }

        private static CTClient Client(AppSession app)
        {
            return app.Get<CTClient>("ctClient");
        }

        private static DocFile Doc(AppSession app)
        {
            return app.Get<DocFile>("docFile");
        }

        /// <summary>
        /// Sends a notice and waits for the reply that Calc Helper sends when its handler is done.
        /// </summary>
        private static CTMessage Notice(AppSession app, string command, string fileName, string data, string reply)
        {
            int seen = app.Editor.Received.Count;
            app.Editor.Send(command, fileName, data);
            return WaitSent(app, seen, reply);
        }

        /// <summary>
        /// Sends a notice that has no reply, then one whose reply shows that the first has been
        /// handled (notices are handled in order); then runs the window's messages.
        /// </summary>
        private static void Tell(AppSession app, string command, string fileName, string data = "")
        {
            app.Editor.Send(command, fileName, data);
            Assert.NotNull(Notice(app, "DFRBoxSel", Path.Combine(app.Folder, "other1234.js"), "", "DFRBoxSelFileNack"));
            AppSession.Pump(() => false, 100);
        }

        private static CTMessage WaitSent(AppSession app, int seen, string command)
        {
            AppSession.Pump(() => app.Editor.Received.Skip(seen).Any(m => m.Command == command));
            return app.Editor.Received.Skip(seen).LastOrDefault(m => m.Command == command);
        }


        private static Point Centre(Field field)
        {
            return Point.Round(new PointF(field.sbox.X + field.sbox.Width / 2, field.sbox.Y + field.sbox.Height / 2));
        }

        /// <summary>
        /// A left click on the box as WinForms delivers it (down, click, up); returns the Data of
        /// the BoxSelCBC that it sends.
        /// </summary>
        private static string ClickBox(AppSession app, string box)
        {
            Point p = Centre(app.Box(box));
            return Mouse(app, p, p);
        }

        /// <summary>
        /// A lasso drawn from above-left of the box to below-right of it.
        /// </summary>
        private static string LassoBox(AppSession app, string box)
        {
            RectangleF r = app.Box(box).sbox;
            return Mouse(app, new Point((int)r.Left - 4, (int)r.Top - 4), new Point((int)r.Right + 4, (int)r.Bottom + 4));
        }

        private static string Mouse(AppSession app, Point from, Point to)
        {
            int seen = app.Editor.Received.Count;
            app.Mouse(from, to);
            AppSession.Pump(() => app.Editor.Received.Skip(seen).Any(m => m.Command == "BoxSelCBC"));
            return app.Editor.Received.Skip(seen).LastOrDefault(m => m.Command == "BoxSelCBC")?.Data;
        }


        /// <summary>
        /// Picks a Code Navigator list entry and clicks it; returns the command sent and the
        /// clipboard's text.
        /// </summary>
        private static string Navigate(AppSession app, string list, int index)
        {
            ToolBelt toolBelt = app.Get<ToolBelt>("toolBelt");
            int seen = app.Editor.Received.Count;
            app.Belt<ListBox>(list).SelectedIndex = index;
            typeof(ToolBelt).GetMethod(list + "_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolBelt, new object[] { null, EventArgs.Empty });
            AppSession.Pump(() => app.Editor.Received.Skip(seen).Any(m => m.Command.StartsWith("GotoCode")));
            CTMessage sent = app.Editor.Received.Skip(seen).FirstOrDefault(m => m.Command.StartsWith("GotoCode"));
            return sent?.Command + " " + Clipboard.GetText();
        }

        /// <summary>
        /// Runs a picker's insert handler; returns the Data of the InsertSnippet it sends.
        /// </summary>
        private static string Insert(AppSession app, ToolBelt toolBelt, string handler)
        {
            int seen = app.Editor.Received.Count;
            typeof(ToolBelt).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(toolBelt, new object[] { null, EventArgs.Empty });
            AppSession.Pump(() => app.Editor.Received.Skip(seen).Any(m => m.Command == "InsertSnippet"));
            return app.Editor.Received.Skip(seen).LastOrDefault(m => m.Command == "InsertSnippet")?.Data;
        }
    }
}
