using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using CTNet;
using Newtonsoft.Json;
using STFXmlParser;

namespace CalcHelper.Tests
{
    /// <summary>
    /// A loopback listener in the editor's place: it writes the port file, answers Connect with
    /// ConnectAck, keeps every message Calc Helper sends and sends the editor's notices.
    /// </summary>
    public sealed class EditorListener : IDisposable
    {
        public const string PortFile = @"C:\temp\CalcHelper\.calctools";
        private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly List<CTMessage> received = new List<CTMessage>();
        private Socket socket;

        public EditorListener()
        {
            listener.Start();
            File.WriteAllText(PortFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public List<CTMessage> Received
        {
            get { lock (received) { return received.ToList(); } }
        }

        private void Serve()
        {
            try
            {
                socket = listener.AcceptSocket();
                while (true)
                {
                    byte[] body = Read(BitConverter.ToInt32(Read(4), 0));
                    CTMessage msg = JsonConvert.DeserializeObject<CTMessage>(Encoding.ASCII.GetString(body));
                    lock (received) { received.Add(msg); }
                    if (msg.Command == "Connect")
                    {
                        // An answer sent at once can be missed by StartClient's wait.
                        Thread.Sleep(300);
                        Send("ConnectAck", "");
                    }
                }
            }
            catch (Exception)
            {
                // The connection closed.
            }
        }

        private byte[] Read(int len)
        {
            byte[] buf = new byte[len];
            for (int n = 0; n < len;)
            {
                int r = socket.Receive(buf, n, len - n, SocketFlags.None);
                if (r == 0) throw new IOException("closed");
                n += r;
            }
            return buf;
        }

        public void Send(string command, string fileName, string data = "")
        {
            var msg = new CTMessage { Id = "VSC", Command = command, FileName = fileName, Data = data };
            byte[] body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(msg));
            lock (listener)
            {
                socket.Send(BitConverter.GetBytes(body.Length).Concat(body).ToArray());
            }
        }

        public void Dispose()
        {
            socket?.Close();
            listener.Stop();
        }
    }

    /// <summary>
    /// Records the text of every modal dialog that opens (MessageForm, MessageBox) and closes it,
    /// unless OnDialog handles it.
    /// </summary>
    public class DialogCloser : IDisposable
    {
        public readonly List<string> Dialogs = new List<string>();
        public Func<Form, bool> OnDialog;
        private readonly System.Threading.Timer dialogCloser;
        private readonly HashSet<Form> closing = new HashSet<Form>();

        public DialogCloser()
        {
            dialogCloser = new System.Threading.Timer(CloseDialogs, null, 100, 100);
        }

        private void CloseDialogs(object state)
        {
            Form[] forms;
            try
            {
                forms = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return;
            }
            foreach (Form f in forms)
            {
                if (!f.Modal || !f.IsHandleCreated || closing.Contains(f)) continue;
                if (OnDialog != null && OnDialog(f)) continue;
                FieldInfo boxText = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                string text = boxText != null ? (string)boxText.GetValue(f) : string.Join("\n", f.Controls.OfType<Label>().Select(l => l.Text));
                lock (Dialogs) { Dialogs.Add(text); }
                closing.Add(f);
                f.BeginInvoke(new Action(f.Close));
            }
        }

        public virtual void Dispose()
        {
            dialogCloser.Dispose();
        }
    }

    /// <summary>
    /// Calc Helper started as Program starts it, on a copy of the sample, against an
    /// EditorListener.
    /// </summary>
    public sealed class AppSession : DialogCloser
    {
        // Where Form1 reads the snippet files; on Linux, file names in the current folder.
        public const string CodeSnippetsFile = @"\\fileserver.example\Updates\VisualStudioCode\snippets.json";
        public const string FcnSnippetsFile = @"\\fileserver.example\Updates\VisualStudioCode\functions.json";
        // A folder name with a letter beyond ASCII, as a user's folder can have.
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "calchelpertests", "é" + Guid.NewGuid().ToString("N"));
        public readonly string JsFile;
        public readonly EditorListener Editor;
        public readonly Form1 Form;

