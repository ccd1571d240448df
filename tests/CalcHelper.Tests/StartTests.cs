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
    }
}
