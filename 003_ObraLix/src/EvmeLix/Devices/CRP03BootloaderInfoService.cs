using System;
using System.Collections.Generic;
using System.Text;

namespace EvmeLix.Devices
{
    /// <summary>
    /// Listens to the text a device prints on its channel while it boots and raises KeyValueFound
    /// for every line "KEY=value" or "KEY: value"; Keys lists the keys seen so far.
    /// </summary>
    public class CRP03BootloaderInfoService : NotificationBase, IBootladerInfoService
    {
        readonly ICommunication channel;
        readonly StringBuilder line = new StringBuilder();
        readonly List<string> keys = new List<string>();
        bool isActive;

        public CRP03BootloaderInfoService(ICommunication channel)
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

        void Channel_DataChanged(object sender, DataAllArg e)
        {
            if (e.Direction != DataDirection.Received || e.Data == null)
                return;
            foreach (var c in Encoding.GetEncoding(1250).GetString(e.Data))
            {
                // Line ends and other control characters (such as the bytes of a frame before
                // the text) end the line.
                if (c >= ' ')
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
                var handler = KeyValueFound;
                if (handler != null)
                    handler(this, new MnemonicValueArgs(key, text.Substring(sep + 1).Trim()));
            }
        }
    }
}
