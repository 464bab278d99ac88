/*
 * Talks to a device running service firmware. Each method builds a request frame through
 * FrameFactoryGazService, sends it over the injected protocol and parses the reply with a
 * gas-modem reader. Every request carries FactoryNumber and ProgramCode. Most methods accept a
 * reply only when its code equals the request code, and they return values through ref parameters
 * plus a bool. Write requests begin their payload either with AccessCode or with the four bytes
 * opNumber, h0, h1 and h2, so those properties must be set first. In every method except
 * ReadPresentValues, exceptions from sending or parsing are caught and turned into false.
 */
using System;
using System.Linq;
using System.Text;
using EvmeLix.Factories;
using EvmeLix.GazService;

namespace EvmeLix
{
    /// <summary>
    /// Класс для работы с устройством под сервисным по
    /// </summary>
    /// <remarks>2016-4-23 Переименован из GazService</remarks>
    public class GazServiceMaster
    {
        /// <summary>
        /// With the defaults, the factory number is 0xFFFF and the program code is 0x27.
        /// AccessCode, opNumber and h0 to h2 stay zero until they are set.
        /// </summary>
        public GazServiceMaster(IDataProtocol<IFrame> protocol, ushort factoryNum = 0xFFFF, ushort programCode = 0x27)
        {
            m_DataProtocol = protocol;
            ProgramCode = programCode;
            FactoryNumber = factoryNum;
        }

        /// <summary>
        /// Every request is passed to this protocol's Send with true as the second argument, and
        /// the returned frame is parsed on the calling thread.
        /// </summary>
        protected IDataProtocol<IFrame> m_DataProtocol { get; private set; }
        //Номер завода изготовителя
        public ushort FactoryNumber { get; set; }
        //код-ключ
        public uint AccessCode { get; set; }
        //Код программы управления
        public ushort ProgramCode { get; set; }
        //Номер пользователя в пользовательской СДП
        public byte opNumber { get; set; }
        //Идентификация сервисной группой
        public byte h0 { get; set; }
        public byte h1 { get; set; }
        public byte h2 { get; set; }

