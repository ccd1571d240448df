/*
 * Checks the command-line launch and starts the main form only when that check passes. Main
 * expects exactly two arguments, a file path and the editor acronym "VSC". ProcessArgs creates the
 * static Form1.vscFileInfo, has it verify the path, and maps each verifyFile result to either an
 * error message box or success. When verification reports noZipFile, FindDocZipFile asks the user
 * to locate the document's zip file through a dialog. Form1.vscFileInfo is filled in before Form1
 * is constructed.
 */
using System;
using System.IO;
using System.Windows.Forms;

using CTNet;

namespace CalcHelper
{
    static class Program
    {
        /// <summary>
        /// Returns true only for fileOk, or for noZipFile when the user then picks a file with the
        /// expected name; every other path shows an error box and returns false. For example, args
        /// {"C:\a\b.txt", "vsc"} fails because the acronym comparison is case-sensitive.
        /// </summary>
        public static bool ProcessArgs(string[] args)
        {
            bool argsOK = false;
            // arg 1 is the full path to the file and the second the editor's acronym.
            if (args.Length == 2)
            {
                // Determine which editor invoked this launch.
                if (args[1] == "VSC")
                {
                    // Stored in a static field of Form1, so it outlives this call; VerifyFileInfo
                    // sets verifyResult and the fields read in the messages below.
                    Form1.vscFileInfo = new VSCFileInfo();
                    Form1.vscFileInfo.VerifyFileInfo(args[0]);
                    switch (Form1.vscFileInfo.verifyResult)
                    {
                        case verifyFile.nullEmptyPath:
                            MessageBox.Show("  Calc Helper launched with arg[0] either null or empty:" +
                                            "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case verifyFile.nullEmptyFileName:
                            MessageBox.Show("  Calc Helper launched with a null or empty file name." +
                                            "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case verifyFile.nullWorkFolder:
                            MessageBox.Show("  Calc Helper launched with a null folder." +
                                            "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case verifyFile.notDocFile:
                            MessageBox.Show("  Calc Helper launched from an editor file not belonging to a" +
                                            "\n  document:\n\n  " + Form1.vscFileInfo.fileTmp + "\n\n  Launch will be " +
                                            "aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case verifyFile.noPortFile:
                            MessageBox.Show("  The .calctools port number file can not be located:" +
                                            "\n\n  " + Form1.vscFileInfo.portFileTmp + "\n\n  Launch will be aborted.",
                                            "Calc Helper Launch Error:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        // Not fatal: the user is asked to find the zip, and the chosen path
                        // overwrites zipFileTmp; launch continues only if a path came back.
                        case verifyFile.noZipFile:
                            Form1.vscFileInfo.zipFileTmp = FindDocZipFile(Form1.vscFileInfo.zipFileNameTmp);
                            // No message here because FindDocZipFile has already shown one when it
                            // returns null or empty.
                            if (string.IsNullOrEmpty(Form1.vscFileInfo.zipFileTmp))
                            {
                                // abort
                            }
                            else
                            {
                                argsOK = true;
                            }
                            break;

                        case verifyFile.exception:
                            MessageBox.Show("  An exception has occurred during file verification." +
                                            "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;

                        case verifyFile.fileOk:
                            argsOK = true;
                            break;

                        // Any result not listed above is treated as a failure with the same text
                        // as the exception case.
                        default:
                            MessageBox.Show("  An exception has occurred during file verification." +
                                            "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                            break;
                    }
                }
                else
                {
                    MessageBox.Show("  Calc Helper launched with incorrect second argument.\n\n  Expected " +
                                    "'VSC' for Visual Studio Code but received\n  '" + args[1] + "'\n\n  " +
                                    "Launch will be aborted.", "Calc Helper Launch Error:",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("  Calc Helper launched with " + args.Length + " arguments where 2 were expected:" +
                                "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return argsOK;
        }

        /// <summary>
        /// Loops on an open-file dialog until the user picks a file whose name matches zipFileName
        /// ignoring case, or cancels. Returns the full chosen path, or null on cancel or exception,
        /// and in the null case shows a launch error before returning.
        /// </summary>
        public static string FindDocZipFile(string zipFileName)
        {
            string zipfilenameTmp = null;
            string  qs;
            string  rs;
            bool   lf = true;

            OpenFileDialog zfd = new OpenFileDialog();
            zfd.Title            = String.Copy("Calc Helper needs your help in locating: " + zipFileName);
            zfd.InitialDirectory = Form1.pdfCurDir;
            zfd.FileName         = String.Copy(zipFileName);
            zfd.DefaultExt       = "zip";
            // A filter of the form description|pattern with an empty description, so the dialog
            // lists only files matching the exact zip name.
            zfd.Filter           = "|" + zipFileName;

            try
            {
                do
                {
                    var r = zfd.ShowDialog();
                    if (r == DialogResult.OK)
                    {
                        rs = Path.GetFileName(zfd.FileName);
                        // Upper-casing both sides makes, for example, DOC.ZIP match doc.zip; a
                        // different name leaves lf true and the dialog reopens.
                        if (rs.ToUpper() == zipFileName.ToUpper())
                        {
                            zipfilenameTmp = zfd.FileName;
                            lf             = false;
                        }
                        else
                        {
                            // Put the expected name back in the dialog's file box before the next
                            // pass.
                            zfd.FileName = String.Copy(zipFileName);
                            qs = "Calc Helper needs to know where this zip file is located:" + "\n\n " +
                                 zipFileName;
                            MessageBox.Show(qs, "Incorrect File Name:", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else if (r == DialogResult.Cancel)
                    {
                        // Cancel ends the loop; any other dialog result keeps lf true and the
                        // dialog is shown again.
                        lf = false;
                        // zipfilenameTmp stays null (i.e. the user aborted file retrieval)
                    }
                } while (lf);
            }
            catch (Exception ex)
            {
                // An exception ends the search as a failure, reported with its full text.
                zipfilenameTmp = null;
                MessageBox.Show(ex.ToString(), "FindDocZipFile():", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (string.IsNullOrEmpty(zipfilenameTmp))
            {
                // DefaultDesktopOnly places the box on the active desktop, since during launch no
                // main form exists yet.
                MessageBox.Show("  The document's zip file can not be located:" +
                                "\n\n  " + Form1.vscFileInfo.zipFileTmp + "\n\n  Launch will be aborted.",
                                "Calc Helper Launch Error:", MessageBoxButtons.OK, MessageBoxIcon.Error, 
                                 MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
            }
            return zipfilenameTmp;
        }

        /// <summary>
        /// Windows Forms and the common file dialog require a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool lf = false;

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With no arguments no check runs and lf stays false, so the form is never started.
            if (args.Length != 0)
            {
                lf = ProcessArgs(args);
            }
            else
            {
                MessageBox.Show("  Calc Helper only launches from Visual Studio Code." +
                                "\n\n  Launch will be aborted.", "Calc Helper Launch Error:",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                if (lf)
                {
                    // The same args array goes to the form; ProcessArgs has already confirmed it
                    // holds two arguments.
                    Application.Run(new Form1(args));
                }
            }
            catch (Exception e)
            {
                // An exception thrown while the form runs is shown as a message box, and Main then
                // returns.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            
        }
    }
}
