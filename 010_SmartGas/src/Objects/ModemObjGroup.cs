/*
 * Holds modem-related values in four blocks: SIM settings, GPRS credentials, GSM network readings,
 * and modem state and counters. The constructor creates every ObjVal once, passing a starting
 * value, the shared nameService, a number and a DataBinary object matched to the value's type.
 * Several string values also take a validator as the last argument. Strings start empty, numbers
 * start at zero, and the two enums start at the member named in the constructor.
 */
using System;
using System.Linq;
using System.Text;
using SmartGas.Properties;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;
using System.Net;
using NLog;

namespace SmartGas.Objects
{
    /// <summary>
    /// Marked Serializable, so the ObjVal instances held in the auto-property backing fields are
    /// serialized with the group.
    /// </summary>
    [Serializable]
    public class ModemObjGroup : StdObjListGroup
    {
        public override string Name { get { return Resources.Modem; } }
        public override string Description { get { return Name; } }
        public override string Image { get { return "sgmodem"; } }

        /// <summary>
        /// SIM_PIN, the three GPRS strings and GSM_NETWORK_CODE receive a validator argument.
        /// SIM_ICCID, SIM_PHONE and SIM_SMSC are built without one.
        /// </summary>
        public ObjVal<string> SIM_PIN { get; private set; }
        public ObjVal<string> SIM_ICCID { get; private set; }
        public ObjVal<string> SIM_PHONE { get; private set; }
        public ObjVal<IPAddress> SIM_IP { get; private set; }
        public ObjVal<string> SIM_SMSC { get; private set; }
        public ObjVal<SMSValidity> SIM_SMS_VALIDITY { get; private set; }
        
        public ObjVal<string> GPRS_APN { get; private set; }
        public ObjVal<string> GPRS_USER { get; private set; }
        public ObjVal<string> GPRS_PASSWORD { get; private set; }

        public ObjVal<byte> GSM_QUALITY { get; private set; }
        public ObjVal<string> GSM_NETWORK_CODE { get; private set; }
        public ObjVal<uint> GSM_BTS_LAC { get; private set; }
        public ObjVal<uint> GSM_BTS_CELL_ID { get; private set; }

        public ObjVal<ModemState> MODEM_STATE { get; private set; }
        public ObjVal<ushort> MODEM_SMS_RECEIVED { get; private set; }
        public ObjVal<ushort> MODEM_SMS_SENT { get; private set; }
        public ObjVal<ushort> MODEM_GPRS_PACKETS_RECEIVED { get; private set; }
        public ObjVal<ushort> MODEM_GPRS_PACKETS_SENT { get; private set; }
        public ObjVal<ushort> MODEM_WAKEUP_COUNT { get; private set; }
        public ObjVal<uint> MODEM_WAKEUP_DURATION { get; private set; }

        public ModemObjGroup(IObjDefinitions nameService)
        {
            // The PIN validator combines ExactLengthValidator(4) and OnlyDigitsValidator with And.
            // For example, 1234 is four digits, 123 is too short, and 12a4 contains a letter. The
            // fifth argument is null here, as for the other validated strings.
            SIM_PIN = new ObjVal<string>("", nameService, 1287, new AsciiDataBinary(System.Text.Encoding.Default), null, new ExactLengthValidator(4).And(new OnlyDigitsValidator()));
            SIM_ICCID = new ObjVal<string>("", nameService, 1288, new BCDDataBinary(11));
            SIM_PHONE = new ObjVal<string>("", nameService, 1289, new BCDPhoneNumber("48", true));
            // SIM_IP starts as the parsed loopback address, so its starting value is a real
            // IPAddress and never null.
            SIM_IP = new ObjVal<IPAddress>(IPAddress.Parse("127.0.0.1"), nameService, 1049, new IPDataBinary());
            SIM_SMSC = new ObjVal<string>("", nameService, 1290, new AsciiDataBinary(System.Text.Encoding.Default));
            SIM_SMS_VALIDITY = new ObjVal<SMSValidity>(SMSValidity.Max, nameService, 265, new EnumDataBinary<SMSValidity>());

            // The APN allows up to 32 characters, and the user name and password up to 16 each.
            // GSM_NETWORK_CODE below allows 8.
            GPRS_APN = new ObjVal<string>("", nameService, 1291, new AsciiDataBinary(System.Text.Encoding.Default), null, new MaxLengthValidator(32));
            GPRS_USER = new ObjVal<string>("", nameService, 1292, new AsciiDataBinary(System.Text.Encoding.Default), null, new MaxLengthValidator(16));
            GPRS_PASSWORD = new ObjVal<string>("", nameService, 1293, new AsciiDataBinary(System.Text.Encoding.Default), null, new MaxLengthValidator(16));

            GSM_QUALITY = new ObjVal<byte>(0, nameService, 266, new ByteDataBinary());
            GSM_NETWORK_CODE = new ObjVal<string>("", nameService, 1294, new AsciiDataBinary(System.Text.Encoding.Default), null, new MaxLengthValidator(8));
            GSM_BTS_LAC = new ObjVal<uint>(0, nameService, 1050, new UInt32DataBinary());
            GSM_BTS_CELL_ID = new ObjVal<uint>(0, nameService, 1051, new UInt32DataBinary());

            // MODEM_STATE starts at ModemState.NONE and SIM_SMS_VALIDITY starts at
            // SMSValidity.Max. Each enum goes through an EnumDataBinary of its own type.
            MODEM_STATE = new ObjVal<ModemState>(ModemState.NONE, nameService, 267, new EnumDataBinary<ModemState>());
            // The five ushort counters use UInt16DataBinary(true), the same setting as the tamper
            // counts, and the consecutive numbers 528 to 532. The wake-up duration is a uint, like
            // the tamper durations.
            MODEM_SMS_RECEIVED = new ObjVal<ushort>(0, nameService, 528, new UInt16DataBinary(true));
            MODEM_SMS_SENT = new ObjVal<ushort>(0, nameService, 529, new UInt16DataBinary(true));
            MODEM_GPRS_PACKETS_RECEIVED = new ObjVal<ushort>(0, nameService, 530, new UInt16DataBinary(true));
            MODEM_GPRS_PACKETS_SENT = new ObjVal<ushort>(0, nameService, 531, new UInt16DataBinary(true));
            MODEM_WAKEUP_COUNT = new ObjVal<ushort>(0, nameService, 532, new UInt16DataBinary(true));
            MODEM_WAKEUP_DURATION = new ObjVal<uint>(0, nameService, 1052, new UInt32DataBinary());
        }
    }
}
