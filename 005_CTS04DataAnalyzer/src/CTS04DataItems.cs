using System.Collections.Generic;
using System.IO;
using System.Text;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Odpowiedzi CTS04 (funkcja 108, odpowiedź 236) o danej podfunkcji; dane bez jej echa
    /// </summary>
    public abstract class CTS04SubCodeDataItem : FramesTextDataItem
    {
        protected override byte FuncCode { get { return (byte)(CTS04Device.CTS04FuncCode + 0x80); } }

        protected abstract CTS04SubCodes[] SubCodes { get; }

        public override bool Initialize(IFrame frame)
        {
            if (frame.Code != FuncCode || frame.Data.Length < 2 || !new List<CTS04SubCodes>(SubCodes).Contains((CTS04SubCodes)frame.Data[0]))
                return false;
            return base.Initialize(frame);
        }

        protected override string Describe(IFrame frame)
        {
            using (var br = new BinaryReader(new MemoryStream(frame.Data, 1, frame.Data.Length - 1)))
            {
                return Describe((CTS04SubCodes)frame.Data[0], br);
            }
        }

        protected abstract string Describe(CTS04SubCodes subCode, BinaryReader br);
    }

    public class CTS04PlateDataItem : CTS04SubCodeDataItem
    {
        public override string Title { get { return "Tabliczka CTS04"; } }

        protected override CTS04SubCodes[] SubCodes { get { return new[] { CTS04SubCodes.GetInfoTab }; } }

        protected override string Describe(CTS04SubCodes subCode, BinaryReader br)
        {
            var plate = new CTS04Plate();
            plate.Init(GazModemReaderWriterFactory.CreateGazModemReader(br.ReadBytes((int)br.BaseStream.Length), 0).GetASCIIZValues());
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Producent: {0}\n", plate.Manufacturer);
            sb.AppendFormat("Urządzenie: {0}\n", plate.DeviceName);
            sb.AppendFormat("Numer fabryczny: {0}\n", plate.FactoryNum);
            sb.AppendFormat("Wersja oprogramowania: {0}\n", plate.FirmwareVer);
            sb.AppendFormat("Wersja konfiguracji: {0}\n", plate.CfgVersion);
            return sb.ToString();
        }
    }

    public class CTS04DiagnosticDataItem : CTS04SubCodeDataItem
    {
        public override string Title { get { return "Diagnostyka CTS04"; } }

        protected override CTS04SubCodes[] SubCodes { get { return new[] { CTS04SubCodes.GetDiagnosticInfo }; } }

        protected override string Describe(CTS04SubCodes subCode, BinaryReader br)
        {
            var diag = new CTS04Diangostic();
            diag.Init(br);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Czas pracy RS-GAZ: {0}\n", diag.RSGazWorkTimeDesc);
            sb.AppendFormat("Czas pracy GSM: {0}\n", diag.GSMWorkTimeDesc);
            sb.AppendFormat("Czas pracy: {0}\n", diag.AllWorkTimeDesc);
            sb.AppendFormat("Temperatura: {0:0.00} °C\n", diag.Temp);
            sb.AppendFormat("Błędy: 0x{0:X4}\n", diag.Errors);
            sb.AppendFormat("Wejścia: 0x{0:X4}\n", diag.Inputs);
            return sb.ToString();
        }
    }

    /// <summary>
    /// Alarmy (0x0C) i zdarzenia (0x0B): adres startu, liczba i rekordy po 32 bajty
    /// </summary>
    public class CTS04EventsAlarmsDataItem : CTS04SubCodeDataItem
    {
        private readonly Dictionary<short, string> descriptions;

        public CTS04EventsAlarmsDataItem(Dictionary<short, string> alarmsDescriptions)
        {
            descriptions = alarmsDescriptions;
        }

        public override string Title { get { return "Alarmy i zdarzenia CTS04"; } }

        protected override CTS04SubCodes[] SubCodes { get { return new[] { CTS04SubCodes.GetAlarms, CTS04SubCodes.GetEvents }; } }

        protected override string Describe(CTS04SubCodes subCode, BinaryReader br)
        {
            br.ReadUInt32();
            ushort count = br.ReadUInt16();
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                var al = new CTS04Alarm();
                al.Init(br, subCode == CTS04SubCodes.GetEvents, descriptions);
                sb.AppendFormat("{0} {1} {2}\n", al.Type, al, al.Description);
            }
            return sb.ToString();
        }
    }
}
