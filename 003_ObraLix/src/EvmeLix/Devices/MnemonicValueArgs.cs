/*
 * Event arguments carrying a mnemonic and its value as strings, both fixed at construction.
 */
using System;

namespace EvmeLix.Devices
{
    public class MnemonicValueArgs : EventArgs
    {
        public string Mnemonic { get; private set; }
        public string Value { get; private set; }
        public MnemonicValueArgs(string mnemonic, string value)
        {
            this.Mnemonic = mnemonic;
            this.Value = value;
        }
    }
}
