using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace MainPage
{
    partial class Functions
    {
        /// <summary>
        /// Reads the WM_INPUT report that lParam names. Index 0 holds the header (size, type,
        /// device handle, wParam), 1 the mouse fields (button data, button flags, flags, buttons,
        /// raw buttons, last X, last Y, extra), 2 the keyboard fields (make code, flags, reserved,
        /// virtual key, message, extra), 3 the HID sizes (size, count) and 4 the report's data
        /// bytes: the HID report, or the mouse or keyboard block. Of 1 to 3, only the list of the
        /// report's type is filled.
        /// </summary>
        internal static ArrayList[] GetRawData(IntPtr lParam)
        {
            int HeaderSize = 8 + 2 * IntPtr.Size;
            uint Size = 0;
            RawHIDInput.GetRawInputData(lParam, RawHIDInput.RID_INPUT, IntPtr.Zero, ref Size, (uint)HeaderSize);
            byte[] Raw = new byte[Size];
            if (Size > 0)
            {
                IntPtr Buffer = Marshal.AllocHGlobal((int)Size);
                try
                {
                    RawHIDInput.GetRawInputData(lParam, RawHIDInput.RID_INPUT, Buffer, ref Size, (uint)HeaderSize);
                    Marshal.Copy(Buffer, Raw, 0, Raw.Length);
                }
                finally
                {
                    Marshal.FreeHGlobal(Buffer);
                }
            }
            return ParseRawData(Raw, IntPtr.Size);
        }

        /// <summary>
        /// Splits a RAWINPUT block laid out for a process whose pointers are PointerSize bytes.
        /// </summary>
        internal static ArrayList[] ParseRawData(byte[] Raw, int PointerSize)
        {
            ArrayList[] Data = new ArrayList[5];
            for (int i = 0; i < Data.Length; i++) { Data[i] = new ArrayList(); }
            int Header = 8 + 2 * PointerSize;
            if (Raw.Length < Header) { return Data; }

            uint Type = BitConverter.ToUInt32(Raw, 0);
            Data[0].Add(BitConverter.ToUInt32(Raw, 4));
            Data[0].Add(Type);
            Data[0].Add(ReadPointer(Raw, 8, PointerSize));
            Data[0].Add(ReadPointer(Raw, 8 + PointerSize, PointerSize));

            if (Type == (uint)eRIM_TYPE.Mouse && Raw.Length >= Header + 24)
            {
                Data[1].Add(BitConverter.ToInt16(Raw, Header + 6));
                Data[1].Add(BitConverter.ToUInt16(Raw, Header + 4));
                Data[1].Add(BitConverter.ToUInt16(Raw, Header));
                Data[1].Add(BitConverter.ToUInt32(Raw, Header + 4));
                Data[1].Add(BitConverter.ToUInt32(Raw, Header + 8));
                Data[1].Add(BitConverter.ToInt32(Raw, Header + 12));
                Data[1].Add(BitConverter.ToInt32(Raw, Header + 16));
                Data[1].Add(BitConverter.ToUInt32(Raw, Header + 20));
            }
            else if (Type == (uint)eRIM_TYPE.Keyboard && Raw.Length >= Header + 16)
            {
                for (int i = 0; i < 4; i++) { Data[2].Add(BitConverter.ToUInt16(Raw, Header + i * 2)); }
                Data[2].Add(BitConverter.ToUInt32(Raw, Header + 8));
                Data[2].Add(BitConverter.ToUInt32(Raw, Header + 12));
            }
            else if (Type == (uint)eRIM_TYPE.HID && Raw.Length >= Header + 8)
            {
                uint SizeHid = BitConverter.ToUInt32(Raw, Header);
                uint Count = BitConverter.ToUInt32(Raw, Header + 4);
                Data[3].Add(SizeHid);
                Data[3].Add(Count);
                for (long i = Header + 8; i < Raw.Length && i < Header + 8 + (long)SizeHid * Count; i++) { Data[4].Add(Raw[i]); }
            }
            if (Type != (uint)eRIM_TYPE.HID)
            {
                for (int i = Header; i < Raw.Length; i++) { Data[4].Add(Raw[i]); }
            }
            return Data;
        }

        static IntPtr ReadPointer(byte[] Raw, int Offset, int PointerSize)
        {
            return PointerSize == 8 ? new IntPtr(BitConverter.ToInt64(Raw, Offset)) : new IntPtr(BitConverter.ToInt32(Raw, Offset));
        }
    }
}
