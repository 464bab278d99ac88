/*
 * Loads object metadata from a semicolon-separated file into a sorted map keyed by a hex id, and
 * answers name, description, access and requirement lookups with fixed fallbacks for unknown ids.
 * ObjDefinition holds a list of ids and resolves them to objects from a list shared by every
 * instance. CRS04Command is a command table plus a byte codec: the first byte is the function code
 * and any remaining bytes are parameters. CRS04ObjSet builds three groups, each given the same
 * name service and the set itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SmartGas.Helpers;
using System.IO;
using SmartGas.Properties;

namespace SmartGas.Objects
{
    [Serializable]
    public class ObjDefinitions : EvmeLix.NotificationBase, IObjDefinitions
    {
        /// <summary>
        /// Tuple items in order: name, description, readable, writable, requirement flags, and the
        /// text that GetTransName returns.
        /// </summary>
        protected SortedDictionary<ushort, Tuple<string, string, bool, bool, ObjRequirement, string>> ObjNames { get; private set; }
        
        /// <summary>
        /// A missing file leaves the map empty, so every lookup returns its fallback. Lines with
        /// five or fewer fields are skipped.
        /// </summary>
        public ObjDefinitions(string pathCsv, bool getTranslatedDescriptions)
        {
            ObjNames = new SortedDictionary<ushort, Tuple<string, string, bool, bool, ObjRequirement, string>>();
            if(File.Exists(pathCsv))
            {
                var lines = File.ReadAllLines(pathCsv);
                foreach(var line in lines)
                {
                    // Field layout: 0 hex id, 1 name, 2 access letters, 3 requirement letters, 4
                    // description, 5 translated description, 6 requirement text, 7 translated
                    // requirement text.
                    var val = line.Split(new [] {';'});
                    if (val.Length > 4)
                    {
                        string description = val[4];
                        
                        // A translated description replaces the default only when field 5 exists
                        // and is non-empty.
                        if (getTranslatedDescriptions && val.Length > 5 && !string.IsNullOrEmpty(val[5])) description = val[5];
                        string requirementDescription = "";
                        if (val.Length > 6 && !string.IsNullOrEmpty(val[6])) requirementDescription = val[6];
                        // In translated mode field 6 is never used: Item6 comes from field 7, or
                        // else from the name in field 1.
                        if (getTranslatedDescriptions)
                        {
                            if (val.Length > 7 && !string.IsNullOrEmpty(val[7])) requirementDescription = val[7];
                            else requirementDescription = val[1];
                        }
                        // The id is parsed as hex, so "1A0" becomes 0x1A0; text that is not hex
                        // throws FormatException. A repeated id throws from Add. Access letters
                        // are upper-cased first, so "rw" sets both flags.
                        ObjNames.Add(ushort.Parse(val[0], System.Globalization.NumberStyles.HexNumber), new Tuple<string, string, bool, bool, ObjRequirement, string>(val[1], description,val[2].ToUpper().Contains("R"), val[2].ToUpper().Contains("W"), GetEnumFromString(val[3]), requirementDescription));
                    }
                }
            }
        }
        
        
        public string GetName(ushort id)
        {
            if (ObjNames.ContainsKey(id))
            {
                return ObjNames[id].Item1;
            }
            else
            {
                // Unknown ids are shown as lowercase hex padded to at least three digits, e.g.
                // 0x5A gives "0x05a" and 0x1234 gives "0x1234".
                return "0x"+ id.ToString("x3");
            }
        }
        /// <summary>
        /// Returns the sixth tuple item as chosen in the constructor, or an empty string for an
        /// unknown id.
        /// </summary>
        public string GetTransName(ushort id)
        {
            if (ObjNames.ContainsKey(id))
            {
                return ObjNames[id].Item6;
            }
            else
            {
                return "";
            }
        }
        
        public string GetDescription(ushort id)
        {
            if (ObjNames.ContainsKey(id))
            {
                return ObjNames[id].Item2;
            }
            else
            {
                return "";
            }
        }
        
        /// <summary>
        /// Ids missing from the file count as readable.
        /// </summary>
        public bool CanRead(ushort id)
        {
            if (ObjNames.ContainsKey(id)) return ObjNames[id].Item3;
            else return true;
        }
        
        /// <summary>
        /// Ids missing from the file count as writable.
        /// </summary>
        public bool CanWrite(ushort id)
        {
            if (ObjNames.ContainsKey(id)) return ObjNames[id].Item4;
            else return true;
        }
        public ObjRequirement GetRequirement(ushort id)
        {
            if (ObjNames.ContainsKey(id)) return ObjNames[id].Item5;
            else return ObjRequirement.none;
        }

        /// <summary>
        /// Each letter found ORs in one flag, e.g. "RZ" gives R|Z. Unlike the access field this
        /// match is case-sensitive, so 'o' must be lowercase and 'r' is ignored.
        /// </summary>
        private ObjRequirement GetEnumFromString (string textRequirement)
        {
            ObjRequirement requirement = ObjRequirement.none;
            if (textRequirement.Contains('R')) requirement = requirement | ObjRequirement.R;
            if (textRequirement.Contains('Z')) requirement = requirement | ObjRequirement.Z;
            if (textRequirement.Contains('P')) requirement = requirement | ObjRequirement.P;
            if (textRequirement.Contains('V')) requirement = requirement | ObjRequirement.V;
            if (textRequirement.Contains('E')) requirement = requirement | ObjRequirement.E;
            if (textRequirement.Contains('I')) requirement = requirement | ObjRequirement.I;
            if (textRequirement.Contains('S')) requirement = requirement | ObjRequirement.S;
            if (textRequirement.Contains('G')) requirement = requirement | ObjRequirement.G;
            if (textRequirement.Contains('o')) requirement = requirement | ObjRequirement.o;
            return requirement;
        }
        public bool ContainsKey(ushort id)
        {
            return ObjNames.ContainsKey(id);
        }
        
    }

    [Serializable]
    public class ObjDefinition : ObjVal<ushort[]>, IDefintion
    {
        /// <summary>
        /// Static, so every constructor call replaces the list used by the Definition getter of
        /// every instance.
        /// </summary>
        static IStdObjList std;

        public ObjDefinition(IStdObjList objList, ushort[] val, IObjDefinitions definitions, ushort id,
                             Validators.IValidator<ushort[]> valid = null) :
                                 base(val , definitions , id , new ObjDefinitionsBinary () , new Obj1BLength () , valid, "")
        {
            std = objList;
        }
        
        /// <summary>
        /// Translates between the stored id array and object instances.
        /// </summary>
        public Obj[] Definition
        {
            get
            {
                List<Obj> tmp = new List<Obj>();
                Obj[] objList = std.GetAllObj();
                var vals = Value;
                foreach(var val in vals)
                {
                    // 0xFFFF entries are skipped, and ids with no matching object are dropped
                    // without error, e.g. {0x010, 0xFFFF, 0x999} yields only the object for 0x010
                    // if 0x999 is absent.
                    if(val != 0xFFFF)
                    {
                        var obj = Array.Find(objList, p => p.Id == val);
                        if(obj != null)tmp.Add(obj);
                    }
                }
                if (tmp.Count > 0) return tmp.ToArray();
                return new Obj[0];//empty definition
            }
            set
            {
                // Null or empty input stores an empty array rather than null.
                if (value != null && value.Length > 0) Value = value.Select(w => w.Id).ToArray();
                else Value = new ushort[0];
            }
        }       
    }
    
    
    [Serializable]
    public class CRS04Command : IDataBinary<CRS04Command>
    {
        
        /// <summary>
        /// A new array is built on every access, so entries from two reads are distinct instances.
        /// FunCode 0x00 appears twice, with and without a one-byte parameter.
        /// </summary>
        public static CRS04Command[] Commands { get { return new[]
        {
            new CRS04Command(0x00 , null , Resources.ZatrzymajAktywnyProgram),
            new CRS04Command(0x00 , new byte[1] , "Wymuszone zatrzymanie"),
            new CRS04Command(0x01 , null , Resources.WłączBluetooth),
            new CRS04Command(0x02 , null , Resources.WłączGSM),
            new CRS04Command(0x03 , null , Resources.AktualizujFirmwarePrzezFTP),
            new CRS04Command(0x07 , null , Resources.AktualizujFirmwarePrzezHTTP),
            new CRS04Command(0x04 , null , Resources.WprowadźModemGSMWTrybUpgraduWewnętrznego),
            new CRS04Command(0x05 , null , Resources.OdświeżListęOperatorówGSM),
            new CRS04Command(0x06 , null , Resources.WyślijBieżąceDaneNaDomyślnyAdresZdarzeń),
            new CRS04Command(0x08 , null , Resources.WyślijDaneBieżąceWPostaciJawnegoSMSATekstowegoNaTelZObiektu0x594),
            new CRS04Command(0x09 , null , "Wyślij harmonogram na alternatywny numer"),
            new CRS04Command(0x0A , null , "Komunikacja z modemem"),
            new CRS04Command(0xFA , null , "Wyczyść informacje o licencji, SN, HW, PCB_ID"),
            new CRS04Command(0xFB , null , Resources.ClearCurrentData),
            new CRS04Command(0xFC , null , Resources.EnterDeepSleepMode),
            new CRS04Command(0xFD , null , Resources.DefaultConfiguration),
            new CRS04Command(0xFE , null , Resources.ClearDatabase),
            new CRS04Command(0xFF , null , Resources.RestartDevice),
        }; } }
        
        public CRS04Command(byte fun , byte[] parameters, string name)
        {
            Name = name;
            FunCode = fun;
            Params = parameters;
        }
        
        public override string ToString()
        {
            return Name;
        }
        
        public CRS04Command()
        {           
        }
        
        public string Name { get; private set; }
        
        public byte FunCode { get; protected set; }
        
        public byte[] Params { get; protected set; }

        /// <summary>
        /// Empty or null data throws. The name comes from the first table entry with the same code,
        /// so {0x00, 0x00} gets the first 0x00 entry's name. Params is the rest of the bytes, an
        /// empty array rather than null.
        /// </summary>
        public CRS04Command Decode(byte[] data)
        {
            var com = Commands.FirstOrDefault(w => w.FunCode == data.First());
            string name = "";
            if (com != null) name = com.Name;
            return new CRS04Command(data.First() , data.Skip(1).ToArray() , name);
        }
        
        /// <summary>
        /// Only RemotingException is caught and logged, returning null; other exceptions from
        /// parsing or Decode reach the caller.
        /// </summary>
        public CRS04Command DecodeStr(string val)
        {
            try
            {
                return Decode(EvmeLix.HexHelpers.GetStringToBytes(val));
            }
            catch (System.Runtime.Remoting.RemotingException ex) 
			{
                logger.Error(ex.Message + "\nStack Trace: " + ex.StackTrace);
                return null;
			}
        }
        
        /// <summary>
        /// Null and empty Params encode alike, so a decoded command re-encodes to the same bytes.
        /// </summary>
        public byte[] Encode(CRS04Command val) 
        {
            List<byte> tmp = new List<byte>();
            tmp.Add(val.FunCode);
            if (val.Params != null) tmp.AddRange(val.Params);
            return tmp.ToArray();
        }
        public string EncodeStr(CRS04Command val) 
        {
            // BitConverter writes uppercase pairs joined by '-', which become spaces, e.g. {0x00,
            // 0x05} gives "00 05".
            return BitConverter.ToString(Encode(val)).Replace("-" , " ");
        }
        
        private static NLog.ILogger logger = NLog.LogManager.GetCurrentClassLogger();
    }
    
    
    [Serializable]
    public class CRS04ObjSet : StdObjSet
    {
        /// <summary>
        /// Each group receives this set, so the groups exist once the set is constructed.
        /// </summary>
        internal CRS04ObjSet(IObjDefinitions nameService = null) : base(nameService)
        {
            CRS04TempGroup = new CRS04TempGroup(nameService, this);
            CRS04Temp2Group = new CRS04Temp2Group(nameService, this);
            CRS04Archive = new CRS04TempArchiveGroup(nameService, this);
        }
        public CRS04TempGroup CRS04TempGroup { get; private set; }
        public CRS04Temp2Group CRS04Temp2Group { get; private set; }
        public CRS04TempArchiveGroup CRS04Archive { get; private set; }
    }

    
}
