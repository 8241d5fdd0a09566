// Stand-in for the VoteCollector keypad base station driver and its licence, which cannot be had
// here. No base station is ever attached: AutoConnect reports connecting, then not active, so
// PrileTix stays in keyboard mode. The licence always refuses: SetLicense answers false,
// GetLicenseInfo holds no licence and PrepareVoting answers -9 (no licence).
namespace VoteCollector
{
    using System;
    using System.Threading;
    using global::VoteCollector.Devices;

    public class VoteCollector
    {
        public VoteCollector(uint productId, string url)
        {
        }

        public event EventHandler<ActiveEventArgs> ConnectionStatusChanged;

        public event EventHandler<ActiveEventArgs> VotingStatusChanged;

        public event EventHandler<LostConnectionEventArgs> LostConnectionChanged;

        public event EventHandler<KeypadDataReceivedEventArgs> KeypadDataReceived;

        public string Language { get; set; }

        public int Power { get; set; }

        public int Band { get; set; }

        public bool SubmitKey { get; set; }

        public bool Messaging { get; set; }

        public bool Backlight { get; set; }

        public bool KeypadMenu { get; set; }

        public bool PowerKeyDisabled { get; set; }

        public bool AllowSimulator { get; set; }

        public bool Revisable { get; set; }

        public bool IsDeviceConnected
        {
            get { return false; }
        }

        public string DeviceName
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Searches for a base station on a background thread, as the driver does, and finds none.
        /// </summary>
        public void AutoConnect()
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                ConnectionStatusChanged?.Invoke(this, new ActiveEventArgs(null));
                ConnectionStatusChanged?.Invoke(this, new ActiveEventArgs(false));
            });
        }

        public int PrepareVoting(string votingProfile, int minKeypad, int maxKeypad)
        {
            return -9;
        }

        public void StartVoting()
        {
        }

        public void StopVoting()
        {
        }

        public void Disconnect()
        {
        }

        public void Close()
        {
        }

        public bool SetLicense(string licenseKey)
        {
            return false;
        }

        public string GetLicenseInfo()
        {
            return string.Empty;
        }
    }
}
