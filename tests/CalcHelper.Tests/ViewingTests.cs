using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfDocument;
using Xunit;

namespace CalcHelper.Tests
{
    /// <summary>
    /// The viewing jobs: paging, go to, navigation modes, zoom and fit, split screen and window
    /// placement, each run through Form1's own handlers on the sample (3 pages).
    /// </summary>
    [Collection("Calc Helper")]
    public class ViewingTests
    {
        // Form1's ProcessCmdKey, as a key press reaches it.
        private static void Key(AppSession app, Keys keys)
        {
            app.Call("ProcessCmdKey", Message.Create(app.Form.Handle, 0x100, IntPtr.Zero, IntPtr.Zero), keys);
        }

        private static string Label(AppSession app, string name)
        {
            return app.Get<Label>(name).Text;
        }

        private static bool Enabled(AppSession app, string item)
        {
            return app.Get<ToolStripItem>(item).Enabled;
        }

        private static Image Picture(AppSession app, string pictureBox)
        {
            return app.Get<PictureBox>(pictureBox).Image;
        }

        // The texts of the tooltips that are showing (under Mono each is a window of its own).
        private static List<string> ShownTips()
        {
            var windows = (Hashtable)typeof(Control).Assembly.GetType("System.Windows.Forms.Hwnd")
                .GetField("windows", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            lock (windows.SyncRoot)
            {
                return windows.Keys.Cast<IntPtr>().Select(Control.FromHandle)
                    .Where(c => c != null && c.GetType().Name == "ToolTipWindow" && c.Visible)
                    .Select(c => c.Text.Trim()).ToList();
            }
        }

        // Job: page navigation. First, previous, next and last by toolbar buttons, View menu items
        // and Ctrl (left pane) or Alt (right pane) keys, with the label and buttons following.
        [Fact]
        public void PagesBothPanesByButtonsMenuItemsAndKeys()
        {
            using (var app = new AppSession())
            {
                app.Click("splitVertBtn");
                foreach (string pane in new[] { "", "2" })
                {
                    Keys mod = pane == "" ? Keys.Control : Keys.Alt;
                    foreach (string step in new[] { "nextPageBtn 2", "lastPageToolStripMenuItem 3", "PageUp 2", "Home 1",
                        "PageDown 2", "nextPageToolStripMenuItem 3", "prevPageBtn 2", "previousPageToolStripMenuItem 1",
                        "lastPageBtn 3", "firstPageToolStripMenuItem 1", "lastPageBtn 3", "firstPageBtn 1" })
                    {
                        string[] item = step.Split(' ');
                        Keys key;
                        if (Enum.TryParse(item[0], out key))
                        {
                            Key(app, mod | key);
                        }
                        else
                        {
                            app.Click(item[0] + pane);
                        }
                        bool back = item[1] != "1", forward = item[1] != "3";
                        Assert.Equal("Page " + item[1] + " of 3", Label(app, "pageLabel" + pane));
                        Assert.Equal(new[] { back, back, back, back, forward, forward, forward, forward },
                            new[] { "firstPageBtn", "prevPageBtn", "firstPageToolStripMenuItem", "previousPageToolStripMenuItem",
                                    "nextPageBtn", "lastPageBtn", "nextPageToolStripMenuItem", "lastPageToolStripMenuItem" }
                                .Select(n => Enabled(app, n + pane)));
                    }
                }
                // Each pane kept its own page.
                app.Click("nextPageBtn");
                Assert.Equal("Page 1 of 3", Label(app, "pageLabel2"));
                Assert.Empty(app.Dialogs);
            }
        }

        // Job: go to a page. GoToPage in Page mode, GoToBoxedPage in the other modes; what the dialog
        // refuses (a typed non-digit, out of range, not a number, not a page of the mode) gets its
        // tooltip while the dialog stays open and the page stays where it is.
        [Fact]
        public void GoesToTheEnteredPageAndRefusesOthersWithATip()
        {
            using (var app = new AppSession())
            {
                var seen = new List<string>();
                string[] entries = null;
                var handled = new HashSet<Form>();
                app.OnDialog = f =>
                {
                    if (!(f is GoToPage || f is GoToBoxedPage)) return false;
                    if (handled.Add(f))
                    {
                        // Typed into the dialog on its own thread; it stays open until OK is taken.
                        f.Invoke(new Action(() =>
                        {
                            Control box = f.Controls.Cast<Control>().First(c => c is TextBox || c is ComboBox);
                            foreach (string entry in entries)
                            {
                                string shown = entry;
                                if (entry == "typed x")
                                {
                                    var key = new KeyPressEventArgs('x');
                                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { key });
                                    shown += key.Handled ? "" : " (let through)";
                                }
                                else
                                {
                                    box.Text = entry;
                                    f.AcceptButton.PerformClick();
                                }
                                if (f.DialogResult == DialogResult.OK) return;
                                seen.Add(shown + ": " + Label(app, "pageLabel") + ": " + string.Join(" | ", ShownTips()));
                            }
                            f.Close();
                        }));
                    }
                    return true;
                };

                app.Click("pageToolStripMenuItem");
                entries = new[] { "typed x" };
                app.Click("goToPageToolStripMenuItem");
                entries = new[] { "4", "x", "3" };
                app.Click("goToPageToolStripMenuItem");
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel"));

                app.Click("chkboxPageToolStripMenuItem");
                entries = new[] { "2", "3" };
                app.Click("goToPageToolStripMenuItem");
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel"));
                // Next and previous step on from the page gone to.
                Assert.True(Enabled(app, "prevPageBtn"));
                Assert.False(Enabled(app, "nextPageBtn"));

                string outOfRange = "The page you selected is out of range.";
                Assert.Equal(new[] {
                    "typed x: Page 1 of 3: You can only type a number here.",
                    "4: Page 1 of 3: " + outOfRange,
                    "x: Page 1 of 3: " + outOfRange + " | " + outOfRange,
                    "2: Page 1 of 3: The page you selected is not a checkbox page." }, seen);
            }
        }

