/*
 * Base class for data items shown as plain text: InitData fills a read-only, fill-docked
 * RichTextBox with the text that the subclass's GetData builds from the inherited frames.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using EvmeLix;

namespace CTS04DataAnalyzer
{
    public abstract class StringDataGM2DataItem : DataGM2DataItem
    {

        public override Control InitData()
        {
            RichTextBox rtb = new RichTextBox();
            rtb.ReadOnly = true;
            rtb.Dock = DockStyle.Fill;

            string data = GetData(frames);
            // Null or empty text gives no control at all.
            if (!string.IsNullOrEmpty(data))
            {
                rtb.AppendText(data);
                return rtb;
            }
            else
                return null;
        }

        protected abstract string GetData(List<IFrame> frames);
    }
}
