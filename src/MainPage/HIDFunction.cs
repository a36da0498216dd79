/*
 * Finds HID device interfaces with the SetupDi API, filters their paths by the VID, PID and
 * version lists in ShareCode, and reads attributes, capabilities and product strings through
 * handles opened for the moment. ListForMouseDevice and ListForKeyboardDevice return the mi_00
 * paths that pass and refill the static name and version lists. ListForHidDevice builds on the
 * mouse list, adds Iris-page mice and lays everything out in parallel columns through
 * BuildDeviceColumns. GetDevice leaves its results in the static Attributes, OpenCapabilities and
 * OpenHIDHandle fields, so OpenCapabilities must be read right after the GetDevice call for the
 * wanted device.
 */
using System;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows;

namespace MainPage
{
    class HIDFunction
    {
        /// <summary>
        /// Device interface class passed by reference to every SetupDi enumeration call in this
        /// class.
        /// </summary>
        static Guid HID_GUID = new Guid("{0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30}}");

        /// <summary>
        /// Overwritten by each Start_Up or Get_OLD_Value call of GetDevice; ListForHidDevice reads
        /// it immediately after such a call.
        /// </summary>
        internal static NativeMethods.HidCaps OpenCapabilities;
        internal static NativeMethods.HIDD_ATTRIBUTES Attributes;

        /// <summary>
        /// Last handle opened by GetDevice or GetDeviceName; GetDevice's Start_Up and Get_OLD_Value
        /// paths and GetDeviceName's valid-handle path close it before returning, so any value left
        /// here afterwards refers to a closed handle.
        /// </summary>
        internal static IntPtr OpenHIDHandle = IntPtr.Zero;
        static IntPtr PreparsedData2 = IntPtr.Zero;

        /// <summary>
        /// Versions of the accepted mice as four-digit hex strings, in the same order as the paths
        /// ListForMouseDevice returns; ListForHidDevice appends the Iris-page mice to it.
        /// </summary>
        public static ArrayList DeviceSN = new ArrayList();
        /// <summary>
        /// Names of the accepted mice, kept index for index with DeviceSN.
        /// </summary>
        public static ArrayList MDeviceName = new ArrayList();
        public static ArrayList KDeviceName = new ArrayList();
        /// <summary>
        /// Set to true when any accepted mouse has a version listed in SupportStatSNAry; no code in
        /// this class sets it back to false.
        /// </summary>
        public static bool IsSupportStatistic = false;


        /// <summary>
        /// 將符合的Mouse裝置加入List
        /// </summary>
        internal static ArrayList ListForMouseDevice()
        {
            try
            {
                // The first MouseDeviceName entry is read and then replaced by an empty string. An
                // empty array throws here, and the catch turns that into an empty list.
                string DevicePath = ShareCode.MouseDeviceName[0];
                IntPtr hInfoSet = IntPtr.Zero;                
                bool interfaceFound;
                IntPtr DeviceInfoList;
                int memberindex = 0;

                hInfoSet = IntPtr.Zero;
                NativeMethods.DeviceInterfaceData DeviceInterfaceData = new NativeMethods.DeviceInterfaceData();

                DevicePath = "";
                hInfoSet = IntPtr.Zero;
                interfaceFound = false;
                DeviceInfoList = IntPtr.Zero;
                memberindex = 0;

                hInfoSet = IntPtr.Zero;
                DeviceInterfaceData = new NativeMethods.DeviceInterfaceData();
                // DIGCF_PRESENT limits the set to devices now attached, and DIGCF_DEVICEINTERFACE
                // makes HID_GUID an interface class. The cbSize set next is 4 + 16 + 4 + pointer
                // bytes: 28 with 4-byte pointers and 32 with 8-byte pointers; any other pointer
                // size makes the method return null.
                DeviceInfoList = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);//取得一或多個目前已在系統上的裝置資訊集合控制代碼
                
                //根據作業系統取代 Data長度
                if (IntPtr.Size == 8)                //假設為64bit OS指標為8byte
                    DeviceInterfaceData.Size = 32;   
                else if (IntPtr.Size == 4)           //假設為32bit OS指標為4byte
                    DeviceInterfaceData.Size = 28;   
                else
                    return null;

                //列舉出所有的HID裝置
                interfaceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DeviceInfoList, 0, ref HID_GUID, (uint)memberindex, ref DeviceInterfaceData);
                ArrayList OutputList = new ArrayList();

