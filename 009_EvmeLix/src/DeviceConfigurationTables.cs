/*
 * Models a device's DP parameter table and its description table, parsed from or serialized to
 * GazModem byte data. Each DPTable_Param reads or writes a name, a unit, a signed exponent and one
 * status byte. It wraps that byte in a DPTable_ParamExtra, which splits it into four flag bits and
 * a four-bit data-format code looked up in static name and size tables. DPTable holds the parsed
 * parameters and offers filtered views, lookups by index or by name, and CSV or text dumps.
 * DPTable_Param's constructor encodes its fields into Data in the same order Init reads them back.
 */
using System;

namespace EvmeLix
{
    #region DPTableParamsDescription

    [Serializable]
    public class DPTable_ParamDesc : Param
    {
        /// <summary>
        /// Needed by the new() constraint of TableParams, which creates an empty row and then fills
        /// it through Param.Initialize.
        /// </summary>
        public DPTable_ParamDesc()
        {}

        public DPTable_ParamDesc(UInt16 idx, string desc)
        {
            Index = idx;
            Description = desc;

            // Data ends up holding the index as a word, followed by the description as a
            // zero-terminated string.
            using (IGazModemWriter gmWr = Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWr.WriteWordValue(Index);
                gmWr.WriteZTStringValue(Description);

                Data = gmWr.RawData;
            }
        }

        public string Description { get; private set; }

        /// <summary>
        /// Reads only the zero-terminated description from the reader's current position and leaves
        /// the reader just past it; no index is read here.
        /// </summary>
        protected override void Init(IGazModemReader gmRD, IGMDataStorage device)
        {
            Description = gmRD.GetASCIIZValue();
        }

        public override string ToString()
        {
            return String.Format("{0}) {1}", Index, Description);
        }
    }

    #endregion

    #region DPTableParams

    [Serializable]
    public class DPTable : GMTable<DPTable_Param>
    {
        /// <summary>
        /// Writes a semicolon-separated header row and then one row per parameter, with every field
        /// wrapped in double quotes. It then flushes and closes sw, so the caller cannot write to
        /// that stream afterwards. An empty tab produces only the header row.
        /// </summary>
        public static void GetDPTableCSV(DPTable_Param[] tab, System.IO.StreamWriter sw)
        {
            sw.WriteLine(String.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"",
                        new object[] { "Indeks", "Nazwa", "Jednostka", "Wykładnik" }));
            foreach (DPTable_Param val in tab)
            {
                sw.WriteLine(String.Format("\"{0}\";\"{1}\";\"{2}\";\"{3}\"",
                                new object[] {val.Index,
                                              val.Name,
                                              val.Unit,
                                              val.Exp }));
            }
            sw.Flush();
            sw.Close();
        }

        public DPTable(DPTable_Param[] parameters)
            : base(parameters)
        { }

        /// <summary>
        /// Each of the four filtered views builds a new array, in table order, of the parameters
        /// whose matching status flag is set. When none match it returns null rather than an empty
        /// array, so callers must test for null.
        /// </summary>
        public DPTable_Param[] ModifiedParameters
        {
            get
            {
                System.Collections.Generic.List<DPTable_Param> list = new System.Collections.Generic.List<DPTable_Param>();
                foreach (DPTable_Param par in Parameters)
                {
                    if (par.CanBeModified) list.Add(par);
                }
                if (list.Count <= 0)
                    return null;
                return list.ToArray();
            }
        }

        public DPTable_Param[] RecordedParameters
        {
            get
            {
                System.Collections.Generic.List<DPTable_Param> list = new System.Collections.Generic.List<DPTable_Param>();
                foreach (DPTable_Param par in Parameters)
                {
                    if (par.IsRecorded)
                        list.Add(par);
                }
                if (list.Count <= 0)
                    return null;
                return list.ToArray();
            }
        }

        public DPTable_Param[] DailyRecordedParameters
        {
            get
            {
                System.Collections.Generic.List<DPTable_Param> list = new System.Collections.Generic.List<DPTable_Param>();
                foreach (DPTable_Param par in Parameters)
                {
                    if (par.IsDailyRecorded)
                        list.Add(par);
                }
                if (list.Count <= 0)
                    return null;
                return list.ToArray();
            }
        }

