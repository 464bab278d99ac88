/*
 * Builds calibration service requests and sends them to a device through a frame-based master.
 * CalibStructProtocol<T> forms the payload. GetRequest is one struct-code byte followed by that
 * code's access bytes, PutRequest appends the record's raw bytes, and Init parses a reply into the
 * same CALIB_DataStruct<T>. DeviceGMProtocol.ExecuteServiceFunction wraps a payload with
 * credentials and a sub-function byte in a frame with function code 0x6A, then splits the reply
 * into sub-code, result and remaining bytes. DeviceCalibGMProtocol builds every calibration
 * operation on that call.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using EvmeLix;

namespace EGMTester
{
    public class CalibStructProtocol<T> where T : IStructBase, new()
    {
        /// <summary>
        /// Each listed CalibStructCode maps to its own hex string, which HexHelpers decodes. Any
        /// other code returns null, and GetRequest then sends the code byte alone.
        /// </summary>
        private byte[] GetAccess()
        {
            switch (CalibCode)
            {
                case CalibStructCode.CalibMetrological:
                    {
                        #region Code of Access

                        return EvmeLix.HexHelpers.GetStringToBytes("METROLOGICAL_ACCESS_CODE");

                        #endregion
                    }
                case CalibStructCode.CalibTechnological:
                    {
                        #region Code of Access

                        return EvmeLix.HexHelpers.GetStringToBytes("TECHNOLOGICAL_ACCESS_CODE");

                        #endregion
                    }
                case CalibStructCode.CALIB_ConstHF:
                    {
                        #region Code of Access

                        return EvmeLix.HexHelpers.GetStringToBytes("00000000");

                        #endregion
                    }
                default:
                    return null;
             
            }
        }

        public CalibStructProtocol(CalibStructCode calibCode)
        {
            CalibCode = calibCode;
            // Starts with a new CALIB_DataStruct<T>, which Init fills from a device reply.
            Data = new CALIB_DataStruct<T>();
        }

        public CalibStructProtocol(CalibStructCode calibCode, CALIB_DataStruct<T> data)
        {
            CalibCode = calibCode;
            // Keeps the caller's data object rather than a copy, so a later Init or PutRequest
            // works on that same object.
            Data = data;
        }


        public CALIB_DataStruct<T> Data { get; }
        protected CalibStructCode CalibCode { get; }

        public byte[] GetRequest()
        {
            List<byte> buff = new List<byte>();
            // The cast keeps only the low byte of the enum value, and that byte always leads the
            // request.
            buff.Add((byte)CalibCode);

            var access = GetAccess();
            if (access != null)
            {
                buff.AddRange(access);
            }

            return buff.ToArray();
        }

        public byte[] PutRequest()
        {
            List<byte> buff = new List<byte>();
            buff.AddRange(GetRequest());
            // The write payload is the full read prefix (code byte and access bytes) followed by
            // the record's raw bytes.
            buff.AddRange(Data.GetRawData());

            return buff.ToArray();
        }

        public void Init(byte[] rawData)
        {
            // The reader is created with the default UTF-8 encoding, which decides how char fields
            // such as SerialNumber are decoded.
            using (MemoryStream ms = new MemoryStream(rawData))
            {
                using (BinaryReader br = new BinaryReader(ms))
                {
                    Data.Init(br);
                }
            }
        }
    }

    public class DeviceGMProtocol
    {
        public IDataProtocol<EvmeLix.IFrame> GazModemMaster { get; private set; }
        public DeviceGMProtocol(IDataProtocol<EvmeLix.IFrame> gmMaster, ushort gmAddress, string user, string pass)
        {
            GazModemMaster = gmMaster;
            GazModemAddress = gmAddress;
            User = user;
            Password = pass;
        }

        public string User { get; set; }
        public string Password { get; set; }
        public ushort GazModemAddress { get; set; }

        protected ExecuteServiceAnswer ExecuteServiceFunction(eF106CalibSubFunction subCode, byte[] subData, bool inclAuthorization)
        {
            // Every service request uses function code 0x6A. A matching reply carries 0x6A + 0x80
            // = 0xEA.
            byte code = 0x6A;

            // When authorization is off, these empty strings are written in place of the
            // credentials. The request therefore always starts with two strings before the
            // sub-function byte.
            string user = "";
            string pass = "";

            using (EvmeLix.IGazModemWriter wr = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                if (inclAuthorization)
                {
                    user = User;
                    pass = Password;
                }

                wr.WriteZTStrings(new string[] { user, pass });
                wr.WriteByte((byte)subCode);
                // A null subData sends only the strings and the sub-function. Every caller in this
                // file passes a byte array.
                if (subData != null)
                {
                    wr.WriteBytes(subData);
                }
                var req = EvmeLix.Factories.FrameFactory.CreateFrame(GazModemAddress, code, wr.RawData, (ushort)0);
                var asw = GazModemMaster.Send(req, true);
                // If there is no reply, or the reply's function code is not 0xEA, the method falls
                // through to return null. Callers treat null as failure.
                if ((asw != null) && (asw.Code == code + 0x80))
                {

                    using (IGazModemReader rd = EvmeLix.Factories.GazModemReaderWriterFactory.CreateGazModemReader(asw.Data, 0))
                    {
                        // Reply layout: the first byte echoes the sub-function, the second is the
                        // result code, and all remaining bytes, possibly none, become addData.
                        byte subCodeAnswer = rd.GetByte();
                        byte result = rd.GetByte();
                        byte[] addData = rd.GetBytes((int)(rd.BaseStream.Length - rd.BaseStream.Position));

                        return new ExecuteServiceAnswer(subCodeAnswer, result, addData);
                    }
                }
            }

            return null;
        }

        public bool SystemReset()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_SystemReset;
            // Sends credentials and no sub-data. Returns true only when the sub-function is echoed
            // with result 0.
            var answer = ExecuteServiceFunction(subFun, new byte[0], true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class DeviceCalibGMProtocol : DeviceGMProtocol
    {
        public DeviceCalibGMProtocol(IDataProtocol<EvmeLix.IFrame> gmMaster, ushort gmAddress, string user, string pass) :
            base(gmMaster, gmAddress, user, pass)
        {
        }

        /// <summary>
        /// Returns the parsed record on success, otherwise default(T). For a class such as
        /// CALIB_Metrological that is null, so callers must check it before use.
        /// </summary>
        public T ReadCalib<T>(CalibStructProtocol<T> calibData) where T : IStructBase, new()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_ReadCalib;

            ExecuteServiceAnswer answer = ExecuteServiceFunction(subFun, calibData.GetRequest(), true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    // Drops the first byte of the reply's extra data, so parsing starts at the
                    // second byte.
                    calibData.Init(answer.AnswerSubData.Skip(1).ToArray());

                    return calibData.Data.CalibData;
                }
            }

            return default(T);
        }

        public bool WriteCalib<T>(CalibStructProtocol<T> calibStruct) where T : IStructBase, new()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_WriteCalib;

            // Sends the whole PutRequest payload and reports success from the reply code alone;
            // nothing is read back.
            ExecuteServiceAnswer answer = ExecuteServiceFunction(subFun, calibStruct.PutRequest(), true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    return true;
                }
            }

            return false;
        }

        public bool ProtectCalib()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_ProtectCalib;

            ExecuteServiceAnswer answer = ExecuteServiceFunction(subFun, new byte[0], true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    // Besides an echoed sub-function and result 0, the answer's Status must be
                    // present and equal to 0.
                    if ((answer.Status != null) && (answer.Status == 0x00))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        public bool UnprotectCalib()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_UnProtectCalib;

            ExecuteServiceAnswer answer = ExecuteServiceFunction(subFun, new byte[0], true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    if ((answer.Status != null) && (answer.Status == 0x00))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when Status is 0 and false when it is 1. Returns null when there is no
        /// valid reply, when Status is missing, or when Status has any other value.
        /// </summary>
        public bool? CheckProtectCalib()
        {
            var subFun = eF106CalibSubFunction.eeF106CalibSubFunction_CheckProtectCalib;

            ExecuteServiceAnswer answer = ExecuteServiceFunction(subFun, new byte[0], true);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    if ((answer.Status != null) && (answer.Status == 0x00))
                    {
                        return true;
                    }
                }
            }
            // Checks the same reply conditions again. This is reached only when the first block
            // did not return true.
            if (answer != null)
            {
                if ((answer.AnswerSubCode == subFun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    if ((answer.Status != null) && (answer.Status == 0x01))
                    {
                        return false;
                    }
                }
            }

            return null;
        }

        public bool EraseAllVolume()
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_EraseAllVolume, true);
        }

        public bool DefaultCalib()
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_DefaultCalib, true);
        }

        /// <summary>
        /// The only wrapper that lets the caller decide whether credentials are sent.
        /// </summary>
        public bool EraseDiagnosticData(bool inclAuth)
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_EraseDiagnosticData, inclAuth);
        }

        public bool ReplaceBattery()
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_ReplaceBattery, true);
        }

        public bool EraseEvents()
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_EraseEvents, true);
        }

        public bool EraseDRO()
        {
            // Sends the ErasePeriod sub-function.
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_ErasePeriod, true);
        }

        public bool EraseDRD()
        {
            // Sends the EraseDaily sub-function.
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_EraseDaily, true);
        }

        public bool DefaultConfig()
        {
            return ExecuteSubFun(eF106CalibSubFunction.eeF106CalibSubFunction_DefaultConfig, true);
        }

        /// <summary>
        /// Shared by the operations that send no payload. It passes an empty sub-data array and
        /// succeeds only on an echoed sub-function with result 0, ignoring Status and any extra
        /// bytes.
        /// </summary>
        protected bool ExecuteSubFun(eF106CalibSubFunction fun, bool inclAuth)
        {
            ExecuteServiceAnswer answer = ExecuteServiceFunction(fun, new byte[0], inclAuth);
            if (answer != null)
            {
                if ((answer.AnswerSubCode == fun) && ((byte)answer.AnswerResultCode == 0x00))
                {
                    return true;
                }
            }

            return false;
        }

    }
}
