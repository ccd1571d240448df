// CalcToolServer: a stand-in for the editor (Visual Studio Code) and its Calc Tool Server
// extension, for trying Calc Helper here. It is the server side of the protocol that
// src/CTNet/CTClient.cs speaks: every message is a 4-byte little-endian length followed by the
// JSON of a CTMessage (UTF-8 from here; Calc Helper writes characters beyond ASCII as \u escapes).
//
// Usage, run from the folder that should be Calc Helper's current folder:
//     mono CalcToolServer.exe <path to abcd1234.js>
//
// It writes the port file, copies snippets.json and functions.json from beside the .js to the
// names Calc Helper reads them from (it stands in for the file server too), starts CalcHelper.exe
// from its own folder with "<full .js path> VSC", answers Connect with ConnectAck, prints every
// message it receives, and shows the window that Calc Helper gives the focus to. It exits when
// Calc Helper disconnects or closes.
//
// Notices to Calc Helper are typed on standard input, one per line: "Command [arg]".
//   CBCBoxSets <type|value>    the argument goes to Data (FileName is the launch .js path),
//                              e.g. "CBCBoxSets newCBCSelIndex|0".
//   any other Command [arg]    the argument goes to FileName; without one, FileName is the launch
//                              .js path. e.g. "SaveDoc", "OpenDoc other1234.js",
//                              "CBCBoxSel ChkBoxSetsReq", "Disconnecting".
// Every message sent has Id "VSC" and all of its string fields set.

using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json;
using CTNet;

namespace CalcToolServer
{
    static class Program
    {
        // The paths Calc Helper reads (CTClient.cs VSCFileInfo, Form1.cs:48-49). On Linux they are
        // plain file names in the current folder.
        private const string portFile = @"C:\temp\CalcHelper\.calctools";
        private const string codeSnippetsFile = @"\\fileserver.example\Updates\VisualStudioCode\snippets.json";
        private const string fcnSnippetsFile = @"\\fileserver.example\Updates\VisualStudioCode\functions.json";

        private static string jsFile = null;
        private static Form editorForm = null;
        private static TcpListener listener = null;
        private static NetworkStream stream = null;
        private static readonly object sendLock = new object();

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: mono CalcToolServer.exe <path to abcd1234.js>");
                return 1;
            }
            jsFile = Path.GetFullPath(args[0]);

            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            // Calc Helper checks that the port file exists before it does anything else.
            WriteFile(portFile, port.ToString());
            Console.WriteLine("Listening on 127.0.0.1:{0}, port file {1}", port, portFile);
            CopySnippetFile("snippets.json", codeSnippetsFile);
            CopySnippetFile("functions.json", fcnSnippetsFile);

