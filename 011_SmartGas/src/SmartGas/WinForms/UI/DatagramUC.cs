/*
 * Shows a datagram as read-only text: total size and hex of the whole binary, then header length,
 * header hex and each information element, then data length and hex. InitDatagram clears the box
 * first, so each call replaces the previous view, and passing null leaves it empty.
 */
using System;
using System.Windows.Forms;
using SmartGas.DatagramLayer.Datagrams;

namespace SmartGas.WinForms.UI
{
    public partial class DatagramUC : UserControl
    {
        public DatagramUC()
        {
            InitializeComponent();
            this.richTextBox1.Text = "";


        }

        public void InitDatagram(IDatagram datagram)
        {
            richTextBox1.Clear();

            if (datagram != null)
            {
                richTextBox1.AppendText(String.Format("Datagram: {0}B{1}", datagram.GetBinary().Length, Environment.NewLine));

                // BitConverter.ToString gives dash-separated pairs such as "0A-FF"; removing the
                // dashes yields "0AFF".
                richTextBox1.AppendText(String.Format("{0}{1}", BitConverter.ToString(datagram.GetBinary()).Replace("-", ""), Environment.NewLine));

                // The newline argument is used twice, so a blank line sits before this section
                // label.
                richTextBox1.AppendText(String.Format("{1}Nagłówek: {0}B{1}", datagram.Header.Length, Environment.NewLine));
                // When IEs is null or empty, the header hex and element list are skipped but the
                // header length still shows.
                if (datagram.Header.IEs != null && datagram.Header.IEs.Length != 0)
                {
                    richTextBox1.AppendText(String.Format("{0}{1}", BitConverter.ToString(datagram.Header.GetBinary()).Replace("-", ""), Environment.NewLine));

                    richTextBox1.AppendText(String.Format("IE's: {0}{1}", datagram.Header.IEs.Length, Environment.NewLine));
                    for (int i = 0; i < datagram.Header.IEs.Length; i++)
                    {
                        // "x2" prints the identifier as two lowercase hex digits, so 10 becomes
                        // "0a".
                        richTextBox1.AppendText(String.Format("IE_I = {0}h\tIE_L= {1}\tIE_D = {2}{3}", datagram.Header.IEs[i].IE_I.ToString("x2"), datagram.Header.IEs[i].IE_L,
                            BitConverter.ToString(datagram.Header.IEs[i].IE_D).Replace("-", ""), Environment.NewLine));

                        richTextBox1.AppendText(String.Format("{1}{0}", Environment.NewLine, datagram.Header.IEs[i].ToString()));
                    }
                }

                richTextBox1.AppendText(String.Format("{1}Dane: {0}B{1}", datagram.Data.Length, Environment.NewLine));

                richTextBox1.AppendText(String.Format("{0}{1}", BitConverter.ToString(datagram.Data).Replace("-", ""), Environment.NewLine));
            }
        }
    }
}
