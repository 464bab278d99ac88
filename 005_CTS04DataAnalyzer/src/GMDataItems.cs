using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using EvmeLix;
using EvmeLix.Factories;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Element pokazujący dane każdej swojej ramki osobnym blokiem tekstu (funkcja Describe)
    /// </summary>
    public abstract class FramesTextDataItem : StringDataGM2DataItem
    {
        protected abstract string Describe(IFrame frame);

        protected override string GetData(List<IFrame> frames)
        {
            StringBuilder sb = new StringBuilder();
            foreach (IFrame frame in frames)
            {
                sb.AppendLine(Describe(frame));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Opis zdarzenia o kodzie <paramref name="code"/> z tablicy ZD (pusty, gdy jej brak)
        /// </summary>
        protected static string ZDDescription(GMData ds, int code)
        {
            if (ds == null || ds.ZDTable == null)
                return "";
            ZDTable_Param zd = Array.Find(ds.ZDTable.Parameters, p => p.Code == code);
            return zd == null ? "" : zd.Description;
        }
    }

    /// <summary>
    /// Dane GM1, których układ zależy od konfiguracji urządzenia: pokazywane jako bajty (hex)
    /// </summary>
    public abstract class RawGM1DataItem : FramesTextDataItem
    {
        protected override string Describe(IFrame frame)
        {
            return string.Format("Dane ({0} B): {1}", frame.Data.Length, HexHelpers.HexToString(frame.Data));
        }
    }

    public class Info00DataItem : FramesTextDataItem
    {
        public override string Title { get { return "Tabliczka urządzenia GM1 (F=0x00)"; } }

        protected override byte FuncCode { get { return 0x80; } }

        protected override string Describe(IFrame frame)
        {
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
            return string.Join("\n", rd.GetASCIIZValues()) + "\n";
        }
    }

    public class CurrentDataGM1DataItem : RawGM1DataItem
    {
        public override string Title { get { return "Dane bieżące GM1 (F=0x02)"; } }

        protected override byte FuncCode { get { return 0x82; } }
    }

    public class EventsGM1DataItem : RawGM1DataItem
    {
        public override string Title { get { return "Zdarzenia GM1 (F=0x04)"; } }

        protected override byte FuncCode { get { return 0x84; } }
    }

    public class DROGM1DataItem : RawGM1DataItem
    {
        public override string Title { get { return "Dane rejestrowane okresowo GM1 (F=0x07)"; } }

        protected override byte FuncCode { get { return 0x87; } }
    }

    public class DRDGM1DataItem : RawGM1DataItem
    {
        public override string Title { get { return "Dane rejestrowane dobowo GM1 wierszami (F=0x08)"; } }

        protected override byte FuncCode { get { return 0x88; } }
    }

    public class DRDGM1ColumnsDataItem : RawGM1DataItem
    {
        public override string Title { get { return "Dane rejestrowane dobowo GM1 kolumnami (F=0x0A)"; } }

        protected override byte FuncCode { get { return 0x8A; } }
    }

    public class DROGM2DataItem : RawGM1DataItem
    {
        /// <summary>
        /// Układ rekordów zależy od konfiguracji urządzenia, więc tablice nie są tu potrzebne
        /// </summary>
        public DROGM2DataItem(IGMDataStorage ds)
        {
        }

        public override string Title { get { return "Dane rejestrowane okresowo GM2 (F=0x0C)"; } }

        protected override byte FuncCode { get { return 0x8C; } }
    }

    public class CurrentDataGM2DataItem : FramesTextDataItem
    {
        private readonly IGMDataStorage dataStorage;

        public CurrentDataGM2DataItem(IGMDataStorage ds)
        {
            dataStorage = ds;
        }

        public override string Title { get { return "Dane bieżące GM2 (F=0x0D)"; } }

        protected override byte FuncCode { get { return 0x8D; } }

        /// <summary>
        /// Wartości są rozbierane według tablic KWDB i DP ze zrzutu
        /// </summary>
        protected override string Describe(IFrame frame)
        {
            return new CurrentValuesGM2(frame.Data, dataStorage).ToString();
        }
    }

    public class EventsGM2DataItem : FramesTextDataItem
    {
        private readonly GMData dataStorage;

        public EventsGM2DataItem(GMData ds)
        {
            dataStorage = ds;
        }

        public override string Title { get { return "Zdarzenia GM2 (F=0x0F)"; } }

        protected override byte FuncCode { get { return 0x8F; } }

        protected override string Describe(IFrame frame)
        {
            StringBuilder sb = new StringBuilder();
            foreach (EventGM2 ev in new EventsValuesGM2(frame.Data, dataStorage).Parameters)
            {
                sb.AppendFormat("{0} {1}\n", ev, ZDDescription(dataStorage, ev.Code));
            }
            return sb.ToString();
        }
    }

    public class EventsGM3DataItem : FramesTextDataItem
    {
        private readonly GMData dataStorage;

        public EventsGM3DataItem(GMData ds)
        {
            dataStorage = ds;
        }

        public override string Title { get { return "Zdarzenia GM3 (F=0x23)"; } }

        protected override byte FuncCode { get { return 0xA3; } }

        /// <summary>
        /// Liczba zdarzeń (bajt), a po niej zdarzenia GM3 jedno po drugim
        /// </summary>
        protected override string Describe(IFrame frame)
        {
            StringBuilder sb = new StringBuilder();
            var rd = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
            byte n = rd.GetByte();
            for (ushort i = 0; i < n; i++)
            {
                var ev = new EventGM3();
                ev.Initialize(rd, i, dataStorage);
                sb.AppendFormat("{0}) {1:yyyy-MM-dd HH:mm:ss} - {2:yyyy-MM-dd HH:mm:ss} {3} {4}\n", ev.UniqueIndex, ev.StartTime, ev.StopTime, ev.Code, ZDDescription(dataStorage, ev.Code));
                foreach (var par in ev.Parameters)
                {
                    sb.AppendFormat("    {0}\n", par);
                }
            }
            return sb.ToString();
        }
    }

    public class DRDGM3DataItem : FramesTextDataItem
    {
        private readonly IGMDataStorage dataStorage;

        public DRDGM3DataItem(IGMDataStorage ds)
        {
            dataStorage = ds;
        }

        public override string Title { get { return "Dane rejestrowane dobowo GM3 (F=0x21)"; } }

        protected override byte FuncCode { get { return 0xA1; } }

        protected override string Describe(IFrame frame)
        {
            var table = new DailyRecordedDataTable(frame.Data, dataStorage);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("N={0}, n={1}, I={2}\n", table.RecordsNum, table.ParamsNum, table.IdxStart);
            foreach (var rec in table.Records ?? new DailyRecordedDataGM3[0])
            {
                sb.AppendLine(rec.ToString());
            }
            return sb.ToString();
        }
    }

    public class DRChGM3DataItem : FramesTextDataItem
    {
        private readonly IGMDataStorage dataStorage;

        public DRChGM3DataItem(IGMDataStorage ds)
        {
            dataStorage = ds;
        }

        public override string Title { get { return "Dane rejestrowane chwilowo GM3 (F=0x26)"; } }

        protected override byte FuncCode { get { return 0xA6; } }

        /// <summary>
        /// Parametry rekordów wskazują indeksy danych chwilowych (F=0x25) ze zrzutu
        /// </summary>
        protected override string Describe(IFrame frame)
        {
            return new MomentaryRecordedDataTable(frame.Data, dataStorage).ToString();
        }
    }

    public class ZDTableDataItem : DataTableGM2DataItem, IStoragable
    {
        public ZDTableDataItem(GMData ds)
            : base(ds)
        {
        }

        public override string Title { get { return "Tablica ZD GM2 (F=0x03)"; } }

        protected override byte FuncCode { get { return 0x83; } }

        private GMData Storage { get { return (GMData)dataStorage; } }

        private List<ZDTable_Param> Decode(List<IFrame> frames)
        {
            List<ZDTable_Param> parameters = new List<ZDTable_Param>();
            foreach (var frame in frames)
            {
                parameters.AddRange(new ZDParams(frame.Data, null).Parameters);
            }
            if (parameters.Count > 0)
            {
                Storage.ZDTable = new ZDTable(parameters.ToArray());
            }
            return parameters;
        }

        public void FillStorage(List<IFrame> frames)
        {
            Decode(frames.FindAll(Initialize));
        }

        /// <summary>
        /// Parametry zdarzeń są opisywane według tablicy DP ze zrzutu
        /// </summary>
        protected override object PreapareData(List<IFrame> frames)
        {
            var dp = dataStorage.DPTable == null ? null : dataStorage.DPTable.Parameters;
            var result = Decode(frames).ConvertAll(zd => new ZDParamWrapper(zd, dp));
            return result.Count == 0 ? null : result.ToArray();
        }

        protected override void PrepareDefaultDGV(DataGridView dgv)
        {
            base.PrepareDefaultDGV(dgv);
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
        }

        protected override DataGridViewColumn[] PreapareCustomDgv()
        {
            var code = new DataGridViewTextBoxColumn { HeaderText = "Kod", DataPropertyName = "Code" };
            var desc = new DataGridViewTextBoxColumn { HeaderText = "Opis", DataPropertyName = "Description" };
            var num = new DataGridViewTextBoxColumn { HeaderText = "Liczba parametrów", DataPropertyName = "ParametersNum" };
            var pars = new DataGridViewTextBoxColumn { HeaderText = "Parametry", DataPropertyName = "ParametersDesc" };
            pars.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            return new DataGridViewColumn[] { code, desc, num, pars };
        }
    }
}