        // Job: page navigation modes. Each mode of the drop-down that the sample's XML has is
        // enabled, and next and previous step through just that mode's pages, in both panes.
        [Fact]
        public void NavigationModesStepThroughTheirPagesInBothPanes()
        {
            using (var app = new AppSession())
            {
                app.Click("splitHorizBtn");
                foreach (string pane in new[] { "", "2" })
                {
                    string[] items = { "pageToolStripMenuItem", "boxedPageToolStripMenuItem",
                        pane == "" ? "chkboxPageToolStripMenuItem" : "chkboxToolStripMenuItem", "code39ToolStripMenuItem",
                        "int2of5ToolStripMenuItem", "pdf417ToolStripMenuItem", "qrCodesToolStripMenuItem" };
                    var walked = new List<string>();
                    foreach (string item in Enumerable.Reverse(items))
                    {
                        Assert.True(Enabled(app, item + pane), item + pane);
                        app.Click(item + pane);
                        if (item == "pageToolStripMenuItem")
                        {
                            // Page mode stays on the page shown.
                            Assert.Equal("Page 3 of 3", Label(app, "pageLabel" + pane));
                            app.Click("firstPageBtn" + pane);
                        }
                        string pages = Label(app, "pageLabel" + pane).Split(' ')[1];
                        while (Enabled(app, "nextPageBtn" + pane))
                        {
                            app.Click("nextPageBtn" + pane);
                            pages += " " + Label(app, "pageLabel" + pane).Split(' ')[1];
                        }
                        if (Enabled(app, "prevPageBtn" + pane))
                        {
                            app.Click("prevPageBtn" + pane);
                            pages += " back to " + Label(app, "pageLabel" + pane).Split(' ')[1];
                            app.Click("nextPageBtn" + pane);
                        }
                        walked.Insert(0, app.Get<ToolStripItem>("pageNavigateModeBtn" + pane).Text + ": " + pages);
                    }
                    Assert.Equal(new[] {
                        "Page: 1 2 3 back to 2", "Boxed: 1 2 3 back to 2", "Checkbox: 1 3 back to 1",
                        "Code39: 2", "Int2of5: 3", "Pdf417: 1", "QR Code: 3" }, walked);
                }
                Assert.Empty(app.Dialogs);
            }
        }

