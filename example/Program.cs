/*
 * Runs one of the driver's settings pages outside the editor. It reads key=value lines from the
 * SETTINGS file into the API object for driver 1 and opens the page for GROUP. The page is loaded
 * from those settings and shown in a modal dialog with OK and Cancel. The file is rewritten from
 * every stored key only when OK is accepted and the page's save returns 0. The two summaries are
 * printed after the dialog in every case that reaches it. The exit code is 2 for bad usage, 1 when
 * there is no page, and 0 otherwise, even when the page refused the values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BradeVel.BaseClasses.EditDriver;

namespace BradeVel.Drivers.KEY_KCPU.Example
{
    /// <summary>
    /// Does the editor's part: Host.exe SETTINGS GROUP loads the settings, opens the driver's page
    /// for GROUP, saves what OK accepts and prints the summaries.
    /// </summary>
    public class Program
    {
        /// <summary>
        /// Windows Forms dialogs need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.WriteLine("usage: Host.exe SETTINGS GROUP");
                return 2;
            }
            DriverProperty Property = new DriverProperty();
            Console.WriteLine("{0} ({1})", Property.GetPropertyName(1), Property.GetPropertyMakerName(1));

            // Lines key=value; a file that is missing is empty.
            DriverAPIs API = Property.DriverAPIs(1);
            string[] Lines = File.Exists(args[0]) ? File.ReadAllLines(args[0]) : new string[0];
            foreach (string strLine in Lines)
            {
                int iEqual = strLine.IndexOf('=');
                // A line with no '=' or with '=' first is skipped, so no key is ever empty. The
                // value keeps everything after the first '=', so "a=b=c" stores "b=c" under "a".
                if (iEqual > 0)
                    API[strLine.Substring(0, iEqual)] = strLine.Substring(iEqual + 1);
            }

            DriverControl Page = (DriverControl)Property.NewGUI(1, args[1]);
            // A group that the driver does not know gives no page.
            if (Page == null)
            {
                Console.WriteLine("The driver has no page for {0}", args[1]);
                return 1;
            }
            // A device page must be initialized before it loads. A missing "dev,model" gives null,
            // which Convert.ToUInt16 turns into model 0.
            if (Page is DeviceControl)
                ((DeviceControl)Page).ControlInitialize(args[1], Convert.ToUInt16(API["dev,model"]), (string)API["dev,address"]);
            Page.DoDataExchange(false);

            Form Dialog = new Form();
            Dialog.Text = args[1];
            // Two default 75-wide buttons sit at Width-160 and Width-80, so a width of at least
            // 170 keeps both inside. For example, a 224 x 40 page gives a client area of 224 x 80,
            // with OK at (64, 48) and Cancel at (144, 48).
            Dialog.ClientSize = new Size(Math.Max(Page.Width, 170), Page.Height + 40);
            Button bnOK = new Button();
            bnOK.Text = "OK";
            bnOK.DialogResult = DialogResult.OK;
            bnOK.Location = new Point(Dialog.ClientSize.Width - 160, Page.Height + 8);
            Button bnCancel = new Button();
            bnCancel.Text = "Cancel";
            bnCancel.DialogResult = DialogResult.Cancel;
            bnCancel.Location = new Point(Dialog.ClientSize.Width - 80, Page.Height + 8);
            Dialog.Controls.AddRange(new Control[] { Page, bnOK, bnCancel });
            Dialog.AcceptButton = bnOK;
            Dialog.CancelButton = bnCancel;

            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                // Takes in a number still being typed, as the editor does when OK closes the page.
                Dialog.ValidateChildren();
                // Writes the controls back into the API object; any result other than 0 means the
                // page refused them.
                uint uResult = Page.DoDataExchange(true);
                if (uResult == 0)
                {
                    ArrayList Saved = new ArrayList();
                    // Keys come out in the Hashtable's order, not the file's order, and include
                    // any keys that the page added.
                    foreach (string strKey in API.Keys)
                        Saved.Add(strKey + "=" + API[strKey]);
                    File.WriteAllLines(args[0], (string[])Saved.ToArray(typeof(string)));
                }
                else
                {
                    Console.WriteLine("The page refused the values: {0}", uResult);
                }
            }
            // These are read after the dialog, so they reflect whatever the page stored on OK.
            Console.WriteLine("[sio,summary] {0}", Property.GetPropertySummary(1, "[sio,summary]"));
            Console.WriteLine("[node,summary] {0}", Property.GetPropertySummary(1, "[node,summary]"));
            return 0;
        }
    }
}
