using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using Ionic.Zip;
using WindowsUtilities;

namespace CTNet
{
    public class CTClient
    {
        public btnState refreshBtnState;
        public btnState orphanBtnState;
        public boxSelDest boxSelClient;

        // Handles CtClientEvent - The Calc Helper Box Selection Client has sent an event.
        public event EventHandler<CtClientArgs> CtClientEvent;

        public bool vscodeLock = false;
        public bool docHasCheckboxes = false;
        public bool connException = false;
        /// <summary>
        /// These static fields are shared by every CTClient instance, so a second instance replaces
        /// the socket and port and reuses the same wait handles.
        /// </summary>
        private static bool bExiting = false;
        private static bool bConnected = false;
        private static int port = 0;
        private static Socket client = null;
        // vscFileInfo is held locally, here, to guarantee that the file information does not change when 
        // vscFileInfo has been 'outdated' by opening a new file before the previous file connection has closed. 
        public VSCFileInfo vscFileInfo = null;
        public string vscFile = null; //VSCFileInfo.fileTmp
        public static string vscFileNameNoExt = null; //VSCFileInfo.fileNameNoExtTmp
        private static string workFile = null; //VSCFileInfo.workFileTmp
        public string zipFile = null; //VSCFileInfo.zipFileTmp

        private static string workFolder = null; // VSCFileInfo.workFolderTmp.
        private static string portFile = null; //VSCFileInfo.portFileTmp
        private static IntPtr _hWnd = IntPtr.Zero;
        private static CTMessage gMsg = new CTMessage();
        private static ManualResetEvent allDone = new ManualResetEvent(false);
        private static ManualResetEvent msgDone = new ManualResetEvent(false);
        private static ManualResetEvent sendMsgDone = new ManualResetEvent(false);
        private static ManualResetEvent receiveMsgDone = new ManualResetEvent(false);
        private static ManualResetEvent sendDone = new ManualResetEvent(false);
        private static ManualResetEvent connectDone = new ManualResetEvent(false);
        private static ManualResetEvent connectAckDone = new ManualResetEvent(false);

        public CTClient(VSCFileInfo vscodeFileInfo)
        {
            this.boxSelClient = boxSelDest.off;
            this.vscFileInfo = vscodeFileInfo;
            // The port file path is set only here at construction. A later call with false would
            // keep it.
            SetFileInfo(true);
        }

        private void SetFileInfo(bool doPortFile)
        {
            // Paths are made full and lower-cased so that comparisons with FileName in incoming
            // messages ignore case and relative forms.
            this.vscFile = Path.GetFullPath(vscFileInfo.fileTmp).ToLower();
            vscFileNameNoExt = vscFileInfo.fileNameNoExtTmp;
            workFolder = vscFileInfo.workFolderTmp;
            // this workFile is the Calc Tool File name in the Work Folder, not the Doc Format File Name.
            workFile = vscFileInfo.workFileTmp;
            zipFile = vscFileInfo.zipFileTmp;
            if (doPortFile)
            {
                portFile = vscFileInfo.portFileTmp;
            }
        }
        // Raise the CtClientEvent event.
        protected virtual void OnCtClientEvent(CtClientArgs e)
        {
            CtClientEvent?.Invoke(this, e);
        }

        public void BoxSelOff(boxSelDest boxSelDest)
        {
            if (client != null && client.Connected)
            {
                bool bSend = true;
                CTMessage message = new CTMessage();
                switch (boxSelDest)
                {
                    case boxSelDest.chkBoxCtrl:
                        message.Command = "CHBoxSelOffCBC";
                        break;
                    case boxSelDest.dfRetriever:
                        message.Command = "CHBoxSelOffDFR";
                        break;
                    default:
                        bSend = false;
                        break;
                }
                if (bSend)
                {
                    SendAsync(message);
                }
            }
        }

        public bool IsConnected()
        {
            bool bConn = false;
            if (client != null && client.Connected)
            {
                bConn = true;
            }
            return bConn;
        }

        public void StopClient()
        {
            bExiting = true;
            // Setting this releases a StartClient call that is still waiting for ConnectAck, so it
            // falls to the connected branch instead of timing out.
            receiveMsgDone.Set();
            if (client != null && client.Connected)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch
                {
                }
            }
        }

