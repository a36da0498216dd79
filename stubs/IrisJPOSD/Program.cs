// Stand-in for the on-screen display program that PritaTix starts (tray item OSD, or at start
// when the OSD setting is TRUE). It is a small window that stores its handle as OSDHandle under
// HKCU\Software\PelbeRex\GAMING MOUSE, where PritaTix looks it up, and shows the profile number
// that PritaTix sends with message 0xFFFF when the profile changes.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IrisJPOSD
{
    class OsdForm : Form
    {
        const int WM_PROFILE = 0xFFFF;
        readonly Label profile = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };

        OsdForm()
        {
            Text = "IrisJPOSD";
            Width = 200;
            Height = 80;
            TopMost = true;
            Controls.Add(profile);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\PelbeRex\GAMING MOUSE"))
                key.SetValue("OSDHandle", Handle.ToInt32().ToString());
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PROFILE)
                profile.Text = "Profile " + m.WParam.ToInt32();
            base.WndProc(ref m);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new OsdForm());
        }
    }
}
