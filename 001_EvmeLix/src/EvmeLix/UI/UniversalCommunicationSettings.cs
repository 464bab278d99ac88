/*
 * Keeps the chosen communication mode in memory and calls OnPropertyChanged with "Mode" on every
 * assignment, even when the value is unchanged, so a binding to Mode is told of each write.
 */
using EvmeLix.Model;

namespace EvmeLix.UI
{
  /// <summary>
  /// Settings class
  /// </summary>
  public class UniversalCommunicationSettings : NotificationBase, IUniversalCommunicationSettings
  {
    #region members

    private CommunicationMode m_Mode;

    #endregion

    #region public class properties

    /// <summary>
    /// Mode for the connting
    /// </summary>
    public CommunicationMode Mode
    {
      get
      {
        return m_Mode;
      }
      set
      {
        m_Mode = value;
        OnPropertyChanged("Mode");
      }
    }

    #endregion
  }
}
