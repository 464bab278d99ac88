// Stand-in for the 32feet Bluetooth library (InTheHand.Net.*), which NuGet does not serve and which
// needs a Bluetooth stack. It has only the members EvmeLix.BluetoothSP calls. An RFCOMM link to the
// device with address XX:XX:XX:XX:HH:LL is a TCP connection to 127.0.0.1, port 0xHHLL, where the
// device emulator listens (e.g. address 00:00:00:00:1F:90 is 127.0.0.1:8080).
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;

namespace InTheHand.Net
{
    public sealed class BluetoothAddress
    {
        public ulong Value { get; }

        public BluetoothAddress(ulong value)
        {
            Value = value;
        }

        /// <summary>Accepts "001122334455", "00:11:22:33:44:55" or "00-11-22-33-44-55".</summary>
        public static BluetoothAddress Parse(string address)
        {
            var hex = address.Replace(":", "").Replace("-", "");
            if (hex.Length != 12)
                throw new FormatException("Niepoprawny adres Bluetooth: " + address);
            return new BluetoothAddress(ulong.Parse(hex, NumberStyles.HexNumber));
        }

        public override string ToString()
        {
            return Value.ToString("X12");
        }
    }

    public class BluetoothEndPoint : EndPoint
    {
        public BluetoothAddress Address { get; }
        public Guid Service { get; }

        public BluetoothEndPoint(BluetoothAddress address, Guid service)
        {
            Address = address;
            Service = service;
        }

        /// <summary>Where the device emulator of this address listens.</summary>
        internal IPEndPoint Emulator
        {
            get { return new IPEndPoint(IPAddress.Loopback, (int)(Address.Value & 0xFFFF)); }
        }
    }
}

namespace InTheHand.Net.Bluetooth
{
    public static class BluetoothService
    {
        /// <summary>Serial Port Profile, UUID 0x1101 on the Bluetooth base UUID.</summary>
        public static readonly Guid SerialPort = new Guid("00001101-0000-1000-8000-00805F9B34FB");
    }
}

namespace InTheHand.Net.Sockets
{
    public class BluetoothClient : IDisposable
    {
        readonly TcpClient tcp = new TcpClient();

        public string Pin { get; private set; }

        /// <summary>The PIN for pairing; the emulator link does no pairing, so it is only kept.</summary>
        public void SetPin(string pin)
        {
            Pin = pin;
        }

        public IAsyncResult BeginConnect(BluetoothEndPoint remoteEP, AsyncCallback requestCallback, object state)
        {
            var ep = remoteEP.Emulator;
            return tcp.BeginConnect(ep.Address, ep.Port, requestCallback, state);
        }

        public void EndConnect(IAsyncResult asyncResult)
        {
            tcp.EndConnect(asyncResult);
        }

        public bool Connected
        {
            get { return tcp.Client != null && tcp.Connected; }
        }

        public int Available
        {
            get { return tcp.Available; }
        }

        public NetworkStream GetStream()
        {
            return tcp.GetStream();
        }

        public void Close()
        {
            tcp.Close();
        }

        public void Dispose()
        {
            ((IDisposable)tcp).Dispose();
        }
    }
}