        // Job: zoom in, out and reset by buttons, menu items and keys, full width and full page (the
        // View menu's Full Page item runs fitInWindowToolStripMenuItem_Click), in both panes.
        [Fact]
        public void ZoomsAndFitsBothPanes()
        {
            using (var app = new AppSession())
            {
                app.Form.Size = new Size(1016, 839);
                app.Click("splitHorizBtn");
                foreach (string pane in new[] { "", "2" })
                {
                    Keys mod = pane == "" ? Keys.Control : Keys.Alt;
                    string n = pane == "" ? "1" : "2";
                    Panel panel = app.Get<Panel>("panel" + n);
                    Func<Size> size = () => Picture(app, "pictureBox" + n).Size;
                    Action<double, bool> zoomed = (factor, resettable) =>
                    {
                        Assert.InRange(size().Width, (int)(fitWidth(panel) * factor) - 2, (int)(fitWidth(panel) * factor) + 2);
                        Assert.Equal(resettable, Enabled(app, "zoomResetBtn" + pane));
                        Assert.Equal(resettable, Enabled(app, "zoomResetToolStripMenuItem" + pane));
                    };

                    app.Click("fullPageToolStripMenuItem" + pane);
                    Assert.Equal(panel.Height - 2, size().Height);
                    app.Click("fullPageBtn" + pane);
                    Assert.Equal(panel.Height - 2, size().Height);
                    app.Click("fullWidthToolStripMenuItem" + pane);
                    zoomed(1, false);
                    app.Click("fullPageBtn" + pane);
                    app.Click("fullWidthBtn" + pane);
                    zoomed(1, false);

                    app.Click("zoomInBtn" + pane);
                    zoomed(1.25, true);
                    app.Click("zoomInToolStripMenuItem" + pane);
                    zoomed(1.25 * 1.25, true);
                    Key(app, mod | Keys.Add);
                    zoomed(1.25 * 1.25 * 1.25, true);
                    app.Click("zoomResetBtn" + pane);
                    zoomed(1, false);
                    app.Click("zoomOutBtn" + pane);
                    zoomed(0.8, true);
                    app.Click("zoomResetToolStripMenuItem" + pane);
                    zoomed(1, false);
                    app.Click("zoomOutToolStripMenuItem" + pane);
                    Key(app, mod | Keys.Subtract);
                    zoomed(0.8 * 0.8, true);
                    Key(app, mod | Keys.NumPad0);
                    zoomed(1, false);
                    Key(app, mod | Keys.OemMinus);
                    Key(app, mod | Keys.Oemplus);
                    zoomed(1, false);
                }
                Assert.Empty(app.Dialogs);
            }
        }

        // Job: single screen and the two splits. The second pane opens on the first pane's page and
        // mode, with its own toolbar and View menu; single screen drops it again.
        [Fact]
        public void SplitsIntoTwoPanesAndBackToOne()
        {
            using (var app = new AppSession())
            {
                app.Form.Size = new Size(1016, 839);
                var split = app.Get<SplitContainer>("splitContainer1");
                app.Click("chkboxPageToolStripMenuItem");
                app.Click("nextPageBtn");

                app.Click("splitScreenHorizontallyToolStripMenuItem");
                Assert.False(split.Panel2Collapsed);
                Assert.Equal(Orientation.Horizontal, split.Orientation);
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel2"));
                Assert.Equal("Checkbox", app.Get<ToolStripItem>("pageNavigateModeBtn2").Text);
                Assert.True(app.Get<ToolStrip>("toolStrip2").Visible);
                Assert.True(app.Get<MenuStrip>("menuStrip2").Visible);
                Assert.True(Enabled(app, "prevPageBtn2") && Enabled(app, "previousPageToolStripMenuItem2"));
                Assert.False(Enabled(app, "nextPageBtn2") || Enabled(app, "nextPageToolStripMenuItem2"));
                Assert.True(Enabled(app, "singleScrnBtn") && !Enabled(app, "splitHorizBtn") && Enabled(app, "splitVertBtn"));
                // Both pages are fitted to their panes.
                Assert.Equal(fitWidth(app.Get<Panel>("panel1")), Picture(app, "pictureBox1").Width);
                Assert.Equal(fitWidth(app.Get<Panel>("panel2")), Picture(app, "pictureBox2").Width);

                app.Click("splitVertBtn");
                Assert.Equal(Orientation.Vertical, split.Orientation);
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel2"));
                Assert.True(Picture(app, "pictureBox1").Width <= app.Get<Panel>("panel1").Width - 2);
                Assert.True(Picture(app, "pictureBox2").Width <= app.Get<Panel>("panel2").Width - 2);

                app.Click("singleScreenToolStripMenuItem");
                Assert.True(split.Panel2Collapsed);
                Assert.Null(app.Get<Pdf>("pdf2"));
                Assert.True(!Enabled(app, "singleScrnBtn") && Enabled(app, "splitHorizBtn") && Enabled(app, "splitVertBtn"));
                Assert.Equal(fitWidth(app.Get<Panel>("panel1")), Picture(app, "pictureBox1").Width);
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel"));

                app.Click("splitVertBtn");
                Assert.Equal("Page 3 of 3", Label(app, "pageLabel2"));
                app.Click("singleScrnBtn");
                Assert.True(split.Panel2Collapsed);
                Assert.Empty(app.Dialogs);
            }
        }

