/*
 * Holds a gas-modem table's parsed parameter array and saves or restores a whole table as a binary
 * file with BinaryFormatter. Serialize catches any failure and only logs its message, so the
 * caller never learns whether the file was written. Deserialize passes I/O and format errors on to
 * the caller and limits the types it will create through GMTablesBinder.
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
    /// Обобщенный класс таблиц газомодемного формата. 
    /// </summary>
    /// <typeparam name="T">Параметры таблицы.</typeparam>
    /// <remarks>2017-04-10 Переименование из GazModemTable.</remarks>
    [Serializable]
    public class GMTable<T> where T : Param, new()
    {
        /// <summary>
        /// Конструктор класса для таблиц, содержащих параметры.
        /// </summary>
        protected GMTable(T[] parameters)
        {
            // The array is stored by reference, so the caller and the table share the same
            // instance.
            Parameters = parameters;
        }

        /// <summary>
        /// Методы разбора параметров зависит от формата запрашиваемых данных. Определяется свойством Format.
        /// </summary>
        public T[] Parameters
        {
            get;
            protected set;
        }

        public static void Serialize(GMTable<T> table, string path)
        {
            try
            {
                IFormatter formatter = new BinaryFormatter();
                // FileMode.Create replaces any existing file at path.
                Stream stream = new FileStream(path,
                FileMode.Create, FileAccess.Write, FileShare.None);
                formatter.Serialize(stream, table);
                stream.Close();
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        public static GMTable<T> Deserialize(string path)
        {
            IFormatter formatter = new BinaryFormatter();
            // Setting the binder before Deserialize matters: any type it refuses raises
            // SerializationException, which reaches the caller.
            formatter.Binder = new GMTablesBinder();
            Stream stream = new FileStream(path,
                                      FileMode.Open, FileAccess.Read, FileShare.Read);
            // If the file's root object is another type, such as GMTables, this cast throws
            // InvalidCastException.
            GMTable<T> result = (GMTable<T>)formatter.Deserialize(stream);
            stream.Close();
            return result;
        }

        static Logger logger = LogManager.GetCurrentClassLogger();
    }
}
