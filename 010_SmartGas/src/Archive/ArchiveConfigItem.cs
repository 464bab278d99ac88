/*
 * Pairs a checked flag with a list of 16-bit column numbers passed as constructor params.
 */
using System;

namespace SmartGas.Archive
{
    public class ArchiveConfigItem
    {
        public ArchiveConfigItem(bool isChecked, params UInt16[] col)
        {
            itemChecked = isChecked;
            columns = col;
        }

        public bool itemChecked { get; set; }
        public UInt16[] columns { get; set; }
    }
}
