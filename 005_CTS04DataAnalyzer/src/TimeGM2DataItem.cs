/*
 * Shows the device time from each response frame as text, with one DeviceTimeGM parsed per frame.
 */
using System.Collections.Generic;
using EvmeLix;
using System.Text;

namespace CTS04DataAnalyzer
{
    public class TimeGM2DataItem : StringDataGM2DataItem
    {
        public override string Title
        {
            get { return "Czas urządzenia GM2 (F=0x48)"; }
        }

        protected override byte FuncCode
        {
            get { return 0xC8; }
        }

        protected override string GetData(List<IFrame> frames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var f in frames)
            {
                DeviceTimeGM d = new DeviceTimeGM(f.Data);
                // The extra "\n" plus AppendLine's own line break leaves a blank line between
                // entries; no frames gives an empty string.
                sb.AppendLine(d.ToString() + "\n");
            }

            return sb.ToString();
        }
    }
}
