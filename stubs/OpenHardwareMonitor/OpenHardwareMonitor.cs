// Stand-in for the OpenHardwareMonitor library, which no package registry serves. PritaTix only
// starts it; this stand-in starts nothing and reads no sensor.
namespace OpenHardwareMonitor
{
    static class OpenHardwareMonitor
    {
        internal static void initOpenHardwareMonitor()
        {
        }
    }
}
