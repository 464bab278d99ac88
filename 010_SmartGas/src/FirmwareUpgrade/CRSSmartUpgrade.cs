/*
 * Loads a CRS04 firmware image and uploads it to a device through a SmartGas object channel.
 * CRS04FirmwareFile reads a 32-byte trailer (CRS04FirmwareFileHeader with its bootloader and
 * firmware sub-headers), then cuts the bootloader and firmware blocks at the start of the file
 * into address/data pages. CRS04FirmwareUL runs one upload against an ICRS04SmartUpgrade in a
 * fixed order: clear flash, send re-split pages one at a time, compute a CRC16 over an XORed flash
 * image and compare it with the expected value, then ask the device to confirm. CRS04SmartUpgrade
 * implements those device calls by writing a mode/function frame into one shared byte-array object
 * and checking the sender's reply.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using SmartGas;
using System.Threading;
using SmartGas.Objects;
using SmartGasSender;
using EvmeLix;
using EvmeLix.GazModem;

namespace SmartGas.FirmwareUpgrade
{ 
    /// <summary>
    /// Bootloader sub-header of the trailer, 12 bytes on disk: 2 version bytes, then CRC, page size
    /// and page count as UInt16, then the byte length of the bootloader block as UInt32.
    /// </summary>
    public class CRS04BlHdr
    {
        public Byte[] Version { get; private set;}
        public UInt16 CRC { get; private set; }
        public UInt16 PageSize { get; private set; }
        public UInt16 PagesCount { get; private set; }
        public UInt32 DataCount { get; private set; }

        /// <summary>
        /// Reads the fields in declaration order with BinaryReader, so multi-byte values are
        /// little-endian. It returns true without checking any value; a short stream ends in an
        /// EndOfStreamException.
        /// </summary>
        public bool Init(System.IO.BinaryReader br)
        {
            Version = br.ReadBytes(2);
            CRC = br.ReadUInt16();
            PageSize = br.ReadUInt16();
            PagesCount = br.ReadUInt16();
            DataCount = br.ReadUInt32();
            return true;
        }
    }

    /// <summary>
    /// Parsed CRS04 image: the trailer header plus the bootloader and firmware blocks, each turned
    /// into a list of address/data records.
    /// </summary>
    public class CRS04FirmwareFile
    {
        public PageRaw[] BLData { get; private set; }
        public PageRaw[] FWData { get; private set; }
        public CRS04FirmwareFileHeader Header { get; private set; }

        /// <summary>
        /// The whole file is loaded into memory first, because the trailer is read before the data
        /// and the parser seeks both ways.
        /// </summary>
        public bool Init(string filePath)
        {
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(System.IO.File.ReadAllBytes(filePath)))
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(ms))
                {
                    return Init(br);
                }
            }
        }

        public bool Init(System.IO.BinaryReader br)
        {
            // The trailer is the last 32 bytes: 5 caption bytes + 1 structure byte + 12 for the
            // bootloader sub-header + 14 for the firmware sub-header = 32.
            br.BaseStream.Position = br.BaseStream.Length-32;
            Header = new CRS04FirmwareFileHeader();
            if (Header.Init(br))
            {
                // The data starts at offset 0. The bootloader block takes BootloaderHdr.DataCount
                // bytes and the firmware block follows it directly, so the second ReadBytes
                // continues where the first stopped. When the caption check fails, BLData and
                // FWData stay null.
                br.BaseStream.Position = 0;
                Byte[] blData = br.ReadBytes( (int)Header.BootloaderHdr.DataCount);
                Byte[] fwData = br.ReadBytes((int)Header.FirmwareHdr.DataCount);
                BLData = GetPages(blData, Header.BootloaderHdr.PagesCount);
                FWData = GetPages(fwData, Header.FirmwareHdr.PagesCount);
                return true;
            }
            else
                return false;                
        }

        /// <summary>
        /// Each record in a block is a UInt32 start address, a UInt16 length and that many data
        /// bytes. Exactly pagesCount records are read, so the count in the sub-header must match
        /// the block contents.
        /// </summary>
        private PageRaw[] GetPages(byte[] rawData, UInt16 pagesCount)
        {
            List<PageRaw> rv = new List<PageRaw>();
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream(rawData))
            {
                using (System.IO.BinaryReader br = new System.IO.BinaryReader(ms))
                {
                    for (int i = 0; i < pagesCount; i++)
                    {
                        UInt32 addr = br.ReadUInt32();
                        UInt16 len = br.ReadUInt16();
                        // If the block ends early, ReadBytes returns fewer bytes than len, and the
                        // following ReadUInt32 throws.
                        Byte[] data = br.ReadBytes(len);
                        PageRaw p = new PageRaw(addr, data);
                        rv.Add(p);
                    }
                }
            }
            return rv.ToArray();
        }
    }

    /// <summary>
    /// Firmware sub-header, 14 bytes on disk. It matches the bootloader sub-header except that the
    /// version is 4 bytes long.
    /// </summary>
    public class CRS04FWHdr
    {
        public Byte[] Version { get; private set; }
        public UInt16 CRC { get; private set; }
        public UInt16 PageSize { get; private set; }
        public UInt16 PagesCount { get; private set; }
        public UInt32 DataCount { get; private set; }

        public bool Init(System.IO.BinaryReader br)
        {
            Version = br.ReadBytes(4);
            CRC = br.ReadUInt16();
            PageSize = br.ReadUInt16();
            PagesCount = br.ReadUInt16();
            DataCount = br.ReadUInt32();
            return true;
        }
    }

    public class CRS04FirmwareFileHeader
    {
        public String Caption { get; private set; }
        public Byte StructVer { get; private set; }
        public CRS04BlHdr BootloaderHdr { get; private set; }
        public CRS04FWHdr FirmwareHdr { get; private set; }

        /// <summary>
        /// Reads the caption and structure byte first. The sub-headers are parsed only when the
        /// caption equals "CRS04"; otherwise both stay null and the method returns false.
        /// </summary>
        public bool Init(System.IO.BinaryReader br)
        {
            Caption = System.Text.Encoding.ASCII.GetString(br.ReadBytes(5));
            StructVer = br.ReadByte();
            if (Caption == "CRS04")
            {
                BootloaderHdr = new CRS04BlHdr();
                BootloaderHdr.Init(br);
                FirmwareHdr = new CRS04FWHdr();
                FirmwareHdr.Init(br);
                return true;
            }
            else
                return false;
        }

        public string VersionString
        {
            get 
            {
                if (BootloaderHdr != null && FirmwareHdr != null)
                {
                    return string.Format(string.Format("{0}.{1}.{2}.{3}:{4}.{5}", FirmwareHdr.Version[0], FirmwareHdr.Version[1], FirmwareHdr.Version[2], FirmwareHdr.Version[3], BootloaderHdr.Version[0], BootloaderHdr.Version[1]));
                }
                else
                    return null;
            }
        }
    }

    /// <summary>
    /// Runs one firmware upload through an ICRS04SmartUpgrade. pSize limits the bytes per
    /// transmitted page, and xor is applied to every data byte before the CRC is computed.
    /// </summary>
    public class CRS04FirmwareUL
    {
        protected ICRS04SmartUpgrade Device;
        protected int pSize;
        protected byte xor;

        /// <summary>
        /// The default 0xF8 (248) stays under the 0xFF per-frame data limit that
        /// CRS04SmartUpgrade.PrepareFrameSend enforces.
        /// </summary>
        public CRS04FirmwareUL(ICRS04SmartUpgrade device, int pageSize = 0xF8, byte xorValue = 0xA1)
        {
            this.Device = device;
            this.pSize = pageSize;
            this.xor = xorValue;
        }

        /// <summary>
        /// Lowest start address among the pages. First throws on an empty list.
        /// </summary>
        private UInt32 GetStartAddress(List<PageRaw> pages)
        {
            return pages.OrderBy(w => w.StartAddress).First().StartAddress;
        }

        /// <summary>
        /// Exclusive end address of the page with the highest start address. Example: start 0x2000
        /// with 100 bytes gives 0x2064.
        /// </summary>
        private UInt32 GetLastAddress(List<PageRaw> pages)
        {
            var last = pages.OrderBy(w => w.StartAddress).Last();
            return (UInt32)((UInt32)last.StartAddress + last.Data.Length);
        }

        /// <summary>
        /// Passes the input pages through PageSorter, then hands each returned block's data to
        /// Split with maxPageSize. Each chunk becomes a page whose address is the block start plus
        /// the lengths of the chunks before it.
        /// </summary>
        private PageRaw[] GeneratePages(PageRaw[] data, UInt16 maxPageSize)
        {
            PageSorter ps = new PageSorter();
            var sorted = ps.PreapareContinousSortedBlocks(data);
            List<PageRaw> rv = new List<PageRaw>();
            foreach (PageRaw pr in sorted)
            {
                UInt32 addr = pr.StartAddress;
                foreach(Byte[] page in pr.Data.Split((int)maxPageSize))
                {
                    rv.Add(new PageRaw(addr, page));
                    // Example: a block at 0x1000 whose chunks are 248, 248 and 104 bytes gives
                    // pages at 0x1000, 0x10F8 and 0x11F0.
                    addr += (UInt32)page.Length;
                }
            }
            return rv.ToArray();
        }

        /// <summary>
        /// Returns a new array and leaves the input page untouched.
        /// </summary>
        private Byte[] PageXor(Byte[] page, Byte value)
        {
            Byte[] rv = new Byte[page.Length];
            for (int i = 0; i < page.Length; i++)
            {
                rv[i] = (byte)(page[i] ^ value);
            }
            return rv;
        }

        /// <summary>
        /// Builds a byte-per-address image. Every address in [StartAdres, LastCelAdress) starts as
        /// 0xFF, so gaps between pages read as 0xFF. The pages are then written in list order, so a
        /// later page overwrites an earlier one at an overlapping address.
        /// </summary>
        public static Dictionary<uint, byte> flash(List<PageRaw> b, uint StartAdres, uint LastCelAdress)
        {
            Dictionary<uint, byte> dict = new Dictionary<uint, byte>();

            for (uint i = StartAdres; i < LastCelAdress; i++)
            {
                dict.Add(i, 0xff);
            }

            uint adres;
            adres = 0;
            for (int i = 0; i < b.Count; i++)
            {
                adres = b[i].StartAddress;
                for (int n = 0; n < b[i].Data.Length; n++)
                {
                    dict[adres] = b[i].Data[n];
                    adres++;                    
                }
            }

            return dict;
        }

        /// <summary>
        /// Reads the image back in ascending address order from StartAdres and hashes the
        /// contiguous byte array. Example: AA BB at 0x100 and CC at 0x104 over range 0x100–0x105
        /// give AA BB FF FF CC.
        /// </summary>
        public static ushort FlashCRC16(List<PageRaw> b, uint StartAdres, uint LastCelAdress)
        {
            var dict = flash(b, StartAdres, LastCelAdress);
            var lista = new List<byte>();
            for (int i = 0; i < dict.Count; i++)                
            {
                lista.Add(dict[(uint)(StartAdres + i)]);
            }
            
            return EvmeLix.GazModem.GazModemHelpers.CalculateCRC16(lista.ToArray());
        }        

        /// <summary>
        /// Reports through onCompleted instead of throwing: exceptions raised inside the try end up
        /// as onCompleted(ex, false). The stop event is polled between stages, and an abort ends
        /// the call with onCompleted(abort exception, false).
        /// </summary>
        public virtual void SendFirmware(PageRaw[] firmware, UInt16 crcFromFile, Action<Exception, Boolean> onCompleted = null, Action<String, int> onProgress = null, EventWaitHandle stopEv = null, int delayMs = 0)
        {
            try
            {
                var srcList = firmware.ToList();

                if (stopEv != null && stopEv.WaitOne(0))
                {
                    onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                    return;
                }
                if (onProgress != null)
                    onProgress("Czyszczenie pamięci", 0);

                // Flash is cleared before any data is sent. When the device call fails, the stop
                // event is checked first, so a user abort is reported as an abort and not as a
                // clear failure.
                if (Device.ClearFlashForNewFirmware() == false)
                {
                    if (stopEv != null && stopEv.WaitOne(0))
                    {
                        onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                        return;
                    }
                    throw new Exception("Błąd czyszczenia pamięci");
                }

                if (stopEv != null && stopEv.WaitOne(0))
                {
                    onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                    return;
                }
                if (onProgress != null)
                    onProgress("Wgrywanie firmware", 0);

                // Pages are re-split to at most pSize bytes so that each fits one send frame.
                List<PageRaw> preparedPages = GeneratePages(srcList.ToArray(), (ushort)pSize).ToList();

                for (int i = 0; i < preparedPages.Count; i++)
                {
                    // A page the device does not acknowledge ends the upload immediately; no retry
                    // is attempted.
                    if (Device.SendFirmwareData(preparedPages[i].StartAddress, preparedPages[i].Data) == false)
                    {
                        if (stopEv != null && stopEv.WaitOne(0))
                        {
                            onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                            return;
                        }
                        throw new Exception("Błąd przesyłania firmware");
                    }
                    else
                    {
                        // Percentage of pages sent, using integer division. Example: page 3 of 8
                        // gives 300/8 = 37.
                        if (onProgress != null)
                            onProgress("", (int)((100 * (i + 1)) / preparedPages.Count));
                        // WaitOne(delayMs) is both the pause between pages and a stop check. With
                        // no stop event there is no pause at all.
                        if (stopEv != null && stopEv.WaitOne(delayMs))
                        {
                            onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                            return;
                        }
                    }
                }

                if (onProgress != null)
                    onProgress("Sprawdzanie CRC", 0);

                if (stopEv != null && stopEv.WaitOne(0))
                {
                    onCompleted(new Exception("Przerwano operację wgrywania firmware"), false);
                    return;
                }

                // The CRC is computed over XORed copies of the original file pages, not over the
                // re-split pages that were sent. srcList keeps the unmodified data.
                List<PageRaw> flashXORed = srcList.Select(
                        pg => new PageRaw(pg.StartAddress, PageXor(pg.Data, xor))
                        ).ToList();

                UInt16 crcMine = CRS04FirmwareUL.FlashCRC16(flashXORed, GetStartAddress(flashXORed), GetLastAddress(flashXORed));

                // The CRC check runs after every page has been sent. A mismatch throws before the
                // device is asked to confirm, so ExecuteFirmwareUpgrade is never called for it.
                if (crcFromFile != crcMine) { throw new Exception("błąd crc pliku"); }

                if (Device.ExecuteFirmwareUpgrade(crcMine) == false)
                {
                    throw new Exception("błąd crc firmware");
                }

                onCompleted.Invoke(null, true);                
            }
            catch (Exception ex)
            {
                // The only way failures leave this method; without an onCompleted callback they
                // are swallowed here.
                if (onCompleted != null)
                    onCompleted(ex, false);
            }
        }
    }

    /// <summary>
    /// Device side of the upgrade. Each operation writes a frame into the shared firmwareUpgrObj,
    /// sends it as a single put request, and treats a first reply with the same Id and
    /// LastOperation 0 as success.
    /// </summary>
    public class CRS04SmartUpgrade : ICRS04SmartUpgrade
    {
        ISender smartGasSender;
        ObjVal<Byte[]> firmwareUpgrObj;
        private FirmwareDef fMode;
        /// <summary>
        /// Signalled to abort the polling waits in ExecuteFirmwareUpgrade and
        /// ClearFlashForNewFirmware.
        /// </summary>
        private WaitHandle stopEvent;

        /// <summary>
        /// Read on every frame build and every poll, so a new value takes effect on the next call.
        /// </summary>
        public FirmwareDef FMode
        {
            get { return fMode; }
            set { fMode = value; }
        }

        public CRS04SmartUpgrade(ISender sgSender, ObjVal<byte[]> firmwareUpgradeObj, FirmwareDef mode, ManualResetEvent stopEv)
        {
            this.smartGasSender = sgSender;
            this.firmwareUpgrObj =  firmwareUpgradeObj;
            this.fMode = mode;
            this.stopEvent = stopEv;
        }

        /// <summary>
        /// Payload layout: 4 address bytes, 1 length byte, then the data. The length must fit in
        /// one byte, which is why more than 255 bytes throws. Example: 248 bytes at 0x1000 give a
        /// 2+4+1+248 = 255-byte frame.
        /// </summary>
        private byte[] PrepareFrameSend(FirmwareMode mode, UInt32 startAddress, byte[] data)
        {
            if (data.Length > 0xFF)
                throw new Exception("Data too large");
            List<byte> lst = new List<byte>();
            // BitConverter uses the machine's byte order, which is little-endian on common
            // platforms.
            lst.AddRange(BitConverter.GetBytes(startAddress));
            lst.Add((byte)data.Length);
            lst.AddRange(data);
            return PrepareFrame(mode, FirmwareFunction.Send, lst.ToArray());
        }

        /// <summary>
        /// Payload is the two CRC bytes in BitConverter order.
        /// </summary>
        private byte[] PrepareFrameConfirm(FirmwareMode mode, UInt16 crc)
        {
            List<byte> lst = new List<byte>();
            lst.AddRange(BitConverter.GetBytes(crc));
            return PrepareFrame(mode, FirmwareFunction.Confirm, lst.ToArray());
        }

        private byte[] PrepareFrameClear(FirmwareMode mode)
        {
            return PrepareFrame(mode, FirmwareFunction.Clear);
        }

        /// <summary>
        /// Every frame starts with a mode byte and a function byte; the payload follows when one is
        /// given.
        /// </summary>
        private byte[] PrepareFrame(FirmwareMode mode, FirmwareFunction fun, byte[] data = null)
        {
            List<byte> lst = new List<byte>();
            lst.Add((byte)mode);
            lst.Add((byte)fun);
            if (data != null)
                lst.AddRange(data);
            return lst.ToArray();
        }
         
        /// <summary>
        /// zwraca true jeżeli operacja odebrana poprawnie (sprawdzana jest odpowiednie spowiedź). false jeżeli wystąpił timeout lub błąd odpowiedzi.
        /// </summary>
        /// <param name="address">adres do którego wrzucone będą dane</param>
        /// <param name="data">wrzucane dane, maksymlany rozmiar to 0xFF</param>
        /// <returns>true jeżeli operacja się powiodła w przeciwnym razie false</returns>
        public bool SendFirmwareData(uint address, byte[] data)
        {
            firmwareUpgrObj.Value = PrepareFrameSend(fMode.Mode, address, data);
            // The frame is stored in the object's Value first, and PreaparePutRequest builds the
            // request from it. The object is shared, so calls must not overlap.
            var rv = smartGasSender.GetResponse(new IObjBase[] { firmwareUpgrObj.PreaparePutRequest() });
            if (rv == null)
                return false;
            if (rv.Length == 0) 
                return false;
            if (rv[0].Id != firmwareUpgrObj.Id)
                return false;
            // Only a zero LastOperation on the matching object counts as success. Any other code,
            // a missing reply or a reply for another object gives false.
            if ((UInt16)rv[0].LastOperation == 0) return true;

            return false;
        }

        /// <summary>
        /// zwraca true jeżeli operacja odebrana poprawnie (sprawdzana jest odpowiednie spowiedź). false jeżeli wystąpił timeout lub błąd odpowiedzi.
        /// </summary>
        /// <returns>true jeżeli operacja się powiodła w przeciwnym razie false</returns>        
        public bool ExecuteFirmwareUpgrade(UInt16 firmwareCrc)
        {
            // Polls until the device accepts the CRC. The same confirm frame is resent each round.
            // OBJD_ERR_NOT_INITIALISED is the only error that leads to another round; every other
            // outcome returns at once.
            Stopwatch st = new Stopwatch();
            st.Start();
            bool firstTime = true;
            do
            {
                firmwareUpgrObj.Value = PrepareFrameConfirm(fMode.Mode, firmwareCrc);
                var rv = smartGasSender.GetResponse(new IObjBase[] { firmwareUpgrObj.PreaparePutRequest() });
                if (rv == null)
                    return false;
                if (rv.Length == 0)
                    return false;
                if (rv[0].Id != firmwareUpgrObj.Id)
                    return false;
                if ((UInt16)rv[0].LastOperation == 0) return true;
                if (rv[0].LastOperation != ObjErrorCode.OBJD_ERR_NOT_INITIALISED) return false;
                // The deadline is checked before waiting, so the last wait can run past
                // MaxWaitTimeConfirmCRC by up to one wait interval.
                if (st.Elapsed > fMode.MaxWaitTimeConfirmCRC) return false;

                TimeSpan toWait = TimeSpan.FromMilliseconds(200);
                // The first pause uses the configured WaitTimeConfirmCRC, and later pauses are 200
                // ms.
                if (firstTime)
                {
                    toWait = fMode.WaitTimeConfirmCRC;
                    firstTime = false;
                }

                // A signalled stop event ends the polling with false.
                if (this.stopEvent.WaitOne(toWait, false))
                    return false;
            } while (true);
        }

        /// <summary>
        /// Same polling scheme as ExecuteFirmwareUpgrade, using the clear frame and the
        /// WaitTimeClear/MaxWaitTimeClear limits.
        /// </summary>
        public bool ClearFlashForNewFirmware()
        {
            Stopwatch st = new Stopwatch();
            st.Start();
            bool firstTime = true;
            do
            {
                firmwareUpgrObj.Value = PrepareFrameClear(fMode.Mode);
                var rv = smartGasSender.GetResponse(new IObjBase[] { firmwareUpgrObj.PreaparePutRequest() });
                if (rv == null)
                    return false;
                if (rv.Length == 0)
                    return false;
                if (rv[0].Id != firmwareUpgrObj.Id)
                    return false;
                if ((UInt16)rv[0].LastOperation == 0) return true;
                if (rv[0].LastOperation != ObjErrorCode.OBJD_ERR_NOT_INITIALISED) return false;
                if (st.Elapsed > fMode.MaxWaitTimeClear) return false;

                TimeSpan toWait = TimeSpan.FromMilliseconds(200);
                if (firstTime)
                {
                    toWait = fMode.WaitTimeClear;
                    firstTime = false;
                }

                if (this.stopEvent.WaitOne(toWait, false))
                    return false;
            } while (true);
        }
    }
}
