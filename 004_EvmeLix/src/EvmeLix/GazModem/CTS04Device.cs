using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using EvmeLix.Factories;

namespace EvmeLix.GazModem
{
    /// <summary>
    /// Really CTS04
    /// </summary>
    /// <remarks>Containt functions, wich realy work with device, parse returning result</remarks>
    internal class CTS04Device : NotificationBase, EvmeLix.GazModem.ICTS04Device, CTS04Config.Firmware.IUpgradableDevice
    {
        public bool OpenChannelWithRsGaz()
        {
            // In online configuration mode the GSM transparent channel is used; in every other
            // mode the optical RS-GAZ mode.
            if (Mode == CTS04AccessMode.ConfigurationONLINE)
                return OpenGsmRsGazModeOnline();
            else
                return SetOptoRsGazMode();
        }

        public bool CloseChannelWithRsGaz()
        {
            if (Mode == CTS04AccessMode.ConfigurationONLINE)
                return CloseGsmRsGazModeOnline();
            else
                return CloseOptoRsGazMode();
        }

        private uint factoryNumber;
        private CTS04Plate m_InfoTab;
        private CTS04Diangostic m_DiagInfo;
        private string m_ModemVersion;
        private CTS04AuthMode m_Authorization;
        private CTS04Time m_LastReadTime;
        private CTS04AccessMode m_Mode;
        #region properties

            private CTS04ActivePrograms m_ActivePrograms;

            /// <summary>
            /// Режим доступа к приемнику прибору
            /// </summary>
            public CTS04AccessMode Mode
            {
                get { return m_Mode; }
                set { m_Mode = value; OnPropertyChanged("Mode"); }
            }

            /// <summary>
            /// Свойство канала подключения
            /// </summary>
            public IDataProtocol<IFrame> DataProtocol { get; private set; }

            /// <summary>
            /// Свойство канала подключения текстового режима
            /// </summary>
            public IDataProtocol<StringFrame> DataProtocol2 { get; private set; }

            #endregion properties

        #region public funcs

        public void SendConfiguration(EEPROMData[] cfgRaw, Action<bool, Exception> completed)
        {
            try
            {
                var res = true;
                // A failed RAM reset via exception aborts the send only when a callback exists.
                // Without one the method goes on writing tables.
                try
                {
                    res = ResetConfigInRAM();
                }
                catch (Exception exc)
                {
                    if (completed != null)
                    {
                        completed(false, exc);
                        return;
                    }
                }

                // Stops at the first table the device rejects. Then the RAM copy is reset instead
                // of committed, so a partial configuration never reaches flash.
                foreach (var cfgTab in cfgRaw)
                {
                    res = ConfigurationWrite(cfgTab.ConfigType, cfgTab.Data, cfgTab.StartAddress);

                    if (!res)
                    {
                        res = false;
                        break;
                    }
                }
                // Flash is written only after every table was accepted. On failure the RAM copy is
                // reset and false is reported, whatever the reset gives.
                if (res)
                    res = CopyConfigToFlash();
                else
                    ResetConfigInRAM();

                if (completed != null)
                    completed(res, null);
            }
            catch (Exception exc)
            {
                if (completed != null)
                    completed(false, exc);
            }
        }

            #endregion public funcs

        #region protected funcs
        /// <summary>
        /// Код запроса функции CTS04
        /// </summary>
        public static byte CTS04FuncCode { get { return 108; } }
        #endregion protected funcs

        #region public_internal funcs

            /// <summary>
            /// получить адрес GazModem по заводского номеру
            /// </summary>
            /// <param name="factoryNum"></param>
            /// <returns></returns>
            public static ushort GetGMAddress(uint factoryNum)
            { return (ushort)((factoryNum) % 100000); }

        #endregion public_internal funcs


        #region object funcs

        /// <summary>
            /// Возвращает суть объекта
            /// </summary>
            public override string ToString()
            {
                return DataProtocol.CommunicationChannel.Info;
            }



            #endregion object funcs

        #region village bike-house

        /// <summary>
        /// Serialises multi-step exchanges on this device. Single-command methods do not take it.
        /// </summary>
        protected object lockObj = new object() { };

        public CTS04Device(IDataProtocol<IFrame> protocol, IDataProtocol<StringFrame> protocol2, uint factoryNum, string pass)
        {
            DataProtocol = protocol;
            DataProtocol2 = protocol2;
            factoryNumber = factoryNum;
            Password = pass;
        }

        public string Password { get; set; }

        #region configuration
        /// <summary>
            /// Записать конфигурацию
            /// </summary>
            /// <param name="cfgType"></param>
            /// <param name="dataToWrite"></param>
            /// <param name="sIdx"></param>
            /// <returns></returns>
            protected bool ConfigurationWrite(ConfigurationType cfgType, byte[] dataToWrite, uint sIdx)
            {
                lock (lockObj)
                {
                    using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
                    {
                        writer.WriteDWordValue(sIdx);
                        writer.WriteWordValue((ushort)dataToWrite.Length);
                        writer.WriteBytes(dataToWrite);

                        var sbCode = CTS04SubCodes.WriteConfigurationDevice;
                        switch (cfgType)
                        {
                            case ConfigurationType.Device:
                                sbCode = CTS04SubCodes.WriteConfigurationDevice;
                                break;
                            case ConfigurationType.Profile1:
                                sbCode = CTS04SubCodes.WriteConfigurationProf1;
                                break;
                            case ConfigurationType.Profile2:
                                sbCode = CTS04SubCodes.WriteConfigurationProf2;
                                break;
                            case ConfigurationType.Profile3:
                                sbCode = CTS04SubCodes.WriteConfigurationProf3;
                                break;
                        }

                        return ExecuteCommand(sbCode, writer.RawData);
                    }
                }
            }

