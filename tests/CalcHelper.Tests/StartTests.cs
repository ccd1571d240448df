/*
 * Checks start-up: a normal session must load the three-page sample, set its labels and title,
 * send Connect to the editor and show no dialog, while bad argument sets passed to
 * Program.ProcessArgs must return false with one dialog.
 */
using System.IO;
using System.Windows.Forms;
using PdfDocument;
using Xunit;

namespace CalcHelper.Tests
{
    [Collection("Calc Helper")]
    public class StartTests
    {
        // Job: start. Program's checks pass, Form1 connects to the editor and opens the document.
        [Fact]
        public void StartsConnectsAndOpensTheDocument()
        {
            using (var app = new AppSession())
            {
                Assert.Equal(3u, app.Get<Pdf>("pdf1").numPages);
                Assert.Equal("Page 1 of 3", app.Get<Label>("pageLabel").Text);
                Assert.Equal("ABCD1234.zip - Calc Helper 2.1", app.Form.Text);
                Assert.Equal("Connected To Vscode File", app.Get<ToolStripLabel>("vsCodeIconLbl").ToolTipText);
                Assert.Equal("Connect", app.Editor.Received[0].Command);
                Assert.Empty(app.Dialogs);
            }
        }

        // A launch that Program's checks refuse ends in its own message, and no window opens.
        [Theory]
        [InlineData("abcd1234.js|XYZ", "incorrect second argument")]
        [InlineData("abc1234.js|VSC", "not belonging to a\n  document:\n\n  /tmp/abc1234.js")]
        [InlineData("abcd1234.js", "launched with 1 arguments where 2 were expected")]
        [InlineData("abcd1234.js|VSC|noport", "port number file can not be located")]
        public void RefusesALaunchWithItsOwnMessage(string launch, string message)
        {
            // Each case packs its arguments into one string split on '|', and the file name is put
            // under /tmp.
            string[] args = launch.Split('|');
            args[0] = Path.Combine("/tmp", args[0]);
            // A third part only marks the case: the port file is deleted and the arguments cut
            // back to two, so ProcessArgs sees an ordinary launch.
            if (args.Length == 3)
            {
                File.Delete(EditorListener.PortFile);
                args = new[] { args[0], args[1] };
            }
            using (var closer = new DialogCloser())
            {
                // ProcessArgs is invoked by reflection as a static method, hence the null target.
                object launched = typeof(Form1).Assembly.GetType("CalcHelper.Program").GetMethod("ProcessArgs").Invoke(null, new object[] { args });
                Assert.False((bool)launched);
                // Assert.Single fails if the refusal showed no dialog or more than one.
                Assert.Contains(message, Assert.Single(closer.Dialogs));
            }
        }
    }
}