        /// <summary>
        /// Запрос чтения Даты/Времени
        /// </summary>
        /// <param name="dateTime">значение считанной Даты/Времени</param>
        /// <returns>результат отработки</returns>
        public bool GetDateTime(ref DateTime dateTime)
        {
            bool bRes = false;
            // Code 7 with an empty payload; the reply must carry the same code.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 7, new byte[0]);
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                if ((frame != null) && (frame.Code == 7))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // A full date-time is read from the start of the reply. When false is
                    // returned, dateTime is left as the caller passed it.
                    dateTime = (DateTime)reader.GetDateTime(GMDateTime.FullDateTime);
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// Writes the values that ReadAdditionalValues reads, under code 209, starting with a
        /// four-byte AccessCode. True only means that a reply with code 209 came back; no reply
        /// data is checked.
        /// </summary>
        public bool WriteAdditionalValues(byte endHour, byte breakLimit, byte endDay, byte addHour, ushort newNumber)
        {
            bool bRes = false;
            IGazModemWriter writer = GazModemReaderWriterFactory.CreateGazModemWriter();
            writer.WriteDWordValue(AccessCode);
            writer.WriteByte(endHour);
            writer.WriteByte(breakLimit);
            writer.WriteByte(endDay);
            writer.WriteByte(addHour);
            // newNumber is sent as the low byte twice, then the high byte twice. For example,
            // 0x1234 becomes 34 34 12 12, the layout ReadAdditionalValues decodes.
            writer.WriteByte((byte)newNumber);
            writer.WriteByte((byte)newNumber);
            writer.WriteByte((byte)(newNumber >> 8));
            writer.WriteByte((byte)(newNumber >> 8));
            IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 209, writer.RawData);
            try
            {
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                if ((frame != null) && (frame.Code == 209))
                {
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        public bool ChangeBatteryState()
        {
            bool bRes = false;
            // The payload is AccessCode followed by two fixed four-byte values. Success needs only
            // a reply with code 247.
            IGazModemWriter writer = GazModemReaderWriterFactory.CreateGazModemWriter();
            writer.WriteDWordValue(AccessCode);
            writer.WriteDWordValue(90000000);
            writer.WriteDWordValue(0);
            IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 247, writer.RawData);
            try
            {
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                if ((frame != null) && (frame.Code == 247))
                {
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }


        /// <summary>
        /// Запрос чтения идентификации сервиса прибора
        /// </summary>
        /// <param name="num">Код программы управления</param>
        /// <param name="label">вериф/сервисный ярлык</param>
        /// <returns>результат отработки</returns>
        public bool ReadLabelGazService(ref ushort num, ref StringBuilder label)
        {
            bool bRes = false;
            // Code 0 with no payload.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0, new byte[0]);
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                if ((frame != null) && (frame.Code == 0))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // The reply holds a GMType09w value followed by a GMType12 value, and they
                    // must be read in that order.
                    object n = reader.GetValue(GMDataType.GMType09w);
                    object l = reader.GetValue(GMDataType.GMType12);
                    // A null first value gives 0 instead of failing.
                    num = (n != null) ? (ushort)n : (ushort)0;
                    // The text is appended, so anything already in the caller's builder is kept. A
                    // null second value throws here and the method returns false, even though num
                    // has already been assigned.
                    label.Append(l.ToString());
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }
        /// <summary>
        /// Запрос чтения существующих параметров прибора
        /// </summary>
        /// <param name="totalizer">тотализатор</param>
        /// <param name="orderedPower">заказная мощность</param>
        /// <param name="impulseWeight">вес импульса</param>
        /// <returns>результат отработки</returns>
        public bool ReadPresentValues(ref uint totalizer, ref ushort orderedPower, ref float impulseWeight, ref byte endingHour, ref bool automaticDayLightSaving, ref byte digits)
        {
            bool bRes = false;
            IFrame a_cmd = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 50, new byte[0]);
            // Send is not inside a try block here, so protocol errors and any cast failure below
            // go straight to the caller instead of producing false.
            IFrame frame = m_DataProtocol.Send(a_cmd, true);
            {
                if ((frame != null) && (frame.Code == 50))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // The read order matches the payload WritePresentValues writes after its four
                    // header bytes: totalizer, ordered power, impulse weight, ending hour,
                    // daylight-saving flag, digits.
                    object o_total = reader.GetValue(GMDataType.GMType13);
                    totalizer = Convert.ToUInt32(o_total);
                    object o_orderP = reader.GetValue(GMDataType.GMType09w);
                    // Unboxing casts need the reader to return exactly these types; any other
                    // boxed type throws InvalidCastException.
                    orderedPower = (ushort)o_orderP;
                    object fl = reader.GetValue(GMDataType.GMType19);
                    impulseWeight = (float)fl;
                    object ob = reader.GetValue(GMDataType.GMType04);
                    endingHour = (byte)ob;
                    object ob1 = reader.GetValue(GMDataType.GMType22);
                    automaticDayLightSaving = (bool)ob1;
                    object ob2 = reader.GetValue(GMDataType.GMType04);
                    digits = (byte)ob2;
                    bRes = true;
                }
            }
            return bRes;
        }
        /// <summary>
        /// Запрос чтения номера
        /// </summary>
        /// <param name="index">Индекс телефонного номера в памяти</param>
        /// <param name="mode">Битовый код, определяющий назначение телефонного номера</param>
        /// <param name="number">Строка телефонного номера</param>
        /// <returns>результат отработки</returns>
        public bool ReadPhoneNumber(byte index, ref ushort mode, ref string number)
        {
            bool bRes = false;
            // The requested slot index is the only payload byte, under code 0x37.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x37, new byte[] { index });
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                if ((frame != null) && (frame.Code == 0x37))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // The reply repeats the index first. Reading it moves the reader on to the
                    // mode word, and the value goes only into the local parameter.
                    index = reader.GetByte();
                    mode = reader.GetWordValue();
                    // The phone number is read as a zero-terminated ASCII string.
                    number = reader.GetASCIIZValue();
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }
        /// <summary>
        /// Запрос чтения пин-кода
        /// </summary>
        /// <param name="PIN">строка 4-х или 6-ти символьного пин-кода</param>
        /// <returns>результат отработки</returns>
        public bool ReadPIN(ref StringBuilder PIN)
        {
            bool bRes = false;
            // Code 0x38 with no payload.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x38, new byte[] { });
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                // Success depends on the data length, more than four bytes, and not on the reply
                // code. Any reply that long is parsed as a PIN.
                if ((frame != null) && (frame.Data.Length > 4))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    object ob = reader.GetValue(GMDataType.GMType12);
                    // The PIN is appended, so the caller should pass an empty builder to get just
                    // the PIN.
                    PIN.Append(ob.ToString());
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// Запрос чтения GSM модема
        /// </summary>
        /// <param name="active">Активность GSM модема</param>
        /// <param name="ident">Идентификационный код</param>
        /// <returns>результат отработки</returns>
        public bool ActiveGSM(ref bool active, ref ushort ident)
        {
            bool bRes = false;
            // Code 0x39 with no payload.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x39, new byte[] { });
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                // At least three data bytes are needed before reading a boolean and then a word;
                // the reply code is not checked.
                if ((frame != null) && (frame.Data.Length > 2))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    bool ob1 = reader.GetBoolean();
                    active = Convert.ToBoolean(ob1);
                    ushort ob2 = reader.GetWordValue();
                    ident = Convert.ToUInt16(ob2);
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        public bool ReadBatteryLevel(ref long battery, ref ulong workTime)
        {
            bool bRes = false;
            // Code 0x61 with no payload.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x61, new byte[] { });
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                if ((frame != null) && (frame.Code == 0x61))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // A GMType18 value is read as the battery level and a GMType13 value as the
                    // work time. Both go through Convert, so a value out of range throws and the
                    // method returns false.
                    object ob1 = reader.GetValue(GMDataType.GMType18);
                    object ob2 = reader.GetValue(GMDataType.GMType13);
                    battery = Convert.ToInt32(ob1);
                    workTime = Convert.ToUInt32(ob2);
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }


        /// <summary>
        /// Запрос чтения дополнительных параметров
        /// </summary>
        /// <param name="endHour">Ограничение реакции на нулевой расход</param>
        /// <param name="breakLimit">Предельное время ошибки расхода</param>
        /// <param name="endDay">Час конца контрактного года</param>
        /// <param name="addHour">Добавочный конец контрактного года</param>
        /// <param name="num">Кодовый номер разрешения</param>
        /// <returns>результат отработки</returns>
        public bool ReadAdditionalValues(ref byte endHour, ref byte breakLimit, ref byte endDay, ref byte addHour, ref ushort num)
        {
            bool bRes = false;
            try
            {
                // Code 9 with an empty payload.
                IFrame a_cmd = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 9, new byte[0]);
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                if ((frame != null) && (frame.Code == 9))
                {
                    IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                    // The first four single bytes are end hour, break limit, end day and
                    // additional hour, in the same order WriteAdditionalValues sends them.
                    object o_oH = reader.GetValue(GMDataType.GMType04);
                    endHour = Convert.ToByte(o_oH);
                    object o_oB = reader.GetValue(GMDataType.GMType04);
                    breakLimit = Convert.ToByte(o_oB);
                    object o_oE = reader.GetValue(GMDataType.GMType04);
                    endDay = Convert.ToByte(o_oE);
                    object o_aH = reader.GetValue(GMDataType.GMType04);
                    addHour = Convert.ToByte(o_aH);
                    // The four trailing bytes repeat the number as low, low, high, high, and only
                    // the first and third are used. For 34 34 12 12, num = (0x12 << 8) + 0x34 =
                    // 0x1234.
                    object o_nu = reader.GetValue(GMDataType.GMType04);
                    object o_nu2 = reader.GetValue(GMDataType.GMType04);
                    object o_nu1 = reader.GetValue(GMDataType.GMType04);
                    object o_nu3 = reader.GetValue(GMDataType.GMType04);
                    num = (ushort)((Convert.ToUInt16(o_nu1) << 8) + Convert.ToUInt16(o_nu));
                    bRes = true;
                }
            }
            catch
            {
            }

            return bRes;
        }

        /// <summary>
        /// Запрос инициализации отправки SMS
        /// </summary>
        /// <returns>результат отработки</returns>
        public bool SendSMS()
        {
            bool bRes = false;
            // Code 0x3B with no payload. True only means a reply with the same code came back.
            IFrame testFrame = FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x3B, new byte[] { });
            try
            {
                IFrame frame = m_DataProtocol.Send(testFrame, true);
                IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                if ((frame != null) && (frame.Code == 0x3B))
                {
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        public bool WriteGSM(bool active, ushort num)
        {
            bool bRes = false;
            // Seven bytes: the four header bytes, active as 1 or 0, then num with the low byte
            // first. For example, num 0x0102 is sent as 02 01. Success needs a reply with code
            // 0x9D.
            byte[] lvz = { opNumber, h0, h1, h2, Convert.ToByte(active), (byte)(num), (byte)(num >> 8) };
            IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x9D, lvz);

            try
            {
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                {
                    if ((frame != null) && (frame.Code == 0x9D))
                    {

                        bRes = true;
                    }
                }

            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// Запрос записи пин-кода в прибор
        /// </summary>
        /// <param name="chars">строка 4-х или 6-ти символьного пин-кода</param>
        /// <returns>результат отработки</returns>
        public bool WritePIN(string chars)
        {
            bool bRes = false;
            IGazModemWriter writer = GazModemReaderWriterFactory.CreateGazModemWriter();
            // The usual four header bytes come first, then the PIN as a zero-terminated string,
            // sent under code 0x9C.
            writer.WriteByte(opNumber);
            writer.WriteByte(h0);
            writer.WriteByte(h1);
            writer.WriteByte(h2);
            writer.WriteZTStringValue(chars);
            try
            {
                IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x9C, writer.RawData);
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                if ((frame != null) && (frame.Code == 0x9C))
                {
                    bRes = true;
                }
            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// Запрос записи параметров в прибор
        /// </summary>
        /// <param name="totalizer">тотализатор</param>
        /// <param name="power">заказная мощность</param>
        /// <param name="weigh">вес импульса</param>
        /// <param name="endHour">час конца суток</param>
        /// <param name="autoDLS">переход на летнее/зимние время</param>
        /// <param name="digits">количество десятичных знаков</param>
        /// <returns>результат отработки</returns>
        public bool WritePresentValues(uint totalizer, ushort power, float weigh, byte endHour, bool autoDLS, byte digits)
        {
            bool bRes = false;
            IGazModemWriter writer = GazModemReaderWriterFactory.CreateGazModemWriter();
            // Each write request to this firmware begins with these same four header bytes.
            writer.WriteByte(opNumber);
            writer.WriteByte(h0);
            writer.WriteByte(h1);
            writer.WriteByte(h2);
            // The field order mirrors what ReadPresentValues reads: dword totalizer, word power,
            // short-real weight, byte end hour, boolean, byte digits.
            writer.WriteDWordValue(totalizer);
            writer.WriteWordValue(power);
            writer.WriteShortReal(weigh);
            writer.WriteByte(endHour);
            writer.WriteBoolean(autoDLS);
            writer.WriteByte(digits);
            IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x96, writer.RawData);
            try
            {
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                {
                    // Only the reply code 0x96 is checked; no data in the reply is read.
                    if ((frame != null && frame.Code == 0x96))
                    {

                        bRes = true;
                    }
                }

            }
            catch
            {
            }
            return bRes;
        }

        /// <summary>
        /// Ф-я формирования массива строки.
        /// </summary>
        /// <param name="stringToPass">входная строка</param>
        /// <returns>массив байт</returns>
        private byte[] userPassGen(string stringToPass)
        {
            // Adds up the ASCII codes and stores the sum, low byte first, in the first three
            // bytes, overwriting those characters; the rest stay as text. For "ABCD" the sum is
            // 266 = 0x10A, which gives 0A 01 00 followed by 'D'. The input needs at least three
            // characters for the index writes. Encoding.ASCII turns non-ASCII characters into '?'.
            byte[] passToArray = Encoding.ASCII.GetBytes(stringToPass);
            int length = passToArray.Length;
            long sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum = sum + passToArray[i];
            }
            passToArray[0] = (byte)(sum & 0xFF);
            passToArray[1] = (byte)((sum & 0xFF00) >> 8);
            passToArray[2] = (byte)((sum & 0xFF0000) >> 16);
            return passToArray;
        }

        /// <summary>
        /// Запрос записи телефонного номера
        /// </summary>
        /// <param name="index">Индекс телефонного номера в памяти</param>
        /// <param name="mode">Битовый код, определяющий назначение телефонного номера</param>
        /// <param name="number">Строка телефонного номера</param>
        /// <returns>результат отработки</returns>
        public bool WritePhoneNumber(ref byte index, ref ushort mode, ref string number)
        {
            bool bRes = false;
            IGazModemWriter writer = GazModemReaderWriterFactory.CreateGazModemWriter();
            writer.WriteByte(opNumber);
            writer.WriteByte(h0);
            writer.WriteByte(h1);
            writer.WriteByte(h2);
            // After the header come the slot index byte, the mode word and the number as a
            // zero-terminated string, all under code 0x9B.
            writer.WriteByte(index);
            writer.WriteWordValue(mode);
            writer.WriteZTStringValue(number);
            IFrame a_cmd = GazService.FrameFactoryGazService.CreateFrame(FactoryNumber, ProgramCode, 0x9B, writer.RawData);
            try
            {
                IFrame frame = m_DataProtocol.Send(a_cmd, true);
                IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(frame.Data, 0);
                {
                    if ((frame != null) && (frame.Code == 0x9B))
                    {
                        // The first reply byte must equal the sent index; a reply with the right
                        // code but a different index still returns false.
                        object ob = reader.GetValue(GMDataType.GMType04);
                        if (ob != null && ((byte)ob == index))
                        {
                            bRes = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return bRes;
        }
    }
}
