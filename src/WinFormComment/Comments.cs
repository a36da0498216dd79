using System.Windows.Forms;
using System.Windows;
using MainPage.GridStrip;

namespace WinFormComment
{
    class Comments
    {
        static NotifyIcon notifyIcon = new NotifyIcon();
        static ToolStripMenuItem Exit = new ToolStripMenuItem();
        static ContextMenuStrip SystemIcoMenu = new ContextMenuStrip();
        static Window W = null;
        internal static void InitNotifyIcon(string Title, string Message, Window Main)
        {
            W = Main;
            // Handlers are added on every call, so call this once; Items.Clear below only keeps a
            // single menu entry.
            Exit.Click += Exit_Click;
            Exit.Text = "Exit";
            Exit.Size = new System.Drawing.Size(150, 22);
            Exit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            Exit.ForeColor = System.Drawing.Color.WhiteSmoke;
            SystemIcoMenu.Items.Clear();
            SystemIcoMenu.Renderer = new GridStripRenderer();
            SystemIcoMenu.Items.Add(Exit);
            //单击图标的事件
            notifyIcon.ContextMenuStrip = SystemIcoMenu;
            notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(notifyIcon_MouseDoubleClick);
            // A double click also raises MouseClick, so one gesture reaches this handler more than
            // once; each call restores the same window.
            notifyIcon.MouseClick += new MouseEventHandler(notifyIcon_MouseDoubleClick);
            notifyIcon.Icon = PrilaVik.Properties.Resources.MS6;
            notifyIcon.Text = Title;
            notifyIcon.Visible = true;
        }
        internal static void DisposeNotifyIcon()
        {
            // Hide before disposing so the icon leaves the tray at once; the static icon is
            // unusable afterwards.
            notifyIcon.Visible = false;
            notifyIcon.Dispose();
        }

        private static void Exit_Click(object sender, System.EventArgs e)
        {
            System.Windows.Application.Current.Shutdown();
        }

        static void notifyIcon_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Right clicks are left to the context menu.
            if (e.Button == MouseButtons.Left)
            {
                W.WindowState = WindowState.Normal;
                W.Show();
            }
           
        }

    }
} 
