using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EvmeLix.GazModem;

namespace CTS04Config.Model
{
    /// <summary>
    /// Wypełnia elementy części konfiguracji danymi EEPROM według ich map rejestrów
    /// </summary>
    public static class RegisterMapHelper
    {
        /// <summary>
        /// Każda część bierze bloki swojego typu; element, którego adres i rozmiar mieszczą się w bloku, jest z niego
        /// inicjalizowany. Błąd elementu zgłaszany jest przez <paramref name="error"/> (wyjątek, opis) i nie przerywa reszty.
        /// </summary>
        public static void FillAllConfigurationElements(EEPROMData[] data, InitializeMode initMode, IConfigurationPart[] parts, Action<Exception, string> error)
        {
            foreach (var part in parts)
            {
                foreach (var block in data.Where(d => d != null && d.ConfigType == part.ConfigurationType))
                {
                    foreach (var reg in part.RegistersMap)
                    {
                        int size = reg.Key.GetRawData().Length;
                        if (reg.Value < block.StartAddress || reg.Value + size > block.StartAddress + block.Data.Length)
                            continue;
                        try
                        {
                            reg.Key.Initialize(new BinaryReader(new MemoryStream(block.Data, (int)(reg.Value - block.StartAddress), size)), initMode);
                        }
                        catch (Exception ex)
                        {
                            if (error != null) error(ex, reg.Key.Name + ": " + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dane jednego profilu (np. szablon zapisany z innego profilu) wczytane jako dane typu <paramref name="asType"/>
        /// </summary>
        public static void FillAllConfigurationElements(EEPROMData[] data, InitializeMode initMode, IConfigurationPart[] parts, ConfigurationType asType, Action<Exception> error)
        {
            var asData = data.Select(d => new EEPROMData(asType, d.StartAddress, d.Data)).ToArray();
            FillAllConfigurationElements(asData, initMode, parts, (ex, msg) => { if (error != null) error(ex); });
        }
    }

    /// <summary>
    /// Konfiguracja w pliku (.cts, szablon .tcts): ramka wersji konfiguracji i ramki zapisu bloków EEPROM, jak wysyłane do urządzenia
    /// </summary>
    public class FileConfigurationService : IConfigurationService
    {
        readonly Stream stream;
        readonly string cfgVer;

        /// <param name="cfgVer">wersja konfiguracji zapisywana przez Put</param>
        public FileConfigurationService(Stream stream, string cfgVer = null)
        {
            this.stream = stream;
            this.cfgVer = cfgVer;
        }

        public EEPROMData[] Get(out string cfgVer)
        {
            var ms = new MemoryStream();
            stream.CopyTo(ms);
            // Plik to same poprawne ramki: bajty poza nimi (uszkodzenie, obcy plik) odrzucają cały plik
            var wrapped = GazModemHelpers.GetFramesWrapped(ms.ToArray(), new GazModemProtocolSettings(), uint.MaxValue);
            var frames = wrapped.Select(w => w.Frame).ToArray();
            var ver = frames.FirstOrDefault(f => f.Data.Length > 0 && f.Data[0] == (byte)CTS04SubCodes.CfgVersion);
            if (ver == null || wrapped.Sum(w => w.StopIdx - w.StartIdx) != ms.Length)
                throw new InvalidDataException(Properties.Resources.NieprawidłowyFormatPliku);
            cfgVer = System.Text.Encoding.ASCII.GetString(ver.Data, 1, ver.Data.Length - 1).TrimEnd('\0');
            var res = new List<EEPROMData>();
            foreach (var f in frames)
            {
                int type = f.Data[0] - (byte)CTS04SubCodes.WriteConfigurationDevice;
                if (type < 0 || type > 3 || f.Data.Length < 7) continue;
                ushort len = BitConverter.ToUInt16(f.Data, 5);
                res.Add(new EEPROMData((ConfigurationType)type, BitConverter.ToUInt32(f.Data, 1), f.Data.Skip(7).Take(len).ToArray()));
            }
            return res.ToArray();
        }

        public bool Put(EEPROMData[] data)
        {
            var raw = new List<byte>(CTS04DeviceHelper.GetConfigurationVersionFrame(cfgVer, 0).RawFrame);
            foreach (var d in data)
                raw.AddRange(CTS04DeviceHelper.GetConfigurationWriteFrame(d.ConfigType, d.Data, d.StartAddress, 0).RawFrame);
            stream.Write(raw.ToArray(), 0, raw.Count);
            return true;
        }
    }
}
