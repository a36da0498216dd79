/*
 * Builds and runs the system tray icon for a WPF window. StartNotifyIcon creates the icon, sizes
 * its context menu from a scale matrix and wires the click handlers. It must run before any
 * handler, because the handlers use the window it stores. The menu toggles three kinds of lasting
 * state: a Task Scheduler logon task in the root folder, an OSD flag saved as the string "TRUE" or
 * "FALSE" under a per-user registry key, and a helper process that is started from disk or killed
 * by name. Exit and CloseNotifyIcon stop helper processes, and Exit then shuts the application
 * down.
 */
namespace MainPage
{
    using GridStrip;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows;
    using System.Windows.Forms;
    using System.Windows.Media;
    using TaskScheduler;
    using PritaTix;
    using PritaTix.Properties;

    internal class NotifyIconObject
    {
        internal static System.Windows.Forms.NotifyIcon notifyIcon = null;
        internal static System.Windows.Forms.ContextMenuStrip SystemIcoMenu = new System.Windows.Forms.ContextMenuStrip();
        internal static System.Windows.Forms.ToolStripMenuItem Exit = new System.Windows.Forms.ToolStripMenuItem();
        internal static System.Windows.Forms.ToolStripMenuItem Web = new System.Windows.Forms.ToolStripMenuItem();
        internal static System.Windows.Forms.ToolStripMenuItem MouseX = new System.Windows.Forms.ToolStripMenuItem();
        internal static System.Windows.Forms.ToolStripMenuItem OSD = new System.Windows.Forms.ToolStripMenuItem();
        internal static System.Windows.Forms.ToolStripMenuItem AppStart = new System.Windows.Forms.ToolStripMenuItem();
        internal static System.Windows.Forms.ToolStripMenuItem Center = new System.Windows.Forms.ToolStripMenuItem();
        /// <summary>
        /// Serves as the scheduled task's name, as the description that marks the task as this
        /// app's own, and as the registry subkey name, so changing it orphans any task or settings
        /// already saved.
        /// </summary>
        public static string APName = "Iris ミク";  

        /// <summary>
        /// Holds the window passed to StartNotifyIcon; the double-click and Center handlers show
        /// it, so it is null until StartNotifyIcon has run.
        /// </summary>
        private static Window X;

        internal static void StartNotifyIcon(Window W)
        {
            // Each pixel size below is divided by this matrix's scale factors; for example, with
            // M11 = 1.25 a width of 150 becomes 120 and the font size of 10 becomes 8.
            Matrix M = ScaleForm.Scale();

            X = W;

            notifyIcon = new System.Windows.Forms.NotifyIcon();

            notifyIcon.BalloonTipText = Language.BonusName;
            notifyIcon.Text = Language.BonusName;
            notifyIcon.Icon = PritaTix.Properties.Resources.MS6;
            notifyIcon.ContextMenuStrip = SystemIcoMenu;
            notifyIcon.Visible = true;
            // Removing the handler before adding it keeps one subscription if this method runs
            // more than once.
            notifyIcon.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseDoubleClick);
            notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseDoubleClick);

