using System;
using EvmeLix;
using EvmeLix.GazModem;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Wiersz tabeli ramek: ramka znaleziona w zrzucie, jej numer i położenie
    /// </summary>
    public class FrameWrapper
    {
        private readonly FrameWr frameWr;

        public FrameWrapper(FrameWr frame, int index, IGMDataStorage ds)
        {
            frameWr = frame;
            Index = index;
            DataStorage = ds;
        }

        public IFrame Frame { get { return frameWr.Frame; } }

        public IGMDataStorage DataStorage { get; private set; }

        public int Index { get; private set; }

        public int StartIdx { get { return frameWr.StartIdx; } }

        public int StopIdx { get { return frameWr.StopIdx; } }

        /// <summary>
        /// Odpowiedź ma ustawiony najstarszy bit kodu funkcji
        /// </summary>
        public bool IsAnswer { get { return (Frame.Code & 0x80) != 0; } }

        public string FrameMode { get { return IsAnswer ? "Odpowiedź" : "Zapytanie"; } }

        public string FrameCode { get { return Frame.Code.ToString("X2"); } }

        /// <summary>
        /// Funkcja ramki; dla ramek CTS04 (108) także jej podfunkcja
        /// </summary>
        public string FrameType
        {
            get
            {
                int fun = Frame.Code & 0x7F;
                if (fun == CTS04Device.CTS04FuncCode && Frame.Data.Length > 0)
                    return string.Format("CTS04: {0}", (CTS04SubCodes)Frame.Data[0]);
                return string.Format("F=0x{0:X2}", fun);
            }
        }
    }
}
