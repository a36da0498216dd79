/*
 * Static helpers for the device pages. They turn a device's VID, PID and serial hex strings into a
 * WPF resource, map language indexes, load the saved language from the registry and apply it to a
 * control tree, and read the HID manufacturer and product strings. They also send and read HID
 * feature reports, register raw input for a window, translate a key code into a string pair from
 * Language, set fonts and store per-model registry values. The string readers and the delay share
 * the static buffer, text and stopwatch declared at the end of the class, so each call overwrites
 * what the previous call left there.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Diagnostics;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;

namespace MainPage
{
    partial class Functions
    {

        #region Device Define
        /// <summary>
        /// Each argument must be a string of hex digits, because it is cast to string and parsed in
        /// base 16; another type throws InvalidCastException and non-hex text throws
        /// FormatException. SN is parsed only when VID is 0x12CF and PID is 0x0219. Example:
        /// "12CF", "0219", "D001" returns the L10MHybridProduct resource. FindResource throws if
        /// the key is absent from the application resources.
        /// </summary>
        internal static object FindDeviceStyle(object VID, object PID, object SN)
        {

            if (Convert.ToInt32((string)VID, 16) == 0x12CF)
            {

                switch (Convert.ToInt32((string)PID, 16))
                {
                    case 0x0219:
                        switch (Convert.ToInt32((string)SN, 16))
                        {
                            case 0x2002:
                                return Application.Current.FindResource("L10MProduct");
                            case 0xD001:
                                return Application.Current.FindResource("L10MHybridProduct");

                        }
                        // An unmatched SN leaves both switches and, since 0x12CF is not 0x264A,
                        // ends at the final return null.
                        break;

                }
            }

            if (Convert.ToInt32((string)VID, 16) == 0x264A)
            {

                switch (Convert.ToInt32((string)PID, 16))
                {
                    // The empty case falls through, so PIDs 0x1017 and 0x1019 both give the
                    // IrisProduct resource; any other VID or PID returns null.
                    case 0x1017:

                    case 0x1019:
                        return Application.Current.FindResource("IrisProduct");

                }
            }

            return null;
        }
        #endregion

        #region Language Define

        /// <summary>
        /// Translates the value from Language.LanguageReturn through a fixed table for inputs 2 to
        /// 16. Any other value, including 0, 1 and values above 16, is returned unchanged. The
        /// table is not one-to-one: 8 and 14 both give 4, and input 2 gives 0, the same as a
        /// passed-through 0. Example: 3 returns 10, and 17 returns 17.
        /// </summary>
        internal static int LanNumberReturn()
        {
            int Lan = 0;

            Lan = Language.LanguageReturn();
            switch (Lan)
            {
                case 2:
                    return 0;
                case 3:
                    return 10;
                case 4:
                    return 11;
                case 5:
                    return 5;
                case 6:
                    return 3;
                case 7:
                    return 2;
                case 8:
                    return 4;
                case 9:
                    return 12;
                case 10:
                    return 13;
                case 11:
                    return 6;
                case 12:
                    return 9;
                case 13:
                    return 1;
                case 14:
                    return 4;
                case 15:
                    return 8;
                case 16:
                    return 7;
                default:
                    return Lan;
            }

        }
        #endregion

        #region UI Define

        /// <summary>
        /// Makes sure HKCU\Software\Tt eSPORTS\Command Center exists, reads its Language value,
        /// then selects that language and applies its texts to Control. The path is built one level
        /// per step, reopening from HKCU each time, because the keys returned by CreateSubKey are
        /// discarded.
        /// </summary>
        internal static void PathUIString(UIElementCollection Control)
        {
            // Lan stays 0 when the value is missing, so a first run stores and selects "0". An
            // empty value instead stores and selects 1033. Any other text must parse as an integer
            // or Convert throws FormatException.
            int Lan = 0;

            Microsoft.Win32.RegistryKey wkey = Registry.CurrentUser;
            wkey = wkey.OpenSubKey("Software", true);
            wkey.CreateSubKey("Tt eSPORTS");
            wkey = Registry.CurrentUser;
            wkey = wkey.OpenSubKey("Software", true);
            wkey = wkey.OpenSubKey("Tt eSPORTS", true);
            wkey.CreateSubKey("Command Center");
            wkey = Registry.CurrentUser;
            wkey = wkey.OpenSubKey("Software", true);
            wkey = wkey.OpenSubKey("Tt eSPORTS", true);
            wkey = wkey.OpenSubKey("Command Center", true);
            if (wkey.GetValue("Language") == null)
                wkey.SetValue("Language", Lan.ToString());
            else if (wkey.GetValue("Language").ToString() == "")
            {
                Lan = 1033;
                wkey.SetValue("Language", Lan.ToString());
            }
            else
            {
                Lan = Convert.ToInt32(wkey.GetValue("Language").ToString());

            }
            // SetText is called only after LanguageSelect has been given Lan, so whatever state
            // that call sets is in place when Control's texts are written.
            Language.LanguageSelect(Lan, false);
            Language.SetText(Control);
        }
        #endregion

        #region HID Function

        /// <summary>
        /// Reads the manufacturer string of the device behind HIDFunction.OpenHIDHandle. It returns
        /// Define.BasicMouse when the result is empty or equals the two-character string tested
        /// below. The handle must already be open; this method neither opens nor closes it.
        /// </summary>
        internal static string GetMName()
        {
            // A fresh zeroed buffer of the same size keeps bytes from an earlier read out of this
            // one.
            Pstr = new Byte[Pstr.Length];

            // The return value is ignored. If the call fails, the buffer stays zero, the decoded
            // text is empty and BasicMouse is returned.
            NativeMethods.HidD_GetManufacturerString(HIDFunction.OpenHIDHandle, Pstr, length);


            ShowPStr = string.Empty;

            // Each nonzero byte is decoded on its own with the BIG5 code page and appended, while
            // zero bytes are skipped instead of ending the text. HID strings arrive as two-byte
            // characters, so plain ASCII such as 41 00 42 00 becomes "AB". The last byte of the
            // buffer is never read, so at most 126 bytes count.
            for (int i = 0; i < Pstr.Length - 1; i++)
            {
                if (Convert.ToInt32(Pstr[i]) != 0)
                    ShowPStr = ShowPStr + Encoding.GetEncoding("BIG5").GetString(Pstr, i, 1);
            }

            if (ShowPStr.Length > 0)
            {
                if (ShowPStr.CompareTo("\t\u0004")==0)
                {
                    
                    return Define.BasicMouse;
                }
                else
                {
                    return ShowPStr;
                }
            }
            else
            {
                return Define.BasicMouse;
            }

        }

        /// <summary>
        /// Follows the same steps as GetMName, but reads the product string. It writes the same
        /// Pstr and ShowPStr, so calls to either method on two threads at once would overwrite each
        /// other's buffer.
        /// </summary>
        internal static string GetPName()
        {
            Pstr = new Byte[Pstr.Length];

            NativeMethods.HidD_GetProductString(HIDFunction.OpenHIDHandle, Pstr, length);


            ShowPStr = string.Empty;

            for (int i = 0; i < Pstr.Length - 1; i++)
            {
                if (Convert.ToInt32(Pstr[i]) != 0)
                    ShowPStr = ShowPStr + Encoding.GetEncoding("BIG5").GetString(Pstr, i, 1);
            }
            if (ShowPStr.Length > 0)
            {
                if (ShowPStr.CompareTo("\t\u0004")==0)
                {
                    
                    return Define.BasicMouse;
                }
                else
                {
                    return ShowPStr;
                }
            }
            else
            {
                return Define.BasicMouse;
            }
        }

        /// <summary>
        /// Busy-waits on the calling thread for Delay milliseconds. Stop followed by Start resumes
        /// the shared stopwatch without resetting it, so elapsed time keeps growing across calls;
        /// the target is therefore the current reading plus Delay. Example: a reading of 500 and a
        /// Delay of 10 spin until ElapsedMilliseconds reaches 510. A Delay of zero or less returns
        /// after one check.
        /// </summary>
        internal static void DelayTime(long Delay)
        {
            WatchTemp = 0;
            WatchTime.Stop();
            WatchTime.Start();
            WatchTemp = WatchTime.ElapsedMilliseconds;
            WatchTemp = WatchTemp + Delay;
            do
            {
            } while (WatchTemp > WatchTime.ElapsedMilliseconds);

        }

        /// <summary>
        /// Sends SFBuffer as a feature report of Length bytes to the device at DevicePath and
        /// returns whether HidD_SetFeature succeeded. An empty path returns false without opening
        /// anything, and a null DevicePath throws NullReferenceException from ToString. The device
        /// is opened for this call only. In both outcomes the method waits Define.CommandDelay
        /// milliseconds and then closes the handle, so every call costs at least that delay.
        /// </summary>
        internal static bool SetFeature(byte[] SFBuffer, object DevicePath,uint Length)
        {
            if (DevicePath.ToString().Length > 0)
            {
                IntPtr Handle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 0x3, IntPtr.Zero, 0x3, 0xc0000000, IntPtr.Zero);
                if (NativeMethods.HidD_SetFeature(Handle, SFBuffer, Length) == true)
                {
                    DelayTime(Define.CommandDelay);
                    CloseHandle(Handle);
                    return true;
                }
                else
                {
                    DelayTime(Define.CommandDelay);
                    CloseHandle(Handle);
                    return false;

                }
            }
            return false;
        }

        /// <summary>
        /// Reads feature report ID from the device at DevicePath into a new buffer of ByteLength
        /// bytes and returns it. Byte 0 carries the report ID into the call, and on failure it is
        /// overwritten with 0xFF, so callers detect failure by the first byte. An empty path or a
        /// ByteLength of 0 returns the one-byte array {0xFF}, and a negative ByteLength throws
        /// OverflowException when the array is created.
        /// </summary>
        internal static Byte[] GetFeature(Byte ID, object DevicePath, int ByteLength)
        {
            if (DevicePath.ToString().Length > 0)
            {
                IntPtr Handle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 0x3, IntPtr.Zero, 0x3, 0xc0000000, IntPtr.Zero);
                byte[] Buffer = new byte[ByteLength];
                if (Buffer.Length != 0)
                {
                    Buffer[0] = ID;
                    if (NativeMethods.HidD_GetFeature(Handle, Buffer, (uint)ByteLength) == true)
                    {
                        DelayTime(Define.CommandDelay);
                        CloseHandle(Handle);
                        return Buffer;
                    }
                    else
                    {
                        // The remaining bytes are returned as the failed call left them; only byte
                        // 0 marks the failure.
                        Buffer[0] = 0xFF;
                        DelayTime(Define.CommandDelay);
                        CloseHandle(Handle);
                        return Buffer;

                    }
                }
            }
            return new byte[] { 0xFF };
        }

        /// <summary>
        /// Closes a native handle and swallows any exception the interop call raises. The native
        /// result is discarded, so this method reports nothing either way.
        /// </summary>
        internal static void CloseHandle(IntPtr Handle)
        {
            try
            {
                NativeMethods.CloseHandle(Handle);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Removes usage pages 1/2 and 1/6 (flag 0x1, no target window) and registers 8/0x4b on
        /// Handle with 0x100. Errors are rethrown.
        /// </summary>
        internal unsafe static void unRegRawInput2(IntPtr Handle)
        {
            // All three entries go to RegisterRawInputDevices in one call, so one false result
            // covers the whole set.
            try
            {
                RawHIDInput.RAWINPUTDEV[] RawInput = new RawHIDInput.RAWINPUTDEV[3];

                RawInput[0].usUsagePage = 1;
                RawInput[0].usUsage = 2;
                RawInput[0].dwFlags = 0x00000001;
                RawInput[0].hwndTarget = IntPtr.Zero;

                RawInput[1].usUsagePage = 1;
                RawInput[1].usUsage = 6;
                RawInput[1].dwFlags = 0x00000001;
                RawInput[1].hwndTarget = IntPtr.Zero;

                RawInput[2].usUsagePage = 0x0008;
                RawInput[2].usUsage = 0x004b;
                RawInput[2].dwFlags = 0x00000100;
                RawInput[2].hwndTarget = Handle;

                // sizeof on the struct needs the unsafe context this method is declared with; the
                // size tells the API the length of each array entry.
                if (!NativeMethods.RegisterRawInputDevices(RawInput, 3, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                // The bare throw keeps the original stack trace, so callers receive the
                // Win32Exception built from the last Win32 error unchanged.
                throw;
            }
        }

        /// <summary>
        /// Registers only usage page 8, usage 0x4b with flag 0x100 on Handle; the page 1 entries
        /// are left as they were. Failures are rethrown, as in unRegRawInput2.
        /// </summary>
        internal static unsafe void unRegRawInput(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] RawInput = new RawHIDInput.RAWINPUTDEV[1];

                RawInput[0].usUsagePage = 0x0008;
                RawInput[0].usUsage = 0x004b;
                RawInput[0].dwFlags = 0x00000100;
                RawInput[0].hwndTarget = Handle;

                if (!NativeMethods.RegisterRawInputDevices(RawInput, 1, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Registers the same three usages on Handle with flag 0x100 as RegRawInput2 does.
        /// </summary>
        internal static unsafe void RegRawInput(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] RawInput = new RawHIDInput.RAWINPUTDEV[3];

                RawInput[0].usUsagePage = 1;
                RawInput[0].usUsage = 2;
                RawInput[0].dwFlags = 0x00000100;
                RawInput[0].hwndTarget = Handle;

                RawInput[1].usUsagePage = 1;
                RawInput[1].usUsage = 6;
                RawInput[1].dwFlags = 0x00000100;
                RawInput[1].hwndTarget = Handle;

                RawInput[2].usUsagePage = 0x0008;
                RawInput[2].usUsage = 0x004b;
                RawInput[2].dwFlags = 0x00000100;
                RawInput[2].hwndTarget = Handle;

                // Win32Exception derives from SystemException, so the catch below swallows this
                // throw. A failed registration here returns normally, whereas RegRawInput2 passes
                // the error to its caller.
                if (!NativeMethods.RegisterRawInputDevices(RawInput, 3, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch (System.SystemException)
            {
            }
        }

        /// <summary>
        /// Uses the same three entries as RegRawInput and differs only in that every exception is
        /// rethrown.
        /// </summary>
        internal unsafe static void RegRawInput2(IntPtr Handle)
        {
            try
            {
                RawHIDInput.RAWINPUTDEV[] RawInput = new RawHIDInput.RAWINPUTDEV[3];

                RawInput[0].usUsagePage = 1;
                RawInput[0].usUsage = 2;
                RawInput[0].dwFlags = 0x00000100;
                RawInput[0].hwndTarget = Handle;

                RawInput[1].usUsagePage = 1;
                RawInput[1].usUsage = 6;
                RawInput[1].dwFlags = 0x00000100;
                RawInput[1].hwndTarget = Handle;

                RawInput[2].usUsagePage = 0x0008;
                RawInput[2].usUsage = 0x004b;
                RawInput[2].dwFlags = 0x00000100;
                RawInput[2].hwndTarget = Handle;

                if (!NativeMethods.RegisterRawInputDevices(RawInput, 3, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))
                {
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
                }
            }
            catch
            {
                throw;
            }

        }

        #endregion

        /// <summary>
        /// Maps a key code to a string pair taken from Language, with Code1, Code2 and Code3 as
        /// qualifiers. Most codes map directly. Codes 16, 17, 0x12, 44, 91 and 255 also depend on
        /// Code1 or Code2, and several codes depend on Language.Lan. Every unmatched combination
        /// ends at the final return of a new two-element array whose entries are both null.
        /// </summary>
        internal static string[] ReturnKeyboardHScanCode(int VirtualKeyCode, int Code1, int Code2, int Code3)
        {

            switch (VirtualKeyCode)
            {
                case 8:
                    return Language.B2A;
                case 9:
                    return Language.B2B;
                case 0x0c:
                    return Language.B67;
                case 13:
                    return Language.B28;
                case 16:
                    // Code1 picks between the 0x2a and 0x36 variants, and Code2 (0 or 1) picks
                    // within each. Convert.ToInt16 throws OverflowException for a value outside
                    // the Int16 range instead of falling through.
                    if (Convert.ToInt16(Code1) == 0x2a)
                    {
                        if (Convert.ToInt16(Code2) == 0)
                        {
                            return Language.BE1;
                        }
                        else if (Convert.ToInt16(Code2) == 1)
                        {
                            return Language.BE11;
                        }
                    }
                    else if (Convert.ToInt16(Code1) == 0x36)
                    {
                        if (Convert.ToInt16(Code2) == 0)
                        {
                            return Language.BE5;
                        }
                        else if (Convert.ToInt16(Code2) == 1)
                        {
                            return Language.BE51;
                        }
                    }
                    // Any other Code1 or Code2 for code 16 breaks out to the null pair at the end.
                    break;
                case 17:
                    // Code2 values 0 to 3 select one of four pairs; any other value breaks to the
                    // null pair. Code 0x12 below follows the same scheme.
                    switch (Convert.ToInt16(Code2))
                    {
                        case 0:
                            return Language.BE0;
                        case 1:
                            return Language.BE01;
                        case 2:
                            return Language.BE4;
                        case 3:
                            return Language.BE41;
                    }
                    break;
                case 0x12:
                    switch (Convert.ToInt16(Code2))
                    {
                        case 0:
                            return Language.BE2;
                        case 1:
                            return Language.BE21;
                        case 2:
                            return Language.BE6;
                        case 3:
                            return Language.BE61;
                    }
                    break;
                case 20:
                    return Language.B39;
                case 27:
                    return Language.B29;
                case 32:
                    return Language.B2C;
                case 33:
                    return Language.B4B;
                case 34:
                    return Language.B4E;
                case 35:
                    return Language.B4D;
                case 36:
                    return Language.B4A;
                case 37:
                    return Language.B50;
                case 38:
                    return Language.B52;
                case 39:
                    return Language.B4F;
                case 40:
                    return Language.B51;
                case 44:
                    // Only Code2 values 2 and 3 are mapped for code 44; anything else breaks to
                    // the null pair.
                    if ((Convert.ToInt16(Code2) == 2))
                    {
                        return Language.B46;
                    }
                    else if ((Convert.ToInt16(Code2) == 3))
                    {
                        return Language.B461;
                    }
                    break;
                case 45:
                    return Language.B49;
                case 0x2e:
                    return Language.B4C;
                case 0x30:
                    return Language.B27;
                case 0x31:
                    return Language.B1E;
                case 0x32:
                    return Language.B1F;
                case 0x33:
                    return Language.B20;
                case 0x34:
                    return Language.B21;
                case 0x35:
                    return Language.B22;
                case 0x36:
                    return Language.B23;
                case 0x37:
                    return Language.B24;
                case 0x38:
                    return Language.B25;
                case 0x39:
                    return Language.B26;
                case 0x41:
                    return Language.B04;
                case 0x42:
                    return Language.B05;
                case 0x43:
                    return Language.B06;
                case 0x44:
                    return Language.B07;
                case 0x45:
                    return Language.B08;
                case 70:
                    return Language.B09;
                case 0x47:
                    return Language.B0A;
                case 0x48:
                    return Language.B0B;
                case 0x49:
                    return Language.B0C;
                case 0x4a:
                    return Language.B0D;
                case 0x4b:
                    return Language.B0E;
                case 0x4c:
                    return Language.B0F;
                case 0x4d:
                    return Language.B10;
                case 0x4e:
                    return Language.B11;
                case 0x4f:
                    return Language.B12;
                case 80:
                    return Language.B13;
                case 0x51:
                    return Language.B14;
                case 0x52:
                    return Language.B15;
                case 0x53:
                    return Language.B16;
                case 0x54:
                    return Language.B17;
                case 0x55:
                    return Language.B18;
                case 0x56:
                    return Language.B19;
                case 0x57:
                    return Language.B1A;
                case 0x58:
                    return Language.B1B;
                case 0x59:
                    // For the five Lan values listed, codes 0x59 and 90 swap results: 0x59 gives
                    // B1D and 90 gives B1C. Every other Lan gets the reverse.
                    switch (Language.Lan)
                    {
                        case 0x407:
                        case 0x807:
                        case 0xC07:
                        case 0x1007:
                        case 0x1407:
                            return Language.B1D;
                        default:
                            return Language.B1C;
                    }
                case 90:
                    switch (Language.Lan)
                    {
                        case 0x407:
                        case 0x807:
                        case 0xC07:
                        case 0x1007:
                        case 0x1407:
                            return Language.B1C;
                        default:
                            return Language.B1D;
                    }
                case 91:
                    // Code2 values 0 and 1 both return BE71, and 2 and 3 return BE3 and BE31.
                    if ((Convert.ToInt16(Code2) == 2))
                    {
                        return Language.BE3;
                    }
                    else if ((Convert.ToInt16(Code2) == 3))
                    {
                        return Language.BE31;
                    }
                    else if ((Convert.ToInt16(Code2) == 0))
                    {
                        return Language.BE71;
                    }
                    else if ((Convert.ToInt16(Code2) == 1))
                    {
                        return Language.BE71;
                    }
                    break;
                case 0x5d:
                    return Language.B65;
                case 0x60:
                    return Language.B62;
                case 0x61:
                    return Language.B59;
                case 0x62:
                    return Language.B5A;
                case 0x63:
                    return Language.B5B;
                case 100:
                    return Language.B5C;
                case 0x65:
                    return Language.B5D;
                case 0x66:
                    return Language.B5E;
                case 0x67:
                    return Language.B5F;
                case 0x68:
                    return Language.B60;
                case 0x69:
                    return Language.B61;
                case 0x6a:
                    return Language.B55;
                case 0x6b:
                    return Language.B57;
                case 0x6d:
                    return Language.B56;
                case 110:
                    return Language.B63;
                case 0x6f:
                    return Language.B54;
                case 0x70:
                    return Language.B3A;
                case 0x71:
                    return Language.B3B;
                case 0x72:
                    return Language.B3C;
                case 0x73:
                    return Language.B3D;
                case 0x74:
                    return Language.B3E;
                case 0x75:
                    return Language.B3F;
                case 0x76:
                    return Language.B40;
                case 0x77:
                    return Language.B41;
                case 120:
                    return Language.B42;
                case 0x79:
                    return Language.B43;
                case 0x7a:
                    return Language.B44;
                case 0x7b:
                    return Language.B45;
                case 0x7c:
                    return Language.B68;
                case 0x7d:
                    return Language.B69;
                case 0x7e:
                    return Language.B6A;
                case 0x7f:
                    return Language.B6B;
                case 0x80:
                    return Language.B6C;
                case 0x81:
                    return Language.B6D;
                case 130:
                    return Language.B6E;
                case 0x83:
                    return Language.B6F;
                case 0x84:
                    return Language.B70;
                case 0x85:
                    return Language.B71;
                case 0x86:
                    return Language.B72;
                case 0x87:
                    return Language.B73;
                case 0x90:
                    return Language.B53;
                case 0x91:
                    return Language.B47;
                case 0xba:
                    // From here on, Lan 0x0411 chooses different pairs for several codes, and for
                    // 220 and 0xe2 it returns the null pair.
                    if (Language.Lan == 0x0411)
                        return Language.B34;
                    else
                        return Language.B33;
                case 0xbb:
                    if (Language.Lan == 0x0411)
                        return Language.B33;
                    else
                        return Language.B2E;
                case 0xbc:
                    return Language.B36;
                case 0xbd:
                    return Language.B2D;
                case 190:
                    return Language.B37;
                case 0xbf:
                    return Language.B38;
                case 0xc0:
                    if (Language.Lan == 0x0411)
                        return Language.B2F;
                    else
                        return Language.B35;
                case 0xdb:
                    if (Language.Lan == 0x0411)
                        return Language.B30;
                    else
                        return Language.B2F;
                case 220:
                    if (Language.Lan == 0x0411)
                        return new string[2];
                    else
                        return Language.B31;
                case 0xdd:
                    if (Language.Lan == 0x0411)
                        return Language.B31;
                    else
                        return Language.B30;
                case 0xde:
                    if (Language.Lan == 0x0411)
                        return Language.B2E;
                    else
                        return Language.B34;
                case 0xe2:
                    if (Language.Lan == 0x0411)
                        return new string[2];
                    else
                        return Language.B64;
                case 0xf3:
                    if (Language.Lan == 0x0411)
                    {
                        // Code3 0x101 returns B35 itself. Otherwise a new pair keeps B35's first
                        // entry and adds 0x80 to the hex value of its second, formatted with at
                        // least two hex digits. Example: a second entry of "0E" becomes "8E". Any
                        // other Lan returns the null pair.
                        if (Code3 == 0x101)
                            return Language.B35;
                        else
                            return new string[] { Language.B35[0], string.Format("{0:X2}", Convert.ToInt16(Language.B35[1], 16) + 0x80) };
                    }
                    else
                    {
                        return new string[2];
                    }
                case 0xf4:
                    if (Language.Lan == 0x0411)
                    {
                        if (Code3 == 0x101)
                            return Language.B35;
                        else
                            return new string[] { Language.B35[0], string.Format("{0:X2}", Convert.ToInt16(Language.B35[1], 16) + 0x80) };
                    }
                    else
                    {
                        return new string[2];
                    }
                // Code 255 is resolved by Code1 alone: 0x45 and 94 are mapped, and anything else
                // breaks to the null pair.
                case 255:
                    switch (Code1)
                    {
                        case 0x45:
                            return Language.B48;
                        case 94:
                            return Language.B66;
                    }
                    break;
            }
            return new string[2];
        }

        /// <summary>
        /// Walks the collection and sets FontFamily from Language.FontName on the matched controls,
        /// recursing into Grid children only; other panels are not entered. Matching uses the exact
        /// runtime type name, so a subclass of Label or TextBox, whose name differs, is skipped.
        /// Items of a ComboBox or ListBox are cast to ComboBoxItem or ListBoxItem, so an item of
        /// any other type throws InvalidCastException.
        /// </summary>
        internal static void SetControl(UIElementCollection Control)
        {
            for (int i = 0; Control.Count > i; i++)
            {
                if (Control[i].GetType().Name == "Grid")
                {
                    SetControl(((Grid)Control[i]).Children);
                }
                else if (Control[i].GetType().Name == "ComboBox")
                {
                    ((ComboBox)Control[i]).FontFamily = new FontFamily(Language.FontName);
                    if (((ComboBox)Control[i]).Items.Count != 0)
                    {
                        for (int j = 0; ((ComboBox)Control[i]).Items.Count > j; j++)
                        {
                            ((ComboBoxItem)((ComboBox)Control[i]).Items[j]).FontFamily = new FontFamily(Language.FontName);
                        }
                    }

                }
                else if (Control[i].GetType().Name == "Label")
                {
                    ((Label)Control[i]).FontFamily = new FontFamily(Language.FontName);
                }
                else if (Control[i].GetType().Name == "TextBlock")
                {
                    ((TextBlock)Control[i]).FontFamily = new FontFamily(Language.FontName);
                }
                else if (Control[i].GetType().Name == "RadioButton")
                {
                    ((RadioButton)Control[i]).FontFamily = new FontFamily(Language.FontName);
                }
                else if (Control[i].GetType().Name == "TextBox")
                {
                    ((TextBox)Control[i]).FontFamily = new FontFamily(Language.FontName);
                }
                else if (Control[i].GetType().Name == "ListBox")
                {
                    ((ListBox)Control[i]).FontFamily = new FontFamily(Language.FontName);
                    if (((ListBox)Control[i]).Items.Count != 0)
                    {
                        for (int j = 0; ((ListBox)Control[i]).Items.Count > j; j++)
                        {
                            ((ListBoxItem)((ListBox)Control[i]).Items[j]).FontFamily = new FontFamily(Language.FontName);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the path one level at a time and writes Key=Value. For model "Iris ミク" the
        /// subkey sits directly under PelbeRex; every other model goes under GAMING MOUSE.
        /// Returns false only on a SystemException.
        /// </summary>
        internal static bool SetRegSetting(string Key, string Value, string Model)
        {
            // SetValue stores Value as a string. Any exception derived from SystemException
            // becomes false, including a NullReferenceException when an OpenSubKey call returns
            // null. Keys already created by then stay in place.
            try
            {
                // The comparison is exact and case-sensitive, so a model name that differs only in
                // case goes under GAMING MOUSE.
                if (Model != "Iris ミク")
                {
                    Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("PelbeRex");
                    Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("PelbeRex", true).CreateSubKey("GAMING MOUSE");
                    Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("PelbeRex", true).OpenSubKey("GAMING MOUSE", true).CreateSubKey(Model).SetValue(Key, Value);
                }
                else
                {
                    Registry.CurrentUser.OpenSubKey("Software", true).CreateSubKey("PelbeRex");
                    Registry.CurrentUser.OpenSubKey("Software", true).OpenSubKey("PelbeRex", true).CreateSubKey(Model).SetValue(Key, Value);
                }
            }
            catch (SystemException)
            {
                return false;
            }
            return true;

        }

        #region

        /// <summary>
        /// Shared buffer for the HID string reads. GetMName and GetPName replace it with a new
        /// array of the same length on each call, so its size is fixed here.
        /// </summary>
        static Byte[] Pstr = new Byte[127];
        /// <summary>
        /// Holds the last decoded HID string; it is rebuilt from empty on every read.
        /// </summary>
        static string ShowPStr = "";
        /// <summary>
        /// Target stopwatch reading for DelayTime, in milliseconds.
        /// </summary>
        static long WatchTemp = 0;
        /// <summary>
        /// Started by the first DelayTime call and never reset, so its reading keeps growing across
        /// calls.
        /// </summary>
        static Stopwatch WatchTime = new Stopwatch();
        /// <summary>
        /// Buffer size passed to the HID string calls. It must stay equal to Pstr's length, because
        /// the native call takes this value as the size of the buffer.
        /// </summary>
        static UInt32 length = 127;

        #endregion
    }
}
