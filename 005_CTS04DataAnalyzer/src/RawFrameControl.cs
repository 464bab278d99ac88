using System.Text;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    /// <summary>
    /// Pola wybranej ramki: nagłówek, dane (hex) i zakończenie
    /// </summary>
    public partial class RawFrameControl : UserControl
    {
        public RawFrameControl()
        {
            InitializeComponent();
        }

        public void ShowFrame(FrameWrapper frame)
        {
            if (frame == null)
            {
                rchFrame.Clear();
                return;
            }

            IFrame f = frame.Frame;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("Ramka {0} ({1}), offset {2}, długość {3}\n", frame.Index, frame.FrameMode, frame.StartIdx, f.RawFrame.Length);
            sb.AppendFormat("Bajt startu: 0x{0:X2}\n", f.StartByte);
            sb.AppendFormat("Długość: {0}\n", f.Length);
            sb.AppendFormat("Adres odbiorcy: {0}\n", f.ReceiverAddress);
            sb.AppendFormat("Adres nadawcy: {0}\n", f.SenderAddress);
            sb.AppendFormat("Funkcja: 0x{0} {1}\n", frame.FrameCode, frame.FrameType);
            sb.AppendFormat("Dane ({0} B): {1}\n", f.Data.Length, HexHelpers.HexToString(f.Data));
            sb.AppendFormat("CRC: 0x{0:X4}\n", f.CRC);
            sb.AppendFormat("Bajt stopu: 0x{0:X2}\n", f.StopByte);
            rchFrame.Text = sb.ToString();
        }
    }
}
