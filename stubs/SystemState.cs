// Stand-in for the phone's status, Microsoft.WindowsMobile.Status from the Windows Mobile SDK.
// Time is this machine's clock; the headset and call states are false until a run sets them, so a
// run can plug a headset in or ring.
using System;

namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        ConnectionsCount
    }

    public class SystemState
    {
        // Watching a property for changes is not needed here: nothing subscribes to them.
        public SystemState(SystemProperty property)
        {
        }

        public static DateTime Time
        {
            get { return DateTime.Now; }
        }

        public static bool HeadsetPresent { get; set; }
        public static bool PhoneIncomingCall { get; set; }
        public static bool PhoneCallCalling { get; set; }
        public static bool PhoneCallTalking { get; set; }
    }
}
