using EvmeLix;
using SmartGas.WinForms.HelpersUC.Base;

namespace SmartGas.Tests.Structures
{
    /// <summary>
    /// Holds the test chosen in a summary list, so that a view showing its details can follow it.
    /// </summary>
    public class ActiveTestTracker : NotificationBase
    {
        private TestModel m_ActiveElement;
        public TestModel ActiveElement
        {
            get { return m_ActiveElement; }
            set { m_ActiveElement = value; OnPropertyChanged("ActiveElement"); }
        }
    }
}
