/*
 * Base for data items that keep only frames carrying one function code, which each subclass
 * chooses, and later display them.
 */
namespace CTS04DataAnalyzer
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    using EvmeLix;

    public abstract class DataGM2DataItem : IGMDataItem
    {
        public abstract string Title { get; }

        protected List<IFrame> frames = new List<IFrame>();

        protected abstract byte FuncCode { get; }

        /// <summary>
        /// Przygotowuje pamięć do wyświetlenia danych
        /// </summary>
        public abstract Control InitData();

        /// <summary>
        /// The frame is appended on each matching call, so the same frame passed twice is stored
        /// twice.
        /// </summary>
        public virtual bool Initialize(IFrame frame)
        {
            if (frame.Code == FuncCode)
            {
                this.frames.Add(frame);
                return true;
            }

            return false;
        }
    }
}
