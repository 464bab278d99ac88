/*
 * Turns the raw Parameter text of an AlarmItem into readable text for a few alarm codes, and
 * defines AlarmItem itself. GetExtraDescription picks a parsing branch by item.Code and pulls
 * numbers out of bracketed fields. Object ids are looked up in the object list given to the
 * constructor. Counter values are scaled by GetValue from their unit byte, and GSM response codes
 * are mapped to text through four code tables that the constructor parses once from embedded text.
 * When a branch's pattern does not match, or a value cannot be formatted, the raw Parameter is
 * returned unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SmartGas.Objects;
using System.Globalization;

namespace SmartGas.Alarms
{
    /// <summary>
    /// Holds only the object list and the four code tables; the shown code assigns all of them in
    /// the constructor and only reads them afterwards.
    /// </summary>
    public class AlarmItemExtraDescriptionProvider : IAlarmItemExtraDescriptionProvider
    {
        /// <summary>
        /// May be null; the object-id branch then skips the lookup and returns the raw parameter.
        /// </summary>
        IStdObjList objList;
        public AlarmItemExtraDescriptionProvider(IStdObjList objSet)
        {
            objList = objSet;
            // Field initializers run before this body, so the table strings are already set here;
            // a malformed line in any of them makes construction throw.
            CMSErrors = ReadQuectellGsmErrors(cmsErrors);
            CMEErrors = ReadQuectellGsmErrors(cmeErrors);
            FTPErrors = ReadQuectellGsmErrors(ftpErrors);
            FileErrors = ReadQuectellGsmErrors(fileErrors);
        }
        /// <summary>
        /// CMS error text, keyed by what is left after GetExtraDescription subtracts 20000 from a
        /// response code of 20000 or more.
        /// </summary>
        Dictionary<int, string> CMSErrors;
        /// <summary>
        /// One entry per line as code;text, parsed by ReadQuectellGsmErrors; spaces after the ';'
        /// stay part of the text.
        /// </summary>
        private string cmsErrors = @"300;ME  failure
301; SMS ME reserved
302;Operation not allowed
303;Operation not supported
304;Invalid PDU mode
305;Invalid text mode
310;SIM not inserted
311;SIM pin necessary
312;PH SIM pin necessary
313; SIM failure
314; SIM busy
315; SIM wrong
316; SIM PUK required
317;SIM PIN2 required
318;SIM PUK2 required
320;Memory failure
321; Invalid memory index
322;Memory full
330; SMSC address unknown
331;No network
332; Network timeout
500; Unknown
512;SIM not ready
513;Message length exceeds
514;Invalid request parameters
515;ME storage failure
517;Invalid service mode
528;More message to send state error
529; MO SMS is not allow
530; GPRS is suspended
531;ME storage full
3513;Unread records on SIM
3515; PS busy
3516; Couldn't read SMS parameters from SIM
3517;SM not ready
3518;Invalid parameter
3742; Incorrect<oper> format
3765; Invalid input value
3769;Unable to get control of required module
3771;Call setup in progress
3772;SIM powered down
3773;Unable to operate in this CFUN state
3774; Invalid ARFCN in this band
3775;The pin is not in GPIO mode";
        /// <summary>
        /// CME error text, looked up for response codes 10000–19999 after subtracting 10000, so
        /// 10014 finds entry 14.
        /// </summary>
        Dictionary<int, string> CMEErrors;
        private string cmeErrors = @"0;Phone failure
1;No connection to phone
2;Phone-adaptor link reserved
3;Operation not allowed
4;Operation not supported
5;PH-SIM PIN required
6;PH-FSIM PIN required
7;PH-FSIM PUK required
10;SIM not inserted
11;SIM PIN required
12;SIM PUK required
13;SIM failure
14;SIM busy
15;SIM wrong
16;Incorrect password
17;SIM PIN2 required
18;SIM PUK2 required
20;Memory full
21;Invalid index
22;Not found
23;Memory failure
24;Text string too long
25;Invalid characters in text string
26;Dial string too long
27;Invalid characters in dial string
30;No network service
31;Network timeout
32;Network not allowed - emergency calls only
40;Network personalization PIN required
41;Network personalization PUK required
42;Network subset personalization PIN required
43;Network subset personalization PUK required
44;Service provider personalization PIN required
45;Service provider personalization PUK required
46;Corporate personalization PIN required
47;Corporate personalization PUK required
103;Illegal MS
106;Illegal ME
107;GPRS services not allowed
111;PLMN not allowed
112;Location area not allowed
113;Roaming not allowed in this location area
132;Service option not supported
133;Requested service option not subscribed
134;Service option temporarily out of order
148;Unspecified GPRS error
149;PDP authentication failure
150;Invalid mobile class
151;Link NS SP person PIN required
152;Link NS SP person PUK required;
153;Link SIM C person PIN required;
154;Link SIM C person PUK required
302;Command conflict
601;Unrecognized command
602;Return error
603;Syntax error
604;Unspecified
605;Data transfer already
606;Action already
607;Not AT command
608;Multi command too long
609;Abort COPS
610;No call disconnect
3513;Unread records on SIM
3515;PS busy
3516;Couldn't read SMS parameters from SIM
3517;SM not ready
3518;Invalid parameter
3738;CSCS mode not found
3742;CPOL operation format wrong
3765;Invalid input value
3769;Unable to get control
3771;Call setup in progress
3772;SIM powered down
3773;Invalid CFUN state
3774;Invalid ARFCN
3775;The pin is not in GPIO mode
3801;HTTP time out
3802;HTTP busy
3803;HTTP UART busy
3804;HTTP get no request
3805;HTTP network busy
3806;HTTP network open failed
3807;HTTP network no config
3808;HTTP network deactive
3809;HTTP network error
3810;HTTP url error
3811;HTTP empty url
3812;HTTP ip addr error
3813;HTTP DNS error
3814;HTTP socket create error
3815;HTTP socket connect error
3816;HTTP socket read error
3817;HTTP socket write error
3818;HTTP socket close
3819;HTTP data encode error
3820;HTTP data decode error
3821;HTTP toread timeout
3822;HTTP reponse failed
3823;incoming call busy
3824;voice call busy
3825;input timeout
3826;wait data timeout
3827;wait HTTP response timeout
3828;alloc memory fail
3829;HTTP need relocation
4000;Exceed max length
4001;Open file fail
4002;Write file fail
4003;Get size fail
4004;Read fail
4005;List file fail
4006;Delete file fail
4007;Get Disk info fail
4008;No space
4009;Time out
4010;File not found
4011;Driver full over
4012;File already exist
4013;Invalid parameter
4014;Driver error
4015;Create fail
4016;Access denied
4017;File too large
8020;BT buffer full
8021;BT not connect
8022;BT memory wrong
8023;The data exceeds the specified length
8024;BT disconnected";
        /// <summary>
        /// FTP error text, looked up for response codes 1001–1999 after subtracting 1000, so 1550
        /// finds entry 550.
        /// </summary>
        Dictionary<int, string> FTPErrors;
        private string ftpErrors = @"1;Unknown error
3;The FTP service is busy.  Such as, opening FTP service, controlled by another virtual UART, etc
4;Failed to get IP address according to domain name
5;Network error. Such as, failed to activate GPRS/CSD context, failed to establish the TCP connection with the FTP server or failed to send FTP command to the FTP server, etc. 
6;The FTP session is closed by the FTP server
7;The data connection of the FTP service is closed by the FTP server
8;GPRS/CSD context is deactivated
9;Timeout
10;The input parameter is illegal
11;The file is not found in the local position, UFS or SD or RAM
12;Failed to get the file in the local position, UFS or SD or RAM
13;No enough memory for attachment
421;The FTP server can’t support service
425;Failed to open data connection
426;The connection is closed and stop transferring
450;The request for the file isn’t operated
452;The FTP server has not enough memory
500;The format of the FTP command is wrong
501;The parameter of the FTP command is wrong
502;The FTP command isn’t operated by the FTP server
530;Not login the FTP server
532;Need the information of account
550;The request is not operated
551;The request is stopped
552;The request of a file is stopped
553;File name is illegal";
        /// <summary>
        /// File error text, looked up for response codes 5001–6999 after subtracting 2000, so 5919
        /// finds entry 3919, "File not found".
        /// </summary>
        Dictionary<int, string> FileErrors;
        private string fileErrors = @"3765;Invalid input value
3915;Non-existent address
3916;UFS storage full
3917;Drive full
3918;Drive error
3919;File not found
3920;Invalid file name
3921;File already existed
3922;Failed to create file
3923;Failed to write file
3924;Failed to open file
3925;Failed to read file
4000;Exceed max length
4001;Open file fail
4002;Write file fail
4003;Get size fail
4004;Read fail
4005;List file fail
4006;Delete file fail
4007;Get Disk info fail
4008;No space
4009;Time out
4010;File not found
4011;File too large
4012;File already exist
4013;Invalid parameter
4014;Driver error
4015;Create fail
4016;Access denied";
        /// <summary>
        /// Builds one lookup table from code;text lines; int.Parse rejects a non-numeric code,
        /// Dictionary.Add rejects a repeated one, and a line without ';' has no fields[1], so each
        /// table must keep one unique numeric code per line.
        /// </summary>
        Dictionary<int, string> ReadQuectellGsmErrors(string errorsInTxt)
        {
            Dictionary<int, string> errors = new Dictionary<int, string>();
            // Accepts both CRLF and LF line ends and drops blank lines, so parsing does not depend
            // on how the source file's line breaks were saved.
            string[] lines = errorsInTxt.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                string[] fields = line.Split(new[] { ';' });
                // Only the pieces before and after the first ';' are used, so a second ';' and
                // anything after it are dropped, as on the 152 and 153 lines of the CME table.
                errors.Add(int.Parse(fields[0]), fields[1]);
            }
            return errors;
        }

        /// <summary>
        /// Scales a raw counter by its unit and formats it with the current culture. Volumes use
        /// the unit's weight (imp10m3 ×10, imp1m3 ×1, imp0_1m3 ×0.1, imp0_01m3 ×0.01). Energy
        /// (isVolume false) uses ten times that factor, with one fewer decimal where there is one.
        /// Example: 12345 with imp0_01m3 gives "123.45" as volume and "1234.5" as energy. Any other
        /// unit value leaves null, which every caller treats as no match and answers with the raw
        /// parameter.
        /// </summary>
        private string GetValue(SmartGasUnits units, long value, bool isVolume)
        {
            string ret = null;
            switch (units)
            {
                case SmartGasUnits.imp10m3:
                    {
                        if (isVolume)
                            ret = (value * 10).ToString("F0");
                        else
                            ret = (value * 10 * 10).ToString("F0");
                    }
                    break;
                case SmartGasUnits.imp1m3:
                    {
                        if (isVolume)
                            ret = (value).ToString("F0");
                        else
                            ret = (value * 10).ToString("F0");
                    } break;
                case SmartGasUnits.imp0_1m3:
                    {
                        if (isVolume)
                            ret = (value * 0.1).ToString("F1");
                        else
                            ret = (value).ToString("F0");
                    } break;
                case SmartGasUnits.imp0_01m3:
                    {
                        if (isVolume)
                            ret = (value * 0.01).ToString("F2");
                        else
                            ret = (value * 0.1).ToString("F1");
                    } break;
            }
            return ret;
        }

        #region IAlarmItemExtraDescriptionProvider Members

        /// <summary>
        /// Each branch checks that Parameter matches its exact pattern before using it; any
        /// mismatch falls through to the final return of the unchanged Parameter, as does every
        /// code not listed here.
        /// </summary>
        public string GetExtraDescription(AlarmItem item)
        {
            if (item.Code == AlarmCode.eEventCode_ChangeParam)
            {
                if (!string.IsNullOrEmpty(item.Parameter))
                {
                    string[] fields = item.Parameter.Split(' ');
                    // Expects text such as "OBJ:[0x01F] 2": the three hex digits after the first
                    // 'x' are the object id (0x01F = 31), and the second space-separated word is
                    // shown as the access level.
                    if (fields.Length > 0 && fields[0].StartsWith("OBJ:[0x"))
                    {
                        ushort hexId;
                        var startIndex = fields[0].IndexOf('x') + 1;
                        if (ushort.TryParse(fields[0].Substring(startIndex, 3), NumberStyles.HexNumber, null, out hexId) && objList != null)
                        {
                            // Linear search over every object the list returns; an unknown id
                            // falls back to the raw parameter.
                            Obj obj = objList.GetAllObj().FirstOrDefault(w => w.Id == hexId);
                            // Re-prints the id as three lowercase hex digits after the object's
                            // name, followed by a localized resource label, e.g. "Name (0x01f)
                            // label: 2".
                            if (obj != null)
                                return string.Format("{0} (0x{1})   {2}: {3}", obj.Name, hexId.ToString("x3"), Properties.Resources.PoziomDostępu, fields[1]);
                        }
                    }
                }
            }
            else if (item.Code == AlarmCode.eAlarmCode_LFBDetectOff || item.Code == AlarmCode.eAlarmCode_LFBDetectOn)
            {
                if (!string.IsNullOrEmpty(item.Parameter))
                {
                    // Expects exactly two pieces separated by ", ", as in "V[12345], U[0x..]".
                    string[] fields = item.Parameter.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                    uint volume;
                    byte units;
                    // Substring(2, Length-3) strips "V[" and "]", and Substring(4, Length-5)
                    // strips "U[0x" and "]", leaving the decimal volume 12345 and the unit byte as
                    // hex digits.
                    if (fields.Length == 2 && fields[0].StartsWith("V[") && fields[1].StartsWith("U[0x") && uint.TryParse(fields[0].Substring(2, fields[0].Length - 3), out volume) && byte.TryParse(fields[1].Substring(4, fields[1].Length - 5), NumberStyles.HexNumber, null, out units))
                    {
                        // Any byte casts to the enum, but only the four units GetValue handles
                        // produce text.
                        SmartGasUnits unit = (SmartGasUnits)units;
                        var volumeValue = GetValue(unit, volume, true);
                        if (!string.IsNullOrEmpty(volumeValue))
                            return string.Format("V = {0} m3", volumeValue);
                    }
                }
            }
            else if (item.Code == AlarmCode.eAlarmCode_VolumeChange || item.Code == AlarmCode.eAlarmCode_EnergyChange)
            {
                if (!string.IsNullOrEmpty(item.Parameter))
                {
                    // Expects exactly three ';'-separated pieces, "N[new];O[old];U[0xhh]",
                    // stripped of their prefixes and ']' the same way as in the LFB branch.
                    string[] fields = item.Parameter.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries);
                    uint currentValue, oldValue;
                    byte units;
                    if (fields.Length == 3 && fields[0].StartsWith("N[") && fields[1].StartsWith("O[") && fields[2].StartsWith("U[0x") && uint.TryParse(fields[0].Substring(2, fields[0].Length - 3), out currentValue)
                        && uint.TryParse(fields[1].Substring(2, fields[1].Length - 3), out oldValue)
                        && byte.TryParse(fields[2].Substring(4, fields[2].Length - 5), NumberStyles.HexNumber, null, out units))
                    {
                        SmartGasUnits unit = (SmartGasUnits)units;
                        // Only VolumeChange scales as volume; EnergyChange gets GetValue's tenfold
                        // energy factor and is shown in kWh.
                        var currentValueStr = GetValue(unit, currentValue, item.Code == AlarmCode.eAlarmCode_VolumeChange);
                        var oldValueStr = GetValue(unit, oldValue, item.Code == AlarmCode.eAlarmCode_VolumeChange);
                        if (!string.IsNullOrEmpty(currentValueStr) && !string.IsNullOrEmpty(oldValueStr))
                        {
                            string propName = "E";
                            string propUnit = "kWh";
                            if (item.Code == AlarmCode.eAlarmCode_VolumeChange)
                            {
                                propName = "V";
                                propUnit = "m3";
                            }
                            // With imp1m3, N[5] and O[4] give "Vnew = 5 m3; Vold = 4 m3".
                            return string.Format("{0}new = {1} {2}; {0}old = {3} {2}", propName, currentValueStr, propUnit, oldValueStr);
                        }
                    }
                }
            }
            else if (item.Code == AlarmCode.eAlarmCode_VolumeOffsetSet || item.Code == AlarmCode.eAlarmCode_EnergyOffsetSet)
            {
                if (!string.IsNullOrEmpty(item.Parameter))
                {
                    string[] fields = item.Parameter.Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                    int value;
                    byte units;
                    // Both prefixes, "Value=[" and "Unit[0x", are 7 characters, so Substring(7,
                    // Length-8) removes the prefix and the closing ']'. The value parses as a
                    // signed int, so a negative offset such as Value=[-50] is scaled and shown
                    // too.
                    if (fields.Length == 2 && fields[0].StartsWith("Value=[") && fields[1].StartsWith("Unit[0x") && int.TryParse(fields[0].Substring(7, fields[0].Length - 8), out value)
                        && byte.TryParse(fields[1].Substring(7, fields[1].Length - 8), NumberStyles.HexNumber, null, out units))
                    {
                        SmartGasUnits unit = (SmartGasUnits)units;
                        // As in the change branch, only the volume code scales as volume; the
                        // energy offset uses the tenfold factor and kWh.
                        var valueStr = GetValue(unit, value, item.Code == AlarmCode.eAlarmCode_VolumeOffsetSet);
                        if (!string.IsNullOrEmpty(valueStr))
                        {
                            string propName = "Eoffset";
                            string propUnit = "kWh";
                            if (item.Code == AlarmCode.eAlarmCode_VolumeOffsetSet)
                            {
                                propName = "Voffset";
                                propUnit = "m3";
                            }
                            return string.Format("{0} = {1} {2}", propName, valueStr, propUnit);
                        }
                    }
                }
            }
            else if (item.Code == AlarmCode.eAlarmCode_ErrorGSM)
            {
                if (!string.IsNullOrEmpty(item.Parameter))
                {
                    // Splitting at '[' and ']' with empty pieces removed must leave exactly four:
                    // a prefix, the command number, an unused piece and the response code. For
                    // "A[3] B[10014]" these are "A", "3", " B", "10014".
                    string[] fields = item.Parameter.Split(new[] { "[", "]" }, StringSplitOptions.RemoveEmptyEntries);
                    if (fields.Length == 4)
                    {
                        System.Text.StringBuilder sb = new StringBuilder(fields[0] + "+");
                        // The command number is cast to its enum; a name with an underscore
                        // contributes only the part between its first and second underscore,
                        // otherwise the whole name is appended.
                        eeAT_C atCommand = (eeAT_C)int.Parse(fields[1]);
                        if (atCommand.ToString().Contains('_'))
                        {
                            sb.Append(" " + atCommand.ToString().Split(new[] { '_' })[1]);
                        }
                        else
                        {
                            sb.Append(" " + atCommand.ToString());
                        }
                        sb.Append(" => ");
                        int responseCode = int.Parse(fields[3]);
                        // Routes the response code by range to the table whose base it carries; a
                        // code missing from its table is shown as the table name plus the reduced
                        // number. Example: 10014 skips the FTP and file ranges, becomes CME 14,
                        // and the text ends " =>  SIM busy".
                        if (FTPErrors != null && responseCode > 1000 && responseCode < 2000)
                        {
                            string value;
                            if (!FTPErrors.TryGetValue(responseCode - 1000, out value))
                                value = "FTPError: " + (responseCode - 1000);
                            sb.Append(" " + value);
                        }
                        else if (FileErrors != null && responseCode > 5000 && responseCode < 7000)
                        {
                            string value;
                            // The file range subtracts 2000, not 5000, because the file table keys
                            // start at 3765.
                            if (!FileErrors.TryGetValue(responseCode - 2000, out value))
                                value = "FileError: " + (responseCode - 2000);
                            sb.Append(" " + value);
                        }
                        else if (CMEErrors != null && responseCode >= 10000 && responseCode < 20000)
                        {
                            string value;
                            if (!CMEErrors.TryGetValue(responseCode - 10000, out value))
                                value = "CMEError: " + (responseCode - 10000);
                            sb.Append(" " + value);
                        }
                        else if (CMSErrors != null && responseCode >= 20000)
                        {
                            string value;
                            if (!CMSErrors.TryGetValue(responseCode - 20000, out value))
                                value = "CMSError: " + (responseCode - 20000);
                            sb.Append(" " + value);
                        }
                        else
                        {
                            // All other codes, including negatives, exactly 1000, 2000–5000 and
                            // 7000–9999, are cast to eeRetInfo with the "eRetInfo_" prefix cut
                            // off, so -99 shows as "TimeOut". Codes with no member show as the
                            // number, and names lacking that exact prefix, such as
                            // eRetInfoError_IP_Open, are shown whole.
                            var ret = (eeRetInfo)responseCode;
                            sb.Append(" " + ret.ToString().Split(new[] { "eRetInfo_" }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault());
                        }
                        return sb.ToString();
                    }
                }
            }

            // Returns null when Parameter was null.
            return item.Parameter;
        }

        #endregion
    }

    /// <summary>
    /// Represents item in GSM module logs.
    /// </summary>
    public class AlarmItem
    {
        #region Public properties.

        /// <summary>
        /// Unique obj idx (htmladdress:port:objid) or link name when object not found.
        /// </summary>
        public string Unique_idx { get; private set; }

        /// <summary>
        /// Code that describe event.
        /// </summary>
        public AlarmCode Code { get; private set; }

        /// <summary>
        /// Saved clock.
        /// </summary>
        public DateTimeOffset Clock { get; private set; }

        /// <summary>
        /// Time Zone Offset
        /// </summary>
        public sbyte TimeZoneOffset { get; private set; }

        /// <summary>
        /// Additional parameter value generated by FULTS.
        /// </summary>
        public string Parameter { get; private set; }

        #endregion

        #region Constructors.

        public AlarmItem(string unique_idx, AlarmCode code, DateTime clock, sbyte timeZoneOffset, string parameter)
        {
            this.Unique_idx = unique_idx;
            this.Code = code;
            this.TimeZoneOffset = timeZoneOffset;
            // DateTimeOffset takes its offset from clock.Kind: zero for Utc, the local zone's
            // offset otherwise.
            var tmp = new DateTimeOffset(clock);
            // Keeps the same instant but expresses it at the entry's offset, counted in quarter
            // hours: 8 gives +02:00 and -20 gives -05:00. Counts beyond ±56 (±14 hours) make
            // ToOffset throw.
            Clock = tmp.ToOffset(TimeSpan.FromMinutes(timeZoneOffset * 15));
            this.Parameter = parameter;
        }
        #endregion
    }
}