        public void StartClient()
        {
            // Connect to a remote device.
            CtClientArgs args = new CtClientArgs();
            // read Calc Tool Server port file  
            if (!ReadPortNumber())
            {
                MessageBox.Show("  Could not read .calctool port number file.\n\n" +
                    "  Calc Helper launch will be aborted.", "Calc Tool Server Connection Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.eventType = ctEvent.connectFail;
            }
            else
            {
                try
                {
                    // The name of the remote device is Local Host.
                    IPAddress ipAddress = IPAddress.Loopback;
                    IPEndPoint remote_ep = new IPEndPoint(ipAddress, port);
                    // Create a TCP/IP socket.
                    client = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                    // Connect to the remote endpoint. The wait handles are static, so a signal
                    // from an earlier connect is cleared first.
                    connectDone.Reset();
                    client.BeginConnect(remote_ep, new AsyncCallback(ConnectCallback), client);
                    // This waits with no timeout. ConnectCallback always sets connectDone, on
                    // success and on failure, so this wait cannot hang once BeginConnect has
                    // started.
                    connectDone.WaitOne();
                    if (connException)
                    {
                        args.eventType = ctEvent.connectFail;
                    }
                    else
                    {
                        sendMsgDone.Reset();
                        SendConnectMsg();
                        // sendMsgDone is set by SendCallback for any completed send, not only for
                        // the Connect message.
                        if (sendMsgDone.WaitOne(10000))
                        {
                            // Reset before the receive starts, so that only ConnectAck from a
                            // "VSC" id releases the 30-second wait below.
                            receiveMsgDone.Reset();
                            ReceiveAsync(client);
                            // gets set when Calc Tool sends ConnectAck
                            if (receiveMsgDone.WaitOne(30000))
                            {
                                args.eventType = ctEvent.connected;
                            }
                            else
                            {
                                MessageBox.Show("  Timed out connecting to Calc Tool Server\n" +
                                  "  while executing receiveMsgDone.WaitOne(30000)\n\n" +
                                  "  Calc Helper launch will be aborted.", "Calc Tool Server Connection Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                args.eventType = ctEvent.connectFail;
                            }
                        }
                        else
                        {
                            MessageBox.Show("  Timed out connecting to Calc Tool Server\n" +
                                "  while executing sendMsgDone.WaitOne(10000)\n\n" +
                                "  Calc Helper launch will be aborted.", "Calc Tool Server Connection Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            args.eventType = ctEvent.connectFail;
                        }
                    }
                }
                catch (Exception exc)
                {
                    MessageBox.Show(exc.ToString(), "Calc Tool Server Connection Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    args.eventType = ctEvent.connectFail;
                }
            }
            OnCtClientEvent(args);
        }

        public void SetVscodeFocus()
        {
            // FileName refers to the Calc Tool 4 Digit File Name without the extension.
            // The Calc Tool 4 Digit File name, without the extension is added to the provided title
            // by Visual Studio Code. workFile is the 4 digit name.
            string workFldrTopDir = workFolder.Substring(workFolder.LastIndexOf('\\') + 1);    
            // This title must match the editor's window caption exactly. A work folder or work
            // file that differs from what the editor shows means no window is found.
            string unsanitizedTitle = string.Format("{0} - {1} - Visual Studio Code", workFile, workFldrTopDir);
              
            try
            {
                IEnumerable<IntPtr> windows = WindowsUtilities.WinUtils.FindWindowsWithText(unsanitizedTitle);
                if (windows.Count() > 0)
                {
                    WindowsUtilities.WinUtils.SetForegroundWindow(windows.ElementAt(0));
                }
                else
                {
                    MessageBox.Show(string.Format("  Could not set Visual Studio Code Focus for:\n\n  {0}\n\n  " +
                        "You will need to manually mouse click the\n  Visual Studio Code window to give it focus.",unsanitizedTitle),
                        "SetVscodeFocus() Error:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString(), "CTClient-SetVscodeFocus():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void InsertSnippet(string snipName)
        {
            if (client != null && client.Connected)
            {
                CTMessage message = new CTMessage();
                message.Command = "InsertSnippet";
                message.Data = snipName;
                SetVscodeFocus();
                SendAsync(message);
            }
        }

        public void SendBoxSelections(string boxSel)
        {
            if (client != null && client.Connected)
            {
                CTMessage message = new CTMessage();
                // boxSelClient with boxSelDest.document pushes box selections to clipboard.
                switch (boxSelClient)
                {
                    case boxSelDest.chkBoxCtrl:
                        message.Command = "BoxSelCBC";
                        message.FileName = this.vscFile;
                        message.Data = boxSel;
                        break;
                    case boxSelDest.dfRetriever:
                        message.Command = "BoxSelDFR";
                        message.FileName = this.vscFile;
                        message.Data = boxSel;
                        break;
                    case boxSelDest.document:
                        message.Command = "BoxSelDOC";
                        // For the document destination the selection goes only to the clipboard.
                        // The message that follows carries just the command.
                        Clipboard.SetText(boxSel, TextDataFormat.Text);
                        SetVscodeFocus();
                        break;
                }
                // When boxSelClient is off, no case sets Command, so a message with an empty
                // Command is still sent.
                SendAsync(message);
            }
        }

        public void SendGroupingKey(string grpKey)
        {
            bool bSend = true;
            string s = "";
            switch (grpKey)
            {
                // SendKeys treats braces and $ as special, so each character is wrapped in braces
                // to be typed literally. "${" becomes "{$}{{}", which types the two characters.
                case "${": // Javascript Template Literal - The dolar sign must come first or '${' will be replace with '}'.
                    s = "{$}{{}";
                    break;
                case "{": // Curly braces
                    s = "{{}";
                    break;
                case "(": // Parentheses
                    s = "{(}";
                    break;
                case "[": // Brackets
                    s = "{[}";
                    break;
                default:
                    bSend = false;
                    break;
            }
            if (bSend)
            {
                SetVscodeFocus();
                try
                {
                    SendKeys.Send(s);
                }
                catch (ArgumentException exc)
                {
                    // Mono's SendKeys takes only key names in braces, such as {ENTER}, so it refuses
                    // these, and it would type only into this program's own windows anyway.
                    MessageBox.Show(exc.ToString(), "CTClient-SendGroupingKey():", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        // For vscode, a find wiget must be closed explicitly
        public void GotoCode(bool closeFindWidget, bool scrollFirstLine, string codeStr)
        {
            if (client != null && client.Connected)
            {
                CTMessage message = new CTMessage();
                if (closeFindWidget)
                {
                    message.Command = "GotoCodeCloseFind";
                    message.Data = scrollFirstLine ? "ToFirstLine" : "";
                }
                else
                {
                    message.Command = "GotoCode";
                }
                // The code text is put on the clipboard instead of in the message. The editor side
                // reads it from there after the focus change.
                Clipboard.SetText(codeStr, TextDataFormat.Text);
                SetVscodeFocus();
                SendAsync(message);
            }
        }

        public void SendConnectMsg()
        {
            CTMessage message = new CTMessage();
            message.Command = "Connect";
                
            SendAsync(message);
        }

        public void SendAsync(CTMessage msg)
        {
            if (client != null && client.Connected)
            {
                // Every outgoing message is stamped "CH". The server's messages are expected to
                // carry ids starting with "VSC".
                msg.Id = "CH";
                // generate message; non-ASCII characters are written as \u escapes, which the
                // JSON decoder turns back into the characters.
                string jsonString = JsonConvert.SerializeObject(msg, new JsonSerializerSettings { StringEscapeHandling = StringEscapeHandling.EscapeNonAscii });
                // Convert the string data to byte data using ASCII encoding.
                byte[] byteJsonData = Encoding.ASCII.GetBytes(jsonString);
                // generate header
                byte[] lenData = BitConverter.GetBytes(byteJsonData.Length);
                // create buffer with length prefixed json
                byte[] byteMsg = new byte[byteJsonData.Length + lenData.Length];
                lenData.CopyTo(byteMsg, 0);
                byteJsonData.CopyTo(byteMsg, lenData.Length);
                // Begin sending the data to the remote device.
                client.BeginSend(byteMsg, 0, byteMsg.Length, 0, new AsyncCallback(SendCallback), client);
            }
        }

        public void SendCallback(IAsyncResult ar)
        {
            // Complete sending the data to the remote device.
            try
            {
                // Retrieve the socket from the state object.
                Socket skt = (Socket)ar.AsyncState;
                int bytesSent = skt.EndSend(ar);
                Console.WriteLine("Sent {0} bytes to server.", bytesSent);
                // Signal that all bytes have been sent.
                sendMsgDone.Set();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
            }
        }

        public bool ReadPortNumber()
        {
            bool bGood = false;
            try
            {
                string port_s = File.ReadAllText(portFile, Encoding.UTF8);
                bGood = Int32.TryParse(port_s, out port);
            }
            catch (Exception exc)
            {
                bGood = false;
                MessageBox.Show(exc.ToString(), "CTClient-ReadPortNumber():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return bGood;
        }

        public void ConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the socket from the state object.
                Socket skt = (Socket)ar.AsyncState;
                // Complete the connection.
                skt.EndConnect(ar);
                connectDone.Set();
            }
            catch (Exception exc)
            {
                connException = true;
                MessageBox.Show(exc.ToString(), "CTClient-ConnectCallback() - Calc Helper Launch Will Be Aborted:",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
                connectDone.Set();
            }
        }

        public void ReceiveAsync(Socket skt)
        {
            if (skt != null && skt.Connected)
            {
                InitStateObject so = new InitStateObject();
                so.workSocket = skt;
                try
                {
                    skt.BeginReceive(so.LenBuffer, 0, so.LenBuffer.Length, 0, new AsyncCallback(InitAsyncReadCallback), so);
                }
                catch
                {
                }
            }
        }

        public void InitAsyncReadCallback(IAsyncResult ar)
        {
            try
            {
                InitStateObject so = (InitStateObject)ar.AsyncState;
                Socket skt = so.workSocket;
                int bytesRead = skt.EndReceive(ar);
                // A header read that returns fewer than 4 bytes is treated as a failure. The catch
                // swallows it, so no further receive is posted and incoming messages stop.
                if (bytesRead != 4)
                    throw new Exception();

                // The 4-byte prefix is read with BitConverter, so it uses this machine's byte
                // order, which matches SendAsync's header. A negative length ends the receive
                // chain silently with no further reads, and zero gives a zero-length buffer.
                int len = BitConverter.ToInt32(so.LenBuffer, 0);
                if (len < 0)
                    throw new Exception();
                StateObject statObj = new StateObject(len);
                statObj.workSocket = skt;
                statObj.toReceive = len;
                // The first read asks for the whole buffer, which is the full message if it is
                // 8192 bytes or less. Longer messages are completed chunk by chunk in
                // AsyncReadCallback.
                skt.BeginReceive(statObj.buffer, 0, statObj.buffer.Length, 0, new AsyncCallback(AsyncReadCallback), statObj);
            }
            catch
            {
            }
        }

        public void AsyncReadCallback(IAsyncResult ar)
        {
            try
            {
                // Retrieve the state object and the client socket and read data from the remote device.
                StateObject statObj = (StateObject)ar.AsyncState;
                Socket skt = statObj.workSocket;
                int bytesRead = skt.EndReceive(ar);
                // A zero-byte read means the server closed the connection. No new receive is posted,
                // so this chain ends.
                if (bytesRead > 0)
                {
                    statObj.BufStream.Write(statObj.buffer, 0, bytesRead);
                    statObj.toReceive -= bytesRead;
                    if (statObj.toReceive > 0)  // need to read more
                    {
                        Array.Clear(statObj.buffer, 0, statObj.buffer.Length);
                        // Each read is capped at the bytes still owed, so bytes of the next message
                        // are never pulled into this one. Example: len 20000 reads 8192, then 8192,
                        // then 3616.
                        skt.BeginReceive(statObj.buffer, 0, Math.Min(statObj.buffer.Length, statObj.toReceive), 0, new AsyncCallback(AsyncReadCallback), statObj);
                    }
                    else  // finished reading message
                    {
                        statObj.BufStream.Position = 0;
                        string jsonStr = Encoding.UTF8.GetString(statObj.BufStream.ToArray());
                        statObj.BufStream.Close();
                        statObj.message = JsonConvert.DeserializeObject<CTMessage>(jsonStr);
                        // Reset before the message is processed, so that the signal a ConnectAck sets
                        // stays set until StartClient's wait has seen it.
                        receiveMsgDone.Reset();
                        try
                        {
                            ProcessMessage(skt, statObj.message);
                        }
                        finally
                        {
                            // A new header read is posted only after the message has been processed,
                            // also when processing it failed. Messages are therefore handled one at a
                            // time, in order, on the socket callback thread.
                            ReceiveAsync(skt);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception left on this callback thread would end the program: a socket closed
                // while a read was pending, or a message that could not be processed.
                Console.WriteLine(e.ToString());
            }
        }
        
        // Calc Helper receives messages. ReceiveAsync- Messages are prefixed with length.
        public void ProcessMessage(Socket client, CTMessage message)
        {
            string s = "";
            CtClientArgs args;
            CTMessage outMsg;
            switch (message.Command)
            {
                // establish message order
                case "ConnectAck":
                    // Only an acknowledgement from a "VSC" client completes the connect handshake.
                    if (message.Id.StartsWith("VSC"))
                    {
                        receiveMsgDone.Set();
                        bConnected = true;
                    }
                    break;
                case "CBCBoxSets": // set[] list of box selectable items ; Message from checkbox control
                    args = new CtClientArgs();
                    if(boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        args.eventType = ctEvent.cbcBoxSets;
                        args.eventMsg = message.Data;
                    }
                    else
                    {
                        // set checkbox control with default checkbox indexes.
                        args.eventType = ctEvent.cbcBoxSetsFileNack; 
                        args.eventMsg = "Checkbox Control Checkbox Index Error:\n\n" +
                            "Checkbox Control just sent a 'Check Box Set' list index message to Calc Helper" +
                            " but Calc Helper's 'Box Selection Mode' is not 'Checkbox Control Tool'.\n\n" +
                            "Calc Helper will ignore the message.";
                    }
                    OnCtClientEvent(args);
                   break;
                case "CBCBoxUnSel": // clip sel[] ; Message sent from check box control server message to client
                    break;
                case "CBCBoxSel": // text sel[] & .vsc file param ; Message from checkbox control to request box select
                    // "ChkBoxSetsReq" in FileName marks a request for the checkbox set list, not a
                    // file path.
                    if (message.FileName == "ChkBoxSetsReq")
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.cbcBoxSetsReq;
                        OnCtClientEvent(args);
                    }
                    else
                    {
                        // In checkbox control mouse down sends message to all open instances of checkbox control.
                        outMsg = new CTMessage();
                        // Any box-select request is refused while the document has no checkboxes
                        // or while the editor is showing another file.
                        if (!docHasCheckboxes || this.vscodeLock)
                        {
                            outMsg.Command = "CHBoxSelOffCBC"; // turn off checkbox box selection in Checkbox Control.
                        }
                        else
                        {
                            // Requests from checkbox control instances working on other files get
                            // a Nack carrying this client's file.
                            if (Path.GetFullPath(message.FileName).ToLower() == this.vscFile)
                            {
                                outMsg.Command = "CBCBoxSelAck";
                                if (this.boxSelClient != boxSelDest.chkBoxCtrl)
                                {
                                    args = new CtClientArgs();
                                    args.eventType = ctEvent.cbcBoxSelReq;
                                    OnCtClientEvent(args);
                                }
                            }
                            else
                            {
                                outMsg.Command = "CBCBoxSelFileNack";
                                outMsg.FileName = this.vscFile;
                            }
                        }
                        SendAsync(outMsg);
                    }
                    break;
                case "DFRBoxSel": // text sel[] & .vsc file param), Message from data flow retriever to request box select
                    outMsg = new CTMessage();
                    if (Path.GetFullPath(message.FileName).ToLower() == this.vscFile)
                    {
                        outMsg.Command = "DFRBoxSelAck";
                        if (this.boxSelClient != boxSelDest.dfRetriever)
                        {
                            args = new CtClientArgs();
                            args.eventType = ctEvent.dfrBoxSelReq;
                            OnCtClientEvent(args);
                        }
                    }
                    else
                    {
                        outMsg.Command = "DFRBoxSelFileNack";
                        outMsg.FileName = this.vscFile;
                    }
                    SendAsync(outMsg);
                    break;
                case "CBCBoxSelOff":
                    if (this.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                    }
                    break;
                case "DFRBoxSelOff":
                    if (this.boxSelClient == boxSelDest.dfRetriever)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                    }
                    break;
                case "Disconnect-CBC":
                    if (this.boxSelClient == boxSelDest.chkBoxCtrl)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                    }
                    break;
                case "Disconnect-DFR":
                    if (this.boxSelClient == boxSelDest.dfRetriever)
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.boxSelOff;
                        OnCtClientEvent(args);
                    }
                    break;
                case "OpenDoc":
                    // Switching to this file clears the lock. Switching to any other file sets it
                    // once, and repeated events while locked raise nothing.
                    s = Path.GetFullPath(message.FileName).ToLower();
                    if (s == this.vscFile)
                    {
                        // The Calc Helper client file has been opened in Visual Studio Code or has been made the active text editor.
                        if (this.vscodeLock)
                        {
                            this.vscodeLock = false;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docUnLock;
                            OnCtClientEvent(args);
                        }
                    }
                    else
                    {
                        if (!this.vscodeLock)
                        {
                            string str = "";
                            switch (this.boxSelClient)
                            {
                                case boxSelDest.chkBoxCtrl:
                                    str = "\n\nCheckbox Control will no longer be receiving checkbox\nselections from Calc Helper.";
                                    break;
                                case boxSelDest.dfRetriever:
                                    str = "\n\nDataflow Retriever will no longer be receiving\ncheckbox selections from Calc Helper.";
                                    break;
                            }
                            // A different file is being opened and is the active text editor in Visual Studio Code.
                            // Additional integration with vscode cannot be performed.
                            // Calc Helper is free to interact with Calc Tool and the doc resources.
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            string msg = string.Format("Editor opened a different file.\n\n" +
                                "The file being displayed in Calc Helper:\n\n{0}\n\n" +
                                "Is no longer the active file in Visual Studio Code:\n\n{1}\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code." + str, this.vscFile, s);
                            args.eventMsg = msg;
                            OnCtClientEvent(args);
                        }
                    }
                    break;
                case "CloseDoc":
                    // Closing this file locks it. Closing other files is ignored.
                    if(Path.GetFullPath(message.FileName).ToLower() == this.vscFile)
                    {
                        if (!this.vscodeLock)
                        {
                            string str = "";
                            switch (this.boxSelClient)
                            {
                                case boxSelDest.chkBoxCtrl:
                                    str = "\n\nCheckbox Control will no longer be receiving checkbox\nselections from Calc Helper.";
                                    break;
                                case boxSelDest.dfRetriever:
                                    str = "\n\nDataflow Retriever will no longer be receiving\ncheckbox selections from Calc Helper.";
                                    break;
                            }
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            string msg = string.Format("Calc Helper File Closed in Vscode.\n\n" +
                                "The file being displayed in Calc Helper:\n\n{0}\n\n" +
                                "Has just been closed in Visual Studio Code.\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code." + str, this.vscFile);
                            args.eventMsg = msg;
                            OnCtClientEvent(args);
                        }
                    }
                    break;
                case "ActiveTextEditorDelta": // file
                    s = Path.GetFullPath(message.FileName).ToLower();                    
                    if (s == this.vscFile)
                    {
                        // The Calc Helper client file has been opened in Visual Studio Code or has been made the active text editor.
                        if (this.vscodeLock)
                        {
                            this.vscodeLock = false;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docUnLock;
                            OnCtClientEvent(args);
                        }
                    }
                    else
                    {
                        if (!this.vscodeLock)
                        {
                            string str = "";
                            switch (this.boxSelClient)
                            {
                                case boxSelDest.chkBoxCtrl:
                                    str = "\n\nCheckbox Control will no longer be receiving checkbox\nselections from Calc Helper.";
                                    break;
                                case boxSelDest.dfRetriever:
                                    str = "\n\nDataflow Retriever will no longer be receiving\ncheckbox selections from Calc Helper.";
                                    break;
                            }
                            // A different file has been receved by the Visual Studio Code Calc Helper Client.
                            // Additional integration with vscode cannot be performed.
                            // Calc Helper is free to interact with Calc Tool and the doc resources.
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            args.eventType = ctEvent.docLock;
                            string msg = string.Format("Editor switched to a different file.\n\n" +
                                "The file being displayed in Calc Helper:\n\n{0}\n\n" +
                                "Is no longer the active file in Visual Studio Code:\n\n{1}\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code." + str, this.vscFile, s);
                            args.eventMsg = msg;
                            OnCtClientEvent(args);
                        }
                    }
                    break;
                case "Disconnecting":
                    if (message.Id.StartsWith("VSC"))
                    {
                        args = new CtClientArgs();
                        args.eventType = ctEvent.shutdown;
                        OnCtClientEvent(args);
                    }
                    break;
                case "SaveDoc":
                    s = Path.GetFullPath(message.FileName).ToLower(); 
                    if (s == this.vscFile)
                    {
                        args = new CtClientArgs();
                        // Saving this file while locked also unlocks it, raising saveUnlockDoc
                        // instead of saveDoc.
                        if (this.vscodeLock)
                        {
                            // Processes when client changes files in Visual Studio Code.
                            this.vscodeLock = false;  // unlock vscode.
                            args.eventType = ctEvent.saveUnlockDoc;
                        }
                        else
                        {
                            args.eventType = ctEvent.saveDoc;
                        }
                        OnCtClientEvent(args);
                    }
                    else
                    {
                        // A save of another file, for example a Save As, locks just as switching
                        // files does.
                        if (!this.vscodeLock)
                        {
                            // Processes when your working on one file and 'Save As' a different file name in vscode.
                            // and also processes when someone locks your vscode with a different an event - SaveDoc.
                            string str = "";
                            switch (this.boxSelClient)
                            {
                                case boxSelDest.chkBoxCtrl:
                                    str = "\n\nCheckbox Control will no longer be receiving checkbox\nselections from Calc Helper.";
                                    break;
                                case boxSelDest.dfRetriever:
                                    str = "\n\nDataflow Retriever will no longer be receiving\ncheckbox selections from Calc Helper.";
                                    break;
                            }
                            this.vscodeLock = true;
                            args = new CtClientArgs();
                            string msg = string.Format("Mismatching Files.\n\n" +
                                "Text Document Saved In Visual Studio Code:\n\n{0}\n\n" +
                                "Does not match Calc Helper file:\n\n{1}\n\n" +
                                "Calc Helper is suspending interaction with Visual Studio Code." + str, s, this.vscFile);
                            args.eventMsg = msg;
                            args.eventType = ctEvent.docLock;
                            OnCtClientEvent(args);
                        }
                    }
                    break;
                default:
                    break;
            }
        } // end ProcessMessage
    } // end public class CTClient
    // holds Calc Helper File information
    public class VSCFileInfo
    {
        public verifyFile verifyResult;
        public string fileTmp = null;
        public string fileNameNoExtTmp = null;
        public string workFolderTmp = null;
        public string workFileTmp = null;
        public string zipFileTmp = null;
        public string zipFileNameTmp = null;
        public string portFileTmp = null;

        public VSCFileInfo()
        {
            this.portFileTmp = @"C:\temp\CalcHelper\.calctools";

        }

        public void VerifyFileInfo(string vscItemPath)
        {
            this.verifyResult = verifyFile.fileOk;
            try
            {
                if (string.IsNullOrEmpty(vscItemPath))
                {
                    verifyResult = verifyFile.nullEmptyPath;
                }
                else
                {
                    this.fileTmp = vscItemPath;
                    // Path.GetFileName returns a Calc Tool 4 Digit .js name 
                    // this.workFile is the Calc Tool File name in the Work Folder.
                    this.workFileTmp = Path.GetFileName(vscItemPath);
                    if (string.IsNullOrEmpty(this.workFileTmp))
                    {
                        verifyResult = verifyFile.nullEmptyFileName;
                    }
                    else
                    {
                        // Only names made of four letters, four digits and ".js" are accepted,
                        // compared case-insensitively. "abcd1234.js" passes and "abc1234.js" does
                        // not.
                        if (System.Text.RegularExpressions.Regex.Match(workFileTmp.ToLower(), @"^[a-z]{4}\d{4}\.js$").Success)
                        {
                            workFolderTmp = GetFolder(vscItemPath);
                            if (workFolderTmp != null)
                            {
                                // The port file must exist before anything else is derived, and
                                // the method returns at once when it is missing.
                                if (!File.Exists(this.portFileTmp))
                                {
                                    verifyResult = verifyFile.noPortFile;
                                    return;
                                }
                                // Upper-cased because the zip name built from it is taken to be
                                // upper case. "abcd1234.js" gives "ABCD1234.zip".
                                this.fileNameNoExtTmp = Path.GetFileNameWithoutExtension(workFileTmp).ToUpper();
                                // this assumes all doc format files are uppercase.
                                this.zipFileNameTmp = this.fileNameNoExtTmp + ".zip";
                                this.zipFileTmp = Path.Combine(workFolderTmp, this.zipFileNameTmp);
                                if (!File.Exists(this.zipFileTmp))
                                {
                                    // If the zip is not in the work folder, it is searched for in
                                    // the form's pdf directory. A miss is recorded but not
                                    // returned, so fileNameNoExtTmp is still set.
                                    this.zipFileTmp = Path.Combine(CalcHelper.Form1.pdfCurDir, this.zipFileNameTmp);
                                    if (!File.Exists(this.zipFileTmp))
                                    {
                                        this.verifyResult = verifyFile.noZipFile; // happens with Insert Check Box not with State Load
                                    }
                                }
                            }
                            else
                            {
                                this.verifyResult = verifyFile.nullWorkFolder;
                            }
                        }
                        else
                        {
                            this.verifyResult = verifyFile.notDocFile;
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                verifyResult = verifyFile.exception;
                MessageBox.Show(exc.ToString(), "CTClient-VerifyFileInfo():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        // replacement for Path.GetDirectoryName
        public string GetFolder(string vscItemPath)
        {
            string s = null;
            s = Path.GetDirectoryName(vscItemPath);
            // GetDirectoryName returns null for a root path, so the root itself is used instead.
            if (s == null)
            {
                s = Path.GetPathRoot(vscItemPath);
            }
            return s;
        }
    } // end public class VSCFileInfo
    // for manual read of socket, where we need a length first
    public class StateObject
    {
        private const int ReadChunkSize = 8192;
        public Socket workSocket = null;
        public byte[] buffer;
        public int toReceive;
        public MemoryStream BufStream;
        public CTMessage message;

        public StateObject(int toRec)
        {
            this.toReceive = toRec;
            this.BufStream = new MemoryStream();
            // The buffer holds at most one 8192-byte chunk, and a smaller message gets a buffer
            // exactly its length.
            this.buffer = new byte[Math.Min(toRec, ReadChunkSize)];
        }
    }
    // for manual read of socket, where we need a length first
    public class InitStateObject
    {
        public Socket workSocket = null;
        /// <summary>
        /// Holds the 4-byte length prefix that comes before every message.
        /// </summary>
        public byte[] LenBuffer = new byte[4];
    }

    // holds command message from/to Caculation Tool
    public class CTMessage
    {
        /* Message definition
        Id - Client id for message source.
        
        Command - What request/response to invoke, e.g. Connect, InsertSnippet, GotoCode,
        BoxSelDFR (Data Flow Retriever), BoxSelDOC (Document), BoxSelCBC (Checkbox Control),
        CHBoxSelOffCBC (Calc Helper box sel off CBC), CHBoxSelOffDFR (Calc Helper box sel off DFR)
        
        FileName - Calc Helper target file name
        
        Status - Success or Failure

        Data - Capable of holding any type of data. Calc Helper often sets textual data here.
        */
        public string Id { get; set; }
        public string Command { get; set; }
        public string FileName { get; set; }
        public string Status { get; set; }
        public string Data { get; set; }
        public int hWnd;
        public CTMessage()
        {
            this.Id = "";
            this.Command = "";
            this.FileName = "";
            this.Status = "";
            this.Data = "";
            this.hWnd = 0;
        }
    } // end public class CTMessage
}
