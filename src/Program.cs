/*
 * Starts the application: command-line arguments can preset a first name, last name and ID number,
 * with or without a picture and save path. A named mutex then decides whether this process opens
 * the login form. Only a process that creates the mutex runs the UI. A later process without valid
 * arguments shows an already-running message, and with them it exits silently.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace Ralmetra
{
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            bool skipLogin = false;

            // args[0]: PIC=Capture the image using the camera, NOPIC=No image
            // args[1]: First Name
            // args[2]: Last Name
            // args[3]: ID Number
            // args[4]: Save to Path (PIC only)
            if (args.Length > 0)
            {
                // The comparison ignores case, and PIC needs exactly five arguments. With any
                // other count the values are not stored and skipLogin stays false.
                if (((args[0]).ToUpper() == "PIC") && (args.Length == 5))
                {
                    Global.Settings.cmdLine.firstName = args[1];
                    Global.Settings.cmdLine.lastName = args[2];
                    Global.Settings.cmdLine.idNumber = args[3];
                    Global.Settings.cmdLine.savePath = args[4];
                    Global.Settings.cmdLine.pic = true;
                    Global.Settings.cmdLine.newData = true;
                    skipLogin = true;
                }
                // NOPIC needs exactly four arguments and leaves savePath unset.
                if (((args[0]).ToUpper() == "NOPIC") && (args.Length == 4))
                {
                    Global.Settings.cmdLine.firstName = args[1];
                    Global.Settings.cmdLine.lastName = args[2];
                    Global.Settings.cmdLine.idNumber = args[3];
                    Global.Settings.cmdLine.pic = false;
                    Global.Settings.cmdLine.newData = true;
                    skipLogin = true;
                }
            }

            // The mutex stays held until Run returns, when the login form closes, so later
            // launches see it as taken.
            using (Mutex mutex = new Mutex(true, "RalmetraCloud", out bool createdNew))
            {
                if (createdNew)
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new Login());
                    }
                else
                {
                    // A launch with valid arguments gets no popup.
                    if (!skipLogin)
                    {
                        MessageBox.Show(Application.ProductName + " is already running.");
                    }
                }

                }
        }
    }
}