        // Resizing the window (which is also what minimize, maximize and restore are under Mono) and
        // dragging the splitter redraw the pages in their panes: a page that fills the width of the
        // restored window is drawn from its left edge, not at the offset that centered it in the
        // bigger one.
        [Fact]
        public void ResizingTheWindowAndDraggingTheSplitterRedrawThePages()
        {
            using (var app = new AppSession())
            {
                app.Form.Size = new Size(1016, 839);
                app.Click("fullWidthBtn");
                PictureBox picture = app.Get<PictureBox>("pictureBox1");
                Assert.Equal(0, picture.Left);

                app.Form.Size = new Size(1616, 839);
                AppSession.Pump(() => picture.Left > 0, 2000);
                Assert.Equal((fitWidth(app.Get<Panel>("panel1")) - picture.Width) / 2, picture.Left);
                app.Form.Size = new Size(1016, 839);
                AppSession.Pump(() => picture.Left == 0, 2000);
                Assert.Equal(0, picture.Left);

                app.Click("splitVertBtn");
                var split = app.Get<SplitContainer>("splitContainer1");
                Panel panel2 = app.Get<Panel>("panel2");
                int before = Picture(app, "pictureBox2").Width;
                split.SplitterDistance = 300;
                app.Call("splitContainer1_SplitterMoving", split, new SplitterCancelEventArgs(0, 0, 300, 0));
                app.Call("splitContainer1_SplitterMoved", split, new SplitterEventArgs(0, 0, 300, 0));
                // The wider right pane fits its page again, to its width or its height.
                Assert.True(Picture(app, "pictureBox2").Width > before);
                Assert.True(Picture(app, "pictureBox2").Width == panel2.Width - 2 || Picture(app, "pictureBox2").Height == panel2.Height - 2);
                Assert.Empty(app.Dialogs);
            }
        }

        // Job: the window's place and size are saved (Properties.Settings, to the user's config file)
        // when it closes and restored at the next start; the files extracted from the zip are removed
        // at close.
        [Fact]
        public void SavesThePlacementAtCloseRestoresItAtStartAndRemovesTheExtractedFiles()
        {
            var settings = (ApplicationSettingsBase)typeof(Form1).Assembly.GetType("CalcHelper.Properties.Settings")
                .GetProperty("Default").GetValue(null);
            object[] before = { settings["Location"], settings["Size"], settings["Maximized"], settings["Minimized"] };
            try
            {
                string extracted;
                using (var app = new AppSession())
                {
                    app.Form.Location = new Point(40, 30);
                    app.Form.Size = new Size(900, 700);
                    extracted = app.Get<DocFile>("docFile").ExtPath;
                    Assert.True(File.Exists(Path.Combine(extracted, "doc.pdf")));
                    app.Form.Close();
                    Assert.False(Directory.Exists(extracted));
                }
                settings.Reload();
                Assert.Equal(new object[] { new Point(40, 30), new Size(900, 700), false, false },
                    new[] { settings["Location"], settings["Size"], settings["Maximized"], settings["Minimized"] });

                using (var app = new AppSession())
                {
                    Assert.Equal(new Point(40, 30), app.Form.Location);
                    Assert.Equal(new Size(900, 700), app.Form.Size);
                    Assert.Equal(FormWindowState.Normal, app.Form.WindowState);
                }
            }
            finally
            {
                settings["Location"] = before[0];
                settings["Size"] = before[1];
                settings["Maximized"] = before[2];
                settings["Minimized"] = before[3];
                settings.Save();
            }
        }

        // A portrait page fitted to a panel's width, with room for the vertical scroll bar.
        private static int fitWidth(Panel panel)
        {
            return panel.Width - 2 - SystemInformation.VerticalScrollBarWidth;
        }
    }
}
