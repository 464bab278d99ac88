/*
 * Groups device info with the KWDB, DP and ZD tables so all four can be saved to, or loaded from,
 * one file with BinaryFormatter, in the same way as GMTable. Any of the properties may be null
 * when it is saved.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Reflection;
using NLog;

namespace EvmeLix
{
    /// <summary>
    /// BinaryFormatter requires the attribute, and every object reachable from these properties
    /// must also be serializable and must pass GMTablesBinder when read back.
    /// </summary>
    [Serializable]
    public class GMTables
    {
        public DeviceInfo09 Info
        {
            get;
            set;
        }

        public KWDBTable KWDB
        {
            get;
            set;
        }

        public DPTable DP
        {
            get;
            set;
        }

        public ZDTable ZD
        {
            get;
            set;
        }

        public static void Serialize(GMTables tables, string path)
        {
            try
            {
                IFormatter formatter = new BinaryFormatter();
                Stream stream = new FileStream(path,
                FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(stream, tables);
                stream.Close();
            }
            catch (Exception ex)
            {
                // A missing directory, denied access or a serialization error ends up here and is
                // only logged, so Serialize gives the caller no failure signal.
                logger.Error(ex.Message);
            }
        }

        public static GMTables Deserialize(string path)
        {
            IFormatter formatter = new BinaryFormatter();
            // This is the same binder GMTable uses, so a file holding a GMTable gets past the
            // binder and fails at the cast below instead.
            formatter.Binder = new GMTablesBinder();
            Stream stream = new FileStream(path,
                                      FileMode.Open, FileAccess.Read, FileShare.Read);
            GMTables result = (GMTables)formatter.Deserialize(stream);
            stream.Close();
            return result;
        }

        static Logger logger = LogManager.GetCurrentClassLogger();
    }


}
