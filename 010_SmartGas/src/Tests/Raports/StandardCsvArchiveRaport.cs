using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using SmartGas.Archive;

namespace SmartGas.Tests.Raports
{
    /// <summary>
    /// The archive as CSV (';'), one row a record, with the main values only: time, registration
    /// time, status, volume and energy.
    /// </summary>
    public class StandardCsvArchiveRaport : IClientRaport
    {
        protected const string TimePattern = "yyyy-MM-dd HH:mm:ss zzz";

        protected virtual string[] Header
        {
            get { return new[] { "Czas", "Czas rejestracji", "Status", "Objętość [m3]", "Energia [kWh]" }; }
        }

        protected virtual object[] Row(ArchiveData d)
        {
            return new object[] { d.Time.ToString(TimePattern), d.RegistrationTime.ToString(TimePattern), "0x" + d.Status.ToString("X8"), Num(d, d.Volume), Num(d, d.Energy) };
        }

        protected static string Num(ArchiveData d, double? v)
        {
            return v.HasValue ? v.Value.ToString(d.Format, CultureInfo.CurrentCulture) : "";
        }

        public void Generate(ArchiveData[] Result, Stream stream)
        {
            // The caller owns the stream, so the writer leaves it open.
            using (var w = new StreamWriter(stream, new UTF8Encoding(true), 1024, true))
            {
                w.WriteLine(string.Join(";", Header));
                foreach (var d in Result)
                    w.WriteLine(string.Join(";", Row(d).Select(o => o == null ? "" : o.ToString())));
            }
        }
    }

    /// <summary>
    /// The archive as CSV with every value of a record, the increases as time=value lists.
    /// </summary>
    public class FullCsvArchiveRaport : StandardCsvArchiveRaport
    {
        protected override string[] Header
        {
            get
            {
                return base.Header.Concat(new[] { "Przyrosty objętości", "Przyrosty energii", "Maks. przepływ chwilowy", "Maks. przepływ godzinowy",
                    "Kaloryczność", "Stan zaworu", "Prepaid ID", "Temperatura", "Bateria", "Sygnał GSM", "Odebrane SMS", "Wysłane SMS" }).ToArray();
            }
        }

        protected override object[] Row(ArchiveData d)
        {
            return base.Row(d).Concat(new object[] { Increases(d.VolumeIncreases), Increases(d.EnergyIncreases), Increases(d.MaxTemporaryFlow),
                Increases(d.MaxHourlyFlow), Num(d, d.CalorificValue), d.ValveState, d.PrepaidID, d.Temperature, d.Battery, d.GSMSignal,
                d.SMS_RECEIVED, d.SMS_SENT }).ToArray();
        }

        static string Increases(params Increase[] inc)
        {
            return string.Join(" ", inc.Where(i => i != null).Select(i => i.Time.ToString("yyyy-MM-dd HH:mm") + "=" + i.Value.ToString(CultureInfo.CurrentCulture)));
        }
    }
}
