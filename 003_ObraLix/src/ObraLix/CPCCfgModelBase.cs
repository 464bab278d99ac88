/*
 * Builds the pressure section of the device configuration for four pressure channels, p1 to p4, by
 * binding each element to a data point found by name in the array given to the base. Every value,
 * limit and coefficient of a channel is looked up together with that channel's format item, so it
 * is read and written with that channel's format and pressure units. CPCConfig holds the channel
 * configuration flags that the private helpers test. ItemsToRead and ItemsToWrite build the lists
 * to exchange with the device; the derived model in this document appends its own elements after
 * these.
 */
using System.Linq;
using CRP03Configurator;
using EvmeLix.GazModem;
using System;
using System.Collections.Generic;

namespace ObraLix
{
    public class CPCCfgModelBase : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Pressure; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Ciśnienie; }
        }

        /// <summary>
        /// Set from the CfgCPC data point with ConfigCPC03.NONE as its default; its per-channel
        /// enable, internal and external flags drive the private helpers further down.
        /// </summary>
        public ConfigItemGM2CPCCfg CPCConfig { get; private set; }

        public ConfigElement<uint> p1SN { get; private set; }
        public ConfigElement<uint> p2SN { get; private set; }
        public ConfigElement<uint> p3SN { get; private set; }
        public ConfigElement<uint> p4SN { get; private set; }

        public ConfigElement<ushort> gmCpc3 { get; private set; }
        public ConfigElement<ushort> gmCpc4 { get; private set; }

        /// <summary>
        /// The pressures, minima, maxima and limits default to float.NaN, so a channel not yet read
        /// has no number rather than a false zero, while serial numbers and the gmCpc values
        /// default to 0.
        /// </summary>
        public ConfigElement<float> p1 { get; private set; }
        public ConfigElement<float> p1m { get; private set; }
        public ConfigElement<float> p2 { get; private set; }
        public ConfigElement<float> p3 { get; private set; }
        public ConfigElement<float> p4 { get; private set; }        

        public ConfigElement<float> p1min { get; private set; }
        public ConfigElement<float> p2min { get; private set; }
        public ConfigElement<float> p3min { get; private set; }
        public ConfigElement<float> p4min { get; private set; }

        public ConfigElement<float> p1max { get; private set; }
        public ConfigElement<float> p2max { get; private set; }
        public ConfigElement<float> p3max { get; private set; }
        public ConfigElement<float> p4max { get; private set; }

        public ConfigElement<float> Jp1 { get; private set; }
        public ConfigElement<float> Jp2 { get; private set; }
        public ConfigElement<float> Jp3 { get; private set; }
        public ConfigElement<float> Jp4 { get; private set; }

        public ConfigElement<float> dlp1 { get; private set; }
        public ConfigElement<float> glp1 { get; private set; }
        public ConfigElement<float> dlp2 { get; private set; }
        public ConfigElement<float> glp2 { get; private set; }
        public ConfigElement<float> dlp3 { get; private set; }
        public ConfigElement<float> glp3 { get; private set; }
        public ConfigElement<float> dlp4 { get; private set; }
        public ConfigElement<float> glp4 { get; private set; }

        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP1 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP2 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP3 { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, PressureUnits> FormatP4 { get; private set; }


        public ConfigElement<string> p1typ { get; private set; }
        public ConfigElement<string> p2typ { get; private set; }
        public ConfigElement<string> p3typ { get; private set; }
        public ConfigElement<string> p4typ { get; private set; }

        public NORTEDOR03GasComponentsModel GasComposition { get; private set; }

        public CPCCfgModelBase(GMDeviceID devID, DPItem[] dp, NORTEDOR03GasComponentsModel gasComposition)
            : base(devID, dp)
        {
            GasComposition = gasComposition;
            // Built first, because it is a member of both item lists no matter which device type
            // or version is connected.
            CPCConfig = new ConfigItemGM2CPCCfg(GetDPByName("CfgCPC"), DORRENIX.Properties.Resources.Konfiguracja, ConfigCPC03.NONE);

            // p1mvcfg is the fallback. It is used when DPVersion is not numeric, and also for
            // NORTEDOR-03 below version 22.
            var pt1Format = "p1mvcfg";
            // ushort.TryParse also fails for negative values or values above 65535, such as
            // "70000", so these keep the p1mvcfg fallback as well.
            ushort ver1;
            if (ushort.TryParse(devID.DPVersion, out ver1))
            {
                // Only NORTEDOR-03 is checked against the version. CRP-03 always switches to p1vcfg,
                // whatever its DPVersion.
                if (devID.DeviceType.StartsWith("CRP-03") || (devID.DeviceType.StartsWith("NORTEDOR-03") && ver1 >= 22))
                {
                    pt1Format = "p1vcfg";
                }
            }

            // The four format items must exist before any Jp, p, min, max or limit element, since
            // those lookups take the format item as an argument; moving these lines lower would
            // pass null formats.
            FormatP1 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(GetDPByName(pt1Format), DORRENIX.Properties.Resources.cpc12 + " p1", 0);
            FormatP2 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(GetDPByName("p2vcfg"), DORRENIX.Properties.Resources.cpc12 + " p2", 0);
            FormatP3 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(GetDPByName("p3vcfg"), DORRENIX.Properties.Resources.cpc12 + " p3", 0);
            FormatP4 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(GetDPByName("p4vcfg"), DORRENIX.Properties.Resources.cpc12 + " p4", 0);

            // Jp1 to Jp4 are created only for CRP-03; on other devices they stay null, which is
            // why both item lists add them under the same DeviceType test.
            if (devID.DeviceType.StartsWith("CRP-03"))
            {
                Jp1 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("jp1", FormatP1), DORRENIX.Properties.Resources.cpc3 + " p1", 0);
                Jp2 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("jp2", FormatP2), DORRENIX.Properties.Resources.cpc3 + " p2", 0);
                Jp3 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("jp3", FormatP3), DORRENIX.Properties.Resources.cpc3 + " p3", 0);
                Jp4 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("jp4", FormatP4), DORRENIX.Properties.Resources.cpc3 + " p4", 0);
            }

            p1SN = new ConfigElement<uint>(GetDPByName("p1SN"), DORRENIX.Properties.Resources.cpc4 + " p1", 0);
            p2SN = new ConfigElement<uint>(GetDPByName("p2SN"), DORRENIX.Properties.Resources.cpc4 + " p2", 0);
            p3SN = new ConfigElement<uint>(GetDPByName("p3SN"), DORRENIX.Properties.Resources.cpc4 + " p3", 0);
            p4SN = new ConfigElement<uint>(GetDPByName("p4SN"), DORRENIX.Properties.Resources.cpc4 + " p4", 0);


            gmCpc3 = new ConfigElement<ushort>(GetDPByName("GM_CPC3"), DORRENIX.Properties.Resources.cpc5 + " p3", 0);
            gmCpc4 = new ConfigElement<ushort>(GetDPByName("GM_CPC4"), DORRENIX.Properties.Resources.cpc5 + " p4", 0);

            // A NORTEDOR-03 with DPVersion "21" reads p1, p1m, p1min, p1max, dlp1 and glp1 through
            // the p1mvcfg format, while one with "22" reads them through p1vcfg.
            p1 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p1", FormatP1), DORRENIX.Properties.Resources.cpc15 + " p1", float.NaN);
            p2 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p2", FormatP2), DORRENIX.Properties.Resources.cpc15 + " p2", float.NaN);
            p3 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p3", FormatP3), DORRENIX.Properties.Resources.cpc15 + " p3", float.NaN);
            p4 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p4", FormatP4), DORRENIX.Properties.Resources.cpc15 + " p4", float.NaN);

            // p1m is labelled with the data point's own Name instead of a resource string, so the
            // point is looked up once and kept in a local for both uses.
            var dpP1M = GetDPByName<Formats, PressureUnits>("p1m", FormatP1);
            p1m = new ConfigElement<float>(dpP1M, dpP1M.Name, float.NaN);

            p1min = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p1min", FormatP1), DORRENIX.Properties.Resources.cpc6 + " p1 min", float.NaN);
            p2min = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p2min", FormatP2), DORRENIX.Properties.Resources.cpc6 + " p2 min", float.NaN);
            p3min = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p3min", FormatP3), DORRENIX.Properties.Resources.cpc6 + " p3 min", float.NaN);
            p4min = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p4min", FormatP4), DORRENIX.Properties.Resources.cpc6 + " p4 min", float.NaN);


            p1max = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p1max", FormatP1), DORRENIX.Properties.Resources.cpc6 + " p1 max", float.NaN);
            p2max = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p2max", FormatP2), DORRENIX.Properties.Resources.cpc6 + " p2 max", float.NaN);
            p3max = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p3max", FormatP3), DORRENIX.Properties.Resources.cpc6 + " p3 max", float.NaN);
            p4max = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("p4max", FormatP4), DORRENIX.Properties.Resources.cpc6 + " p4 max", float.NaN);

            dlp1 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("dlp1", FormatP1), DORRENIX.Properties.Resources.cpc7 + " p1", float.NaN);
            glp1 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("glp1", FormatP1), DORRENIX.Properties.Resources.cpc8 + " p1", float.NaN);

            dlp2 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("dlp2", FormatP2), DORRENIX.Properties.Resources.cpc7 + " p2", float.NaN);
            glp2 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("glp2", FormatP2), DORRENIX.Properties.Resources.cpc8 + " p2", float.NaN);

            dlp3 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("dlp3", FormatP3), DORRENIX.Properties.Resources.cpc7 + " p3", float.NaN);
            glp3 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("glp3", FormatP3), DORRENIX.Properties.Resources.cpc8 + " p3", float.NaN);

            dlp4 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("dlp4", FormatP4), DORRENIX.Properties.Resources.cpc7 + " p4", float.NaN);
            glp4 = new ConfigElement<float>(GetDPByName<Formats, PressureUnits>("glp4", FormatP4), DORRENIX.Properties.Resources.cpc8 + " p4", float.NaN);
            // The four type elements are created only when all four p1typ to p4typ lookups return
            // a data point; if any is null, all four properties stay null. An exception from these
            // lookups is caught, so the constructor still goes on to build the limits.
            try
            {
                if (GetDPByName("p1typ") != null && GetDPByName("p2typ") != null && GetDPByName("p3typ") != null && GetDPByName("p4typ") != null)
                {
                    p1typ = new ConfigElement<string>(GetDPByName("p1typ"), DORRENIX.Properties.Resources.cpc11, "");
                    p2typ = new ConfigElement<string>(GetDPByName("p2typ"), DORRENIX.Properties.Resources.cpc11, "");
                    p3typ = new ConfigElement<string>(GetDPByName("p3typ"), DORRENIX.Properties.Resources.cpc11, "");
                    p4typ = new ConfigElement<string>(GetDPByName("p4typ"), DORRENIX.Properties.Resources.cpc11, "");
                }
            }
            catch (Exception ) { }


            // Each LimitsModel receives the dl and gl elements of one channel that the item lists
            // also use, so edits made through the limits model reach the same elements.
            P1Limits = new LimitsModel(dlp1, glp1);
            P2Limits = new LimitsModel(dlp2, glp2);
            P3Limits = new LimitsModel(dlp3, glp3);
            P4Limits = new LimitsModel(dlp4, glp4);
        }

        public LimitsModel P1Limits { get; private set; }
        public LimitsModel P2Limits { get; private set; }
        public LimitsModel P3Limits { get; private set; }
        public LimitsModel P4Limits { get; private set; }

        /// <summary>
        /// True when channel 1 or 2 is enabled and set external, or when channel 3 or 4 is enabled
        /// at all. For example, only CPC01 enabled and internal gives false here and true in
        /// IntCPCActive. The val argument is not read; only CPCConfig counts.
        /// </summary>
        private bool AuxCPCActive<T>(T val)
        {
            return (CPCConfig.CPC01External && CPCConfig.CPC01Enable) || (CPCConfig.CPC02External && CPCConfig.CPC02Enable) || CPCConfig.CPC03Enable || CPCConfig.CPC04Enable;
        }

        /// <summary>
        /// True only when channel 1 or 2 is both enabled and set internal; channels 3 and 4 are not
        /// considered here.
        /// </summary>
        private bool IntCPCActive<T>(T val)
        {
            return (CPCConfig.CPC01Internal && CPCConfig.CPC01Enable) || (CPCConfig.CPC02Internal && CPCConfig.CPC02Enable);
        }

        /// <summary>
        /// CanSendP1 to CanSendP4 each return the enable flag of the matching channel in CPCConfig,
        /// whatever value is passed.
        /// </summary>
        private bool CanSendP1<T>(T val)
        {
            return CPCConfig.CPC01Enable;
        }

        private bool CanSendP2<T>(T val)
        {
            return CPCConfig.CPC02Enable;
        }

        private bool CanSendP3<T>(T val)
        {
            return CPCConfig.CPC03Enable;
        }

        private bool CanSendP4<T>(T val)
        {
            return CPCConfig.CPC04Enable;
        }

        /// <summary>
        /// Returns the type elements first when present, then Jp1 to Jp4 for CRP-03, then the 32
        /// elements every device reads, starting with CPCConfig. For example, a CRP-03 that has all
        /// four type points yields 4 + 4 + 32 = 40 items, and another device without them yields
        /// 32. A new array is built on each call.
        /// </summary>
        public override ConfigElementBase[] ItemsToRead
        {
            get
            {
                List<ConfigElementBase> items = new List<ConfigElementBase>();
                // p1typ stands for all four type elements, as they are created together in the
                // constructor; all four are added after this single test.
                if (p1typ != null)
                {
                    items.Add(p1typ);
                    items.Add(p2typ);
                    items.Add(p3typ);
                    items.Add(p4typ);
                }

                ConfigElementBase[] baseItems = new ConfigElementBase[] {
                    CPCConfig, p1m, p1, p2, p3, p4, dlp1, glp1, dlp2, glp2, dlp3, glp3, dlp4, glp4,
                    p1SN, p2SN, p3SN, p4SN, FormatP1,FormatP2,FormatP3,FormatP4,
                    p1min,p2min,p3min,p4min,p1max,p2max,p3max,p4max,gmCpc3,gmCpc4,                  
                };

                if (DeviceID.DeviceType.StartsWith("CRP-03"))
                {
                    items.AddRange(new ConfigElementBase[] { Jp1, Jp2, Jp3, Jp4 });
                }              

                items.AddRange(baseItems);

                return items.ToArray();
            }
        }

        /// <summary>
        /// Writes only configuration: CPCConfig, the eight dl and gl limits, the four formats and
        /// gmCpc3 and gmCpc4, which is 15 items, plus Jp1 to Jp4 on CRP-03 for 19. Measured
        /// pressures, p1m, serial numbers, minima, maxima and types are read but never written from
        /// here.
        /// </summary>
        public override ConfigElementBase[] ItemsToWrite
        {
            get
            {
                List<ConfigElementBase> allItems = new List<ConfigElementBase>(new ConfigElementBase[]
                    {
                        CPCConfig,                     
                        dlp1, glp1,
                        dlp2, glp2,
                        dlp3, glp3,
                        dlp4, glp4,
                       
                        FormatP1,FormatP2,FormatP3,FormatP4,                       
                        gmCpc3,gmCpc4,
                    });

                if (DeviceID.DeviceType.StartsWith("CRP-03"))
                {
                    allItems.AddRange(new ConfigElementBase[] { Jp1, Jp2, Jp3, Jp4 });
                }

                // Keeps only items whose IsValid is true, so an element that fails its check is
                // left out of the write and the rest are still sent. For example, with one invalid
                // limit on a CRP-03 the array holds 18 items.
                var validItems = new List<ConfigElementBase>();
                foreach (var item in allItems)
                {
                    if (item.IsValid)
                    {
                        validItems.Add(item);
                    }
                }

                // Returns an empty array, not null, when no item is valid, so callers can
                // enumerate the result without a null check.
                if (validItems.Count > 0)
                {
                    return validItems.ToArray();
                }
                else
                {
                    return new ConfigElementBase[0];
                }
            }
        }
    }
}
