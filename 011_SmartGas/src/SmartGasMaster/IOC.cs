using SmartGasSender;

namespace SmartGasMaster
{
    /// <summary>
    /// The program's shared services.
    /// </summary>
    public static class IOC
    {
        public static AppSettings Settings { get; } = new AppSettings();
    }
}
