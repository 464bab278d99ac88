/*
 * Two records are equal when their sample index and data point index match; time and value are
 * ignored. The hash XORs the same two fields, so equal records hash alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObraLix
{
    public class RecordComparer : IEqualityComparer<EvmeLix.IRecordBase>
    {
        public bool Equals(EvmeLix.IRecordBase x, EvmeLix.IRecordBase y)
        {
            return (x.SampleIdx == y.SampleIdx) && (x.Value.DPParam.Index == y.Value.DPParam.Index);
        }

        public int GetHashCode(EvmeLix.IRecordBase obj)
        {
            return obj.SampleIdx.GetHashCode() ^ obj.Value.DPParam.Index.GetHashCode();
        }
    }
}
