extern alias PritaTix;
using System.Collections;
using Xunit;
using HIDFunction = PritaTix::MainPage.HIDFunction;
using ShareCode = PritaTix::MainPage.ShareCode;
using Functions = PritaTix::MainPage.Functions;

namespace Tests
{
    public class DeviceListTests
    {
        /// <summary>
        /// The device scan's columns: the mouse path, the HID path of the same VID/PID on
        /// interface 01, the model name from the PID and version, and VID, PID and version.
        /// </summary>
        [Fact]
        public void MouseIsPairedWithItsHidInterfaceAndNamed()
        {
            string pid = ShareCode.PIDAry[0], sn = ShareCode.SNAry[0];
            string mouse = @"\\?\hid#vid_04d9&pid_" + pid + "&mi_00#1";
            string hid = @"\\?\hid#vid_04d9&pid_" + pid + "&mi_01&col02#1";
            ArrayList[] columns = HIDFunction.BuildDeviceColumns(new ArrayList { mouse }, new ArrayList { sn },
                new ArrayList { @"\\?\hid#vid_1111&pid_" + pid + "&mi_01#1", hid });

            Assert.Equal(9, columns.Length);
            Assert.Equal(mouse, columns[0][0]);
            Assert.Equal(hid, columns[1][0]);
            Assert.Equal(ShareCode.MouseDeviceName[0], columns[4][0]);
            Assert.Equal("04D9", columns[6][0]);
            Assert.Equal(pid, columns[7][0]);
            Assert.Equal(sn, columns[8][0]);

            ArrayList[] unknown = HIDFunction.BuildDeviceColumns(new ArrayList { mouse }, new ArrayList { "0000" }, new ArrayList());
            Assert.Equal(mouse, unknown[1][0]);   // no interface 01: the mouse path itself
            Assert.Equal("", unknown[4][0]);
        }

        /// <summary>
        /// A mouse of the Iris page gets a name for its button in any version, and its vendor
        /// interface as the HID path.
        /// </summary>
        [Fact]
        public void IrisMouseOfAnyVersionIsNamed()
        {
            string mouse = @"\\?\hid#vid_264a&pid_1019&mi_00#1";
            string hid = @"\\?\hid#vid_264a&pid_1019&mi_01&col02#1";
            ArrayList[] columns = HIDFunction.BuildDeviceColumns(new ArrayList { mouse }, new ArrayList { "0105" }, new ArrayList { mouse, hid });
            Assert.Equal(hid, columns[1][0]);
            Assert.Equal(ShareCode.IrisName, columns[4][0]);
            Assert.Equal("264A", columns[6][0]);
            Assert.Equal("1019", columns[7][0]);
        }

        /// <summary>
        /// Raw input: column 4 holds the data bytes of a mouse or keyboard report as well, since
        /// the window reads its first byte for every report.
        /// </summary>
        [Fact]
        public void MouseAndKeyboardReportsKeepTheirDataBytes()
        {
            byte[] mouse = new byte[16 + 24];
            mouse[16] = 0x01;   // usFlags: relative motion off
            mouse[16 + 12] = 5; // lLastX
            ArrayList[] m = Functions.ParseRawData(mouse, 4);
            Assert.Equal(5, m[1][5]);
            Assert.Equal(24, m[4].Count);
            Assert.Equal((byte)0x01, m[4][0]);

            byte[] key = new byte[16 + 16];
            key[0] = 1;         // RIM_TYPEKEYBOARD
            key[16 + 6] = 0x41; // VKey
            ArrayList[] k = Functions.ParseRawData(key, 4);
            Assert.Equal((ushort)0x41, k[2][3]);
            Assert.Equal(16, k[4].Count);
        }
    }
}
