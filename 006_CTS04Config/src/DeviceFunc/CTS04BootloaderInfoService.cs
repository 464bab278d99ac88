using System;
using System.Collections.Generic;
using System.Text;
using EvmeLix;
using EvmeLix.Devices;

namespace CTS04Config.DeviceFunc
{
    /// <summary>
    /// Watches the text the device prints on its channel in debug mode and raises KeyValueFound
    /// for every line "KEY=value" or "KEY: value"; Keys lists the keys seen so far.
    /// </summary>
    public class CTS04BootloaderInfoService : NotificationBase, IDisposable
    {
        private readonly ICommunication channel;
        private readonly StringBuilder line = new StringBuilder();
        private readonly List<string> keys = new List<string>();
        private bool isActive;

        public CTS04BootloaderInfoService(ICommunication channel)
        {
            this.channel = channel;
        }

        public string[] Keys { get { lock (keys) return keys.ToArray(); } }

        public bool IsActive
        {
            get { return isActive; }
            private set { isActive = value; OnPropertyChanged("IsActive"); }
        }

        public event EventHandler<MnemonicValueArgs> KeyValueFound;

        public void Start()
        {
            if (IsActive) return;
            channel.DataChanged += Channel_DataChanged;
            IsActive = true;
        }

        public void Stop()
        {
            if (!IsActive) return;
            channel.DataChanged -= Channel_DataChanged;
            IsActive = false;
        }

        public void Dispose()
        {
            Stop();
        }

        private void Channel_DataChanged(object sender, DataAllArg e)
        {
            if (e.Direction != DataDirection.Received || e.Data == null)
                return;
            foreach (var c in Encoding.GetEncoding(1250).GetString(e.Data))
            {
                if (c != '\r' && c != '\n')
                {
                    line.Append(c);
                    continue;
                }
                var text = line.ToString().Trim();
                line.Clear();
                int sep = text.IndexOfAny(new[] { '=', ':' });
                if (sep <= 0)
                    continue;
                var key = text.Substring(0, sep).Trim();
                lock (keys)
                    if (!keys.Contains(key)) keys.Add(key);
                KeyValueFound?.Invoke(this, new MnemonicValueArgs(key, text));
            }
        }
    }
}
