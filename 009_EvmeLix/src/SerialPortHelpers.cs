using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;

namespace EvmeLix
{
    /// <summary>
    /// Nazwa portu COM i jego opis z menedżera urządzeń.
    /// </summary>
    public class PortName
    {
        public string Name { get; set; }
        public string FriendlyName { get; set; }

        public override string ToString()
        {
            return FriendlyName;
        }
    }

    /// <summary>
    /// Urządzenie USB widziane jako port szeregowy.
    /// </summary>
    public class USBSerialPortDevice
    {
        public string PortName { get; set; }
        public string BusDescription { get; set; }
        public string DeviceID { get; set; }
    }

    /// <summary>
    /// Wyszukiwanie portów szeregowych. Opisy i identyfikatory USB daje WMI (Windows); bez WMI
    /// (Mono) zostają same nazwy z SerialPort.GetPortNames().
    /// </summary>
    public static class SerialPortHelpers
    {
        static readonly Regex comName = new Regex(@"\((COM\d+)\)");

        /// <summary>
        /// Urządzenia Plug and Play z portem COM w nazwie.
        /// </summary>
        public static USBSerialPortDevice[] GetUSBSerialPortDevices()
        {
            var res = new List<USBSerialPortDevice>();
            using (var searcher = new ManagementObjectSearcher("SELECT Name, Description, DeviceID FROM Win32_PnPEntity WHERE Name LIKE '%(COM%'"))
            {
                foreach (ManagementObject mo in searcher.Get())
                {
                    var m = comName.Match(mo["Name"] as string ?? "");
                    if (m.Success)
                        res.Add(new USBSerialPortDevice { PortName = m.Groups[1].Value, BusDescription = mo["Description"] as string ?? "", DeviceID = mo["DeviceID"] as string ?? "" });
                }
            }
            return res.ToArray();
        }

        /// <summary>
        /// Porty urządzeń o podanych parach VID-PID (np. "0403"-"D328").
        /// </summary>
        public static string[] FindComPortsVidPid(IEnumerable<KeyValuePair<string, string>> vidsPids)
        {
            try
            {
                return GetUSBSerialPortDevices()
                    .Where(d => vidsPids.Any(v => d.DeviceID.IndexOf("VID_" + v.Key + "&PID_" + v.Value, StringComparison.OrdinalIgnoreCase) >= 0))
                    .Select(d => d.PortName).ToArray();
            }
            catch (Exception)
            {
                return new string[0];
            }
        }

        /// <summary>
        /// Porty posortowane po numerze, z opisem gdy jest znany.
        /// </summary>
        public static PortName[] GetSortedSerialPortsWithDescription()
        {
            var names = System.IO.Ports.SerialPort.GetPortNames().Distinct().ToList();
            var desc = new Dictionary<string, string>();
            try
            {
                foreach (var d in GetUSBSerialPortDevices())
                    desc[d.PortName] = d.PortName + " - " + d.BusDescription;
            }
            catch (Exception)
            {
            }
            return names.OrderBy(n => new string(n.Where(char.IsLetter).ToArray()))
                .ThenBy(n => int.TryParse(new string(n.Where(char.IsDigit).ToArray()), out int i) ? i : 0)
                .Select(n => new PortName { Name = n, FriendlyName = desc.ContainsKey(n) ? desc[n] : n }).ToArray();
        }
    }
}