                //開始逐一處理傳回的HID裝置
                do
                {
                    // The first enumeration result guards the loop, so with no HID interfaces
                    // present the body does nothing and the loop ends at once.
                    if (interfaceFound)
                    {
                        DevicePath = GetDevicePath(DeviceInfoList, ref DeviceInterfaceData);
                        // Paths that GetDevicePath cannot read come back null and are skipped.
                        if (DevicePath != null) OutputList.Add(DevicePath);
                        memberindex++;
                        interfaceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DeviceInfoList, 0, ref HID_GUID, (uint)memberindex, ref DeviceInterfaceData);
                    }
                } while (interfaceFound);

                // Frees the info set; the collected paths are plain strings and stay usable after
                // this.
                NativeMethods.SetupDiDestroyDeviceInfoList(DeviceInfoList);

                //	VID條件判斷
                for (int i = 0; OutputList.Count > i; i++)
                {
                    // A path is removed only after it has failed the last VIDAry entry, and i is
                    // then stepped back because RemoveAt shifts the later paths down. Example:
                    // with two VIDAry entries, a path matching neither is removed at j = 1. An
                    // empty VIDAry keeps every path, and the test is a case-sensitive substring
                    // match.
                    for (int j = 0; ShareCode.VIDAry.Length > j; j++)
                    {
                        if (OutputList[i].ToString().Contains(ShareCode.VIDAry[j]))
                        {
                            break;
                        }
                        else
                        {
                            if (j + 1 == ShareCode.VIDAry.Length)
                            {
                                OutputList.RemoveAt(i);
                                i--;
                                break;
                            }

                        }
                    }
                }

                //	PID條件判斷
                for (int outer = 0; OutputList.Count > outer; outer++)
                {
                    // The PID filter works the same way with PIDAry, so when PIDAry is not empty
                    // every remaining path contains at least one of its entries.
                    for (int inner = 0; ShareCode.PIDAry.Length > inner; inner++)
                    {
                        if (OutputList[outer].ToString().Contains(ShareCode.PIDAry[inner]))
                        {
                            break;
                        }
                        else
                        {
                            if (inner + 1 == ShareCode.PIDAry.Length)
                            {
                                OutputList.RemoveAt(outer);
                                outer--;
                                break;
                            }
                        }
                    }
                }
                
                DeviceSN.Clear();
                MDeviceName.Clear();
                ArrayList DevicePathName = new ArrayList();

                for (int outer = 0; outer < OutputList.Count; outer++)
                {
                    // Only each device's mi_00 interface is kept; the other interfaces stay behind
                    // in OutputList.
                    if (OutputList[outer].ToString().Contains("mi_00"))
                    {
                        DevicePathName.Add(OutputList[outer]);
                        OutputList.RemoveAt(outer);
                        outer--;
                    }
                }

                for (int outer = 0; outer < DevicePathName.Count; outer++)
                {
                    //比對DeviceList_RawQuery 裡所有符合的規格加入陣列。
                    Define.CompareDevice = GetDevice(DevicePathName[outer], (int)Define.Function.Start_Up);
                    // The version is written as four upper-case hex digits, so 0x0102 becomes
                    // "0102", the form compared with SNAry below.
                    DeviceSN.Add(String.Format("{0:X4}", Define.CompareDevice.VersionNumber, 16));
                    for (int i = 0; i < ShareCode.PIDAry.Length; i++)
                    {
                        // PIDAry and MouseDeviceName are indexed in step. Because of the PID
                        // filter, a non-empty PIDAry always yields a match here, so MDeviceName
                        // gains one name per path and stays aligned with DeviceSN.
                        if (DevicePathName[outer].ToString().Contains(ShareCode.PIDAry[i]))
                        {
                            MDeviceName.Add(ShareCode.MouseDeviceName[i]);
                            break;
                        }
                    }
                }

