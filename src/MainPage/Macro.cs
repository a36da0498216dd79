using System;
using System.Collections;
using System.Reflection;

namespace MainPage
{
    /// <summary>
    /// Key strokes of the raw keyboard input as the statistics count them: the HID usage of the
    /// key in hex, its label in the language in use, and whether it was pressed or released.
    /// </summary>
    static class Macro
    {
        internal class MacroEntry
        {
            public string No = "";
            public string Button = "";
            public string Action = "";
        }

        /// <summary>
        /// The key labels come from the language table beside the program.
        /// </summary>
        static Macro()
        {
            Language.LoadLanguageFile();
            Language.LanguageSelect(Language.Lan, false);
        }

        /// <summary>
        /// Reads the keyboard report of a WM_INPUT message.
        /// </summary>
        internal static MacroEntry RecordMacro(IntPtr hwnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            ArrayList[] Raw = Functions.GetRawData(lParam);
            return KeyStroke(Convert.ToInt32(Raw[2][3]), Convert.ToInt32(Raw[2][0]), Convert.ToInt32(Raw[2][1]), Convert.ToInt32(Raw[2][4]));
        }

        /// <summary>
        /// Flags bit 0 is RI_KEY_BREAK, set when the key goes up. A key with no label gets the
        /// number FFFFFFFF, which parses to -1, so the callers' range check skips it.
        /// </summary>
        internal static MacroEntry KeyStroke(int VirtualKey, int MakeCode, int Flags, int Message)
        {
            string[] Key = Functions.ReturnKeyboardHScanCode(VirtualKey, MakeCode, Flags, Message);
            MacroEntry Data = new MacroEntry();
            Data.No = string.IsNullOrEmpty(Key[1]) ? "FFFFFFFF" : Key[1];
            Data.Button = Key[0] ?? "";
            Data.Action = (Flags & 1) == 0 ? "Press" : "Release";
            return Data;
        }

        /// <summary>
        /// The label pair of a HID usage, or a pair of empty strings when no key has it.
        /// </summary>
        internal static string[] GetKeyData(byte Usage)
        {
            string Hex = Usage.ToString("X2");
            foreach (FieldInfo Field in typeof(Language).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
            {
                string[] Pair = Field.FieldType == typeof(string[]) ? (string[])Field.GetValue(null) : null;
                if (Pair != null && Pair.Length == 2 && Pair[1] == Hex)
                {
                    return Pair;
                }
            }
            return new string[] { "", "" };
        }
    }

    /// <summary>
    /// Slots of the statistic counters read from the mouse EEPROM: three click counters, the
    /// clicks at each DPI step, then wheel, distance, key events and lift-off.
    /// </summary>
    enum EEpromData
    {
        LeftClickCount = 0,
        RightClickCount,
        MiddleClickCount,
        Dpi800Count,
        Dpi1600Count,
        Dpi2400Count,
        Dpi3200Count,
        Dpi4000Count,
        Dpi4800Count,
        Dpi5600Count,
        Dpi6400Count,
        MouseScroll,
        MoveDistance,
        VirtualKeyEvent,
        LiftOffDistance,
    }

    /// <summary>
    /// Entries of the popup page texts.
    /// </summary>
    enum ePopupPage
    {
        PAUSE = 11,
        START = 12,
    }
}
