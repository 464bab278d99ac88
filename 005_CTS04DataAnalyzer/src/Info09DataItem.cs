/*
 * Turns device nameplate replies for function 0x09 into readable Polish text. GetData parses each
 * frame's payload into a DeviceInfo09 and writes one block per frame. Each block holds the
 * manufacturer, device type, serial number, the DP and ZD table versions and the free-form extra
 * lines.
 */
using System.Collections.Generic;
using System.Text;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public class Info09DataItem: StringDataGM2DataItem
    {
        public override string Title
        {
            get { return "Tabliczka urządzenia (F=0x09)"; }
        }

        protected override byte FuncCode
        {
            get
            {
                // 137 is 0x89, which is the title's 0x09 with its top bit set.
                return 137;
            }
        }

        /// <summary>
        /// Frames are written in list order, and an empty list gives an empty string.
        /// </summary>
        protected override string GetData(List<IFrame> frames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IFrame frame in frames)
            {
                DeviceInfo09 info = new DeviceInfo09(frame.Data, null);

                sb.AppendFormat("Producent: {0}\n", info.Manufacturer);
                sb.AppendFormat("Typ urządzenia: {0}\n", info.DeviceType);
                sb.AppendFormat("Numer fabryczny: {0}\n", info.SerialNumber);
                sb.AppendFormat("Wersja tablicy DP: {0}\n", info.DPTableVersion);
                sb.AppendFormat("Wersja tablicy ZD: {0}\n", info.ZDTableVersion);
                StringBuilder temp = new StringBuilder();
                foreach (var other in info.OtherInfo)
                {
                    temp.AppendLine(other);
                }
                sb.AppendFormat("Inne informacje:\n{0}\n", temp.ToString());
            }
            return sb.ToString();
        }
    }
}
