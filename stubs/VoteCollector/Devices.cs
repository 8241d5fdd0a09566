// Stand-in for the VoteCollector keypad base station driver: the arguments of its events.
namespace VoteCollector.Devices
{
    using System;

    public class ActiveEventArgs : EventArgs
    {
        public ActiveEventArgs(bool? isActive)
        {
            IsActive = isActive;
        }

        /// <summary>
        /// True when active, false when not, null while connecting.
        /// </summary>
        public bool? IsActive { get; private set; }
    }

    public class LostConnectionEventArgs : EventArgs
    {
        public bool Value { get; }

        public int TransponderID { get; }
    }

    public class KeypadDataReceivedEventArgs : EventArgs
    {
        public int KeypadID { get; }

        public string Value { get; }
    }
}
