/*
 * Helpers shared by the UI: a busy-wait delay, HID feature-report writes and reads that each use
 * their own device handle, a retried register read built on them, raw-input registration for mouse
 * and keyboard, a lookup from Windows virtual-key codes to Language entries, and a recursive font
 * update for WPF controls. SetFeature and GetFeature each open the device path, make one HidD_
 * call, close the handle and then wait through DelayTime, so GetMouseData can chain them one after
 * another. DelayTime spins on one static Stopwatch, and SetFeature writes its outcome to the
 * static result field, so these helpers share state across calls.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;


namespace MainPage
{
    partial class Functions
    {
        public Functions() { }
        //計數器
        static long WatchTemp = 0;
        /// <summary>
        /// Shared by every DelayTime call and never reset, so its elapsed time keeps growing across
        /// calls and only the difference from the current reading matters.
        /// </summary>
        static Stopwatch WatchTime = new Stopwatch();

        static byte[] Pstr = new byte[127];

        /// <summary>
        /// Holds the outcome of the last SetFeature call; GetFeature declares a local of the same
        /// name and leaves this field alone.
        /// </summary>
        static bool result;

        internal static int MDataADD = 2;
        internal static int SDataADD = 2;
        internal static int MWriteH = 4;
        internal static int MReadL = 2;
        internal static int MRWRD = 3;
        internal static int CreateCount = 0;
        internal static int MainVersion = 0;
        internal static int FlashLEDTIMES = 0;
        internal static int ProgressValue = 0;
        internal static int EvvezoUpdateStatus = 0;
        internal static IntPtr DLLHandle = IntPtr.Zero;
        internal static IntPtr GetDLLProHandle = IntPtr.Zero;
        /// <summary>
        /// Full path of Update.DLL inside the application's startup folder, built once when the
        /// class is first used.
        /// </summary>
        internal static string ISPDLL = System.Windows.Forms.Application.StartupPath + "\\Update.DLL";
        internal static bool PlugDevice = false;

        /// <summary>
        /// 延時迴圈
        /// </summary>
        /// <param name="Delay">延遲時間</param>
        internal static void DelayTime(long Delay)
        {
            // Negative delays do nothing, and a zero delay returns almost at once because the
            // target then equals the current elapsed time.
            if (Delay >= 0)
            {
                WatchTemp = 0;
                // Stop followed by Start resumes the stopwatch without resetting it, which is why
                // the target is computed from the current reading plus Delay rather than from
                // zero.
                WatchTime.Stop();
                WatchTime.Start();
                WatchTemp = WatchTime.ElapsedMilliseconds;
                // Example: with 1200 ms already on the stopwatch and Delay 5, the loop below spins
                // until the reading passes 1205.
                WatchTemp = WatchTemp + Delay;
                // Spins the calling thread instead of sleeping, so it keeps a CPU core busy and
                // blocks any other work on that thread, UI work included, for the whole delay.
                do { } while (WatchTemp > WatchTime.ElapsedMilliseconds);
            }
        }

        /// <summary>
        /// 讀取滑鼠 - 一次性傳送版
        /// </summary>
        internal static byte GetMouseData(int Address, object DevicePath, uint Length)
        {
            // Reads one byte at Address. Each attempt writes the request and reads the reply
            // twice, and the value is accepted only when the reply carries 0xB0 and 0xC0 in bytes
            // 1 and 2 and both readings agree on byte 5.
            byte[] ReturnArray = null;
            int i = 0;

            do
            {
                // At most 30 attempts are made; i counts them and the loop condition stops at
                // exactly 30.
                i++;
                // The address goes out low byte first, so Address 0x1234 is sent as 0x34 then
                // 0x12; for values above 0xFFFF the high part keeps only its low eight bits after
                // the byte cast.
                SetFeature(new byte[] { 0x00, 0xDF, (byte)((Address) % 256), (byte)((Address) / 256), 0x00 }, DevicePath, 9);
                ReturnArray = GetFeature(0, DevicePath, 9);

                // Keeps the first reading so that the second read of the same address can confirm
                // it.
                byte firstReadValue = ReturnArray[5];

                SetFeature(new byte[] { 0x00, 0xDF, (byte)((Address) % 256), (byte)((Address) / 256), 0x00 }, DevicePath, 9);
                ReturnArray = GetFeature(0, DevicePath, 9);

                // A reply that looks valid but disagrees with the first reading is marked by
                // overwriting byte 1, so the loop condition treats the attempt as failed and tries
                // again.
                if (ReturnArray[1] == 0xB0 && ReturnArray[2] == 0xC0 && firstReadValue != ReturnArray[5])
                {
                    ReturnArray[1] = 0xB1;
                }

            } while (i != 30 && (ReturnArray[1] != 0xB0 || ReturnArray[2] != 0xC0));

            // The last attempt decides the result; if it did not pass, 0 is returned, the same
            // value a successful read of a stored 0 gives.
            if (ReturnArray[1] == 0xB0 && ReturnArray[2] == 0xC0)
            {
                return ReturnArray[5];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// 設定Hid Feature報告Buffer
        /// </summary>
        /// <param name="SFBuffer">輸入的byte資料陣列</param>
        internal static bool SetFeature(byte[] SFBuffer, object DevicePath, uint Length)
        {
            // An empty path string returns false without touching any device.
            if (DevicePath.ToString().Length > 0)
            {
                //開啟函式回傳handle將handle指定給deviceData
                IntPtr HidHandle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 3, System.IntPtr.Zero, 3, 0X80000000 | 0X40000000, System.IntPtr.Zero);

                // The outcome goes to the static result field before the handle is closed and the
                // pause runs, so it is still there to be returned afterwards.
                result = NativeMethods.HidD_SetFeature(HidHandle, SFBuffer, Length);
                //關閉函式
                CloseHandle(HidHandle);
                // Pauses 5 ms after every write, so in GetMouseData each read starts at least 5 ms
                // after its request was sent.
                DelayTime(5);
                return result;
            }
            return false;
        }

        /// <summary>
        /// 設定Hid Feature報告Buffer,並回傳Device端生成之資料
        /// </summary>
        /// <param name="ID">ID值</param>
        /// <param name="ByteLength">設定長度</param>
        internal static byte[] GetFeature(byte ID, object DevicePath, int ByteLength)
        {
            // An empty path skips the device and returns the one-byte array {0xFF}.
            if (DevicePath.ToString().Length > 0)
            {
                //開啟函式回傳handle將handle指定給deviceData
                IntPtr HidHandle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 3, System.IntPtr.Zero, 3, 0X80000000 | 0X40000000, System.IntPtr.Zero);
                //指定長度給傳回的Buffer
                byte[] ReturnBuffer = new byte[ByteLength];
                // Only a zero ByteLength fails this test; the code then falls through to the same
                // one-byte {0xFF} reply.
                if (ReturnBuffer.Length != 0)
                {
                    // Byte 0 carries the report ID to fetch, and HidD_GetFeature fills the buffer
                    // from the device.
                    ReturnBuffer[0] = ID;
                    bool result = NativeMethods.HidD_GetFeature(HidHandle, ReturnBuffer, (uint)ByteLength);
                    //關閉函式
                    CloseHandle(HidHandle);
                    // DelayTime(0) returns almost immediately, so unlike SetFeature no real pause
                    // follows a read.
                    DelayTime(0);
                    
                    if (result)
                    {
                        return ReturnBuffer;
                    }
                    else
                    {
                        // A failed read is still returned at full length, marked by 0xFF in byte
                        // 0, so callers must check that byte rather than the array length.
                        ReturnBuffer[0] = 0xFF;
                        return ReturnBuffer;
                    }
                }
            }            
            // Carries the same 0xFF marker as a failed read, but in an array of length one.
            return new byte[1] { 0xFF };
        }

        /// <summary>
        /// 關閉Handle (使用完要關閉Handle,才能釋放SYSTEM資源配回)
        /// </summary>
        /// <param name="Handle"></param>
        internal static void CloseHandle(IntPtr Handle)
        {
            // Any exception from the native close is swallowed, so it never reaches the caller.
            try
            {
                NativeMethods.CloseHandle(Handle);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 設定取消RAWINPUT
        /// </summary>
        internal static unsafe void unRegRawInput(IntPtr Handle)
        {
            // Removes the mouse and keyboard registrations that RegRawInput made: flag 0x1
            // (RIDEV_REMOVE) with no target window. Any failure reaches the caller, because the
            // catch below only rethrows.
            try
            {
                // Usage page 1 with usage 2 is the generic-desktop mouse and usage 6 the keyboard,
                // the same two entries RegRawInput adds.
                RawHIDInput.RAWINPUTDEV[] rid = new RawHIDInput.RAWINPUTDEV[2];
                rid[0].usUsagePage = 0x01;
                rid[0].usUsage = 0x02;
                rid[0].dwFlags = 0x00000001;
                rid[1].usUsagePage = 0x01;
                rid[1].usUsage = 0x06;
                rid[1].dwFlags = 0x00000001;
                // The size passed is that of one RAWINPUTDEV, as RegisterRawInputDevices expects,
                // with the entry count of two given separately.
                if (!NativeMethods.RegisterRawInputDevices(rid, 2, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))// Native
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Registers mouse and keyboard raw input for the window Handle with flag 0x100,
        /// RIDEV_INPUTSINK, so that window receives input even when it is not in the foreground;
        /// RIDEV_INPUTSINK requires a non-null hwndTarget, which both entries set.
        /// </summary>
        internal static unsafe void RegRawInput(IntPtr Handle)
        {
            try
            {
                //RAWINPUTDEVICE
                RawHIDInput.RAWINPUTDEV[] rid = new RawHIDInput.RAWINPUTDEV[2];
                rid[0].usUsagePage = 0x01;
                rid[0].usUsage = 0x02;
                rid[0].dwFlags = 0x00000100;
                rid[0].hwndTarget = Handle;
                rid[1].usUsagePage = 0x01;
                rid[1].usUsage = 0x06;
                rid[1].dwFlags = 0x00000100;
                rid[1].hwndTarget = Handle;
                //註冊
                if (!NativeMethods.RegisterRawInputDevices(rid, 2, (uint)sizeof(RawHIDInput.RAWINPUTDEV)))// Native
                {
                    // Win32Exception derives from SystemException, so this throw is caught by the
                    // handler below and a failed registration returns without any sign to the
                    // caller.
                    throw new System.ComponentModel.Win32Exception(Marshal.GetLastWin32Error(), "ListeningWindow::RegisterRawInputDevices");
                }
            }
            //做好Catch
            catch (SystemException)
            {

            }
        }
        
        //回傳10進位鍵值轉換
        internal static string[] ReturnKeyboardHScanCode(int VirtualKeyCode, int Code1, int Code2, int Code3)
        {
            // Code1 tells left from right Shift by scan code, Code2 picks among the variants of
            // the modifier and Print Screen keys, and Code3 is read only for codes 243 and 244.
            // Unmapped codes, and mapped codes whose sub-codes match no branch, fall through to
            // the empty two-element array at the end.
            switch (VirtualKeyCode)
            {
                case 8: //Back
                    return Language.B2A;
                case 9: //Tab
                    return Language.B2B;
                case 12: //Clear
                    return Language.B67;
                case 13: //Enter/Return
                    return Language.B28;
                case 16: //SHIFT NOTE 擋下方向鍵會鍵值衝突
                    // A Code1 other than 0x2A or 0x36, or a Code2 other than 0 or 1, breaks out
                    // and returns the empty pair.
                    if (Convert.ToInt16(Code1) == 0x2A)  //LEFT SHIFT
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
                    else if (Convert.ToInt16(Code1) == 0x36)    //RIGHT SHIFT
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
                    break;
                case 17: //CTRL NOTE 擋下方向鍵會鍵值衝突
                    // Left and right Ctrl share one virtual-key code, so Code2 alone chooses among
                    // four entries: 0 and 1 for the left key, 2 and 3 for the right.
                    if (Convert.ToInt16(Code2) == 0)   //CTRL
                    {
                        return Language.BE0;
                    }
                    else if (Convert.ToInt16(Code2) == 1)   //CTRL
                    {
                        return Language.BE01;
                    }
                    else if (Convert.ToInt16(Code2) == 2)   //RIGHT CTRL
                    {
                        return Language.BE4;
                    }

                    else if (Convert.ToInt16(Code2) == 3)   //RIGHT CTRL
                    {
                        return Language.BE41;
                    }
                    break;
                    
                case 18: //ALT NOTE 擋下方向鍵會鍵值衝突
                    // Alt follows the same Code2 scheme as Ctrl: 0 and 1 select the left entries,
                    // 2 and 3 the right ones.
                    if (Convert.ToInt16(Code2) == 0)   //ALT
                    {
                        return Language.BE2;
                    }
                    else if (Convert.ToInt16(Code2) == 1)   //ALT
                    {
                        return Language.BE21;
                    }
                    else if (Convert.ToInt16(Code2) == 2)   //RIGHT ALT
                    {
                        return Language.BE6;
                    }
                    else if (Convert.ToInt16(Code2) == 3)   //RIGHT ALT
                    {
                        return Language.BE61;
                    }
                    break;
                // Pause, like every other case that only breaks, returns the empty pair from the
                // end of the method.
                case 19: //Pause

                    break;
                case 20: //Caps Lock
                    return Language.B39;
                case 27: //Esc
                    return Language.B29;
                case 32: //Spacebar
                    return Language.B2C;
                case 33: //Page Up
                    return Language.B4B;
                case 34: //Page Down
                    return Language.B4E;
                case 35: //End
                    return Language.B4D;
                case 36: //Home
                    return Language.B4A;
                case 37: //左箭頭
                    return Language.B50;
                case 38: //上箭頭
                    return Language.B52;
                case 39: //右箭頭
                    return Language.B4F;
                case 40: //下箭頭
                    return Language.B51;
                case 41: //Select

                    break;
                case 42: //Print

                    break;
                case 43: //Execute

                    break;
                case 44: //Print Screen 列印鍵
                    // Print Screen uses only the Code2 values 2 and 3; 0, 1 or any other value
                    // gives the empty pair.
                    if (Code2 == 2)
                    {
                        return Language.B46;
                    }
                    else if (Code2 == 3)
                    {
                        return Language.B461;
                    }
                    break;
                case 45: //Insert
                    return Language.B49;
                case 46: //Delete
                    return Language.B4C;
                case 47: //Help

                    break;
                // Digits 0 to 9 arrive as codes 48 to 57; 0 maps to B27, and 1 to 9 map in order
                // to B1E through B26.
                case 48: //Zero (0)
                    return Language.B27;
                case 49: //One (1)
                    return Language.B1E;
                case 50: //Two (2)
                    return Language.B1F;
                case 51: //Three (3)
                    return Language.B20;
                case 52: //Four (4)
                    return Language.B21;
                case 53: //Five (5)
                    return Language.B22;
                case 54: //Six (6)
                    return Language.B23;
                case 55: //Seven (7)
                    return Language.B24;
                case 56: //Eight (8)
                    return Language.B25;
                case 57: //Nine (9)
                    return Language.B26;
                case 58://(:)

                    break;
                case 59://(:)

                    break;
                case 60://(<)

                    break;
                case 61://(=)

                    break;
                case 62://(>)

                    break;
                case 63://(?)

                    break;
                case 64://(@)

                    break;
                // Letters A to Z arrive as codes 65 to 90 and map in order to B04 through B1D,
                // except that Y and Z trade entries on the layouts checked below.
                case 65: //A
                    return Language.B04;
                case 66: //B
                    return Language.B05;
                case 67: //C
                    return Language.B06;
                case 68: //D
                    return Language.B07;
                case 69: //E
                    return Language.B08;
                case 70: //F
                    return Language.B09;
                case 71: //G
                    return Language.B0A;
                case 72: //H
                    return Language.B0B;
                case 73: //I
                    return Language.B0C;
                case 74: //J
                    return Language.B0D;
                case 75: //K
                    return Language.B0E;
                case 76: //L
                    return Language.B0F;
                case 77: //M
                    return Language.B10;
                case 78: //N
                    return Language.B11;
                case 79: //O
                    return Language.B12;
                case 80: //P
                    return Language.B13;
                case 81: //Q
                    return Language.B14;
                case 82: //R
                    return Language.B15;
                case 83: //S
                    return Language.B16;
                case 84: //T
                    return Language.B17;
                case 85: //U
                    return Language.B18;
                case 86: //V
                    return Language.B19;
                case 87: //W
                    return Language.B1A;
                case 88: //X
                    return Language.B1B;
                case 89: //Y (US Layout)
                    // For the five language IDs listed here, Y returns B1D and Z returns B1C, the
                    // reverse of every other language, so both cases must list the same IDs.
                    if (Language.Lan == 1031 || Language.Lan == 2055 || Language.Lan == 3079 || Language.Lan == 4103 || Language.Lan == 5127)//德文配置
                    {
                        return Language.B1D;
                    }
                    else
                    {
                        return Language.B1C;
                    }

                case 90: //Z (US Layout)
                    if (Language.Lan == 1031 || Language.Lan == 2055 || Language.Lan == 3079 || Language.Lan == 4103 || Language.Lan == 5127)//德文配置
                    {
                        return Language.B1C;
                    }
                    else
                    {
                        return Language.B1D;
                    }
                case 91: //左WIN
                    // Code2 values 2 and 3 select the two left Windows entries.
                    if (Convert.ToInt16(Code2) == 2)   //LEFT WIN
                    {
                        return Language.BE3;
                    }
                    else if (Convert.ToInt16(Code2) == 3)   //LEFT WIN
                    {
                        return Language.BE31;
                    }

                    else if (Convert.ToInt16(Code2) == 0)   //RIGHT WIN
                    {
                        return Language.BE71;
                    }
                    else if (Convert.ToInt16(Code2) == 1)   //RIGHT WIN
                    {
                        return Language.BE71;
                    }
                    break;
                case 93://右WIN (APP)
                    return Language.B65;
                // Numpad digits 0 to 9 arrive as codes 96 to 105; 0 maps to B62, and 1 to 9 map in
                // order to B59 through B61.
                case 96: //Numpad 0
                    return Language.B62;
                case 97: //Numpad 1
                    return Language.B59;
                case 98: //Numpad 2
                    return Language.B5A;
                case 99: // Numpad 3
                    return Language.B5B;
                case 100: //Numpad 4
                    return Language.B5C;
                case 101: //Numpad 5
                    return Language.B5D;
                case 102: //Numpad 6
                    return Language.B5E;
                case 103: //Numpad 7
                    return Language.B5F;
                case 104: //Numpad 8
                    return Language.B60;
                case 105: //Numpad 9
                    return Language.B61;
                case 106: //Numpad *
                    return Language.B55;
                case 107: //Numpad +
                    return Language.B57;
                case 108: 
                    break;
                case 109: //Numpad -
                    return Language.B56;
                case 110: //Numpad . (US Layout), 小鍵盤[Delete]
                    return Language.B63;
                case 111: //Numpad /
                    return Language.B54;
                // F1 to F12, codes 112 to 123, map in order to B3A through B45, and codes 124 to
                // 135 map in order to B68 through B73.
                case 112: //F1
                    return Language.B3A;
                case 113: //F2
                    return Language.B3B;
                case 114: //F3
                    return Language.B3C;
                case 115: //F4
                    return Language.B3D;
                case 116: //F5
                    return Language.B3E;
                case 117: //F6
                    return Language.B3F;
                case 118: //F7
                    return Language.B40;
                case 119: //F8
                    return Language.B41;
                case 120: //F9
                    return Language.B42;
                case 121: //F10
                    return Language.B43;
                case 122: //F11
                    return Language.B44;
                case 123: //F12
                    return Language.B45;
                case 124: //F13
                    return Language.B68;
                case 125:
                    return Language.B69;
                case 126:
                    return Language.B6A;
                case 127:
                    return Language.B6B;
                case 128:
                    return Language.B6C;
                case 129:
                    return Language.B6D;
                case 130:
                    return Language.B6E;
                case 131:
                    return Language.B6F;
                case 132:
                    return Language.B70;
                case 133:
                    return Language.B71;
                case 134:
                    return Language.B72;
                case 135:
                    return Language.B73;
                case 136: 
                    break;
                case 138: 
                    break;
                case 139: 
                    break;
                case 140: 
                    break;
                case 141: 
                    break;
                case 142: 
                    break;
                case 143:
                    break;
                case 144: //NumLock
                    return Language.B53;
                case 145: //Sroll Lock
                    return Language.B47;
                case 146: 
                    break;
                case 147: 
                    break;
                case 148: 
                    break;
                case 149: 
                    break;
                case 150: 
                    break;
                case 151: 
                    break;
                case 152: 
                    break;
                case 153: 
                    break;
                case 154: 
                    break;
                case 155: 
                    break;
                case 156: //未定義
                    break;
                case 157: //未定義
                    break;
                case 158: //未定義
                    break;
                case 159: //未定義
                    break;
                case 160: //未定義
                    break;
                case 161: //未定義
                    break;
                case 162: //未定義
                    break;
                case 163: //未定義
                    break;
                case 164: //未定義
                    break;
                case 165: //未定義
                    break;
                case 166: 
                    break;
                case 167: 
                    break;
                case 168: 
                    break;
                case 169: 
                    break;
                case 170: 
                    break;
                case 171: 
                    break;
                case 172: 
                    break;
                case 173: 
                    break;
                case 174: 
                    break;
                case 175: 
                    break;
                case 176: 
                    break;
                case 177:
                    break;
                case 178:
                    break;
                case 179:
                    break;
                case 180:
                    break;
                case 181: 
                    break;
                case 182:
                    break;
                case 183:
                    break;
                case 184:
                    break;
                case 185:
                    break;
                case 186: //;:
                    {
                        // A Language.Lan of 1041 picks the Japanese entry, and any other value the
                        // default one; several punctuation cases below follow this pattern and
                        // trade entries between the two layouts.
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B34;
                            default:
                                return Language.B33;
                        }
                    }
                case 187: //=+

                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B33;
                            default:
                                return Language.B2E;
                        }
                    }
                case 188: //,<
                    return Language.B36;
                case 189: //-_
                    return Language.B2D;
                case 190: //.>
                    return Language.B37;
                case 191: // /? 斜線
                    return Language.B38;
                case 192: // `~
                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B2F;
                            default:
                                return Language.B35;
                        }
                    }
                case 193:
                    break;
                case 194:
                    break;
                case 195:
                    break;
                case 196:
                    break;
                case 197:
                    break;
                case 198:
                    break;
                case 199:
                    break;
                case 200:
                    break;
                case 201:
                    break;
                case 202:
                    break;
                case 203:
                    break;
                case 204:
                    break;
                case 205:
                    break;
                case 206:
                    break;
                case 207:
                    break;
                case 208:
                    break;
                case 209:
                    break;
                case 210:
                    break;
                case 211:
                    break;
                case 212:
                    break;
                case 213:
                    break;
                case 214:
                    break;
                case 215:
                    break;
                case 216:
                    break;
                case 217:
                    break;
                case 218:
                    break;
                case 219: //[{
                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B30;
                            default:
                                return Language.B2F;
                        }
                    }
                case 220: // \|

                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                // On the Japanese layout this key, like code 226 below, has no
                                // entry and returns the empty pair directly.
                                return new string[2];
                            default:
                                return Language.B31;
                        }
                    }
                case 221: // ]}

                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B31;
                            default:
                                return Language.B30;
                        }
                    }
                case 222: // '"

                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return Language.B2E;
                            default:
                                return Language.B34;
                        }
                    }
                case 223:
                    break;
                case 224:
                    break;
                case 225:
                    break;
                case 226: //102nd
                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                return new string[2];    
                            default:
                                return Language.B64;
                        }
                    }

                case 227:
                    break;
                case 228:
                    break;
                case 229:
                    break;
                case 230:
                    break;
                case 231:
                    break;
                case 232:
                    break;
                case 233:
                    break;
                case 234:
                    break;
                case 235:
                    break;
                case 236:
                    break;
                case 237:
                    break;
                case 238:
                    break;
                case 239:
                    break;
                case 240:
                    break;
                case 241:
                    break;
                case 242:
                    break;
                case 243: //半全形
                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                // A Code3 of 0x101 returns B35 unchanged. Any other Code3 returns
                                // a copy whose second element is the hex value of B35[1] plus 128,
                                // written as two upper-case hex digits, so a second element of
                                // "10" becomes "90".
                                if (Code3 == 0x101)
                                {
                                    return Language.B35;
                                }
                                else
                                {
                                    // Convert.ToInt16 with base 16 throws if B35[1] is not hex
                                    // text, so this branch requires that entry to hold a hex
                                    // string.
                                    return new string[2] { Language.B35[0], string.Format("{0:X2}", (Convert.ToInt16(Language.B35[1], 16) + 128)) };
                                }
                            default:    //其他地區
                                // Outside the Japanese layout this key has no mapping.
                                return new string[2];
                        }
                    }
                case 244: //半全形
                    {
                        switch (Language.Lan)
                        {
                            case 1041: //日文
                                if (Code3 == 0x101)
                                {
                                    return Language.B35;
                                }
                                else
                                {
                                    return new string[2] { Language.B35[0], string.Format("{0:X2}", (Convert.ToInt16(Language.B35[1], 16) + 128)) };
                                }
                            default:    //其他地區
                                return new string[2];
                        }
                    }
                case 245:
                    break;
                case 246:
                    break;
                case 247:
                    break;
                case 248:
                    break;
                case 249:
                    break;
                case 250:
                    break;
                case 251:
                    break;
                case 252:
                    break;
                case 253:
                    break;
                case 254:
                    break;
                case 255:
                    // Code 255 is split by Code1: 69 and 94 return two different entries, and any
                    // other Code1 returns the empty pair.
                    switch(Code1)
                    {
                        case 69: //Fn
                            return Language.B48;
                        case 94: //Fn
                            return Language.B66;
                    }
                    break;
            }
            // Both elements of this array are null, so an unmapped key gives the caller two nulls
            // rather than a null array.
            return new string[2];            
        }
 
        /// <summary>
        /// 設定子物件字型
        /// </summary>
        /// <param name="Control">母物件</param>
        internal static void SetControl(System.Windows.Controls.UIElementCollection Control)
        {
            // Walks the collection in order and gives each recognised control the font named by
            // Language.FontName. It only descends into Grid children, so controls inside other
            // panel types are not reached. The match is on the exact runtime type name, so a
            // subclass of any of these controls has a different name and is skipped.
            for (int i = 0; Control.Count > i; i++)
            {
                //檢查是否包含子物件
                if (Control[i].GetType().Name == "Grid")
                {
                    // The recursion handles Grids nested to any depth.
                    Grid tempGrid = (Grid)Control[i];
                    Functions.SetControl(tempGrid.Children);//遞迴檢查所有的物件
                }
                else if (Control[i].GetType().Name == "ComboBox")
                {
                    ComboBox MyCombo = (ComboBox)Control[i];
                    // Each control gets its own new FontFamily built from the same name.
                    MyCombo.FontFamily = new FontFamily(Language.FontName);
                    if (MyCombo.Items.Count != 0)
                    {
                        // Every item must be a ComboBoxItem; an item of any other type, such as a
                        // plain string, makes the cast throw InvalidCastException.
                        for (int j = 0; MyCombo.Items.Count > j; j++)
                        {
                            ((ComboBoxItem)MyCombo.Items[j]).FontFamily = new FontFamily(Language.FontName);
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
                else if(Control[i].GetType().Name =="ListBox")
                {
                    ListBox MyListBox = (ListBox)Control[i];
                    MyListBox.FontFamily = new FontFamily(Language.FontName);

                    // The same rule applies here: every ListBox item must be a ListBoxItem, or the
                    // cast throws.
                    if (MyListBox.Items.Count != 0)
                    {
                        for (int j = 0; MyListBox.Items.Count > j; j++)
                        {
                            ((ListBoxItem)MyListBox.Items[j]).FontFamily = new FontFamily(Language.FontName);
                        }
                    }
                }
            }
        }

    }
}
