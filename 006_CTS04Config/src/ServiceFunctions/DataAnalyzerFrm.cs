using System;
using System.IO;
using System.Windows.Forms;
using CTS04DataAnalyzer;
using EvmeLix;

namespace CTS04Config.ServiceFunctions
{
    /// <summary>
    /// Okno analizy zrzutu danych RS-GAZ2 (plik .bin pobrany na stronie informacji o urządzeniu)
    /// </summary>
    public partial class DataAnalyzerFrm : Form
    {
        private CTS04Bin bin;

        public DataAnalyzerFrm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Wczytuje plik do analizy; tytuł okna to nazwa pliku
        /// </summary>
        public void LoadBin(CTS04Bin file)
        {
            bin = file;
            Text = "Analiza danych RS-GAZ2 - " + bin;
            dataCTS04UC1.Init(bin.ToString(), File.ReadAllBytes(bin.FullPath), null, bin.IsPlum);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            using (var of = new OpenFileDialog())
            {
                of.Filter = "Dane RS-GAZ2 (*.bin)|*.bin|Wszystkie pliki (*.*)|*.*";
                if (of.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    LoadBin(new CTS04Bin(of.FileName, btnPlum.Checked));
                }
                catch (Exception ex)
                {
                    Helpers.ShowExceptionMessage(this, ex);
                }
            }
        }

        private void btnPlum_CheckedChanged(object sender, EventArgs e)
        {
            if (bin != null)
                LoadBin(new CTS04Bin(bin.FullPath, btnPlum.Checked));
        }
    }
}
