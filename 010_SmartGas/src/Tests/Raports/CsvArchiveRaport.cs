using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using SmartGas.Archive;

namespace SmartGas.Tests.Raports
{
    /// <summary>
    /// Archive records as CSV, one line a record, fields separated by ';', with a header line.
    /// </summary>
    public abstract class CsvArchiveRaport : IClientRaport
    {
        protected abstract IEnumerable<Tuple<string, Func<ArchiveData, object>>> Columns { get; }

        public void Generate(ArchiveData[] Result, Stream stream)
        {
            var writer = new StreamWriter(stream, Encoding.UTF8);
            writer.WriteLine(string.Join(";", Columns.Select(c => c.Item1)));
            foreach (var record in Result)
                writer.WriteLine(string.Join(";", Columns.Select(c => Format(c.Item2(record), record.Format))));
            writer.Flush();
        }

        static string Format(object value, string format)
        {
            if (value is double)
                return ((double)value).ToString(format);
            if (value is DateTimeOffset)
                return ((DateTimeOffset)value).ToString("yyyy-MM-dd HH:mm:ss");
            if (value is Increase)
                return ((Increase)value).Time.ToString("yyyy-MM-dd HH:mm:ss") + " " + ((Increase)value).Value.ToString(format);
            return value == null ? "" : value.ToString();
        }
    }

    /// <summary>
    /// Only the main parameters: time, status, volume and energy.
    /// </summary>
    public class StandardCsvArchiveRaport : CsvArchiveRaport
    {
        protected override IEnumerable<Tuple<string, Func<ArchiveData, object>>> Columns
        {
            get
            {
                return new[]
                {
                    Tuple.Create<string, Func<ArchiveData, object>>("Czas", a => a.Time),
                    Tuple.Create<string, Func<ArchiveData, object>>("Status", a => a.Status),
                    Tuple.Create<string, Func<ArchiveData, object>>("Objętość", a => a.Volume),
                    Tuple.Create<string, Func<ArchiveData, object>>("Energia", a => a.Energy),
                };
            }
        }
    }

    /// <summary>
    /// Every parameter of the records.
    /// </summary>
    public class FullCsvArchiveRaport : StandardCsvArchiveRaport
    {
        protected override IEnumerable<Tuple<string, Func<ArchiveData, object>>> Columns
        {
            get
            {
                return base.Columns.Concat(new[]
                {
                    Tuple.Create<string, Func<ArchiveData, object>>("Czas rejestracji", a => a.RegistrationTime),
                    Tuple.Create<string, Func<ArchiveData, object>>("Przepływ chwilowy max", a => a.MaxTemporaryFlow),
                    Tuple.Create<string, Func<ArchiveData, object>>("Przepływ godzinowy max", a => a.MaxHourlyFlow),
                    Tuple.Create<string, Func<ArchiveData, object>>("Ciepło spalania", a => a.CalorificValue),
                    Tuple.Create<string, Func<ArchiveData, object>>("Stan zaworu", a => a.ValveState),
                    Tuple.Create<string, Func<ArchiveData, object>>("Przedpłata", a => a.PrepaidID),
                    Tuple.Create<string, Func<ArchiveData, object>>("Temperatura", a => a.Temperature),
                    Tuple.Create<string, Func<ArchiveData, object>>("Bateria", a => a.Battery),
                    Tuple.Create<string, Func<ArchiveData, object>>("Sygnał GSM", a => a.GSMSignal),
                    Tuple.Create<string, Func<ArchiveData, object>>("SMS odebrane", a => a.SMS_RECEIVED),
                    Tuple.Create<string, Func<ArchiveData, object>>("SMS wysłane", a => a.SMS_SENT),
                });
            }
        }
    }
}