                for (int outer = 0; outer < DevicePathName.Count; outer++)
                {
                    for (int inner = 0; inner < ShareCode.SNAry.Length; inner++)
                    {
                        // A device is dropped when its version string matches no SNAry entry. The
                        // path, its version and its name are removed together so the lists keep the
                        // same order.
                        if (DeviceSN[outer].ToString() == ShareCode.SNAry[inner])
                        {
                            break;
                        }
                        else
                        {
                            if (inner + 1 == ShareCode.SNAry.Length)
                            {
                                DevicePathName.RemoveAt(outer);
                                DeviceSN.RemoveAt(outer);
                                MDeviceName.RemoveAt(outer);
                                outer--;
                                break;
                            }
                        }
                    }
                }

                for (int outer = 0; outer < DevicePathName.Count; outer++)
                {
                    // Unlike the filters above, this pass removes nothing; a match for any device
                    // sets the flag.
                    for (int inner = 0; inner < ShareCode.SupportStatSNAry.Length; inner++)
                    {
                        if (DeviceSN[outer].ToString() == ShareCode.SupportStatSNAry[inner])
                        {
                            IsSupportStatistic = true;
                            break;
                        }
                    }
                }

                // Holds only mi_00 paths, in enumeration order, whose VID, PID and version all
                // passed.
                return DevicePathName;
            }
            catch (SystemException)
            {
                // Any SystemException, such as an index error from ShareCode arrays of unequal
                // length, ends the scan with an empty list, while DeviceSN and MDeviceName may
                // already have been changed.
                return new ArrayList();
            }
        }

        /// <summary>
        /// Lists the supported mice, and the mice of the Iris page in any version, as nine
        /// parallel columns: 0 the mouse interface path, 1 the
        /// path of the same device's vendor interface (mi_01, or the mouse path when there is
        /// none), 2 its feature report length, 3 its input report length, 4 the display name, 5
        /// the product string, 6 the VID, 7 the PID and 8 the version, all in upper-case hex.
        /// </summary>
        internal static ArrayList[] ListForHidDevice()
        {
            // ListForMouseDevice must run first. It clears and refills DeviceSN, and the Iris loop
            // below appends to it, so DeviceSN[i] stays the version of MousePaths[i]. The ??
            // covers its null return for an unexpected pointer size.
            ArrayList MousePaths = ListForMouseDevice() ?? new ArrayList();
            ArrayList AllPaths = new ArrayList();
            IntPtr DeviceInfoList = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);
            NativeMethods.DeviceInterfaceData DeviceInterfaceData = new NativeMethods.DeviceInterfaceData();
            // Any pointer size other than 8 gets 28 here.
            DeviceInterfaceData.Size = IntPtr.Size == 8 ? 32 : 28;
            // Stops at the first index the enumeration rejects; unreadable paths are stored as
            // null and handled by the ?? checks below.
            for (uint i = 0; NativeMethods.SetupDiEnumDeviceInterfaces(DeviceInfoList, 0, ref HID_GUID, i, ref DeviceInterfaceData); i++)
            {
                AllPaths.Add(GetDevicePath(DeviceInfoList, ref DeviceInterfaceData));
            }
            NativeMethods.SetupDiDestroyDeviceInfoList(DeviceInfoList);
            foreach (object Path in AllPaths)
            {
                string Lower = (Path ?? "").ToString().ToLower();
                // The path is lower-cased before the test, so IrisVID and IrisPIDAry must hold
                // lower-case hex to match, and mice already in the list are skipped so that no
                // device is added twice.
                if (Lower.Contains("vid_" + ShareCode.IrisVID) && Lower.Contains("mi_00") && !MousePaths.Contains(Path) && Array.Exists(ShareCode.IrisPIDAry, PID => Lower.Contains("pid_" + PID)))
                {
                    MousePaths.Add(Path);
                    DeviceSN.Add(String.Format("{0:X4}", GetDevice(Path, (int)Define.Function.Start_Up).VersionNumber));
                }
            }

            ArrayList[] Device = BuildDeviceColumns(MousePaths, DeviceSN, AllPaths);
            for (int i = 0; Device[0].Count > i; i++)
            {
                // Column 1 is the vendor interface. This call refreshes the static
                // OpenCapabilities that the next two lines read, so the report lengths describe
                // that interface and not the mouse path.
                GetDevice(Device[1][i], (int)Define.Function.Start_Up);
                Device[2].Add(OpenCapabilities.FeatureReportByteLength);
                Device[3].Add(OpenCapabilities.InputReportByteLength);
                // The product string is read from the mouse path in column 0, and GetDeviceName
                // may send feature reports of its own while doing so.
                Device[5].Add(GetDeviceName(Device[0][i]) ?? "");
            }
            return Device;
        }

        /// <summary>
        /// Fills columns 0, 1, 4, 6, 7 and 8 of ListForHidDevice from the mouse paths, their
        /// versions (same order) and every HID path present. The name is the MouseDeviceName entry
        /// whose PID and version both match, else IrisName for a mouse of the Iris page.
        /// </summary>
        internal static ArrayList[] BuildDeviceColumns(ArrayList MousePaths, ArrayList Versions, ArrayList AllPaths)
        {
            // Columns 2, 3 and 5 stay empty here and are filled by ListForHidDevice in the same
            // row order.
            ArrayList[] Device = new ArrayList[9];
            for (int i = 0; Device.Length > i; i++) { Device[i] = new ArrayList(); }
            for (int i = 0; MousePaths.Count > i; i++)
            {
                string Path = MousePaths[i].ToString();
                string Lower = Path.ToLower();
                // Takes the four characters after "vid_" and "pid_": for a path holding
                // "vid_1a2b&pid_3c4d", VID is "1a2b" and PID is "3c4d".
                string VID = Lower.Substring(Lower.IndexOf("vid_") + 4, 4);
                string PID = Lower.Substring(Lower.IndexOf("pid_") + 4, 4);
                // Versions must have at least as many entries as MousePaths and is matched to it
                // by index.
                string SN = Versions[i].ToString();
                string HidPath = Path;
                foreach (object Other in AllPaths)
                {
                    string OtherLower = (Other ?? "").ToString().ToLower();
                    // The first mi_01 interface in AllPaths order with the same VID and PID is
                    // used; without one, the mouse path itself stays in column 1.
                    if (OtherLower.Contains("vid_" + VID) && OtherLower.Contains("pid_" + PID) && OtherLower.Contains("mi_01"))
                    {
                        HidPath = Other.ToString();
                        break;
                    }
                }
                string Name = "";
                for (int j = 0; ShareCode.PIDAry.Length > j; j++)
                {
                    // PIDAry, SNAry and MouseDeviceName are parallel arrays, and PID is lower case
                    // here, so PIDAry must hold lower-case hex for a name to be found.
                    if (ShareCode.PIDAry[j] == PID && ShareCode.SNAry[j] == SN)
                    {
                        Name = ShareCode.MouseDeviceName[j];
                        break;
                    }
                }
                // The Iris name is only a fallback, used when no table entry matched both PID and
                // version.
                if (Name == "" && VID == ShareCode.IrisVID && Array.IndexOf(ShareCode.IrisPIDAry, PID) >= 0)
                {
                    Name = ShareCode.IrisName;
                }
                Device[0].Add(Path);
                Device[1].Add(HidPath);
                Device[4].Add(Name);
                // VID and PID are stored upper case, and the version is already upper-case hex
                // from its X4 formatting.
                Device[6].Add(VID.ToUpper());
                Device[7].Add(PID.ToUpper());
                Device[8].Add(SN);
            }
            return Device;
        }

        /// <summary>
        /// 將符合的Keyboard裝置加入List
        /// </summary>
        internal static ArrayList ListForKeyboardDevice()
        {
            // Follows the same steps as ListForMouseDevice, but with KeyboardPIDAry,
            // KeyboardDeviceName and KeyboardSNAry. The versions stay in the local DevicePathList,
            // and only KDeviceName is kept in a static field; DeviceSN and IsSupportStatistic are
            // left untouched.
            try
            {
                string DevicePath = "";
                IntPtr hInfoSet = IntPtr.Zero;
                bool interfaceFound;
                IntPtr DeviceInfoList;
                int memberindex = 0;

                hInfoSet = IntPtr.Zero;
                NativeMethods.DeviceInterfaceData DeviceInterfaceData = new NativeMethods.DeviceInterfaceData();

                DevicePath = "";
                hInfoSet = IntPtr.Zero;
                interfaceFound = false;
                DeviceInfoList = IntPtr.Zero;
                memberindex = 0;

                hInfoSet = IntPtr.Zero;
                DeviceInterfaceData = new NativeMethods.DeviceInterfaceData();
                DeviceInfoList = NativeMethods.SetupDiGetClassDevs(ref HID_GUID, null, IntPtr.Zero, NativeMethods.DIGCF_PRESENT | NativeMethods.DIGCF_DEVICEINTERFACE);//取得一或多個目前已在系統上的裝置資訊集合控制代碼

                //根據作業系統取代 Data長度
                if (IntPtr.Size == 8)                //假設為64bit OS指標為8byte
                    DeviceInterfaceData.Size = 32;
                else if (IntPtr.Size == 4)           //假設為32bit OS指標為4byte
                    DeviceInterfaceData.Size = 28;
                else
                    return null;

                //列舉出所有的HID裝置
                interfaceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DeviceInfoList, 0, ref HID_GUID, (uint)memberindex, ref DeviceInterfaceData);
                ArrayList OutputList = new ArrayList();

                //開始逐一處理傳回的HID裝置
                do
                {
                    if (interfaceFound)
                    {
                        DevicePath = GetDevicePath(DeviceInfoList, ref DeviceInterfaceData);
                        if (DevicePath != null) OutputList.Add(DevicePath);
                        memberindex++;
                        interfaceFound = NativeMethods.SetupDiEnumDeviceInterfaces(DeviceInfoList, 0, ref HID_GUID, (uint)memberindex, ref DeviceInterfaceData);
                    }
                } while (interfaceFound);

                NativeMethods.SetupDiDestroyDeviceInfoList(DeviceInfoList);

                //	VID條件判斷
                for (int i = 0; OutputList.Count > i; i++)
                {
                    for (int j = 0; j < ShareCode.VIDAry.Length; j++)
                    {
                        if (OutputList[i].ToString().Contains(ShareCode.VIDAry[j]))
                        {
                            break;
                        }
                        else
                        {
                            if (j + 1 == ShareCode.VIDAry.Length)
                            {
                                OutputList.RemoveAt(i);
                                i--;
                                break;
                            }

                        }
                    }
                }
                //	PID條件判斷
                for (int outer = 0; outer < OutputList.Count; outer++)
                {
                    for (int inner = 0; inner < ShareCode.KeyboardPIDAry.Length; inner++)
                    {
                        if (OutputList[outer].ToString().Contains(ShareCode.KeyboardPIDAry[inner]))
                        {
                            break;
                        }
                        else
                        {
                            if (inner + 1 == ShareCode.KeyboardPIDAry.Length)
                            {
                                OutputList.RemoveAt(outer);
                                outer--;
                                break;
                            }
                        }
                    }
                }
                ArrayList DevicePathName = new ArrayList();
                ArrayList DevicePathList = new ArrayList();

                // KDeviceName is cleared only after the VID and PID filters, so a failure before
                // this point leaves the names from the previous scan in place.
                KDeviceName.Clear();

                for (int outer = 0; outer < OutputList.Count; outer++)
                {
                    if (OutputList[outer].ToString().Contains("mi_00"))
                    {
                        DevicePathName.Add(OutputList[outer]);
                        OutputList.RemoveAt(outer);
                        outer--;
                    }
                }
                

                for (int outer = 0; outer < DevicePathName.Count; outer++)
                {
                    //比對DeviceList_RawQuery 裡所有符合的規格加入陣列。
                    Define.CompareDevice = GetDevice(DevicePathName[outer], (int)Define.Function.Start_Up);
                    DevicePathList.Add(String.Format("{0:X4}", Define.CompareDevice.VersionNumber, 16));
                    for (int i = 0; i < ShareCode.KeyboardPIDAry.Length; i++)
                    {
                        if (DevicePathName[outer].ToString().Contains(ShareCode.KeyboardPIDAry[i]))
                        {
                            // KeyboardPIDAry and KeyboardDeviceName are indexed in step, as the
                            // mouse tables are.
                            KDeviceName.Add(ShareCode.KeyboardDeviceName[i]);
                            break;
                        }
                    }
                }

                for (int outer = 0; outer < DevicePathName.Count; outer++)
                {
                    for (int inner = 0; inner < ShareCode.KeyboardSNAry.Length; inner++)
                    {
                        if (DevicePathList[outer].ToString() == ShareCode.KeyboardSNAry[inner])
                        {
                            break;
                        }
                        else
                        {
                            if (inner + 1 == ShareCode.KeyboardSNAry.Length)
                            {
                                // The path, its version and its name are removed together so that
                                // the three lists keep the same order.
                                DevicePathName.RemoveAt(outer);
                                DevicePathList.RemoveAt(outer);
                                KDeviceName.RemoveAt(outer);
                                outer--;
                                break;
                            }
                        }
                    }
                }

                return DevicePathName;
            }
            catch (SystemException)
            {
                return new ArrayList();
            }
        }

        /// <summary>
        /// Gets one interface's device path in two calls. The first call, with no buffer, reports
        /// the needed size in oDataSize and is expected to fail; the second fills oDetail. A
        /// successful first call, a failing second call or any SystemException gives null.
        /// </summary>
        internal static string GetDevicePath(IntPtr hInfoSet, ref NativeMethods.DeviceInterfaceData oInterface)
        {
            try
            {
                uint oDataSize = 0;
                NativeMethods.DeviceInterfaceDetailData oDetail = new NativeMethods.DeviceInterfaceDetailData();

                // cbSize must be the fixed header size for the pointer width, not the size of the
                // whole structure, or SetupDiGetDeviceInterfaceDetail rejects it.
                if (IntPtr.Size == 4)
                    oDetail.Size = 5;
                else
                    if (IntPtr.Size == 8)
                        oDetail.Size = 8;


                if (!NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, IntPtr.Zero, 0, ref oDataSize, IntPtr.Zero))
                {
                    //Detail about the device                    
                    if (NativeMethods.SetupDiGetDeviceInterfaceDetail(hInfoSet, ref oInterface, ref oDetail, oDataSize, ref oDataSize, IntPtr.Zero))
                        return oDetail.DevicePath;
                    else
                        return null;
                }
                else
                {
                    return null;
                }
            }
            catch (SystemException)
            {
                return null;
            }
        }

        /// <summary>
        /// Opens DevicePath and stores the handle in OpenHIDHandle. Start_Up and Get_OLD_Value
        /// behave the same: both read the attributes and capabilities into the static Attributes
        /// and OpenCapabilities and then close the handle. The return value is Attributes, and an
        /// empty path or a SystemException gives an empty structure.
        /// </summary>
        internal static NativeMethods.HIDD_ATTRIBUTES GetDevice(object DevicePath, int FunctionNum)
        {
            try
            {
                Attributes = new NativeMethods.HIDD_ATTRIBUTES();
                if (DevicePath.ToString().Length > 0)
                {
                    //開啟函式回傳handle將handle指定給deviceData
                    OpenHIDHandle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 3, System.IntPtr.Zero, 3, 0X80000000 | 0X40000000, System.IntPtr.Zero);
                    // Size is set to the structure's marshaled size before the attributes are
                    // requested.
                    Attributes.Size = (UInt16)Marshal.SizeOf(Attributes);
                    switch (FunctionNum)
                    {
                        case (int)Define.Function.Start_Up:
                            NativeMethods.HidD_GetAttributes(OpenHIDHandle, out Attributes);
                            OpenCapabilities = new NativeMethods.HidCaps();
                            GetDeviceCapabilities(OpenHIDHandle);
                            Functions.CloseHandle(OpenHIDHandle);
                            break;
                        case (int)Define.Function.Get_OLD_Value:
                            NativeMethods.HidD_GetAttributes(OpenHIDHandle, out Attributes);
                            OpenCapabilities = new NativeMethods.HidCaps();
                            GetDeviceCapabilities(OpenHIDHandle);
                            Functions.CloseHandle(OpenHIDHandle);
                            break;
                        case (int)Define.Function.Other:
                            /* do nothing */
                            break;
                    }
                    return Attributes;
                }
                else
                    return new NativeMethods.HIDD_ATTRIBUTES();
            }
            catch (SystemException)
            {
                return new NativeMethods.HIDD_ATTRIBUTES();
            }
        }

        /// <summary>
        /// Reads capabilities into OpenCapabilities through the handle held in OpenHIDHandle, so it
        /// must run while GetDevice still has that handle open.
        /// </summary>
        internal static void GetDeviceCapabilities(IntPtr DeviceHandle)
        {
            PreparsedData2=IntPtr.Zero;
            try
            {
                if (OpenHIDHandle != NativeMethods.INVALID_HANDLE_VALUE)
                {
                    // HidD_GetPreparsedData allocates the preparsed data, and it is freed right
                    // after HidP_GetCaps has filled OpenCapabilities from it.
                    NativeMethods.HidD_GetPreparsedData(OpenHIDHandle, ref PreparsedData2);
                    NativeMethods.HidP_GetCaps(PreparsedData2, ref OpenCapabilities);
                    NativeMethods.HidD_FreePreparsedData(ref PreparsedData2);
                }
            }
            catch (AccessViolationException)
            {

            }
        }

        /// <summary>
        /// Returns the device's product string, some of them replaced by MouseDeviceName entries,
        /// or null when the path is empty, the handle is invalid or the read fails.
        /// </summary>
        public static string GetDeviceName(object DevicePath)
        {
            try
            {
                if (DevicePath.ToString().Length > 0)
                {
                    //開啟函式回傳handle將handle指定給deviceData
                    OpenHIDHandle = NativeMethods.CreateFile(DevicePath.ToString(), 0, 3, System.IntPtr.Zero, 3, 0X80000000 | 0X40000000, System.IntPtr.Zero);

                    if (OpenHIDHandle != NativeMethods.INVALID_HANDLE_VALUE)
                    {
                        byte[] Name = new byte[1024];

                        // Reads up to 1024 bytes of product string into the buffer.
                        bool result = NativeMethods.HidD_GetProductString(OpenHIDHandle, Name, 1024);

                        Functions.CloseHandle(OpenHIDHandle);

                        if (result)
                        {
                            // Decodes the buffer as UTF-16 and keeps the text before the first
                            // NUL, dropping the unused tail of the 1024-byte buffer.
                            string[] A = System.Text.Encoding.Unicode.GetString(Name).Split('\0');

                            if (A != null)
                            {
                                // The name substitutions below run only when MouseDeviceName has
                                // more than four entries.
                                if (ShareCode.MouseDeviceName.Length > 4)
                                {
                                    //125LITE v2
                                    if (A[0].Contains(ShareCode.MouseDeviceName[3]))
                                    {
                                        // For this product name a feature request is sent, and
                                        // byte 2 of the reply decides the result: 0 selects
                                        // MouseDeviceName[4], any other value keeps the reported
                                        // name.
                                        Functions.SetFeature(new byte[] { 0x00, 0xDF, 0xED, 0x00, 0x00, 0x00 }, DevicePath, 9);
                                        byte[] ID = Functions.GetFeature(0x00, DevicePath, 9);
                                        if (ID[2] == 0)
                                            A[0] = ShareCode.MouseDeviceName[4];
                                    }
                                    //100 LITE v1
                                    else if (A[0].Contains(ShareCode.MouseDeviceOriginalName[0]))
                                        A[0] = ShareCode.MouseDeviceName[6];
                                    //100 LITE v2
                                    else if (A[0].Contains(ShareCode.MouseDeviceOriginalName[1]))
                                        A[0] = ShareCode.MouseDeviceName[7];
                                    //100 Rappter
                                    else if (A[0].Contains(ShareCode.MouseDeviceOriginalName[2]))
                                        A[0] = ShareCode.MouseDeviceName[16];
                                }
                                return A[0];
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                }
                return null;
            }
            catch (AccessViolationException)
            {
                return null;
            }
        }

        /// <summary>
        /// Accepts a name whose VID is in VIDAry and whose PID is either a keyboard PID or a mouse
        /// PID, the latter only if the name contains none of the SupportStatPIDAry PIDs. Example: a
        /// mouse PID also listed in SupportStatPIDAry is rejected unless a keyboard entry matched
        /// first. With an empty SupportStatPIDAry every PIDAry match is accepted.
        /// </summary>
        internal static bool IsAcceptedDevice(string deviceName)
        {
            bool isFound = false;
            for (int inner = 0; inner < ShareCode.VIDAry.Length; inner++)
            {
                // The tags are searched as "VID_" and "PID_" with upper-case hex, so deviceName
                // must use upper case for both the tags and the digits.
                if (deviceName.Contains(string.Concat("VID_", ShareCode.VIDAry[inner].ToUpper())))
                {
                    isFound = true;
                    break;
                }
            }
            if (!isFound)
            {
                return false;
            }

            for (int inner = 0; inner < ShareCode.KeyboardPIDAry.Length; inner++)
            {
                if (deviceName.Contains(string.Concat("PID_", ShareCode.KeyboardPIDAry[inner].ToUpper())))
                {
                    return true;
                }
            }

            for (int inner = 0; inner < ShareCode.PIDAry.Length; inner++)
            {
                // Upper-casing the whole concatenation gives the same text as upper-casing only
                // the PID, because "PID_" is already upper case.
                if (deviceName.Contains(string.Concat("PID_", ShareCode.PIDAry[inner]).ToUpper()))
                {
                    int i = 0;
                    for (; i < ShareCode.SupportStatPIDAry.Length; i++)
                    {
                        if (deviceName.Contains(string.Concat("PID_", ShareCode.SupportStatPIDAry[i].ToUpper())))
                        {
                            break;
                        }
                    }
                    // i reaches the array length only when no SupportStatPIDAry PID was found
                    // anywhere in the name.
                    if (i >= ShareCode.SupportStatPIDAry.Length)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
