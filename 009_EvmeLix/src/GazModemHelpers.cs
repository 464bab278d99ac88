using System;
using System.Collections.Generic;
using System.Linq;
using EvmeLix.Factories;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// Ustawienia rozpoznawania ramek protokołu
    /// </summary>
    public interface IProtocolSettings
    {
        IFrameValidator FrameValidator { get; }
    }

    /// <summary>
    /// Ramki GazModem (0x68 ... CRC 0x16)
    /// </summary>
    public class GazModemProtocolSettings : IProtocolSettings
    {
        public virtual IFrameValidator FrameValidator
        {
            get { return new GazModemFrameValidator(); }
        }
    }

    /// <summary>
    /// Ramka znaleziona w danych wraz z jej położeniem [StartIdx, StopIdx)
    /// </summary>
    public class FrameWr
    {
        public FrameWr(IFrame frame, int startIdx)
        {
            Frame = frame;
            StartIdx = startIdx;
            StopIdx = startIdx + frame.RawFrame.Length;
        }

        public IFrame Frame { get; private set; }
        public int StartIdx { get; private set; }
        public int StopIdx { get; private set; }
    }

    public static class GazModemHelpers
    {
        public static ushort CalculateCRC16(byte[] data)
        {
            return Crc16Ccitt.ComputeChecksum(data, 0, data.Length);
        }

        public static ushort CalculateCRC16(byte[] data, int offset, int count)
        {
            return Crc16Ccitt.ComputeChecksum(data, offset, count);
        }

        /// <summary>
        /// Wyszukuje w danych kolejne poprawne ramki (najwyżej <paramref name="maxFrames"/>),
        /// pomijając bajty, od których nie zaczyna się poprawna ramka
        /// </summary>
        public static FrameWr[] GetFramesWrapped(byte[] data, IProtocolSettings settings, uint maxFrames, byte[] expectedFuncCodes = null)
        {
            var validator = settings.FrameValidator;
            var ret = new List<FrameWr>();
            int i = 0;
            while (i + 11 <= data.Length && ret.Count < maxFrames)
            {
                int len = BitConverter.ToUInt16(data, i + 1) + 6;
                if (len >= 11 && i + len <= data.Length)
                {
                    var frame = new FrameReceived(data.SubArray(i, len));
                    if (validator.Validate(frame) && (expectedFuncCodes == null || expectedFuncCodes.Contains(frame.Code)))
                    {
                        ret.Add(new FrameWr(frame, i));
                        i += len;
                        continue;
                    }
                }
                i++;
            }
            return ret.ToArray();
        }

        public static IFrame[] GetFrames(List<byte> data, IProtocolSettings settings, int maxFrames, byte[] expectedFuncCodes)
        {
            return GetFramesWrapped(data.ToArray(), settings, (uint)maxFrames, expectedFuncCodes).Select(w => w.Frame).ToArray();
        }

        /// <summary>
        /// Odczytuje <paramref name="count"/> wartości od indeksu <paramref name="startIdx"/> porcjami
        /// po najwyżej <paramref name="maxInOneRequest"/>; kończy na pierwszej pustej odpowiedzi
        /// </summary>
        public static T[] GetAllValues<T>(Func<byte, ushort, T[]> valsGet, ushort count, ushort startIdx, byte maxInOneRequest, Action<int> onProgress = null)
        {
            var ret = new List<T>();
            ushort idx = startIdx;
            while (ret.Count < count)
            {
                byte n = (byte)Math.Min(maxInOneRequest, count - ret.Count);
                T[] vals = valsGet(n, idx);
                if (vals == null || vals.Length == 0) break;
                ret.AddRange(vals);
                idx += (ushort)vals.Length;
                if (onProgress != null) onProgress(ret.Count);
            }
            return ret.ToArray();
        }
    }

    /// <summary>
    /// Zapytanie GazModem o kodzie F; odpowiedź ma kod F + 0x80
    /// </summary>
    public class GazModemRequest<T> where T : GazModemResponseData
    {
        public GazModemRequest(IDataProtocol<IFrame> protocol, byte code, byte[] data, ushort gmAddress)
        {
            Protocol = protocol;
            Code = code;
            Data = data ?? new byte[0];
            GMAddress = gmAddress;
        }

        public IDataProtocol<IFrame> Protocol { get; private set; }
        public byte Code { get; private set; }
        public byte[] Data { get; private set; }
        public ushort GMAddress { get; private set; }
        public IGMDataStorage Storage { get; set; }

        /// <summary>
        /// Wysyła zapytanie; null gdy urządzenie nie odpowiedziało
        /// </summary>
        public virtual GazModemResponse<T> GetResponse()
        {
            var ans = Protocol.Send(FrameFactory.CreateFrame(GMAddress, Code, Data), true);
            return ans == null ? null : new GazModemResponse<T>(ans, (byte)(Code + 0x80), Storage);
        }
    }

    /// <summary>
    /// Zapytanie, które na żądanie autoryzacji (0xB0) loguje się (0xB0: użytkownik i hasło) i ponawia zapytanie
    /// </summary>
    public class GazModemRequestAutoAuthorize<T> : GazModemRequest<T> where T : GazModemResponseData
    {
        public const byte AuthorizationCode = 0xB0;

        public GazModemRequestAutoAuthorize(IDataProtocol<IFrame> protocol, byte code, byte[] data, ushort gmAddress, GazModemAuth auth)
            : base(protocol, code, data, gmAddress)
        {
            Auth = auth;
        }

        public GazModemAuth Auth { get; private set; }

        public override GazModemResponse<T> GetResponse()
        {
            var resp = base.GetResponse();
            if (resp == null || resp.Result != GMResult.AuthorizationRequest)
                return resp;
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteZTStrings(Auth.User, Auth.Password);
                var ans = Protocol.Send(FrameFactory.CreateFrame(GMAddress, AuthorizationCode, wr.RawData), true);
                if (ans == null || new GazModemResponse<Authorization>(ans, AuthorizationCode).Result != GMResult.OK)
                    return resp;
            }
            return base.GetResponse();
        }
    }
}

namespace EvmeLix.Factories
{
    public static class FrameFactory
    {
        /// <summary>
        /// Ramka GazModem do urządzenia o adresie <paramref name="gmAddress"/>
        /// </summary>
        public static IFrame CreateFrame(ushort gmAddress, byte code, byte[] data = null, ushort senderAddress = 0)
        {
            return new FrameToSend(gmAddress, senderAddress, code, data ?? new byte[0]);
        }
    }
}

namespace EvmeLix.GazService
{
    /// <summary>
    /// Ramki GazService (start 0x63, odpowiedź 0x63 lub 0xE3)
    /// </summary>
    public class GazServiceProtocolSettings : EvmeLix.GazModem.GazModemProtocolSettings
    {
        public override IFrameValidator FrameValidator
        {
            get { return new FrameValidatorGazService(); }
        }
    }

    public static class FrameFactoryGazService
    {
        /// <summary>
        /// Ramka do urządzenia o numerze fabrycznym <paramref name="serial"/> z kodem programu w polu nadawcy
        /// </summary>
        public static IFrame CreateFrame(ushort serial, ushort programCode, byte code, byte[] data)
        {
            return new FrameToSendGazService(serial, programCode, code, data);
        }
    }
}

namespace EvmeLix.Frames
{
    /// <summary>
    /// Ramka z surowych bajtów, bez rozbioru
    /// </summary>
    public class TestRawFrame : IBaseFrame
    {
        public TestRawFrame(byte[] raw)
        {
            RawFrame = raw;
        }

        public byte[] RawFrame { get; private set; }
    }
}