        /// <param name="prepare">changes the copied sample before Calc Helper starts</param>
        public AppSession(Action<string> prepare = null)
        {
            Directory.CreateDirectory(Folder);
            foreach (string f in Directory.GetFiles(DocumentTests.SampleDir))
            {
                File.Copy(f, Path.Combine(Folder, Path.GetFileName(f)));
            }
            prepare?.Invoke(Folder);
            JsFile = Path.Combine(Folder, "abcd1234.js");
            File.Copy(Path.Combine(Folder, "snippets.json"), CodeSnippetsFile, true);
            File.Copy(Path.Combine(Folder, "functions.json"), FcnSnippetsFile, true);
            Editor = new EditorListener();

            string[] args = { JsFile, "VSC" };
            Type program = typeof(Form1).Assembly.GetType("CalcHelper.Program");
            if (!(bool)program.GetMethod("ProcessArgs").Invoke(null, new object[] { args }))
            {
                throw new InvalidOperationException("ProcessArgs refused the launch: " + string.Join(" | ", Dialogs));
            }
            Form = new Form1(args);
            Form.Show();
            Pump(() => Get<object>("docFile") != null || !Form.Visible);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Form);
        }

        /// <summary>
        /// Runs one of Form1's handlers, or any of its methods, by name.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(Form, args);
        }

        /// <summary>
        /// A Tool Belt field, read by name.
        /// </summary>
        public T Belt<T>(string field)
        {
            return (T)typeof(ToolBelt).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<ToolBelt>("toolBelt"));
        }

        /// <summary>
        /// The field of a box of the left pane's document, by name.
        /// </summary>
        public Field Box(string name)
        {
            PageArray pa = Get<PageArray>("pa1");
            List<Field> fields = null;
            pa.GetFieldArrayRef(pa.GetBoxPageNum(name) - 1, ref fields);
            return fields[pa.GetBoxFieldArrayIndex(name)];
        }

        /// <summary>
        /// A press on the left page at from, dragged to to when they differ, as WinForms delivers
        /// it to Form1's handlers: down, (move,) click, up.
        /// </summary>
        public void Mouse(Point from, Point to, MouseButtons button = MouseButtons.Left)
        {
            PictureBox page = Get<PictureBox>("pictureBox1");
            var end = new MouseEventArgs(button, 1, to.X, to.Y, 0);
            Call("pictureBox1_MouseDown", page, new MouseEventArgs(button, 1, from.X, from.Y, 0));
            if (to != from)
            {
                Call("pictureBox1_MouseMove", page, end);
            }
            Call("pictureBox1_MouseClick", page, end);
            Call("pictureBox1_MouseUp", page, end);
        }

        public void Click(string item)
        {
            Get<ToolStripItem>(item).PerformClick();
            Pump(() => false, 50);
        }

        /// <summary>
        /// Processes window messages until the condition holds or the time is up.
        /// </summary>
        public static bool Pump(Func<bool> until, int ms = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                if (until()) return true;
                Thread.Sleep(10);
            }
            return until();
        }

        public CTMessage WaitFor(string command, int ms = 10000)
        {
            Pump(() => Editor.Received.Any(m => m.Command == command), ms);
            return Editor.Received.LastOrDefault(m => m.Command == command);
        }

        public override void Dispose()
        {
            if (!Form.IsDisposed)
            {
                // Under Mono the Tool Belt, an owned window, does not close with Form1, and its
                // handlers on Calc Helper's static events would outlive the session.
                Get<Form>("toolBelt")?.Close();
                Form.Close();
                Form.Dispose();
            }
            base.Dispose();
            Editor.Dispose();
            Directory.Delete(Folder, true);
        }
    }
}
