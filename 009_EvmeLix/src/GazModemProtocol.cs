using System.Collections.Generic;
using System.Threading;
using EvmeLix.GazModem;

namespace EvmeLix
{
    /// <summary>
    /// Protokół transmisji GazModem
    /// </summary>
    public class GazModemProtocol : DataProtocolBase<IFrame>
    {
        /// <summary>
        /// ustawienia protokołu
        /// </summary>
        public IProtocolSettings ProtocolSettings { get; protected set; }

        /// <summary>
        /// Czy adres sesji włączony
        /// </summary>
        public bool SesIDActive
        {
            get { return sesIDActive; }
            set { sesIDActive = value; }
        }

        /// <summary>
        /// adres startu sesji
        /// </summary>
        public ushort StartSA
        {
            get { return startSesID; }
            set { startSesID = value; }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="comm">port komunikacyjny</param>
        /// <param name="timeout">timeout</param>
        /// <param name="delay">opóźnienie</param>
        /// <param name="rtr">liczba powtórzeń</param>
        /// <param name="protCfg">konfiguracja protokołu</param>
        /// <param name="waitBeforeSendingFirstByteMs">czas oczekiwania przed wysłaniem pierwszego bajtu</param>
        /// <param name="stopEvent">event stopu</param>
        /// <param name="replaceSAwithSesID">czy podmienić adres na sesji</param>
        /// <param name="ignoreEcho">czy ignorować echo</param>
        public GazModemProtocol(ICommunication comm, int timeout, int delay, ushort rtr, IProtocolSettings protCfg, int waitBeforeSendingFirstByteMs, ManualResetEvent stopEvent = null, bool replaceSAwithSesID = false, bool ignoreEcho = false)
            : base(comm, timeout, delay, rtr, timeout, 2 * timeout, waitBeforeSendingFirstByteMs, stopEvent, ignoreEcho)
        {
            sesIDActive = replaceSAwithSesID;
            ProtocolSettings = protCfg;
            ExpectedFuncCodes = null;
        }

        /// <summary>
        /// modyfikuje ramkę przed wysłaniem
        /// </summary>
        /// <param name="data">ramka</param>
        protected override void ModifyFrameBeforeSend(IFrame data)
        {
            base.ModifyFrameBeforeSend(data);
            if (sesIDActive)
            {
                // Each sent frame gets a new sender address, one above the previous, wrapping from
                // 65535 to 0; the reply is matched against this value in AnalyzeBuffer.
                startSesID++;
                data.SenderAddress = startSesID;
            }

        }

        /// <summary>
        /// Oczekiwane kody funkcji, domyślnie null
        /// </summary>
        public byte[] ExpectedFuncCodes { get; set; }

        /// <summary>
        /// Analizuje bufor otrzymanych danych
        /// </summary>
        /// <param name="dataBuff">bufor danych</param>
        /// <returns>Otrzymana ramka danych</returns>
        protected override IFrame AnalyzeBuffer(List<byte> dataBuff)
        {
            var frms = GazModemHelpers.GetFrames(dataBuff, ProtocolSettings, 1, ExpectedFuncCodes);
            if (frms.Length > 0)
            {
                // With session addressing only a frame sent back to the current session address is
                // accepted, so stale replies to earlier requests are discarded.
                if (sesIDActive)
                {
                    foreach (var frm in frms)
                    {
                        if (frm.ReceiverAddress == startSesID)
                            return frm;
                    }
                    return null;
                }
                return frms[0];
            }
            return null;
        }

        private bool sesIDActive;
        private ushort startSesID;
    }
}