            Application.EnableVisualStyles();
            editorForm = CreateEditorForm();
            // Started once the window has a handle, so that the other threads can Invoke on it.
            editorForm.Load += (sender, e) =>
            {
                Thread serveThread = new Thread(ServeClient);
                serveThread.IsBackground = true;
                serveThread.Start();
                StartCalcHelper();
                Thread inputThread = new Thread(ReadNotices);
                inputThread.IsBackground = true;
                inputThread.Start();
            };
            Application.Run(editorForm);
            return 0;
        }

        // SetVscodeFocus looks for "<file> - <work folder after its last '\'> - Visual Studio Code".
        // On Linux the folder has no '\', so the whole folder path is in the title.
        private static Form CreateEditorForm()
        {
            string workFolder = Path.GetDirectoryName(jsFile);
            if (workFolder == null)
            {
                workFolder = Path.GetPathRoot(jsFile);
            }
            string workFldrTopDir = workFolder.Substring(workFolder.LastIndexOf('\\') + 1);

            Form form = new Form();
            form.Text = string.Format("{0} - {1} - Visual Studio Code", Path.GetFileName(jsFile), workFldrTopDir);
            form.Width = 800;
            form.Height = 500;
            // Keys typed by Calc Helper's SendKeys land here.
            TextBox textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ScrollBars = ScrollBars.Vertical;
            textBox.Dock = DockStyle.Fill;
            form.Controls.Add(textBox);
            return form;
        }

        private static void StartCalcHelper()
        {
            // Mono's Process.Start runs a managed .exe itself, as Windows does.
            string calcHelperExe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CalcHelper.exe");
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(calcHelperExe, "\"" + jsFile + "\" VSC");
                startInfo.UseShellExecute = false;
                startInfo.WorkingDirectory = Environment.CurrentDirectory;
                Process calcHelper = Process.Start(startInfo);
                calcHelper.EnableRaisingEvents = true;
                calcHelper.Exited += (sender, e) =>
                {
                    Console.WriteLine("Calc Helper exited.");
                    CloseEditor();
                };
                Console.WriteLine("Started {0} \"{1}\" VSC", calcHelperExe, jsFile);
            }
            catch (Exception exc)
            {
                Console.WriteLine("Could not start {0}: {1}", calcHelperExe, exc.Message);
                CloseEditor();
            }
        }

        private static void ServeClient()
        {
            try
            {
                // One connection only, as CTClient makes one.
                TcpClient client = listener.AcceptTcpClient();
                listener.Stop();
                stream = client.GetStream();
                Console.WriteLine("Calc Helper connected.");
                CTMessage message;
                while ((message = ReadMessage()) != null)
                {
                    PrintMessage(message);
                    if (message.Command == "Connect")
                    {
                        // CTClient arms its wait for ConnectAck only after its own Connect send
                        // has completed; an ack that comes sooner can be lost.
                        Thread.Sleep(300);
                        Send("ConnectAck", "", "");
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // Mono ends this background thread when the window has closed.
            }
            catch (Exception exc)
            {
                Console.WriteLine("Connection error: {0}", exc.Message);
            }
            Console.WriteLine("Calc Helper disconnected.");
            CloseEditor();
        }

        // Returns null when the connection is closed.
        private static CTMessage ReadMessage()
        {
            byte[] lenData = ReadBytes(4);
            if (lenData == null)
            {
                return null;
            }
            int len = BitConverter.ToInt32(lenData, 0);
            if (len < 0)
            {
                return null;
            }
            byte[] jsonData = ReadBytes(len);
            if (jsonData == null)
            {
                return null;
            }
            return JsonConvert.DeserializeObject<CTMessage>(Encoding.ASCII.GetString(jsonData));
        }

        private static byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int bytesRead = stream.Read(buffer, offset, count - offset);
                if (bytesRead == 0)
                {
                    return null;
                }
                offset += bytesRead;
            }
            return buffer;
        }

        private static void PrintMessage(CTMessage message)
        {
            string line = string.Format("<- {0} file={1} data={2}", message.Command, message.FileName, message.Data);
            switch (message.Command)
            {
                // These put their payload on the clipboard instead of in the message.
                case "BoxSelDOC":
                case "GotoCode":
                case "GotoCodeCloseFind":
                    // Calc Helper's claim of the clipboard can reach the X server after this
                    // message reaches us (the first time it takes it), so an empty read is retried.
                    string text = "";
                    for (int i = 0; i < 20 && text.Length == 0; i++)
                    {
                        Thread.Sleep(i == 0 ? 0 : 50);
                        text = (string)editorForm.Invoke(new Func<string>(Clipboard.GetText));
                    }
                    line += " clipboard=" + text;
                    break;
            }
            Console.WriteLine(line.Replace("\r\n", "\\n").Replace("\n", "\\n"));
        }

        // Reads "Command [arg]" lines; see the comment at the top for where the argument goes.
        private static void ReadNotices()
        {
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                int space = line.IndexOf(' ');
                string command = space < 0 ? line : line.Substring(0, space);
                string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
                string fileName = jsFile;
                string data = "";
                if (command == "CBCBoxSets")
                {
                    data = arg;
                }
                else if (arg.Length > 0)
                {
                    fileName = arg;
                }
                Send(command, fileName, data);
            }
        }

        private static void Send(string command, string fileName, string data)
        {
            if (stream == null)
            {
                Console.WriteLine("Not connected; {0} not sent.", command);
                return;
            }
            CTMessage message = new CTMessage();
            message.Id = "VSC";
            message.Command = command;
            message.FileName = fileName;
            message.Data = data;
            byte[] jsonData = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(message));
            // CTClient reads the 4-byte header in one read, so header and body go in one write.
            byte[] msgData = new byte[4 + jsonData.Length];
            BitConverter.GetBytes(jsonData.Length).CopyTo(msgData, 0);
            jsonData.CopyTo(msgData, 4);
            try
            {
                lock (sendLock)
                {
                    stream.Write(msgData, 0, msgData.Length);
                }
                Console.WriteLine("-> {0} file={1} data={2}", command, fileName, data);
            }
            catch (Exception exc)
            {
                Console.WriteLine("Could not send {0}: {1}", command, exc.Message);
            }
        }

        private static void CloseEditor()
        {
            try
            {
                editorForm.BeginInvoke(new Action(editorForm.Close));
            }
            catch
            {
                // The window is already closed.
            }
        }

        private static void WriteFile(string path, string text)
        {
            string folder = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(folder))
            {
                Directory.CreateDirectory(folder);
            }
            File.WriteAllText(path, text);
        }

        // A snippet file that is missing or cannot be copied only means InsertSnippet has nothing
        // to offer, so it is reported and the launch goes on.
        private static void CopySnippetFile(string name, string destination)
        {
            string source = Path.Combine(Path.GetDirectoryName(jsFile), name);
            try
            {
                string folder = Path.GetDirectoryName(destination);
                if (!string.IsNullOrEmpty(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                File.Copy(source, destination, true);
            }
            catch (Exception exc)
            {
                Console.WriteLine("Could not copy {0} to {1}: {2}", source, destination, exc.Message);
            }
        }
    }
}
