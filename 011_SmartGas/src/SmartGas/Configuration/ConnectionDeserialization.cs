/*
 * Rebuilds a ConfigFile from JSON-like text by hand, using string splitting rather than a JSON
 * library. Deserialize drops closing braces and splits on '{'. Each chunk's text names the object
 * whose fields fill the next chunk. That next chunk is cut into fields by SplitFields and handed
 * to one per-section parser. Each parser splits a field into tokens, matches the key exactly and
 * parses the last token into a property; unknown keys are skipped and malformed values throw from
 * the Parse call. BT and both serial port sections are written into ConfigConnection, so they must
 * follow the ConfigConnection chunk, which creates that object.
 */
using System;
using System.Linq;
using System.Globalization;
using SmartGas.DatagramLayer.Datagrams;
using SmartGas.Layers.DatagramLayer;
using SmartGas.MultiInfoSMS.Configuration;
using System.IO.Ports;
using SmartGas;

namespace SmartGas.Configuration
{
    /// <summary>
    /// This class can deserialize connectionconfig, datagramconfig, packetconfig, ackapplayer and serial port settings.
    /// </summary>
    public class ConnectionDeserialization
    {
        /// <summary>
        /// this method is able to deserialize the dynamic JSON output of ConnectionConfig
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in ","</param>
        /// <returns></returns>
        private SmartGasMaster.ConnectionConfig DeserializeConnection(string[] input)
        {
            // A fresh ConnectionConfig is used, so any key absent from the input keeps whatever
            // its constructor sets.
            SmartGasMaster.ConnectionConfig ConnectionConfigNew = new SmartGasMaster.ConnectionConfig();
            // Each element is one key/value field as produced by SplitFields, still carrying its
            // quotes and indentation.
            foreach (string Actual in input)
            {
                // Splitting on ':' as well means any value that holds a colon, such as a path or
                // an IPv6 address, is cut into parts. Only the last part is stored, through
                // Last(), except for TxtInit and GCertPath, which are read whole by FieldValue.
                // Quotes and spaces are also dropped, so other string values lose any inner
                // spaces.
                var newString = Actual.Split(new string[] { ":", ",", "\"", "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                // A field needs a key and at least one value token. A key whose value is a nested
                // object, such as "BT": with its '{' split off, gives a single token and is
                // skipped.
                if (newString.Length >= 2)
                {

                    // Keys are compared exactly and case-sensitively, and the first match wins.
                    // For example, the field "Phone": "123" splits into ["Phone", "123"], and
                    // Last() gives "123". Booleans go through Boolean.Parse, which accepts only
                    // true or false in any letter case. Decimal fields use InvariantCulture, so
                    // '.' is always the decimal point whatever the machine's culture.
                    if (newString[0].Equals("SelectedTabPage"))
                        ConnectionConfigNew.SelectedTabPage = int.Parse(newString.Last());
                    else if (newString[0].Equals("TxtInit"))
                        ConnectionConfigNew.TxtInit = FieldValue(Actual);
                    else if (newString[0].Equals("Phone"))
                        ConnectionConfigNew.Phone = newString.Last();
                    else if (newString[0].Equals("Pin"))
                        ConnectionConfigNew.Pin = newString.Last();
                    else if (newString[0].Equals("IsOnlySender"))
                        ConnectionConfigNew.IsOnlySender = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("DeleteSms"))
                        ConnectionConfigNew.DeleteSms = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("GCertPass"))
                        ConnectionConfigNew.GCertPass = newString.Last();
                    else if (newString[0].Equals("GCertPath"))
                        ConnectionConfigNew.GCertPath = FieldValue(Actual);
                    else if (newString[0].Equals("GPass"))
                        ConnectionConfigNew.GPass = newString.Last();
                    else if (newString[0].Equals("GPhone"))
                        ConnectionConfigNew.GPhone = newString.Last();
                    else if (newString[0].Equals("GLogin"))
                        ConnectionConfigNew.GLogin = newString.Last();
                    else if (newString[0].Equals("TcpChecked"))
                        ConnectionConfigNew.TcpChecked = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("Port"))
                        ConnectionConfigNew.Port = newString.Last();
                    else if (newString[0].Equals("IP"))
                        ConnectionConfigNew.IP = newString.Last();
                    else if (newString[0].Equals("GPRSUDPChecked"))
                        ConnectionConfigNew.GPRSUDPChecked = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("GprsPort"))
                        ConnectionConfigNew.GprsPort = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                }
            }
            // No key is required; an input with no known keys returns the freshly constructed
            // object unchanged.
            return ConnectionConfigNew;
        }
        /// <summary>
        /// this method is able to deserialize the dynamic JSON output of DatagramConfig
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in ","</param>
        /// <returns></returns>
        private DatagramConfig DeserializeDatagram(string[] input)
        {
            // Keys missing from the section keep the DatagramConfig constructor defaults.
            DatagramConfig DatagramConfigNew = new DatagramConfig();
            foreach (string Actual in input)
            {
                // The separators are the same as in the connection section, so a value containing
                // ':' or spaces keeps only its last piece.
                var newString = Actual.Split(new string[] { ":", ",", "\"", "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                // Lone-key fields are skipped here as well.
                if (newString.Length >= 2)
                {

                    // Decimals are parsed with InvariantCulture and NumberStyles.Any. CMBAck uses
                    // int.Parse with the current culture, so a value like "2" parses but "2.0"
                    // throws.
                    if (newString[0].Equals("IsOnlyMulit"))
                        DatagramConfigNew.IsOnlyMulit = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("MaxSize"))
                        DatagramConfigNew.MaxSize = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("AutoIncrement"))
                        DatagramConfigNew.AutoIncrement = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsAddIE"))
                        DatagramConfigNew.IsAddIE = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IE_I"))
                        DatagramConfigNew.IE_I = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("IE_D"))
                        DatagramConfigNew.IE_D = newString.Last();
                    else if (newString[0].Equals("CMBAck"))
                        DatagramConfigNew.CMBAck = int.Parse(newString.Last());
                    else if (newString[0].Equals("Timeout"))
                        DatagramConfigNew.Timeout = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("Retries"))
                        DatagramConfigNew.Retries = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                }
            }
            // The result is returned even if no key matched.
            return DatagramConfigNew;
        }
        /// <summary>
        /// this method is able to deserialize the dynamic JSON output of PacketConfig
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in ","</param>
        /// <returns></returns>
        private PacketConfig DeserializePacket(string[] input)
        {
            // Fields not present in the section keep the PacketConfig constructor defaults.
            PacketConfig PacketConfigNew = new PacketConfig();
            foreach (string Actual in input)
            {
                // The separators match the other sections, so any value with ':' or spaces keeps
                // only its final piece.
                var newString = Actual.Split(new string[] { ":", ",", "\"", "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                if (newString.Length >= 2)
                {
                    // RLK goes through Enum.Parse. It takes a case-sensitive member name, or a
                    // number in string form. A name that is not defined throws ArgumentException.
                    if (newString[0].Equals("FakeCrc"))
                        PacketConfigNew.FakeCrc = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("IsAccLvl"))
                        PacketConfigNew.IsAccLvl = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsFakeCrc"))
                        PacketConfigNew.IsFakeCrc = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsAutoIncrementSesid"))
                        PacketConfigNew.IsAutoIncrementSesid = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsCrypto"))
                        PacketConfigNew.IsCrypto = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsFakeMac"))
                        PacketConfigNew.IsFakeMac = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsAutoincrementIV"))
                        PacketConfigNew.IsAutoincrementIV = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsSerial"))
                        PacketConfigNew.IsSerial = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsUtcTime"))
                        PacketConfigNew.IsUtcTime = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("IsRoutingOn"))
                        PacketConfigNew.IsRoutingOn = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("RLK"))
                        PacketConfigNew.RLK = (PacketLayer.RLK)Enum.Parse(typeof(PacketLayer.RLK), newString.Last());
                    else if (newString[0].Equals("RoutingIPAddress"))
                        PacketConfigNew.RoutingIPAddress = newString.Last();
                    else if (newString[0].Equals("RoutingSMS"))
                        PacketConfigNew.RoutingSMS = newString.Last();
                    else if (newString[0].Equals("RoutingPort"))
                        PacketConfigNew.RoutingPort = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("Fact"))
                        PacketConfigNew.Fact = newString.Last();
                    else if (newString[0].Equals("Serial"))
                        PacketConfigNew.Serial = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("FakeMac"))
                        PacketConfigNew.FakeMac = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture); 
                    else if (newString[0].Equals("IV"))
                        PacketConfigNew.IV = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("Key"))
                        PacketConfigNew.Key = newString.Last();
                    else if (newString[0].Equals("Pass"))
                        PacketConfigNew.Pass = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                    else if (newString[0].Equals("Lvl"))
                        PacketConfigNew.Lvl = decimal.Parse(newString.Last(), NumberStyles.Any, CultureInfo.InvariantCulture);
                }
            }
            // The object is returned with whatever subset of keys was found.
            return PacketConfigNew;
        }
        /// <summary>
        /// this method is able to deserialize the dynamic JSON output of AckSettings(ackSettings)
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in ","</param>
        /// <returns></returns>
        private AckSettings DeserializeAck(string[] input)
        {
            // If the section lacks either field, the result has a zero timeout and zero retries.
            TimeSpan Timeout = TimeSpan.FromSeconds(0);
            int Retries =0;
            foreach (string Actual in input)
            {
                // ':' is deliberately not a separator, because a TimeSpan such as 00:00:05
                // contains colons. For example, "AckTimeout": "00:00:05" splits into
                // ["AckTimeout", ":", "00:00:05"], and TimeSpan.Parse of the last token gives 5
                // seconds.
                var newString = Actual.Split(new string[] { ",", "\"", "\r\n", " " }, StringSplitOptions.RemoveEmptyEntries);
                // Keys are found by substring on the whole field rather than by first token.
                // AckTimeout is tested before AckRetries, and fields matching neither are ignored.
                if (Actual.Contains("AckTimeout"))
                    Timeout = System.TimeSpan.Parse(newString.Last());
                else if (Actual.Contains("AckRetries"))
                    Retries = int.Parse(newString.Last());
            }
            // Only the two fields read above reach the AckSettings constructor.
            return new AckSettings(Timeout,Retries);
        }
        /// <summary>
        /// this method is able to deserialize the dynamic JSON output of SerialPortSettings
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in ","</param>
        /// <returns></returns>
        private PortSettings DeserializePort(string[] input)
        {
            //default values
            string Name = "";
            // These are the defaults for any key missing from the section: 9600 baud, no parity, 8
            // data bits, one stop bit, no handshake, DTR and RTS off, and 5000 for both timeouts.
            int Baud = 9600;
            Parity parity = Parity.None;
            int Databits = 8;
            StopBits stopbits = StopBits.One;
            bool Dtr = false;
            bool Rts = false;
            int Rto = 5000;
            int Rwt = 5000;
            bool Protected = false;
            Handshake handshake = Handshake.None;

            // Each field is handled on its own, and a later duplicate key overwrites an earlier
            // one.
            foreach (string Actual in input)
            {
                // Unlike the other sections, spaces and "\r\n" are not separators here. That keeps
                // names with spaces intact; the indentation before the key is trimmed.
                var newString = Actual.Trim().Split(new string[] { ":", ",", "\"" }, StringSplitOptions.RemoveEmptyEntries);
                // A field whose value is empty leaves the default in place. PortName then stays
                // the empty string.
                if (newString.Length >= 2)
                {
                    // Because spaces are kept, "Baud": 9600 yields the last token " 9600".
                    // int.Parse accepts it, since leading white space is allowed by default.
                    if (newString[0].Equals("PortName"))
                        Name = newString.Last();
                    else if (newString[0].Equals("Baud"))
                        Baud = int.Parse(newString.Last());
                    else if (newString[0].Equals("Parity"))
                        parity = (Parity)Enum.Parse(typeof(Parity), newString.Last());
                    else if (newString[0].Equals("DataBits"))
                        Databits = int.Parse(newString.Last());
                    else if (newString[0].Equals("StopBits"))
                        stopbits = (StopBits)Enum.Parse(typeof(StopBits), newString.Last());
                    else if (newString[0].Equals("DTR"))
                        Dtr = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("RTS"))
                        Rts = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("ReadTimeout"))
                        Rto = int.Parse(newString.Last());
                    else if (newString[0].Equals("WriteTimeout"))
                        Rwt = int.Parse(newString.Last());
                    else if (newString[0].Equals("ProtectPort"))
                        Protected = Boolean.Parse(newString.Last());
                    else if (newString[0].Equals("Handshake"))
                        handshake = (Handshake)Enum.Parse(typeof(Handshake), newString.Last());
                }
            }
            // The arguments are positional, so this order must match the PortSettings constructor
            // parameters one for one.
            return new PortSettings(Name, Baud, parity, Databits, stopbits, Dtr, Rts, Rto, Rwt, Protected, handshake);
        }
        /// <summary>
        /// This method determines if the programm shall deserialze a ConnectionConfig/DatagramConfig/PacketConfig/SerialPortSettings/AckSettings
        /// and afterwards split the dynamic JSON input on "," to give it to the corresponding method
        /// </summary>
        /// <param name="input">input the output of JSON in which we split in "{"</param>
        /// <returns></returns>
        public ConfigFile Deserialize(string input)
        {
            // Sections that never appear in the input keep what the ConfigFile constructor gives
            // them.
            ConfigFile ConfigNew = new ConfigFile();
            // Nesting is flattened here. For example, {"ConfigConnection": {"Phone": "1", "BT":
            // {"Name": "x"}}} becomes three chunks: "ConfigConnection": , then "Phone": "1", "BT":
            // , then "Name": "x" followed by the spaces left where the braces were.
            string[] newPart = input.Replace('}', ' ').Split(new string[] { "{" }, StringSplitOptions.RemoveEmptyEntries);
            // Chunk i is paired with chunk i+1, which is why the loop stops one short of the end.
            // In the example above, chunk 0 names ConfigConnection, so chunk 1 is parsed as the
            // connection. Chunk 1 names BT, so chunk 2 is parsed as BT. Outer fields that come
            // after a nested object's closing brace fall into that nested chunk and are read by
            // its parser.
            for (int i = 0; i < newPart.Length - 1; i++)
            {
                // Splitting on ',' and "\r\n" happens only outside quoted strings, so a quoted
                // value that contains a comma stays in one field.
                string[] input2 = SplitFields(newPart[i + 1]);
                // These are separate ifs, not else-ifs. A chunk whose text contains several
                // section names triggers each of the matching parsers on the same fields.
                if (newPart[i].Contains("\"ConfigConnection\""))
                {
                    ConfigNew.ConfigConnection = DeserializeConnection(input2);
                }
                if (newPart[i].Contains("\"BT\""))
                {
                    // This needs ConfigConnection to be set already. A ConfigConnection chunk
                    // parsed later replaces the object and loses BT and port settings stored
                    // earlier.
                    ConfigNew.ConfigConnection.BT = DeserializeBT(input2);
                }
                if (newPart[i].Contains("\"SerialPortSettings1\""))
                {
                    ConfigNew.ConfigConnection.SerialPortSettings1 = DeserializePort(input2);
                }
                if (newPart[i].Contains("\"SerialPortSettings2\""))
                {
                    ConfigNew.ConfigConnection.SerialPortSettings2 = DeserializePort(input2);
                }
                if (newPart[i].Contains("\"ConfigDtgLayer\""))
                {
                    ConfigNew.ConfigDtgLayer = DeserializeDatagram(input2);
                }
                if (newPart[i].Contains("\"ConfigPckLayer\""))
                {
                    ConfigNew.ConfigPckLayer = DeserializePacket(input2);
                }
                // Ack settings are detected differently from the other sections. The check looks
                // in the next chunk's own fields for the type marker Datagrams.AckSettings, not at
                // the key in chunk i.
                if (input2.Any(p => p.Contains("Datagrams.AckSettings")))
                {
                    // The result is stored in ConfigFile.Timeout, not in one of the layer configs.
                    ConfigNew.Timeout = DeserializeAck(input2);
                }
            }
            return ConfigNew;
        }

        /// <summary>
        /// Returns the whole value after the first ':' of a field, without its surrounding quotes.
        /// </summary>
        private static string FieldValue(string actual)
        {
            // Only the first ':' is used, so later colons stay in the value. For example,
            // "TxtInit": "AT+X:1" becomes "AT+X:1" after trimming. If there is no colon, IndexOf
            // returns -1 and the whole field is used.
            string value = actual.Substring(actual.IndexOf(':') + 1).Trim();
            // Quotes are removed only when they wrap the whole trimmed value and it has at least
            // two characters.
            if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                value = value.Substring(1, value.Length - 2);
            var result = new System.Text.StringBuilder();
            // A backslash is dropped and the character after it is kept, so C:\\certs becomes
            // C:\certs. A backslash in the last position is kept as is.
            for (int i = 0; i < value.Length; i++)
            {
                if (value[i] == '\\' && i + 1 < value.Length)
                    i++;
                result.Append(value[i]);
            }
            return result.ToString();
        }

        /// <summary>
        /// Splits an object body on ',' and "\r\n", but not inside a quoted string.
        /// </summary>
        private static string[] SplitFields(string body)
        {
            // A field list is built because the number of fields in a chunk is not known in
            // advance.
            var parts = new System.Collections.Generic.List<string>();
            var current = new System.Text.StringBuilder();
            // This flag tracks whether the scan is inside a double-quoted string, where separators
            // do not count.
            bool quoted = false;
            for (int i = 0; i < body.Length; i++)
            {
                char c = body[i];
                // An escape inside a string is copied as a pair and skipped, so an escaped quote
                // does not flip the quoted flag.
                if (quoted && c == '\\' && i + 1 < body.Length)
                {
                    current.Append(c).Append(body[++i]);
                    continue;
                }
                // The flag flips before the separator test and the quote is still appended, so
                // fields keep their quotes for the section parsers.
                if (c == '"')
                    quoted = !quoted;
                // Only a comma or a full "\r\n" pair separates fields. A lone '\n' or '\r' stays
                // inside the field.
                if (!quoted && (c == ',' || (c == '\r' && i + 1 < body.Length && body[i + 1] == '\n')))
                {
                    // Empty fields are dropped, for example the gap between a trailing comma and
                    // the line break that follows it.
                    if (current.Length > 0)
                        parts.Add(current.ToString());
                    // Clearing the builder reuses it for the next field.
                    current.Length = 0;
                    // The '\n' of the pair is skipped, so it does not start the next field.
                    if (c == '\r')
                        i++;
                    continue;
                }
                current.Append(c);
            }
            // The text after the last separator becomes the final field, unless it is empty.
            if (current.Length > 0)
                parts.Add(current.ToString());
            return parts.ToArray();
        }

        /// <summary>
        /// Reads the address and name from the chunk after a "BT" key. Fields are matched by
        /// substring on the whole field, with Address tested before Name, and the value is the last
        /// token after splitting on ':', ',' and quotes. A chunk with fewer than two fields returns
        /// an empty BTDevP.
        /// </summary>
        private SmartGasMaster.BTDevP DeserializeBT(string[] input)
        {
            SmartGasMaster.BTDevP JBT = new SmartGasMaster.BTDevP();
            if (input.Length > 1)
            {
                foreach (string Actual in input)
                {
                    var newString = Actual.Split(new string[] { ":", ",", "\"" }, StringSplitOptions.RemoveEmptyEntries);
                    if (newString.Length >= 2)
                    {
                        if ( Actual.Contains("Address"))
                            JBT.Address = (newString.Last());
                        else if ( Actual.Contains("Name"))
                            JBT.Name = (newString.Last());
                    }
                }
            }
            return JBT;
        }
    }
}
