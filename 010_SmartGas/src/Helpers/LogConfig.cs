/*
 * Replaces the logger factory's configuration with an empty one, then routes log output at the
 * given level to an attached debugger.
 */
using NLog;

namespace SmartGas.Helpers
{
  public static class LogConfig
  {
    public static void SetupLog(NLog.ILogger logger, NLog.LogLevel loglvl)
    {
      var debuggerTragget = new NLog.Targets.DebuggerTarget();
      logger.Factory.Configuration = new NLog.Config.LoggingConfiguration();
      NLog.Config.SimpleConfigurator.ConfigureForTargetLogging(debuggerTragget, loglvl);
    }
  }
}