            /// <summary>
            /// Прочитать конфигурацию
            /// </summary>
            /// <param name="cfgType"></param>
            /// <param name="length"></param>
            /// <param name="startIdx"></param>
            /// <returns></returns>
            public EEPROMData ConfigurationRead(ConfigurationType cfgType, ushort length, uint startIdx)
            {
                lock (lockObj)
                {
                    using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
                    {
                        writer.WriteDWordValue(startIdx);
                        writer.WriteWordValue(length);

                        var subcode = CTS04SubCodes.ReadConfigurationDevice;

                        switch (cfgType)
                        {
                            case ConfigurationType.Device:
                                subcode = CTS04SubCodes.ReadConfigurationDevice;
                                break;
                            case ConfigurationType.Profile1:
                                subcode = CTS04SubCodes.ReadConfigurationProf1;
                                break;
                            case ConfigurationType.Profile2:
                                subcode = CTS04SubCodes.ReadConfigurationProf2;
                                break;
                            case ConfigurationType.Profile3:
                                subcode = CTS04SubCodes.ReadConfigurationProf3;
                                break;
                        }

                        var recv = GetDataCommand(subcode, writer);
                        // A valid reply starts with a 4-byte address and a 2-byte length, so at
                        // least 6 bytes are required. Everything after those 6 bytes is taken as
                        // data; the echoed length is not compared with it.
                        if (recv != null && recv.Length >= 6)
                        {
                            var list = new List<byte>(recv);
                            var recvIdx = BitConverter.ToUInt32(recv, 0);
                            var recvLength = BitConverter.ToUInt16(recv, 4);

                            var l = list.Count - 6;
                            var resC = new EEPROMData(cfgType, recvIdx, list.GetRange(6, list.Count - 6).ToArray());
                            return resC;
                        }
                        else
                            return null;
                    }
                }
            }

            /// <summary>
            /// Считать все конфигурации
            /// </summary>
            /// <param name="exception">Обработчик исключений</param>
            /// <param name="stopEv">Ивент для прерывания</param>
            /// <returns></returns>
            public EEPROMData[] ConfigurationReadAll(Action<Exception> exception, System.Threading.ManualResetEvent stopEv)
            {
                try
                {
                    var dCfg = ConfigurationRead(ConfigurationType.Device, 1000, 0);
                    // Cancellation is checked between reads only. A read already in progress runs
                    // to completion, and a cancelled call returns null rather than partial data.
                    if (stopEv != null && stopEv.WaitOne(0, false)) return null;

                    var cfg1 = ConfigurationRead(ConfigurationType.Profile1, 1000, 0);
                    if (stopEv != null && stopEv.WaitOne(0, false)) return null;

                    var cfg2 = ConfigurationRead(ConfigurationType.Profile2, 1000, 0);
                    if (stopEv != null && stopEv.WaitOne(0, false)) return null;

                    var cfg3 = ConfigurationRead(ConfigurationType.Profile3, 1000, 0);
                    if (stopEv != null && stopEv.WaitOne(0, false)) return null;

                    // All four tables must be read, or nothing is returned and no event is raised.
                    if (dCfg == null || cfg1 == null || cfg2 == null || cfg3 == null)
                        return null;

                    var res = new EEPROMData[] { dCfg, cfg1, cfg2, cfg3 };
                    if (ConfigurationReceived != null)
                        ConfigurationReceived(this, new EventArgs<EEPROMData[]>(res));
                    return res;
                }
                catch (Exception exc)
                {
                    if (exception != null)
                        exception(exc);
                    return null;
                }
            }

            /// <summary>
            /// Чтение из флеш-памяти
            /// </summary>
            /// <param name="length"></param>
            /// <param name="startIdx"></param>
            /// <returns></returns>
            public byte[] FlashRead(ushort length, uint startIdx)
            {
                lock (lockObj)
                {
                    using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
                    {
                        writer.WriteDWordValue(startIdx);
                        writer.WriteWordValue(length);
                        return GetDataCommand(CTS04SubCodes.ReadFlash, writer);
                    }
                }
            }
        #endregion configuration


        public event EventHandler EventsCleared;
        public event EventHandler AlarmsCleared;
        public event EventHandler<EventArgs<EEPROMData[]>> ConfigurationReceived;

        public ConfigMode EnterConfigMode()
        {
            // The one-second pause comes before the text command. It gives the link time to settle
            // before the device is asked to switch modes.
            System.Threading.Thread.Sleep(1000);

            ConfigMode cm = ConfigMode.NONE;

            var req = new StringFrame("CTS04_CONFIG" + "\r\n");
            var res = DataProtocol2.Send(req, true);
            if (res != null)
            {
                // Replies are compared including the trailing CR LF. Any other text, or no reply,
                // leaves NONE.
                if (res.Command == "ACKGPRS!" + "\r\n")
                    cm = ConfigMode.GPRS;
                else if (res.Command == "ACKOPTO!" + "\r\n")
                    cm = ConfigMode.OPTO;
            }


            return cm;
        }

        public bool ResetDevice()
        {
            var res = false;

            var req = new StringFrame("RESET" + "\r\n");
            var ans = DataProtocol2.Send(req, true);
            if (ans != null)
            {
                if (ans.Command == "ACK!" + "\r\n")
                {
                    //ResetDevice done
                    Authorization = CTS04AuthMode.Guest;
                    res = true;
                }
                else if (ans.Command == "DEVICE_BUSY" + "\r\n")
                {
                    //ResetDevice NOT done
                    res = false;
                }
            }

            return res;
        }