        public DPTable_Param[] ReadableParameters
        {
            get
            {
                System.Collections.Generic.List<DPTable_Param> list = new System.Collections.Generic.List<DPTable_Param>();
                foreach (DPTable_Param par in Parameters)
                {
                    if (par.CanBeRead)
                        list.Add(par);
                }
                if (list.Count <= 0)
                    return null;
                return list.ToArray();
            }
        }

        /// <summary>
        /// Zwraca parametr o indeksie index
        /// </summary>
        /// <param name="index">Indeks tabeli DP</param>
        /// <returns>parametr</returns>
        public DPTable_Param this[int index]
        {
            get
            {
                // Matches on each parameter's stored Index, not on its array position, so a table
                // read with StartIndex 10 finds its first row with this[10]. Array.Find returns
                // null when no parameter has that index.
                return Array.Find<DPTable_Param>(Parameters, (delegate(DPTable_Param par) { return par.Index == index; }));
            }
        }

        public override string ToString()
        {
            System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();

            // The first column is the array position i, not the parameter's Index, and each column
            // is left-aligned to a fixed width.
            for (int i = 0; i < Parameters.Length; i++)
            {
                DPTable_Param par = Parameters[i];
                strBuilder.AppendLine(String.Format("| {0,-6} | {1,-15} | {2,-10} | {3,-8} | {4,-10} |", i.ToString(), par.Name, par.Unit, par.Exp, par.ExtraByte.ToString(), par.ValueCodeName));
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Zwraca parametr o nazwie paramName
        /// </summary>
        /// <param name="paramName">Nazwa parametru</param>
        /// <returns>Parametr DP o wybranej nazwie lub null, gdy taki parametr nie istnieje</returns>
        public DPTable_Param this[string paramName]
        {
            get
            {
                // Returns the first parameter whose name is exactly equal (case-sensitive string
                // equality), or null if there is none.
                foreach (DPTable_Param par in Parameters)
                {
                    if (par.Name == paramName)
                        return par;
                }
                return null;
            }
        }
    }

    #endregion

    [Serializable]
    public class DPTable_Param : Param
    {
        public DPTable_Param()
        {}

        public DPTable_Param(UInt16 idx, string name, string unit, System.SByte exp, byte sts)
        {
            Index = idx;

            Name = name;
            Unit = unit;
            Exp = exp;

            byte extrabyte = sts;
            // ExtraByte wraps the status byte; IsRecorded, CanBeRead, ValueCode and the other flag
            // and format properties of this parameter all read through it.
            ExtraByte = new DPTable_ParamExtra(extrabyte);

            // Serializes name and unit as zero-terminated strings, then the exponent as a signed
            // byte, then the raw status byte. This is the order Init reads, so parsing Data back
            // yields the same fields.
            using (IGazModemWriter gmWr = Factories.GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                gmWr.WriteZTStringValue(Name);
                gmWr.WriteZTStringValue(Unit);
                gmWr.WriteShortInt(exp);
                gmWr.WriteByte(sts);

                Data = gmWr.RawData;
            }
        }

        /// <summary>
        /// The field order must follow the byte layout: name, unit, exponent, status byte. Reading
        /// them in another order would shift every later field.
        /// </summary>
        protected override void Init(IGazModemReader gmRd, IGMDataStorage device)
        {
            Name = gmRd.GetASCIIZValue();
            Unit = gmRd.GetASCIIZValue();
            Exp = gmRd.GetShortInt();
            byte extraByte = gmRd.GetByte();
            ExtraByte = new DPTable_ParamExtra(extraByte);
        }

        /// <summary>
        /// Nazwa parametru
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Wykładnik parametru
        /// </summary>
        public System.SByte Exp { get; private set; }

        /// <summary>
        /// Jednostka w jakiej podawana jest wartość parametru
        /// </summary>
        public string Unit { get; private set; }

        /// <summary>
        /// Czy wartość parametru archiwizowana
        /// </summary>
        public bool IsRecorded { get { return ExtraByte.IsRecorded; } }

        /// <summary>
        /// Czy wartość parametru archiwizowana w archiwum dobowym
        /// </summary>
        public bool IsDailyRecorded { get { return ExtraByte.IsDailyRecorded; } }

        /// <summary>
        /// Czy wartość parametru może zostać zmieniona
        /// </summary>
        public bool CanBeModified { get { return ExtraByte.CanBeModified; } }

        /// <summary>
        /// Czy wartość parametru może zostać odczytana
        /// </summary>
        public bool CanBeRead { get { return ExtraByte.CanBeRead; } }

        /// <summary>
        /// Zwraca nazwę formatu danych parametru zapisaną w tabeli DP
        /// </summary>
        public string ValueCodeName
        {
            get
            {
                return ExtraByte.ValueCodeName;
            }
        }

        /// <summary>
        /// Zwraca kod formatu danych parametru zapisanych w tabeli DP
        /// </summary>
        public Factories.GMDataType ValueCode { get { return (Factories.GMDataType)ExtraByte.ValueCode; } }

        /// <summary>
        /// Dodatkowy bajt przy definicji parametru
        /// </summary>
        public DPTable_ParamExtra ExtraByte { get; private set; }

        public override string ToString()
        {
            return String.Format("{0}) {1} {2} {3}", Index, Name, Unit, ExtraByte.ToString());
        }
    }

    [Serializable]
    public class DPTable_ParamExtra
    {
        /// <summary>
        /// The single raw status byte; every property of this class reads or writes bits of it.
        /// </summary>
        byte m_ExtraByte;

        #region Static methods

        public static DPTable_ParamExtra GetDPTable_ParamExtra(byte extraByte)
        {
            return new DPTable_ParamExtra(extraByte);
        }

        #endregion
        /// <summary>
        /// Zwraca surowe dane (z urządzenia GazModem) dodatkowego bajtu parametru DP
        /// </summary>
        public byte Raw { get { return m_ExtraByte; } }

        public DPTable_ParamExtra(byte extraByte)
        {
            m_ExtraByte = extraByte;
        }

        public DPTable_ParamExtra(bool isRecorded,
                                bool isDailyRecorded,
                                bool canRead,
                                bool canWrite,
                                Factories.GMDataType dataType)
        {
            // Starts from zero, so only the bits set below end up on. The ValueCode setter keeps
            // the upper four bits and replaces only the lower four, so it does not clear flags
            // that were already set.
            m_ExtraByte = 0;

            IsRecorded = isRecorded;    //B0
            IsDailyRecorded = isDailyRecorded;   //B1
            CanBeModified = canWrite;   //B2
            CanBeRead = canRead;     //B3

            // Only the low four bits of the data type survive; a GMDataType value above 15 loses
            // its upper bits.
            ValueCode = (byte)dataType;

        }

        #region Fields

        /// <summary>
        /// Czy wartość parametru jest archiwizowana (B0)
        /// </summary>
        public bool IsRecorded
        {
            // The four flags sit at BitHelpers positions 6 (recorded), 7 (daily), 5 (modifiable)
            // and 4 (readable) of the raw byte. Changing a position here changes how every status
            // byte from a device is interpreted.
            get { return BitHelpers.GetBit(m_ExtraByte, 6); }
            private set { m_ExtraByte = BitHelpers.SetBit(m_ExtraByte, 6, value); }
        }

        /// <summary>
        /// Czy wartość parametru jest archiwizowana w archiwum dobowym (B1)
        /// </summary>
        public bool IsDailyRecorded
        {
            get { return BitHelpers.GetBit(m_ExtraByte, 7); }
            private set { m_ExtraByte = BitHelpers.SetBit(m_ExtraByte, 7, value); }
        }

        /// <summary>
        /// Czy wartość parametru może zostać zmieniona (B2)
        /// </summary>
        public bool CanBeModified
        {
            get { return BitHelpers.GetBit(m_ExtraByte, 5); }
            private set { m_ExtraByte = BitHelpers.SetBit(m_ExtraByte, 5, value); }
        }

        /// <summary>
        /// Czy wartość parametru może zostać odczytana (B3)
        /// </summary>
        public bool CanBeRead
        {
            get { return BitHelpers.GetBit(m_ExtraByte, 4); }
            private set { m_ExtraByte = BitHelpers.SetBit(m_ExtraByte, 4, value); }
        }

        /// <summary>
        /// Zwraca kod formatu danych parametru (B4..B7)
        /// </summary>
        public byte ValueCode
        {
            get
            {
                // Builds a four-character binary string from BitHelpers positions 3 down to 0 and
                // parses it in base 2, so the result is always 0..15. For example, bits 1,0,0,1
                // give "1001", which is 9, named "long real" with size 8.
                string valueCodeStr = "";
                for (int i = 3; i >= 0; i--)
                {
                    if (BitHelpers.GetBit(m_ExtraByte, i))
                    {
                        valueCodeStr += "1";
                    }
                    else
                    {
                        valueCodeStr += "0";
                    }
                }
                return Convert.ToByte(valueCodeStr, 2);
            }
            private set
            {
                // Keeps the upper nibble of the raw byte and puts value's low nibble below it; for
                // example, raw 0xD0 and value 7 give 0xD7.
                m_ExtraByte = (byte)((m_ExtraByte & 0xF0) | (value & 0x0F));
            }
        }

        /// <summary>
        /// Zwraca nazwę formatu danych parametru
        /// </summary>
        public string ValueCodeName
        {
            get
            {
                // ValueCode is at most 15 and each lookup array here has 16 entries, so the index
                // always falls within the table.
                return dataFromats[ValueCode];
            }
        }

        /// <summary>
        /// Zwraca nazwę formatu danych parametru zgodnego z .Net      
        /// </summary>
        public string DotNetValueCodeName
        {
            get
            {
                return dotNetdataFromats[ValueCode];
            }
        }

        /// <summary>
        /// Zwraca rozmiar danych parametru w bajtach
        /// </summary>
        public byte DataLength
        {
            get
            {
                return dataSizes[ValueCode];
            }
        }

        /// <summary>
        /// Codes named nz (0, 8 and 15) have no format. This name table, the .NET name table and
        /// the size table are parallel and must stay aligned code by code.
        /// </summary>
        private static string[] dataFromats = {   
                                        "nz",           //0
                                        "short int",    //1
                                        "int",          //2
                                        "long int",     //3
                                        "byte",         //4
                                        "word",         //5
                                        "dword",        //6
                                        "short real",   //7
                                        "nz",           //8
                                        "long real",    //9
                                        "boolean",      //10
                                        "bcd",          //11
                                        "string",       //12
                                        "int64",          //13
                                        "uint64",          //14
                                        "nz"            //15
                                       };

        /// <summary>
        /// A size of 0 marks codes with no fixed byte length: the nz codes plus bcd and string.
        /// </summary>
        private static byte[] dataSizes = { 	
                                          0,  //nz	0 
                                          1,  //short int	1 
                                          2,  //int	2 
                                          4,  //long int	4 
                                          1,  //byte	1 
                                          2,  //word	2 
                                          4,  //dword	4 
                                          4,  //short real	4 
                                          0,  //nz	- 
                                          8,  //long real	8 
                                          1,  //boolean	1 
                                          0,  //bcd	- 
                                          0,  //strings	- 
                                          8,  //int64	8 
                                          8,  //uint64	8 
                                          0   //nz	nieużywane wartości
                                          };

        private static string[] dotNetdataFromats = {   
                                        "nz",           //0
                                        "sbyte",    //1
                                        "short",          //2
                                        "int",     //3
                                        "byte",         //4
                                        "ushort",         //5
                                        "uint",        //6
                                        "float",   //7
                                        "nz",           //8
                                        "double",      //9
                                        "bool",         //10
                                        "bcd",          //11
                                        "string",       //12
                                        "Int64",          //13
                                        "UInt64",          //14
                                        "nz"            //15
                                       };

        #endregion
        /// <summary>
        /// Lists the set flags as letters in the order D (daily), R (recorded), M (modifiable), O
        /// (readable), then " ^" and the format name. For example, daily plus readable with code 5
        /// gives "DO ^word".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder retStr = new System.Text.StringBuilder();
            if (IsDailyRecorded) retStr.Append("D");
            if (IsRecorded) retStr.Append("R");
            if (CanBeModified) retStr.Append("M");
            if (CanBeRead) retStr.Append("O");

            retStr.Append(" ^" + ValueCodeName);

            return retStr.ToString();
        }

        public string GetRawDescription()
        {
            return BitHelpers.GetBits(Raw);
        }
    }
}
