/*
 * Provides a checkbox whose clicks can be blocked, and an immutable name, description and 64-bit
 * value record describing one flag.
 */
using System;
using System.Windows.Forms;
namespace SmartGas.WinForms.MainModules.RequestGenerator
{
    // 自定义ReadOnly属性
    public class ReadOnlyCheckBox : CheckBox
    {
        private bool readOnly = false;

        /// <summary>
        /// Skipping base.OnClick while read-only stops the click from toggling Checked and from
        /// raising Click; setting Checked from code still works.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            if (!this.ReadOnly)
                base.OnClick(e);
        }

        public bool ReadOnly
        {
            get { return readOnly; }
            // Only the flag changes; appearance and Enabled stay as they were.
            set
            {
                readOnly = value;
            }
        }
    }

    public class EnumFlag
    {
        public EnumFlag(string name, string desc, UInt64 val)
        {
            this.Name = name;
            this.Description = desc;
            this.Value = val;
        }

        public string Name { get; private set; }
        public string Description { get; private set; }
        /// <summary>
        /// UInt64 leaves room for flags up to bit 63.
        /// </summary>
        public UInt64 Value { get; private set; }
    }
}
