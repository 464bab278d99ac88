/*
 * Holds informational parameters: serial numbers, client id, position, hardware and firmware
 * versions, device type name and parameter list version. Only CLIENT_ID and the two coordinates
 * carry validators, a length limit and range checks respectively.
 */
using EvmeLix;
using SmartGas.Helpers;
using SmartGas.Objects.Validators;
using SmartGas.Properties;
using System;
using System.Net;
using System.Text;

namespace SmartGas.Objects
{
    [Serializable]
    public class InfoObjGroup : StdObjListGroup
    {
        public override string Name
        {
            get { return Resources.Informacyjne; }
        }

        /// <summary>
        /// Unlike the other groups, the description is a fixed Polish text rather than a copy of
        /// Name.
        /// </summary>
        public override string Description
        {
            get
            {
                return "Parametry informacyjne przechowują użyteczne informacje i nie wpływają na działanie mechanizmów wewnętrznych rejestratora.";
            }
        }

        public override string Image { get { return "sginfo"; } }

        public ObjVal<UInt32> SERIAL_NBR { get; private set; }
        public ObjVal<string> CLIENT_ID { get; private set; }
        public ObjVal<string> GAS_METER_SERIAL_NBR { get; private set; }

        public ObjVal<double> LATITUDE { get; private set; }
        public ObjVal<double> LONGITUDE { get; private set; }

        public ObjVal<IPAddress> HARDWARE_VERSION { get; private set; }
        public ObjVal<IPAddress> FIRMWARE_VERSION { get; private set; }

        public ObjVal<string> DEVICE_TYPE_NAME { get; private set; }
        public ObjVal<UInt16> STANDARD_PARAMETER_LIST_VERSION { get; private set; }

        public InfoObjGroup(IObjDefinitions nameDescService)
        {
            SERIAL_NBR =
                new ObjVal<uint>(
                    0, nameDescService, 1024, new UInt32DataBinary(), null, null, "");

            // Encoding.Default depends on the runtime and system, so non-ASCII characters may
            // encode differently between hosts. CLIENT_ID is further limited by
            // MaxLengthValidator(32).
            CLIENT_ID =
                new ObjVal<string>(
                    "", nameDescService, 1280, new AsciiDataBinary(Encoding.Default), null, new MaxLengthValidator(32), "");

            GAS_METER_SERIAL_NBR =
                new ObjVal<string>(
                    "", nameDescService, 1281, new AsciiDataBinary(Encoding.Default), null, null, "");

            // Latitude is checked against -90 to 90, and longitude below against -180 to 180. Both
            // use a signed Int32 converter created with -6.
            LATITUDE =
                new ObjVal<double>(
                    0, nameDescService, 1025, new DoubleInt32DataBinary(-6), null, new RangeValidator<double>(
                        new Range<double>() { From = -90, To = 90 }
                        ), "");
            LONGITUDE =
                new ObjVal<double>(
                    0, nameDescService, 1026, new DoubleInt32DataBinary(-6), null, new RangeValidator<double>(
                        new Range<double>() { From = -180, To = 180 }
                        ), "");

            // Versions are held as IPAddress values, so they read as four dotted numbers, starting
            // at 0.0.0.0.
            HARDWARE_VERSION =
                new ObjVal<IPAddress>(
                    IPAddress.Parse("0.0.0.0"), nameDescService, 1027, new IPDataBinary(), null, null, "");
            FIRMWARE_VERSION =
                new ObjVal<IPAddress>(
                    IPAddress.Parse("0.0.0.0"), nameDescService, 1028, new IPDataBinary(), null, null, "");

            DEVICE_TYPE_NAME =
                new ObjVal<string>(
                    "", nameDescService, 1282, new AsciiDataBinary(Encoding.Default), null, null, "");
            // The list version starts at 1 and is stored big-endian.
            STANDARD_PARAMETER_LIST_VERSION =
                new ObjVal<ushort>(
                    1, nameDescService, 512, new UInt16DataBinary(littleEndian: false), null, null, "");
        }
    }
}
