/*
 * Holds one configuration entry: its type, id, address, size and name, its old and new value text,
 * and its raw bytes as hex text. IsChecked is the only property that can change after
 * construction, and it reports each change through the inherited OnPropertyChanged.
 */
using System;
using EvmeLix;

namespace CTS04Config
{
    public class ConfigValuesToSend : NotificationBase
    {
        private bool m_IsChecked;

        public ConfigValuesToSend(EvmeLix.GazModem.ConfigurationType cfgType, ushort id, UInt32 address, UInt16 size, string name, string oldVal, string newVal, byte[] rawBytes, bool check = true)
        {
            ConfigType = cfgType;
            Name = name;
            OldValue = oldVal;
            NewValue = newVal;
            Address = address;
            Id = id;
            Size = size;

            // BitConverter.ToString writes each byte as two hex digits joined by hyphens, and
            // replacing the hyphens gives, for example, {0x0A, 0xFF} -> "0A FF". A null array
            // throws here, and an empty one gives an empty string.
            RawBytes = BitConverter.ToString(rawBytes).Replace("-", " ");
            IsChecked = check;
        }

        public bool IsChecked
        {
            get { return m_IsChecked; }
            // Raises the notification on every assignment, including the one in the constructor
            // and ones where the value does not change.
            set { m_IsChecked = value; OnPropertyChanged("IsChecked"); }
        }

        public EvmeLix.GazModem.ConfigurationType ConfigType { get; private set; }
        public string RawBytes { get; private set; }
        public UInt32 Address { get; private set; }
        public UInt16 Id { get; private set; }
        public UInt16 Size { get; private set; }
        public string Name { get; private set; }
        public string OldValue { get; private set; }
        public string NewValue { get; private set; }
    }
}
