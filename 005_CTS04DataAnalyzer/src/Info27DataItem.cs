/*
 * Turns nameplate replies for function 0x27 into Polish text, one block per frame, with the same
 * layout as the 0x09 item. Each frame is parsed with DeviceInfo27, which adds the KWDB table
 * version and the R, D, C, Z and ZM index fields after the extra-info lines.
 */
using System.Collections.Generic;
using System.Text;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public class Info27DataItem : StringDataGM2DataItem
    {
        public override string Title
        {
            get { return "Tabliczka urządzenia (F=0x27)"; }
        }

        protected override byte FuncCode
        {
            get
            {
                // 167 is 0xA7, which is the title's 0x27 with its top bit set.
                return 167;
            }
        }

        protected override string GetData(List<IFrame> frames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IFrame frame in frames)
            {
                DeviceInfo27 info = new DeviceInfo27(frame.Data, null);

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
                // This block always ends with a blank line, because AppendLine ends each entry and
                // the format adds one more newline. The KWDB version and index lines come after
                // it.
                sb.AppendFormat("Inne informacje:\n{0}\n", temp.ToString());
                sb.AppendFormat("Wersja tablicy KWDB: {0}\n", info.KWDBVersion);
                sb.AppendFormat("Indeks R: {0}\n", info.IndexR);
                sb.AppendFormat("Indeks D: {0}\n", info.IndexD);
                sb.AppendFormat("Indeks C: {0}\n", info.IndexC);
                sb.AppendFormat("Indeks Z: {0}\n", info.IndexZ);
                sb.AppendFormat("Indeks ZM: {0}\n", info.IndexZM);
            }
            return sb.ToString();
        }
    }
}