        /// <summary>
        /// 43: Этот метод предоставляет возможность запустить определённый профиль в случае если прибор не соответствует режиму ON-LINE.
        /// </summary>
        /// <param name="profileNum"></param>
        /// <returns></returns>
        public bool ExecuteProfile(byte profileNum)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteByte(profileNum);
                return ExecuteCommand(CTS04SubCodes.ExecuteProfile, writer.RawData);
            }
        }

        /// <summary>
        /// 47: Этот метод предоставляет возможность переключиться в режим ON-LINE в случае если носитель прибора находится в состоянии любом отличном от ON-LINE.
        /// </summary>
        /// <returns></returns>
        public bool StartServerMode()
        {
            return ExecuteCommand(CTS04SubCodes.StartServerMode);
        }

        /// <summary>
        /// 152: Этот метод предоставляет возможность сбросить счётчик изменённых конфигураций программы.
        /// </summary>
        /// <returns></returns>
        public bool ResetCfgChangesCount()
        {
            return ExecuteCommand(CTS04SubCodes.ResetCfgChangesCount);
        }

        /// <summary>
        /// Стоп. (Для обычных режимов  обязателен, для ON-LINE режима РГ - остановка режима)
        /// </summary>
        public bool ProgramStop()
        {
            // Both branches send the same broadcast text command; the factory number only picks
            // the path.
            if (factoryNumber != 0)
                return ProgramStopAddressable();
            else
                return ProgramStopBroadcast();
        }

        /// <summary>
        /// Стоп при режиме адресных запросов
        /// </summary>
        protected bool ProgramStopAddressable()
        {
            return ProgramStopBroadcast();
        }

        /// <summary>
        /// Стоп в режиме широковещательных запросов
        /// </summary>
        protected bool ProgramStopBroadcast()
        {
            var result = false;

            StringFrame req = new StringFrame("PROGRAM_STOP" + "\r\n");
            StringFrame ans = DataProtocol2.Send(req, true);
            if (ans != null)
            {
                // Only the ACK reply counts as success. DEVICE_BUSY, any other text or no reply
                // all return false.
                if (ans.Command == "ACK!" + "\r\n")
                {
                    //ProgramStop done
                    result = true;
                }
                else if (ans.Command == "DEVICE_BUSY" + "\r\n")
                {
                    //ProgramStop NOT done
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// 44: Этот метод предоставляет возможность получить актуалым конфигурацию и прошивку прибора с сервера FTP.
        /// </summary>
        /// <returns></returns>
        public bool GetFTPConfigurationAndFirmware()
        {
            return ExecuteCommand(CTS04SubCodes.GetFTPConfigurationAndFirmware);
        }

        /// <summary>
        /// выполняет вход с паролем или без
        /// </summary>
        /// <param name="mode"> </param>
        /// <param name="password">при password==String.Empty или null выполняется вход без пароля</param>
        /// <returns></returns>
        public bool Login(CTS04AuthMode mode, string password)
        {
            List<byte> writeList = new List<byte>();

            // The password field is always 16 bytes and zero-padded. Longer passwords are cut to
            // 15 bytes, so the last byte stays zero. An empty or null password sends 16 zero
            // bytes.
            byte[] byteArrayForPassword = new byte[16];
            bool result = false;
            if (!(String.IsNullOrEmpty(password)))
            {
                byte[] curPass = System.Text.Encoding.Default.GetBytes(password);
                if (curPass.Length >= 16)
                {
                    // Copies 15 bytes, not 16, leaving a terminating zero.
                    Array.Copy(curPass, byteArrayForPassword, byteArrayForPassword.Length - 1);
                }
                else
                {
                    Array.Copy(curPass, byteArrayForPassword, curPass.Length);
                }
            }
            writeList.Add((byte)mode);
            writeList.AddRange(byteArrayForPassword);


            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteByte((byte)mode);
                writer.WriteBytes(byteArrayForPassword);
                result = ExecuteCommand(CTS04SubCodes.Login, writer.RawData);
                // On failure the property is re-announced without changing, so bound views refresh
                // back to the current level.
                if (result)
                    Authorization = mode;
                else
                    OnPropertyChanged("Authorization");
            }

            return result;
        }


        /// <summary>
        /// Сменить пароль
        /// </summary>
        /// <param name="mode"></param>
        /// <param name="newPassword"></param>
        /// <returns></returns>
        public bool ChangePassword(CTS04AuthMode mode, string newPassword)
        {
            List<byte> writeList = new List<byte>();

            // Same 16-byte, zero-padded layout as Login, with long passwords cut to 15 bytes.
            byte[] byteArrayForPassword = new byte[16];
            if (!(String.IsNullOrEmpty(newPassword)))
            {
                byte[] curPass = System.Text.Encoding.Default.GetBytes(newPassword);
                if (curPass.Length >= 16)
                {
                    Array.Copy(curPass, byteArrayForPassword, byteArrayForPassword.Length - 1);
                }
                else
                {
                    Array.Copy(curPass, byteArrayForPassword, curPass.Length);
                }
            }

            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteByte((byte)mode);
                writer.WriteBytes(byteArrayForPassword);
                return ExecuteCommand(CTS04SubCodes.ChangePassword, writer.RawData);
            }
        }

        /// <summary>
        /// Выполняет выход из режима GSM доступа, а так же снижает уровень доступа модема до гостевого.
        /// </summary>
        /// <returns></returns>
        public bool Logout()
        {
            var res = ExecuteCommand(CTS04SubCodes.Logout);

            if (res)
            {
                // The cached level drops to guest only when the device confirmed the logout.
                Authorization = CTS04AuthMode.Guest;
            }

            return res;
        }
        /// <summary>
        /// Выполняет синхронизацию с новым устройством(удаленный доступ с сервера)
        /// </summary>
        /// <returns></returns>
        public bool SynchronizeWithNewDevice()
        {
            return ExecuteCommand(CTS04SubCodes.SynchronizeWithNewDevice);
        }

        /// <summary>
        /// Обновить ПО модема
        /// </summary>
        /// <returns></returns>
        public bool ModemUpgrade()
        {
            return ExecuteCommand(CTS04SubCodes.ModemUpgrade);
        }

        /// <summary>
        /// 6-выполнить обновление ПО
        /// </summary>
        /// <param name="firmwareCrc"></param>
        /// <returns></returns>
        public bool ExecuteFirmwareUpgrade(ushort firmwareCrc)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteWordValue(firmwareCrc);
                return ExecuteCommand(CTS04SubCodes.ExecuteFirmwareUpgrade, writer.RawData);
            }
        }

        /// <summary>
        /// 5-Команда выполняет очистку области флеш памяти, выделенной под загрузку нового ПО. После отработки команды ПО находится в состоянии вещания спец префикса.
        /// </summary>
        /// <returns></returns>
        public bool ClearFlashForNewFirmware()
        {
            return ExecuteCommand(CTS04SubCodes.ClearFlashForNewFirmware);
        }

        public bool ExecuteCommand(byte subCode)
        {
            var req = CTS04FrameFactory.CreateFrame(GetGMAddress(factoryNumber), CTS04FuncCode, subCode, new byte[0]);
            var result = false;

            var res = DataProtocol.Send(req, true);
            // A reply counts as success only when its function code is the request code with the
            // high bit set (108 + 0x80 = 236) and its first data byte echoes the sub-code sent. No
            // reply counts as failure.
            if (res != null && res.Code == CTS04FuncCode + 0x80)
                if (res.Data.Length != 0 && res.Data[0] == subCode)
                {
                    //Other functions
                    result = true;
                }

            return result;
        }


        /// <summary>
        /// Передать команду прибору
        /// </summary>
        /// <param name="cmdfun"></param>
        /// <param name="rawData"></param>
        /// <returns></returns>
        public bool ExecuteCommand(CTS04SubCodes cmdfun, byte[] rawData = null)
        {
            byte[] dataToWrite = new byte[0];
            if ((rawData != null) && (rawData.Length > 0))
            {
                dataToWrite = rawData;
            }
            var req = CTS04FrameFactory.CreateFrame(GetGMAddress(factoryNumber), CTS04FuncCode, (byte)cmdfun, dataToWrite);

            var result = false;
            IFrame resFrame = DataProtocol.Send(req, true);
            if (resFrame != null)
                if (resFrame.Code == CTS04FuncCode + 0x80
                    && resFrame.Data.Length != 0 && resFrame.Data[0] == (byte)cmdfun)
                {
                    result = true;
                }
            return result;
        }


        /// <summary>
        /// Передать команду, вернуть данные из ответа без кода функции и подкода
        /// </summary>
        /// <param name="cmdfun"></param>
        /// <param name="writer"></param>
        /// <returns></returns>
        public byte[] GetDataCommand(CTS04SubCodes cmdfun, IGazModemWriter writer = null)
        {
            byte[] resultData = null;
            byte[] dataToWrite = new byte[0];
            if ((writer != null) && (writer.RawData.Length > 0))
            {
                dataToWrite = writer.RawData;
            }
            var req = CTS04FrameFactory.CreateFrame(GetGMAddress(factoryNumber), CTS04FuncCode, (byte)cmdfun, dataToWrite);

            IFrame answer = DataProtocol.Send(req, true);
            if (answer != null)
            {
                // The reply must carry code 236 and echo the sub-code. Only bytes after that echo
                // are returned, so a reply holding just the echo yields null, the same as a
                // failure.
                if (answer.Code == CTS04FuncCode + 0x80
                    && answer.Data.Length != 0 && answer.Data[0] == (byte)cmdfun)
                {
                    //Other functions
                    if (answer.Data.Length > 1)
                        resultData = new List<byte>(answer.Data).GetRange(1, answer.Data.Length - 1).ToArray();
                }
            }
            return resultData;
        }

        public CTS04Time LastReadTime
        {
            get
            {
                return m_LastReadTime;
            }
            private set
            {
                m_LastReadTime = value;
                OnPropertyChanged("LastReadTime");
            }
        }

        /// <summary>
        /// Получить время
        /// </summary>
        /// <returns></returns>
        public CTS04Time GetTime()
        {
            var recv = GetDataCommand(CTS04SubCodes.GetTime);
            // The clock reply must be exactly 8 bytes: a date-time in the recorded layout
            // (minute to year, 5 bytes), one correction byte and a signed short.
            if (recv != null && recv.Length == 8)
            {
                using (IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(recv, 0x00))
                {
                    var dt = reader.GetDateTime(GMDateTime.RecordedDateTime);
                    var decR = reader.GetByte();//SummerWinterDecrement
                    var sumW = reader.GetShortInt();//Корректировка кварца RTC
                    var resRes = new CTS04Time(dt.Value, decR, sumW);
                    LastReadTime = resRes;
                    return resRes;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Установить время
        /// </summary>
        /// <param name="timeToSet"></param>
        /// <returns></returns>
        public bool SetTime(DateTime timeToSet)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteDateTime(GMDateTime.RecordedDateTime, timeToSet);
                return ExecuteCommand(CTS04SubCodes.SetTime, writer.RawData);
            }
        }

        /// <summary>
        /// устанавливает режим спец. прозрачности интерфейса RS-GAZ на выходную интерфейсную розетку, для взаимодействия со вторичной аппаратурой
        /// </summary>
        /// <returns></returns>
        protected bool SetOptoRsGazMode()
        {
            return ExecuteCommand(CTS04SubCodes.SetOptoRsGazMode);
        }

        /// <summary>
        /// Перевести интегратор в режим обслуживания GSM модема
        /// </summary>
        /// <returns></returns>
        public bool SetOptoGsmMode()
        {
            return ExecuteCommand(CTS04SubCodes.SetOptoGsmMode);
        }

        /// <summary>
        /// Диагностическая информация
        /// </summary>
        public CTS04Diangostic DiagnosticInfo
        {
            get { return m_DiagInfo; }
            private set { m_DiagInfo = value; OnPropertyChanged("DiagnosticInfo"); }
        }

        public CTS04Plate InfoTab
        {
            get { return m_InfoTab; }
            private set { m_InfoTab = value; OnPropertyChanged("InfoTab"); }
        }

        /// <summary>
        /// Этот метод предоставляет возможность получить табличку устройства
        /// </summary>
        /// <returns></returns>
        public CTS04Plate GetInfoTab()
        {
            var recv = GetDataCommand(CTS04SubCodes.GetInfoTab);
            if (recv != null && recv.Length > 0)
            {
                using (IGazModemReader reader = GazModemReaderWriterFactory.CreateGazModemReader(recv, 0x00))
                {
                    // The plate is a sequence of zero-terminated ASCII strings.
                    var resArr = reader.GetASCIIZValues();
                    var resRes = new CTS04Plate();
                    resRes.Init(resArr);

                    InfoTab = resRes;
                    return resRes;
                }
            }
            else
                return null;
        }

        /// <summary>
        /// Функция получения диагностической информации
        /// </summary>
        /// <returns></returns>
        public CTS04Diangostic GetDiagnosticInfo()
        {
            lock (lockObj)
            {
                var recv = GetDataCommand(CTS04SubCodes.GetDiagnosticInfo);
                if (recv != null && recv.Length > 0)
                {
                    // The reader is not disposed; the stream wraps only the received array.
                    var reader = new BinaryReader(new MemoryStream(recv));
                    var res = new CTS04Diangostic();
                    res.Init(reader);

                    DiagnosticInfo = res;

                    return DiagnosticInfo;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 52: Этот метод предоставляет возможность переключиться в расширеный режим диагностики устройства.
        /// </summary>
        /// <returns></returns>
        public bool TurnOnDebugMode()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOnDebugMode);
        }

        /// <summary>
        /// 53: Этот метод предоставляет возможность выйти из расширеного режима диагностики устройства.
        /// </summary>
        /// <returns></returns>
        public bool TurnOffDebugMode()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOffDebugMode);
        }

        public bool SendFirmwareData(byte[] data)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteBytes(data);
                return ExecuteCommand(CTS04SubCodes.FlashUpgrade, writer.RawData);
            }
        }

        /// <summary>
        /// Получить Аварии или события
        /// </summary>
        /// <param name="subCode"></param>
        /// <param name="isEvent"></param>
        /// <param name="startIdx"></param>
        /// <param name="count"></param>
        /// <param name="alDescs"></param>
        /// <returns></returns>
        protected CTS04Alarm[] GetAlarmsEvents(CTS04SubCodes subCode, bool isEvent, uint startIdx, ushort count, Dictionary<short, string> alDescs)
        {
            lock (lockObj)
            {
                var data = new List<byte>();
                // Start index (4 bytes) and count (2 bytes) are sent little-endian, as
                // BitConverter gives them on this platform.
                data.AddRange(BitConverter.GetBytes(startIdx));
                data.AddRange(BitConverter.GetBytes(count));

                var req = CTS04FrameFactory.CreateFrame(GetGMAddress(factoryNumber), CTS04FuncCode, (byte)subCode, data.ToArray());
                try
                {
                    IFrame resFrame = DataProtocol.Send(req, true);
                    if (resFrame != null)
                    {
                        // At least 6 data bytes are needed: 1 echoed sub-code, 4 bytes of start
                        // address and 2 bytes of count. The records follow in the same stream.
                        if (resFrame.Code == CTS04FuncCode + 0x80
                            && resFrame.Data.Length != 0 && resFrame.Data[0] == (byte)subCode
                            && resFrame.Data.Length >= 6//5 + 1 alCout
                            )
                        {
                            using (var reader = new BinaryReader(new MemoryStream(resFrame.Data)))
                            {
                                var resCode = reader.ReadByte();
                                var startRAddr = reader.ReadUInt32();
                                var alCout = reader.ReadUInt16();
                                var resRes = new CTS04Alarm[alCout];
                                for (int i = 0; i < alCout; i++)
                                {
                                    var curAl = new CTS04Alarm();
                                    curAl.Init(reader, isEvent, alDescs);
                                    resRes[i] = curAl;
                                }

                                return resRes;
                            }
                        }
                    }
                }
                catch (Exception) { }

                return null;
            }
        }

        /// <summary>
        /// Получить все аварии или события
        /// </summary>
        /// <param name="subCode"></param>
        /// <param name="isEvent"></param>
        /// <param name="step"></param>
        /// <param name="alDescs"></param>
        /// <param name="startAlarm"></param>
        /// <param name="progress"></param>
        /// <param name="stopEv"></param>
        /// <returns></returns>
        protected CTS04Alarm[] GetAllCTS04AlarmsEvents(CTS04SubCodes subCode, bool isEvent, ushort step, Dictionary<short, string> alDescs,
            uint startAlarm = 0, Action<CTS04Alarm[]> progress = null, ManualResetEvent stopEv = null)
        {
            lock (lockObj)
            {
                // ALC starts at UInt32.MaxValue, so in practice the loop ends only on a failed or
                // empty read, which sets it to 0, or on stopEv. Each batch subtracts its count.
                uint ALC = UInt32.MaxValue;
                uint curIdx = startAlarm;
                var resList = new List<CTS04Alarm>();
                // Each batch is handed to progress as soon as it is read. The result is null when
                // nothing at all was collected, even if reads succeeded.
                do
                {
                    if (stopEv != null && stopEv.WaitOne(0, false))
                        break;
                    try
                    {
                        var AllRes = GetAlarmsEvents(subCode, isEvent, curIdx, step, alDescs);
                        if (AllRes != null)
                        {
                            resList.AddRange(AllRes);
                            if (progress != null)
                                progress(AllRes);
                            ALC -= (ushort)AllRes.Length;
                            // The next batch starts after the highest index received, not after
                            // startIdx + count, so gaps in device indexes are skipped. An empty
                            // batch makes Max throw; the catch then ends the loop.
                            curIdx = AllRes.Max(z => z.Index) + 1;
                        }
                        else
                            ALC = 0;
                    }
                    catch (Exception) { ALC = 0; }
                } while (ALC > 0);

                if (resList.Count > 0)
                    return resList.ToArray();
                else
                    return null;
            }
        }

        /// <summary>
        /// Получить все аварии
        /// </summary>
        /// <param name="step"></param>
        /// <param name="alDescs"></param>
        /// <param name="startAlarm"></param>
        /// <param name="progress"></param>
        /// <param name="stopEv"></param>
        /// <returns></returns>
        public CTS04Alarm[] GetAllCTS04Alarms(ushort step, Dictionary<short, string> alDescs,
            uint startAlarm = 0, Action<CTS04Alarm[]> progress = null, ManualResetEvent stopEv = null)
        {
            return GetAllCTS04AlarmsEvents(CTS04SubCodes.GetAlarms, false, step, alDescs, startAlarm, progress, stopEv);
        }


        /// <summary>
        /// Этот метод предоставляет возможность очистить буфер прочитанной из прибора информации.
        /// </summary>
        /// <param name="profileNum"></param>
        /// <returns></returns>
        public bool ClearRsGazData(byte profileNum)
        {
            bool result = false;

            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                // The profile number goes out as a 2-byte word. Success needs the first reply byte
                // to echo it and at least one more byte after it.
                writer.WriteWordValue((ushort)profileNum);

                var recv = GetDataCommand(CTS04SubCodes.ClearReadedDataFromEEPROM, writer);
                if (recv != null && recv.Length > 1 && recv[0] == profileNum)
                    result = true;
                else
                    result = false;
                // Raised on every call, whatever the result.
                OnPropertyChanged("InfoTab");
                return result;
            }
        }

        /// <summary>
        /// 143: Этот метод предоставляет возможность очистить буфер зарегистрированных аварий.
        /// </summary>
        /// <returns></returns>
        public bool ClearAlarms()
        {
            var res = ExecuteCommand(CTS04SubCodes.ClearAlarms);

            // Listeners are notified only when the device confirmed the clear.
            if (res)
                OnAlarmsCleared();

            return res;
        }

        /// <summary>
        /// 144: Этот метод предоставляет возможность очистить буфер зарегистрированных событий.
        /// </summary>
        /// <returns></returns>
        public bool ClearEvents()
        {
            var res = ExecuteCommand(CTS04SubCodes.ClearEvents);

            if (res)
                OnEventsCleared();

            return res;
        }

        /// <summary>
        /// 4: Этот метод предоставляет возможность сбросить прибор до заводских установок. (Для выполнения этого действия необходим уровень доступа СЕРВИС)
        /// </summary>
        /// <returns></returns>
        public bool RestoreDefaultCfg()
        {
            return ExecuteCommand(CTS04SubCodes.RestoreDefaultConfiguration);
        }

        /// <summary>
        /// Получить все события
        /// </summary>
        /// <param name="step"></param>
        /// <param name="evDescs"></param>
        /// <param name="startEvnt"></param>
        /// <param name="Progress"></param>
        /// <param name="stopEv"></param>
        /// <returns></returns>
        public CTS04Alarm[] GetAllCTS04Events(ushort step, Dictionary<short, string> evDescs,
            uint startEvnt = 0, Action<CTS04Alarm[]> Progress = null, ManualResetEvent stopEv = null)
        {
            return GetAllCTS04AlarmsEvents(CTS04SubCodes.GetEvents, true, step, evDescs, startEvnt, Progress, stopEv);
        }


        /// <summary>
        /// 48:Отсылает на заранее сконфигурированный телефонный номер SMS с заранее заданным текстом. Обработчик этой SMS запускает эмуляцию как нажатие кнопки СТАРТ.
        /// </summary>
        /// <param name="numID"></param>
        /// <returns></returns>
        public bool SendTestSMS(byte numID)
        {
            return ExecuteCommand(CTS04SubCodes.SendTestSMS, new byte[] { numID });
        }

        /// <summary>
        /// 146: Этот метод предоставляет возможность полностью сбросить ёмкости событий прибора, необходим уровень СЕРВИС.
        /// </summary>
        /// <returns></returns>
        public bool ClearAllExtFlash()
        {
            return ExecuteCommand(CTS04SubCodes.ClearAllExtFlash);
        }

        /// <summary>
        /// 147: Предназначен для переключения прибора в режим производства. В этом режиме прекращается запись Alarm и Event, снижается время опроса дискретных входов. Метод осуществляет установку значения в регистре Mode EEPROMа в "Ожидание".
        /// </summary>
        /// <returns></returns>
        public bool EnterPrducerMode()
        {
            return ExecuteCommand(CTS04SubCodes.EnterProducerMode);
        }
        /// <summary>
        /// 150: Предназначен для переключения прибора в режим анализа потребления по истойнику Rs Gaz. В этом режиме прибор ведёт отсчёт запросов по источнику и каждые N(см конфигурацию регистр STE) минут записывает данные события.
        /// </summary>
        /// <returns></returns>
        public bool TurnOnRsGazCurrentCheck()
        {
            return ExecuteCommand(CTS04SubCodes.CheckRsGazCurrentOn);
        }
        /// <summary>
        /// 151: Предназначен для выхода из режима анализа потребления по истойнику Rs Gaz.
        /// </summary>
        /// <returns></returns>
        public bool TurnOffRsGazCurrentCheck()
        {
            return ExecuteCommand(CTS04SubCodes.CheckRsGazCurrentOff);
        }
        /// <summary>
        /// 129: Этот метод предоставляет возможность включить интерфейс RS - GAZ.
        /// </summary>
        /// <returns></returns>
        public bool TurnOnRsGaz()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOnRsGaz);
        }
        /// <summary>
        /// 130: Этот метод предоставляет возможность выключить интерфейс RS - GAZ. Необходимо для снижения потребления прибора.
        /// </summary>
        /// <returns></returns>
        public bool TurnOffRsGaz()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOffRsGaz);
        }
        /// <summary>
        /// 131: Этот метод предоставляет возможность включить GSM интерфейс.
        /// </summary>
        /// <returns></returns>
        public bool TurnOnGSM()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOnGsm);
        }
        /// <summary>
        /// 132: Этот метод предоставляет возможность выключить GSM интерфейс. Необходимо для снижения потребления прибора.
        /// </summary>
        /// <returns></returns>
        public bool TurnOffGSM()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOffGsm);
        }
        /// <summary>
        /// 133: Этот метод предоставляет возможность включить светодиоды состояния интерфейса RS - GAZ, GSM и NC.
        /// </summary>
        /// <returns></returns>
        public bool TurnOnLEDs()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOnAllLEDs);
        }
        /// <summary>
        /// 134: Этот метод предоставляет возможность выключить светодиоды состояния интерфейса RS - GAZ, GSM и NC. Необходимо для снижения потребления прибора.
        /// </summary>
        /// <returns></returns>
        public bool TurnOffLEDs()
        {
            return ExecuteCommand(CTS04SubCodes.TurnOffAllLEDs);
        }

        /// <summary>
        /// 128: Этот метод предоставляет возможность записать табличку устройства
        /// </summary>
        /// <param name="tab"></param>
        /// <returns></returns>
        public bool WriteDevicePlate(string[] tab)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteZTStrings(tab);
                return ExecuteCommand(CTS04SubCodes.WriteTab, writer.RawData);
            }
        }



        /// <summary>
        /// Версия модема 
        /// </summary>
        public string ModemVersion
        {
            get { return m_ModemVersion; }
            private set { m_ModemVersion = value; OnPropertyChanged("ModemVersion"); }
        }

        /// <summary>
        /// Этот метод предоставляет возможность получить версию модема 
        /// </summary>
        /// <returns></returns>
        public string GetModemVersion()
        {
            var recv = GetDataCommand(CTS04SubCodes.GetModemVersion);
            if (recv != null && recv.Length > 0)
            {
                // The whole payload after the sub-code echo is read as ASCII text.
                ModemVersion = Encoding.ASCII.GetString(recv);

                return ModemVersion;
            }
            else
                return null;
        }

        /// <summary>
        /// 2: Уровень авторизации
        /// </summary>
        public CTS04AuthMode Authorization
        {
            get { return m_Authorization; }
            private set { m_Authorization = value; OnPropertyChanged("Authorization"); }
        }

        /// <summary>
        /// 2: Этот метод предоставляет возможность получить уровень доступа текущего пользователя.
        /// </summary>
        /// <returns></returns>
        public CTS04AuthMode? GetAuhorizationLevel()
        {
            var res = GetDataCommand(CTS04SubCodes.GetAuhorizationLevel);

            if (res != null && res.Length > 0)
            {
                // The cached level follows the device's answer, not the last Login.
                Authorization = (CTS04AuthMode)res[0];

                return (CTS04AuthMode)res[0];
            }
            else
                return null;
        }



        /// <summary>
        /// 153: Этот метод предоставляет возможность проверить факт наличия ожидающего передачи архива в прибор.
        /// </summary>
        /// <param name="profileNum"></param>
        /// <returns></returns>
        public bool IsRsGazDataExists(byte profileNum)
        {
            var recv = GetUnreadRsGazData(profileNum, 0, 1);

            // The device is taken to hold unread data only when a 9-byte reply echoes the profile
            // number, start address 0 and length 1. That is 2 + 4 + 2 header bytes plus one data
            // byte.
            if (recv != null && recv.Length == 9 && BitConverter.ToUInt16(recv, 0) == profileNum
                && BitConverter.ToUInt32(recv, 2) == 0 && BitConverter.ToUInt16(recv, 6) == 1)
            {
                return true;
            }
            else
                return false;
        }



        /// <summary>
        /// 154:  Этот метод предоставляет возможность запросить архив прибора.
        /// </summary>
        /// <param name="profileNum"></param>
        /// <param name="startAddress"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        protected byte[] GetUnreadRsGazData(byte profileNum, uint startAddress, ushort length)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteWordValue((ushort)profileNum);
                writer.WriteDWordValue(startAddress);
                writer.WriteWordValue(length);

                (DataProtocol as GazModemProtocol).ExpectedFuncCodes = new byte[] { 236 };
                var res = GetDataCommand(CTS04SubCodes.GetUnreadRsGazData, writer);
                (DataProtocol as GazModemProtocol).ExpectedFuncCodes = null;
                return res;
            }
        }

        /// <summary>
        /// 154:  Этот метод предоставляет возможность получить все архивные записи в прибор.
        /// </summary>
        /// <param name="profileNum"></param>
        /// <param name="step"></param>
        /// <returns></returns>
        public byte[] GetAllUnreadRsGazData(byte profileNum, ushort step)
        {
            lock (lockObj)
            {
                uint startAddress = 0;
                var LogList = new List<byte>();
                // Reads the archive in chunks of up to step bytes. Each chunk restarts at the
                // echoed start address plus the length received; e.g. start 0 with 200 bytes
                // returned asks next from 200. The loop ends on a zero length, an empty or failed
                // reply, or a profile mismatch, keeping whatever was gathered.
                do
                {
                    try
                    {
                        var partRes = GetUnreadRsGazData(profileNum, startAddress, step);
                        if (partRes != null && partRes.Length > 0)
                        {
                            using (var reader = new BinaryReader(new MemoryStream(partRes)))
                            {
                                // A reply for a different profile aborts the read; the catch below
                                // turns this into a normal end of loop.
                                if (reader.ReadUInt16() != profileNum)
                                    throw new Exception("Niezgodny numer profilu");
                                uint rStartRAddr = reader.ReadUInt32();
                                ushort dataLen = reader.ReadUInt16();
                                if (dataLen == 0)
                                    break;
                                else
                                {
                                    LogList.AddRange(reader.ReadBytes(dataLen));
                                    startAddress = rStartRAddr + dataLen;
                                }
                            }
                        }
                        else
                            break;
                    }
                    catch (Exception) { break; }
                } while (true);

                if (LogList.Count > 0)
                    return LogList.ToArray();
                else
                    return null;
            }
        }

        public bool CopyConfigToFlash()
        {
            return ExecuteCommand(CTS04SubCodes.CopyConfigToFlash);
        }

        /// <summary>
        /// 239: Этот метод предоставляет возможность запросить ADC RawValues
        /// </summary>
        /// <returns></returns>
        public CTS04ADCRawValue GetADCRawValues()
        {
            lock (lockObj)
            {
                var recv = GetDataCommand(CTS04SubCodes.GetADCRawValues);
                if (recv != null && recv.Length > 0)
                {
                    using (var reader = new BinaryReader(new MemoryStream(recv)))
                    {
                        var res = new CTS04ADCRawValue();
                        res.Init(reader);
                        return res;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Уточнить активные программы
        /// </summary>
        /// <returns></returns>
        public CTS04ActivePrograms ReadActivePrograms()
        {
            lock (lockObj)
            {
                var recv = GetDataCommand(CTS04SubCodes.ReadActivePrograms);
                if (recv != null && recv.Length > 0)
                {
                    using (var reader = new BinaryReader(new MemoryStream(recv)))
                    {
                        var res = new CTS04ActivePrograms();
                        res.Init(reader);

                        ActivePrograms = res;

                        return res;
                    }
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 148: Этот метод предоставляет возможность подтвердить замену батарей и изменить интервал контроля напряжения батарей и ёмкости EEPROM.
        /// </summary>
        /// <returns></returns>
        public bool ChangeBatteries()
        {
            return ExecuteCommand(CTS04SubCodes.ChangeBatteries);
        }

        /// <summary>
        /// 45: Этот метод предоставляет возможность синхронизировать время устройства с NTP сервером
        /// </summary>
        /// <returns></returns>
        public bool SynchronizeWithNTP()
        {
            return ExecuteCommand(CTS04SubCodes.SynchronizeWithNTP);
        }

        /// <summary>
        /// Прочитать табличку устройства, синхронизированную для профиля
        /// </summary>
        /// <param name="profNum"></param>
        /// <returns></returns>
        public DeviceInfo09 GetDevicePlate(byte profNum)
        {
            using (var writer = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                writer.WriteWordValue((ushort)profNum);

                (DataProtocol as GazModemProtocol).ExpectedFuncCodes = new byte[] { 236, 127, 126 };
                var recv = GetDataCommand(CTS04SubCodes.GetSyncPlate, writer);
                (DataProtocol as GazModemProtocol).ExpectedFuncCodes = null;

                if (recv != null && recv.Length > 0)
                {
                    // The returned data holds a whole embedded GazModem frame. It is parsed again
                    // and only the first frame's data forms the plate.
                    var frames = GazModemHelpers.GetFrames(new List<byte>(recv), new GazModemProtocolSettings(), 1, null);
                    if (frames != null && frames.Length > 0)
                        return new DeviceInfo09(frames[0].Data, null);
                    else
                        return null;
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// Сбросить конфигурацию в оперативной памяти
        /// </summary>
        /// <returns></returns>
        public bool ResetConfigInRAM()
        {
            return ExecuteCommand(CTS04SubCodes.ClearConfigInRAM);
        }

        /// <summary>
        /// Завершить работу сервера
        /// </summary>
        /// <returns></returns>
        public bool ShutdownServer()
        {
            return ExecuteCommand(CTS04SubCodes.ShutdownServer);
        }

        /// <summary>
        /// Получить токен
        /// </summary>
        /// <returns></returns>
        public ushort? GetToken()
        {
            lock (lockObj)
            {
                var recv = GetDataCommand(CTS04SubCodes.GetToken);
                // Needs at least 2 bytes; a 1-byte reply makes BitConverter throw.
                if (recv != null && recv.Length > 0)
                    return BitConverter.ToUInt16(recv, 0);
                else
                    return null;
            }
        }

        /// <summary>
        /// Установить состояние сети
        /// </summary>
        /// <param name="networkState"></param>
        /// <returns></returns>
        public bool SetNetworkState(byte networkState)
        {
            return ExecuteCommand(CTS04SubCodes.SetNetworkState, new byte[] { networkState });
        }

        /// <summary>
        /// Обновить ПО модема (пользовательский режим)
        /// </summary>
        /// <returns></returns>
        public bool ModemUpgradeUser()
        {
            return ExecuteCommand(CTS04SubCodes.ModemUpgradeUser);
        }

        public CTS04ActivePrograms ActivePrograms
        {
            get
            {
                return m_ActivePrograms;
            }
            private set
            {
                m_ActivePrograms = value;
                OnPropertyChanged("ActivePrograms");
            }
        }
        protected void OnEventsCleared()
        {
            if (EventsCleared != null)
                EventsCleared(this, EventArgs.Empty);
        }

        protected void OnAlarmsCleared()
        {
            if (AlarmsCleared != null)
                AlarmsCleared(this, EventArgs.Empty);
        }

        #endregion public_internal funcs

        #region protected_private funcs
        /// <summary>
        /// Завершает обмен с каналом
        /// </summary>
        protected bool CloseOptoRsGazMode()
        {
            // Pauses half a second before stopping the program so pending exchanges can finish.
            System.Threading.Thread.Sleep(500);
            bool _res = ProgramStop();
            return _res;
        }

        /// <summary>
        /// запускает обмен с каналом и устанавливает прозрачные режимы
        /// </summary>
        protected bool OpenGsmRsGazModeOnline()
        {
            return ExecuteCommand(CTS04SubCodes.OpenGsmRsGazModeOnline);
        }

        /// <summary>
        /// Завершает обмен с каналом в режиме ON-LINE
        /// </summary>
        protected bool CloseGsmRsGazModeOnline()
        {
            // Closing the online channel counts as successful only when the device confirms GPRS
            // configuration mode.
            if (EnterConfigMode() == ConfigMode.GPRS)
                return true;
            else
                return false;
        }

        #endregion protected_private funcs
    }
}
