/*
 * Pairs a fixed Index with an editable DPIndex and reports each DPIndex assignment through the
 * inherited OnPropertyChanged.
 */
using EvmeLix;
using System;

namespace CTS04Config
{
    public class DefinitionDataHelper : NotificationBase
    {
        private UInt16 m_DPIndex;
        public DefinitionDataHelper(UInt16 idx, UInt16 dpindex)
        {
            Index = idx;
            DPIndex = dpindex;
        }
        public UInt16 Index { get; private set; }
        public UInt16 DPIndex { get { return m_DPIndex; } set { m_DPIndex = value; OnPropertyChanged("DPIndex"); } }
    }
}
