using EvmeLix.Model;
using System;

namespace EvmeLix.UI
{
  /// <summary>
  /// Class save and get prefrences
  /// </summary>
  public class UniversalCommunicationSettingsXML : Preferences, IUniversalCommunicationSettings
  {
    /// <summary>
    /// path for file
    /// </summary>
    /// <param name="path"></param>
    public UniversalCommunicationSettingsXML(string path) : base("")
    {
      // The file path is set after the base constructor has run with an empty name.
      prefFile = path;
    }

    #region public class properties

    /// <summary>
    /// set and get mode
    /// </summary>
    public CommunicationMode Mode
    {
      // A missing entry reads as mode 0. A stored value that is not a number throws
      // FormatException.
      get { return (CommunicationMode)int.Parse(get("Mode", "0")); }
      set
      {
        set("Mode", Convert.ToInt32(value).ToString());
        OnPropertyChanged("Mode");
      }
    }

    #endregion
  }
}
