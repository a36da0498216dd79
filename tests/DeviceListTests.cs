extern alias PritaTix;
using System.Collections;
using Xunit;
using HIDFunction = PritaTix::MainPage.HIDFunction;
using ShareCode = PritaTix::MainPage.ShareCode;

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
    }
}