            SystemIcoMenu.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            SystemIcoMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { Center, AppStart, OSD, Exit });

            SystemIcoMenu.BackColor = System.Drawing.Color.White;
            SystemIcoMenu.Renderer = new GridStripRenderer();

            Exit.Text = Language.LanguageArray[9][0];
            // Builds the new font from the item's current family, style and unit, so only the size
            // changes.
            Exit.Font = new System.Drawing.Font(Exit.Font.FontFamily, (float)(10.0 / M.M11), Exit.Font.Style, Exit.Font.Unit);
            Exit.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            Exit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Exit.ForeColor = System.Drawing.Color.Black;
            Exit.Click -= Exit_Click;
            Exit.Click += new EventHandler(Exit_Click);

            Web.Text = "Go to PelbeRex Website"; // 網址
            Web.Font = new System.Drawing.Font(Exit.Font.FontFamily, (float)(10.0 / M.M11), Exit.Font.Style, Exit.Font.Unit);
            Web.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            Web.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Web.ForeColor = System.Drawing.Color.Black;
            Web.Click -= Web_Click;
            Web.Click += new EventHandler(Web_Click);
            MouseX.Text = "Iris ミク";
            MouseX.Font = new System.Drawing.Font(Exit.Font.FontFamily, (float)(10.0 / M.M11), Exit.Font.Style, Exit.Font.Unit);
            MouseX.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            MouseX.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            MouseX.ForeColor = System.Drawing.Color.Black;

            // The label reflects the saved registry flag; reading it writes "FALSE" the first time
            // if no value exists yet.
            OSD.Text = Language.OSDMenuText(isOSDEnabled());

            OSD.Font = new System.Drawing.Font(Exit.Font.FontFamily, (float)(10.0 / M.M11), Exit.Font.Style, Exit.Font.Unit);
            OSD.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            OSD.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            OSD.ForeColor = System.Drawing.Color.Black;
            OSD.Click -= OSD_Click;
            OSD.Click += new EventHandler(OSD_Click);

            AppStart.Font = new System.Drawing.Font(AppStart.Font.FontFamily, (float)(10.0 / M.M11), AppStart.Font.Style, AppStart.Font.Unit);
            // Connecting with all-null arguments targets the local Task Scheduler as the current
            // user.
            TaskSchedulerClass scheduler = new TaskSchedulerClass();
            scheduler.Connect(null, null, null, null);
            ITaskFolder rootFolder = scheduler.GetFolder("\\");
            try
            {
                // GetTask throws when no task has this name, which sends control to the catch and
                // the "not registered" label. A task that exists but has a different description
                // sets no text here.
                if (rootFolder.GetTask(APName).Definition.RegistrationInfo.Description == APName)
                {
                    AppStart.Text = Language.LanguageArray[210][0];
                }
            }
            catch (Exception)
            {
                AppStart.Text = Language.LanguageArray[209][0];
            }


            AppStart.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            AppStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            AppStart.ForeColor = System.Drawing.Color.Black;
            AppStart.Click -= AppStart_Click;
            AppStart.Click += new EventHandler(AppStart_Click);

            Center.Text = Language.LanguageArray[211][0];
            Center.Font = new System.Drawing.Font(AppStart.Font.FontFamily, (float)(10.0 / M.M11), AppStart.Font.Style, Center.Font.Unit);
            Center.Size = new System.Drawing.Size((int)(150.0 / M.M11), (int)(22.0 / M.M22));
            Center.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Center.ForeColor = System.Drawing.Color.Black;
            Center.Click -= Center_Click;
            Center.Click += new EventHandler(Center_Click);
        }

        internal static void CloseNotifyIcon()
        {
            // Hiding the icon first takes it off the tray even if the process lookup below fails.
            if (notifyIcon != null)
            {
                notifyIcon.Visible = false;
                try
                {
                    Process thisProc = Process.GetCurrentProcess();

                    Process[] processByName = Process.GetProcessesByName("IrisJPOSD");

                    // Only the first process with that name is killed, and any exception from the
                    // lookup or Kill is ignored.
                    if (processByName.Length >= 1)
                    {
                        processByName[0].Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private static void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only a left-button double-click shows the window; other buttons do nothing.
            if (e.Button == MouseButtons.Left)
            {
                X.Show();
            }

        }

        private static void Exit_Click(object sender, EventArgs e)
        {
            try
            {
                // A process that has already exited is not killed again. If a Kill throws, the app
                // still shuts down.
                if (MainWindow.processOSD != null && !MainWindow.processOSD.HasExited)
                {
                    MainWindow.processOSD.Kill();
                }
                if (MainWindow.processSTATISTICS != null && !MainWindow.processSTATISTICS.HasExited)
                {
                    MainWindow.processSTATISTICS.Kill();
                }
            }
            catch (SystemException)
            {
                System.Windows.Application.Current.Shutdown();
            }

            System.Windows.Application.Current.Shutdown();
        }

        private static void Web_Click(object sender, EventArgs e)
        {
            Process.Start("http://www.pelberex.com/"); // site
        }

        /// <summary>
        /// Toggles the logon task. If a task with this name and description exists, it is deleted.
        /// If GetTask throws because the task is missing, the catch block creates it, and the label
        /// flips to match either way.
        /// </summary>
        private static void AppStart_Click(object sender, EventArgs e)
        {
            TaskSchedulerClass scheduler = new TaskSchedulerClass();
            scheduler.Connect(null, null, null, null);
            ITaskFolder rootFolder = scheduler.GetFolder("\\");
            try
            {

                if (rootFolder.GetTask(APName).Definition.RegistrationInfo.Description == APName)
                {
                    rootFolder.DeleteTask(APName, 0);
                    AppStart.Text = Language.LanguageArray[209][0];
                }
            }
            catch (Exception)
            {
                // The zero argument is the reserved flags value that NewTask requires.
                ITaskDefinition def = scheduler.NewTask(0);
                def.RegistrationInfo.Author = "PelbeRex";
                def.RegistrationInfo.Description = APName;

                // A logon trigger runs the task each time a user logs on.
                def.Triggers.Create(_TASK_TRIGGER_TYPE2.TASK_TRIGGER_LOGON);

                IExecAction action = (IExecAction)def.Actions.Create(_TASK_ACTION_TYPE.TASK_ACTION_EXEC);
                // The action launches this same executable, resolved from the running process, so
                // moving the program after registration leaves the task pointing at the old path.
                action.Path = System.Diagnostics.Process.GetCurrentProcess().MainModule.FileName;

                // Highest run level starts the program elevated without a prompt at logon.
                def.Principal.RunLevel = _TASK_RUNLEVEL.TASK_RUNLEVEL_HIGHEST;

                // "PT0S" is an ISO 8601 zero duration, which Task Scheduler treats as no execution
                // time limit.
                def.Settings.ExecutionTimeLimit = "PT0S";
                def.Settings.DisallowStartIfOnBatteries = false;
                def.Settings.RunOnlyIfIdle = false;

                // TASK_CREATE_OR_UPDATE replaces a task of the same name, and TASK_LOGON_NONE with
                // empty credentials registers it without a stored password.
                rootFolder.RegisterTaskDefinition(
                                        APName,
                                        def,
                                        (int)_TASK_CREATION.TASK_CREATE_OR_UPDATE,
                                        "",
                                        "",
                                        _TASK_LOGON_TYPE.TASK_LOGON_NONE,
                                        null);
                AppStart.Text = Language.LanguageArray[210][0];
            }

        }
        /// <summary>
        /// Returns a writable key for this app's settings under HKEY_CURRENT_USER\Software,
        /// creating the vendor and app subkeys first if they are missing.
        /// </summary>
        public static RegistryKey openGamingMouseRegistry()
        {

            // CreateSubKey opens an existing key instead of failing, so repeated calls are
            // harmless, and each line walks the path from HKEY_CURRENT_USER again.
            Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("PelbeRex");
            Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("PelbeRex", true).CreateSubKey(APName);
            return Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("PelbeRex", true).OpenSubKey(APName, true);
        }

        /// <summary>
        /// Only the exact string "TRUE" counts as enabled; any other stored value gives false, and
        /// a missing value is first saved as "FALSE".
        /// </summary>
        public static bool isOSDEnabled()
        {
            RegistryKey key = openGamingMouseRegistry();
            object appStartRegistry = key.GetValue("OSD");
            if (appStartRegistry == null)
            {
                key.SetValue("OSD", "FALSE");
            }
            else
            {
                if (appStartRegistry.ToString() == "TRUE")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Toggles the OSD flag and the helper process together. The label changes only after the
        /// flag and process state have been handled.
        /// </summary>
        private static void OSD_Click(object sender, EventArgs e)
        {
            RegistryKey key = openGamingMouseRegistry();
            object appStartRegistry = key.GetValue("OSD");
            // A missing value is first set to "TRUE", so the check below treats a first click as
            // turning the OSD off.
            if (appStartRegistry == null)
            {
                key.SetValue("OSD", "TRUE");
            }
            // Any value other than "TRUE" falls to the else branch and starts the helper.
            if (key.GetValue("OSD").ToString() == "TRUE")
            {
                key.SetValue("OSD", "FALSE");
                OSD.Text = Language.OSDMenuText(false);
                try
                {
                    Process thisProc = Process.GetCurrentProcess();

                    // As in CloseNotifyIcon, only the first matching process is killed, and
                    // failures are ignored once the flag reads "FALSE".
                    Process[] processByName = Process.GetProcessesByName("IrisJPOSD");

                    if (processByName.Length >= 1)
                    {
                        processByName[0].Kill();
                    }
                }
                catch (Exception)
                {
                }

            }
            else
            {
                try
                {
                    // The value is written after the launch, so it stays "FALSE" if Process.Start
                    // throws. The helper is expected next to this executable.
                    Process.Start(System.Windows.Forms.Application.StartupPath + @"\IrisJPOSD.exe");
                    key.SetValue("OSD", "TRUE");
                    OSD.Text = Language.OSDMenuText(true);
                }
                catch (SystemException)
                {
                }
            }

        }

        /// <summary>
        /// Shows the window stored by StartNotifyIcon, the same as a left double-click on the icon.
        /// </summary>
        private static void Center_Click(object sender, EventArgs e)
        {
            X.Show();
        }
    }
}
