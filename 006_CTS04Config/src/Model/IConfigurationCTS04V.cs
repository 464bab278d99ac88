using System.Collections.Generic;

namespace CTS04Config.Model
{
    /// <summary>
    /// Konfiguracja CTS-04 jednej wersji: model (części i rejestry), widoki elementów i detektory urządzeń profili 1-3
    /// </summary>
    public interface IConfigurationCTS04V
    {
        IConfigurationCTS04 Model { get; }
        List<IConfigItemVM> Configuration { get; }
        IDeviceDetector Detector1 { get; }
        IDeviceDetector Detector2 { get; }
        IDeviceDetector Detector3 { get; }
    }
}
