using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CTNet;
using STFXmlParser;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("Calc Helper")]
    public class BoxSelectionTests
    {
        // Job: the box selection mode drop-down. Document, Box Number Magnification, and Document
        // again to switch selection off; the toolbar button's tooltip follows (its icons are blank
        // placeholders).
        [Fact]
        public void ModeDropDownSetsTheModeAndTheButtonFollows()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                AssertMode(app, boxSelDest.document, "Box Selection Mode: Document's Vscode File");
                app.Click("boxNumMagToolStripMenuItem");
                AssertMode(app, boxSelDest.boxNumMag, "Box Selection Mode: Box Number Magnification");
                app.Click("docBoxSelToolStripMenuItem");
                app.Click("docBoxSelToolStripMenuItem");
                AssertMode(app, boxSelDest.off, "Box Selection Mode: No Selection");
            }
        }

        // Checkbox Control and Dataflow Retriever, switched on by the editor, are switched off from
        // the drop-down, and the editor is told.
        [Fact]
        public void SwitchingCheckboxControlOrDataflowRetrieverOffTellsTheEditor()
        {
            using (var app = new AppSession())
            {
                app.Editor.Send("CBCBoxSel", app.JsFile);
                app.WaitFor("CBCBoxSelAck");
                AssertMode(app, boxSelDest.chkBoxCtrl, "Box Selection Mode: Checkbox Control Tool");
                app.Click("chkBoxCtrlToolStripMenuItem");
                Assert.NotNull(app.WaitFor("CHBoxSelOffCBC"));
                AssertMode(app, boxSelDest.off, "Box Selection Mode: No Selection");

                app.Editor.Send("DFRBoxSel", app.JsFile);
                app.WaitFor("DFRBoxSelAck");
                AssertMode(app, boxSelDest.dfRetriever, "Box Selection Mode: Dataflow Retriever Tool");
                app.Click("dfRetToolStripMenuItem");
                Assert.NotNull(app.WaitFor("CHBoxSelOffDFR"));
                AssertMode(app, boxSelDest.off, "Box Selection Mode: No Selection");
            }
        }

        // The startup item saves DocBoxSelMode, and the next connect starts in Document mode.
        [Fact]
        public void StartupItemSavesDocBoxSelModeAndTheNextConnectAppliesIt()
        {
            try
            {
                using (var app = new AppSession())
                {
                    app.Click("docBoxSelModeAtStartupToolStripMenuItem");
                    Assert.True((bool)Settings("DocBoxSelMode"));
                    Assert.Equal("Disable 'Document Box Selection Mode' At Startup", app.Get<ToolStripMenuItem>("docBoxSelModeAtStartupToolStripMenuItem").Text);
                }
                using (var app = new AppSession())
                {
                    AssertMode(app, boxSelDest.document, "Box Selection Mode: Document's Vscode File");
                    app.Click("docBoxSelModeAtStartupToolStripMenuItem");
                    Assert.False((bool)Settings("DocBoxSelMode"));
                }
            }
            finally
            {
                // The settings file is the user's: leave it as the other tests expect it.
                Settings("DocBoxSelMode", false);
                Settings("Save");
            }
        }

        // Job: Document mode, left button. A click selects the box, formats it with the default
        // format and sends it; a second click unselects it and sends nothing.
        [Fact]
        public void DocumentClickSelectsFormatsAndSendsTheBoxAndASecondClickUnselectsIt()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Assert.Equal("box1.to_f()", Sends(app, "BoxSelDOC", () => Click(app, "box1")));
                Assert.True(app.Box("box1").leftBoxSel);

                Click(app, "box1");
                Assert.False(app.Box("box1").leftBoxSel);
                Assert.Equal("box2.to_f()", Sends(app, "BoxSelDOC", () => Click(app, "box2")));
                Assert.Equal(2, Count(app, "BoxSelDOC"));
            }
        }

        // A lasso over several boxes opens the Tool Belt's Box Selector, where they wait for an
        // operator; nothing is sent yet.
        [Fact]
        public void LassoHandsTheBoxesToTheToolBeltToWait()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lasso(app, "box1", "box2");
                Assert.Equal(new[] { "box1", "box2" }, app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
                Assert.Equal("box1, box2", app.Belt<TextBoxBase>("boxSelTextBox").Text);
                Assert.True(app.Box("box1").leftBoxSel && app.Box("box2").leftBoxSel);
                AppSession.Pump(() => false, 200);
                Assert.Equal(0, Count(app, "BoxSelDOC"));
            }
        }

        // A lasso over a selected and an unselected box is refused and changes nothing.
        [Fact]
        public void LassoOverSelectedAndUnselectedBoxesIsRefused()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Sends(app, "BoxSelDOC", () => Click(app, "box1"));
                Lasso(app, "box1", "box2");
                Assert.Contains(Shown(app), d => d.Contains("All boxes must be either selected or unselected."));
                Assert.True(app.Box("box1").leftBoxSel);
                Assert.False(app.Box("box2").leftBoxSel);
                Assert.Null(app.Get<ToolBelt>("toolBelt"));
            }
        }

        // While the editor shows another file, Document mode is off: a click and a lasso show their
        // refusal and select nothing.
        [Fact]
        public void ClickAndLassoAreRefusedWhileTheEditorIsLocked()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lock(app);
                AssertMode(app, boxSelDest.off, "Box Selection Mode: No Selection");

                Click(app, "box1");
                Assert.Contains(Shown(app), d => d.Contains("Box will not be selected."));
                Lasso(app, "box1", "box2");
                Assert.Contains(Shown(app), d => d.Contains("Boxes will not be selected."));
                Assert.False(app.Box("box1").leftBoxSel || app.Box("box2").leftBoxSel);
                AppSession.Pump(() => false, 200);
                Assert.Equal(0, Count(app, "BoxSelDOC"));
            }
        }

        // Job: Box Number Magnification. A click highlights the box and shows its name in the
        // tooltip; a click on another box moves the highlight. Nothing is sent.
        [Fact]
        public void MagnificationClickHighlightsTheBoxAndShowsItsName()
        {
            using (var app = new AppSession())
            {
                app.Click("boxNumMagToolStripMenuItem");
                ToolTip tip = app.Get<ToolTip>("boxNumMagToolTip");
                PictureBox page = app.Get<PictureBox>("pictureBox1");

                Click(app, "box2");
                Assert.True(app.Box("box2").leftBoxSel);
                Assert.Equal("box2", tip.GetToolTip(page));
                Assert.True(tip.Active);

                Click(app, "box3");
                Assert.False(app.Box("box2").leftBoxSel);
                Assert.True(app.Box("box3").leftBoxSel);
                Assert.Equal("box3", tip.GetToolTip(page));
                AppSession.Pump(() => false, 200);
                Assert.Equal(0, Count(app, "BoxSelDOC"));
            }
        }

        // Job: right click in Document mode. A calculated box becomes the calc selection and is
        // sent, and a second right click unselects it without sending; a controlled box goes to
        // its control's code.
        [Fact]
        public void RightClickSendsACalcBoxAndGoesToTheCodeOfAControlledBox()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Assert.Equal("box6", Sends(app, "BoxSelDOC", () => Click(app, "box6", MouseButtons.Right)));
                Assert.True(app.Box("box6").rightCalcBoxSel);
                Click(app, "box6", MouseButtons.Right);
                Assert.False(app.Box("box6").rightCalcBoxSel);

                // box4 is a checkbox control (0), box1 dataflow (2), box2 a calc (3).
                Assert.Equal("box4", Sends(app, "GotoCodeCloseFind", () => Click(app, "box4", MouseButtons.Right)));
                Assert.Equal("ToFirstLine", app.WaitFor("GotoCodeCloseFind").Data);
                Assert.StartsWith(@"\s*SFForms\.StorageManager\.setValue\(\s*formInstanceId\s*,(\s*[""']box1[""']", Sends(app, "GotoCode", () => Click(app, "box1", MouseButtons.Right)));
                Assert.Equal(@"^\s*box2\s*=(?!=).+", Sends(app, "GotoCode", () => Click(app, "box2", MouseButtons.Right)));
                // The hot box that replaces another takes its own control type.
                Assert.Equal(app.Box("box2").ctrlType, app.Get<Selections.BoxSelections>("boxSel").rightCtrlBoxSel.ctrlType);
                Assert.Equal(1, Count(app, "BoxSelDOC"));
            }
        }

        // A right click is refused with its message in Box Number Magnification, in Checkbox
        // Control and while the editor is locked, and a calc box needs Document mode.
        [Fact]
        public void RightClickIsRefusedOutsideItsModes()
        {
            using (var app = new AppSession())
            {
                Click(app, "box6", MouseButtons.Right);
                Assert.Contains(Shown(app), d => d.Contains("must be in Document Box Selection Mode"));
                app.Click("boxNumMagToolStripMenuItem");
                Click(app, "box4", MouseButtons.Right);
                Assert.Contains(Shown(app), d => d.Contains("'Box Number Magnification' locks out right mouse clicks"));

                app.Editor.Send("CBCBoxSel", app.JsFile);
                app.WaitFor("CBCBoxSelAck");
                Click(app, "box4", MouseButtons.Right);
                Assert.Contains(Shown(app), d => d.Contains("'Checkbox Control Tool' locks out right mouse clicks"));

                app.Click("chkBoxCtrlToolStripMenuItem");
                Lock(app);
                Click(app, "box4", MouseButtons.Right);
                Assert.Contains(Shown(app), d => d.Contains("Is no longer the active Visual Studio Code file."));
                Assert.False(app.Box("box4").rightCtrlBoxSel || app.Box("box6").rightCalcBoxSel);
                AppSession.Pump(() => false, 200);
                Assert.DoesNotContain(app.Editor.Received, m => m.Command.StartsWith("GotoCode") || m.Command == "BoxSelDOC");
            }
        }

        // Job: the Tool Belt's Box Selector, opened from the Tools menu. The boxes of a lasso wait,
        // and an operator joins them in the default format and sends them.
        [Fact]
        public void ToolBeltJoinsTheWaitingBoxesWithAnOperator()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                app.Click("boxSelToolStripMenuItem");
                Assert.Equal(ToolBelt.tbTabPage.boxSel, app.Get<ToolBelt>("toolBelt").tabPage);
                Lasso(app, "box1", "box2");
                Assert.Equal("box1.to_f() + box2.to_f()", Sends(app, "BoxSelDOC", () => Press(app, "boxSelPlusBtn")));
                Assert.Empty(app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
                Assert.Equal("", app.Belt<TextBoxBase>("boxSelTextBox").Text);
            }
        }

        // The format chosen in the drop-down is the default; a one-shot format is used once.
        [Fact]
        public void DefaultFormatAndOneShotFormat()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                app.Click("boxSelToolStripMenuItem");
                app.Belt<ToolStripComboBox>("boxFormatComboBox").SelectedIndex = 1;
                Assert.Equal("box1.to_i()", Sends(app, "BoxSelDOC", () => Click(app, "box1")));
                Press(app, "boxUnformatQuotedToolBtn");
                Assert.Equal("\"box2\"", Sends(app, "BoxSelDOC", () => Click(app, "box2")));
                Assert.Equal("box3.to_i()", Sends(app, "BoxSelDOC", () => Click(app, "box3")));
            }
        }

        // With an operator lock a lasso is joined and sent at once, in a one-shot format when one
        // is set; setting a lock joins the boxes already waiting.
        [Fact]
        public void OperatorLockJoinsTheBoxes()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                app.Click("boxSelToolStripMenuItem");
                Press(app, "boxSelOpLockPlusBtn");
                Assert.Equal("box4.to_f() + box5.to_f()", Sends(app, "BoxSelDOC", () => Lasso(app, "box4", "box5")));
                Lasso(app, "box4", "box5");
                Press(app, "box_to_iToolBtn");
                Assert.Equal("box4.to_i() + box5.to_i()", Sends(app, "BoxSelDOC", () => Lasso(app, "box4", "box5")));

                Press(app, "boxSelOpLockPlusBtn");
                Lasso(app, "box1", "box2");
                Assert.Equal("box1.to_f() / box2.to_f()", Sends(app, "BoxSelDOC", () => Press(app, "boxSelOpLockDivBtn")));
            }
        }

        // The keypad operators and the comma key press the Box Selector's buttons.
        [Fact]
        public void KeypadAndCommaKeysJoinTheWaitingBoxes()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lasso(app, "box1", "box2");
                Assert.Equal("box1.to_f() * box2.to_f()", Sends(app, "BoxSelDOC", () => Key(app, Keys.Multiply)));
                Lasso(app, "box1", "box2");
                Lasso(app, "box1", "box2");
                Assert.Equal("box1.to_f(), box2.to_f()", Sends(app, "BoxSelDOC", () => Key(app, Keys.Oemcomma)));
            }
        }

        // Abort unselects the waiting boxes in the main window; Clear All unselects every box.
        [Fact]
        public void AbortAndClearAllResetTheMainWindow()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Sends(app, "BoxSelDOC", () => Click(app, "box3"));
                Lasso(app, "box4", "box5");
                Press(app, "boxSelAbortBtn");
                Assert.False(app.Box("box4").leftBoxSel || app.Box("box5").leftBoxSel);
                Assert.True(app.Box("box3").leftBoxSel);
                Assert.Empty(app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);

                Lasso(app, "box4", "box5");
                Press(app, "boxSelClearAllBtn");
                Assert.False(app.Box("box3").leftBoxSel || app.Box("box4").leftBoxSel || app.Box("box5").leftBoxSel);
                Assert.Empty(app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
                Assert.Equal("", app.Belt<TextBoxBase>("boxSelTextBox").Text);
            }
        }

        // A grouping key focuses the editor and hands its key to SendKeys, which Mono refuses (no
        // editor here takes the keys); nothing goes over the connection.
        [Fact]
        public void GroupingKeysFocusTheEditorAndHandTheirKeysToSendKeys()
        {
            using (var app = new AppSession())
            {
                app.Click("boxSelToolStripMenuItem");
                Press(app, "grpBracketBtn");
                Press(app, "grpDollCurlyBraceBtn");
                Assert.True(AppSession.Pump(() => Shown(app).Count(d => d.Contains("SendKeys")) == 2));
                string[] dialogs = Shown(app);
                Assert.Contains(dialogs, d => d.Contains("Could not set Visual Studio Code Focus for:\n\n  abcd1234.js - "));
                Assert.Contains(dialogs, d => d.Contains("Parameter name: {[}"));
                Assert.Contains(dialogs, d => d.Contains("Parameter name: {$}{{}"));
                Assert.Equal(new[] { "Connect" }, app.Editor.Received.Select(m => m.Command));
            }
        }

        // Calc To Variable and Calc From Variable write the code for the waiting boxes, left to
        // right.
        [Fact]
        public void CalcToAndFromVariableWriteTheCodeForTheWaitingBoxes()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lasso(app, "box4", "box5");
                app.Belt<ComboBox>("indBoxPrecComboBox").SelectedIndex = 0;
                app.Belt<TextBox>("indBoxVarTxtBox").Text = "total";
                string nl = Environment.NewLine;
                Assert.Equal("total = `${box4.to_i()}${box5.to_i()}`;" + nl + nl, Sends(app, "BoxSelDOC", () => Press(app, "indBoxCalcToVarBtn")));

                Lasso(app, "box4", "box5");
                Lasso(app, "box4", "box5");
                string code = Sends(app, "BoxSelDOC", () => Press(app, "indBoxCalcFromVarBtn"));
                Assert.StartsWith("if ((!SFForms.StorageManager.hasOverrides(formInstanceId, \"box4\")) &&" + nl, code);
                Assert.Contains("value = total.complexFixedString(0, '2');" + nl + nl +
                                "box4 = value.substr(value.length - 2, 1);" + nl +
                                "box5 = value.substr(value.length - 1, 1);" + nl + "}", code);
                Assert.EndsWith("SFForms.StorageManager.setValue(formInstanceId, 'box5', box5);" + nl + nl + nl, code);
            }
        }

        // The individually boxed calcs refuse fewer boxes than the precision, and boxes that are
        // not on one row; the boxes keep waiting.
        [Fact]
        public void IndividuallyBoxedCalcsRefuseBadSelections()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lasso(app, "box4", "box5");
                app.Belt<TextBox>("indBoxVarTxtBox").Text = "total";
                app.Belt<ComboBox>("indBoxPrecComboBox").SelectedIndex = 3;
                Press(app, "indBoxCalcToVarBtn");
                Assert.Contains(Shown(app), d => d.Contains("The precision is 3 but the number of boxes is 2."));

                Click(app, "box2");
                app.Belt<ComboBox>("indBoxPrecComboBox").SelectedIndex = 0;
                Press(app, "indBoxCalcFromVarBtn");
                Assert.Contains(Shown(app), d => d.Contains("box4 vertical position differs substantially from box2."));
                Assert.Equal(new[] { "box4", "box5", "box2" }, app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
                AppSession.Pump(() => false, 200);
                Assert.Equal(0, Count(app, "BoxSelDOC"));
            }
        }

        // Unselecting a waiting box in the main window takes it off the wait list; closing the Tool
        // Belt unselects the boxes still waiting.
        [Fact]
        public void WaitListFollowsTheMainWindowAndClosingTheToolBeltResetsIt()
        {
            using (var app = new AppSession())
            {
                app.Click("docBoxSelToolStripMenuItem");
                Lasso(app, "box1", "box2");
                Click(app, "box1");
                Assert.Equal(new[] { "box2" }, app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
                Assert.Equal("box2", app.Belt<TextBoxBase>("boxSelTextBox").Text);

                app.Get<ToolBelt>("toolBelt").Close();
                Assert.Null(app.Get<ToolBelt>("toolBelt"));
                Assert.False(app.Box("box2").leftBoxSel);
                Assert.Empty(app.Get<Selections.BoxSelections>("boxSel").toolBeltOpWaitBoxes);
            }
        }

        private static void AssertMode(AppSession app, boxSelDest mode, string tooltip)
        {
            ToolStripDropDownButton button = app.Get<ToolStripDropDownButton>("boxSelModeDropDwnBtn");
            Assert.True(AppSession.Pump(() => app.Get<CTClient>("ctClient").boxSelClient == mode), "mode " + mode);
            Assert.Equal(tooltip, button.ToolTipText);
        }

        // The editor switches to another file: Calc Helper shows the lock and locks.
        private static void Lock(AppSession app)
        {
            app.Editor.Send("OpenDoc", Path.Combine(app.Folder, "other1234.js"));
            Assert.True(AppSession.Pump(() => Shown(app).Any(d => d.Contains("Editor opened a different file.")) && !app.Get<ToolStripMenuItem>("docBoxSelToolStripMenuItem").Enabled));
        }

        private static object Settings(string member, object value = null)
        {
            Type type = typeof(Form1).Assembly.GetType("CalcHelper.Properties.Settings");
            object settings = type.GetProperty("Default").GetValue(null);
            PropertyInfo property = type.GetProperty(member);
            if (property == null) return type.GetMethod(member).Invoke(settings, null);
            if (value != null) property.SetValue(settings, value);
            return property.GetValue(settings);
        }


        // A click on the box as Windows Forms raises it on the page: down, click, up.
        private static void Click(AppSession app, string box, MouseButtons button = MouseButtons.Left)
        {
            RectangleF r = app.Box(box).sbox;
            Point centre = new Point((int)(r.X + r.Width / 2), (int)(r.Y + r.Height / 2));
            app.Mouse(centre, centre, button);
        }

        private static void Lasso(AppSession app, string from, string to)
        {
            RectangleF a = app.Box(from).sbox;
            RectangleF b = app.Box(to).sbox;
            app.Mouse(new Point((int)a.X - 2, (int)a.Y - 2), new Point((int)b.Right + 2, (int)b.Bottom + 2));
        }


        private static void Press(AppSession app, string button)
        {
            object control = app.Belt<object>(button);
            if (control is Button b) b.PerformClick(); else ((ToolStripItem)control).PerformClick();
        }

        private static void Key(AppSession app, Keys key)
        {
            typeof(ToolBelt).GetMethod("ProcessCmdKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(app.Get<ToolBelt>("toolBelt"), new object[] { new Message(), key });
        }

        // The dialogs shown so far; the harness adds to the list from its timer.
        private static string[] Shown(AppSession app)
        {
            lock (app.Dialogs) { return app.Dialogs.ToArray(); }
        }

        private static int Count(AppSession app, string command)
        {
            return app.Editor.Received.Count(m => m.Command == command);
        }

        // Runs the action, waits for one more message of the command and returns the clipboard's
        // text, where the command carries its payload.
        private static string Sends(AppSession app, string command, Action action)
        {
            int before = Count(app, command);
            action();
            Assert.True(AppSession.Pump(() => Count(app, command) > before), command + " was not sent; dialogs: " + string.Join(" | ", Shown(app)));
            return Clipboard.GetText();
        }
    }
}
