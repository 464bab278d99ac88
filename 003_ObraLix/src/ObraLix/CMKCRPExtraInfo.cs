/*
 * Adds device-specific text to event parameters: an index parameter names another table entry,
 * later "last value" parameters are decoded with that entry's definition, and alarm words and mode
 * or state codes become readable text. GenerateExtraInfo picks a branch by device type prefix and
 * parameter name, and passes the referenced entry back through valLastPar so it carries to the
 * following parameters of the same event. GetExtraData recomputes value and unit from that entry
 * and fills extra according to the entry's name. A parameter matching no case leaves every ref
 * argument unchanged.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Configuration.Model.CPT04E;
using CRP03Configurator;

using System;
using System.Linq;
using System.Text;






namespace ObraLix
{
    public class CMKCRPExtraInfo : IExtraInfo
    {
        /// <summary>
        /// Only the CRP last-value path replaces valCalc, through GetExtraData. The CPT path reads
        /// valCalc but never writes it.
        /// </summary>
        public virtual void GenerateExtraInfo(DPVersion fndTableDesc, ZDVersion zdVer, ref DPItem valLastPar, ValueItemGM2 par, ref object valCalc, ref object extra, ref string unit)
        {
            // Device type is matched by prefix, so any model string starting with one of these
            // names takes this branch.
            if (fndTableDesc.DeviceType.StartsWith("NORTEDOR-03") || fndTableDesc.DeviceType.StartsWith("CRP-03"))
            {
                // The value is the index of another table entry; e.g. value 12 finds the entry
                // with Index 12 and shows "Name (Description)". valLastPar is set even when
                // nothing is found, so a null clears the earlier reference and the next last-value
                // parameters get no decoding.
                if (par.DPParam.Name == "NrPar")
                {
                    var dpItem = fndTableDesc.DPItems.FirstOrDefault(w => w.Index == Convert.ToInt32(par.Value));
                    if (dpItem != null)
                        extra = string.Format("{0} ({1})", dpItem.Name, dpItem.Description);
                    valLastPar = dpItem;
                }
                else if (par.DPParam.Name == "last v1")
                {
                    // Decoding relies on NrPar having appeared earlier in the same event; without
                    // it valLastPar is null and nothing is added.
                    if (valLastPar != null)
                        GetExtraData(valLastPar, zdVer, par, ref valCalc, ref extra, ref unit, fndTableDesc);
                }
                else if (par.DPParam.Name == "last v2")
                {
                    if (valLastPar != null)
                        GetExtraData(valLastPar, zdVer, par, ref valCalc, ref extra, ref unit, fndTableDesc);
                }
                else if (par.DPParam.Name == "StateIN")
                {
                    // A direct cast unboxes, so Value must hold a boxed ushort or an
                    // InvalidCastException escapes this method. Enum ToString gives the member
                    // name, or digits when the value has no name.
                    var stateIN = (ushort)par.Value;
                    extra = ((ObraLix.StateIN)stateIN).ToString();
                }
                else if (par.DPParam.Name == "Alarm0")
                {
                    // Each alarm word covers 32 codes; in Alarm0, bit i stands for code i. The
                    // unboxing cast needs a boxed UInt32.
                    var alarm = (UInt32)par.Value;
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // Shift binds tighter than &, so this tests alarm & (1 << i). The uint and
                        // int operands widen to long, which keeps bit 31 testable.
                        if ((alarm & 1 << i) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i);
                            if (zd != null)
                            {
                                // The first character of each description is dropped, and each hit
                                // appends ", description (code)"; hits on codes 3 and 5 build ", A
                                // (3), B (5)".
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1), zd.ZDParameter.Code));
                            }
                        }
                    }
                    // Any hit adds more than three characters, so this means at least one code
                    // matched; Substring(2) strips the leading separator. With no match, extra
                    // keeps its earlier value.
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (par.DPParam.Name == "Alarm1")
                {
                    var alarm = (UInt32)par.Value;
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // C# masks an int shift count to its low five bits, so 1 << (i + 32)
                        // equals 1 << i: bit i of Alarm1 maps to code i + 32, e.g. value 0x4 gives
                        // code 34.
                        if ((alarm & 1 << (i + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1), zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (par.DPParam.Name == "Alarm2")
                {
                    var alarm = (UInt32)par.Value;
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // The same masking turns i + 64 into i, so bit i of Alarm2 maps to code i
                        // + 64.
                        if ((alarm & 1 << (i + 32 + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32 + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1), zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (par.DPParam.Name == "Alarm3")
                {
                    var alarm = (UInt32)par.Value;
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // Bit i of Alarm3 maps to code i + 96 by the same masking.
                        if ((alarm & 1 << (i + 32 + 32 + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32 + 32 + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1), zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }

            }
            /****************** C P T **********************/
            else if (fndTableDesc.DeviceType.StartsWith("CPT-04"))
            {
                // Plays the role of NrPar for CPT-04 tables: it records the entry that LastVal1
                // and LastVal2 describe, or null when no entry matches.
                if (par.DPParam.Name == "Param")
                {
                    var dpItem = fndTableDesc.DPItems.FirstOrDefault(w => w.Index == Convert.ToInt32(par.Value));
                    if (dpItem != null)
                        extra = string.Format("{0} ({1})", dpItem.Name, dpItem.Description);
                    valLastPar = dpItem;

                }
                else if (par.DPParam.Name == "LastVal1" || par.DPParam.Name == "LastVal2")
                {
                    // Unlike the CRP path, the value is not recomputed. valCalc still holds this
                    // parameter's own formatted value and is read as a mode or rights code.
                    if (valLastPar != null)
                    {
                        if (valLastPar.Name == "OUT2.mode")
                        {
                            // Convert.ToUInt16 throws on non-numeric text or values above 65535,
                            // and nothing in this method catches it.
                            var val = Convert.ToUInt16(valCalc);
                            extra = ((OUT2Mode)val).ToString();
                        }
                        else if (valLastPar.Name == "OUT1.mode")
                        {
                            var val = Convert.ToUInt16(valCalc);
                            extra = ((OUT1Mode)val).ToString();
                        }
                        else if (valLastPar.Name == "LF.mode")
                        {
                            var val = Convert.ToUInt16(valCalc);
                            extra = ((DORRENIX.Configuration.Model.CPT04E.LFMode)val).ToString();
                        }
                        else if (valLastPar.Name == "Usr.1.acc" || valLastPar.Name == "Usr.2.acc" || valLastPar.Name == "Usr.3.acc")
                        {
                            var val = Convert.ToUInt16(valCalc);
                            extra = ((DORRENIX.Configuration.Model.CPT04E.AccRights)val).ToString();
                        }
                        else if (valLastPar.Name == "Sys.Lang")
                        {
                            // Only "0" and "1" map to a language; any other value leaves extra
                            // unchanged.
                            if (valCalc.ToString() == "0")
                                extra = "PL";
                            if (valCalc.ToString() == "1")
                                extra = "EN";

                        }
                        else if (valLastPar.Name == "LFHF.Namur.sw")
                        {
                            // Only "1" and "0" are mapped; any other value leaves extra unchanged.
                            if (valCalc.ToString() == "1")
                                extra = "ON";
                            if (valCalc.ToString() == "0")
                                extra = "OFF";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Decodes a last-value parameter with the definition of the entry picked earlier by NrPar.
        /// The shown value and unit are therefore those of the referenced entry, not of the
        /// last-value slot itself.
        /// </summary>
        protected virtual void GetExtraData(DPItem valLastPar, ZDVersion zdVer, ValueItemGM2 par,
            ref object valCalc, ref object extra, ref string unit,
            DPVersion dpVer)
        {
            // Assigned before the try, so the unit switches to the referenced entry's unit even if
            // the decoding below fails.
            unit = valLastPar.Unit;


            // Any exception inside is swallowed by the empty catch. Unit, valCalc and extra keep
            // whatever they held when it was thrown.
            try
            {
                // The raw value of par is paired with valLastPar's definition, and the result
                // replaces the caller's valCalc.
                GazModemBaseElement gazModemBaseElem = new GazModemBaseElement(par, valLastPar);

                valCalc = gazModemBaseElem.FormattedValue;

                if (valLastPar.DPParam.Name == "COM1Cfg" || valLastPar.DPParam.Name == "COM2Cfg" ||
                    valLastPar.DPParam.Name == "COM3Cfg" || valLastPar.DPParam.Name == "OPTOCfg")
                {
                    // The raw value is read as one byte. Its port settings are shown as baud-rate
                    // index, parity, stop bit and character length.
                    var pr = new ConfigElementCOMPort(valLastPar, "", Convert.ToByte(par.Value));
                    var tt = new StringBuilder();
                    tt.AppendFormat("{0}, {1}, {2}, {3}",
                        pr.BaudRateIdx.ToString(),
                        pr.ParitySelect.ToString(),
                        pr.StopBit.ToString(),
                        pr.CharLen.ToString());

                    extra = tt.ToString();
                }
                else if (valLastPar.DPParam.Name.EndsWith("ModBusSwap"))
                {

                    // Convert.ToByte throws OverflowException above 255. The catch then leaves
                    // extra unchanged, while valCalc and unit are already replaced.
                    var swap = (ModbusSwap)Convert.ToByte(par.Value);
                    extra = "(" + swap.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "SymCfg")
                {
                    var swap = (SymCfg)Convert.ToByte(par.Value);
                    extra = "(" + swap.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "C6+ ratio")
                {
                    var swap = (C6PlusRatio)Convert.ToUInt16(par.Value);
                    extra = "(" + swap.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "ConfigRez1")
                {
                    var swap = (RezP)Convert.ToUInt16(par.Value);
                    extra = "(" + swap.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "CfgUsers")
                {
                    var cfgUsers = (UsersCfg)Convert.ToUInt16(par.Value);
                    extra = cfgUsers.ToString();
                }
                else if (valLastPar.DPParam.Name == "Auser0" || valLastPar.DPParam.Name == "Auser1" ||
                    valLastPar.DPParam.Name == "Auser2" || valLastPar.DPParam.Name == "Auser3")
                {
                    var cfgUsers = (UsersRights)Convert.ToUInt16(par.Value);
                    extra = cfgUsers.ToString();
                }
                else if (valLastPar.DPParam.Name == "tvcfg")
                {
                    var val = Convert.ToByte(par.Value);
                    // ConfigItemCRP03FormatCfg exposes a format index and a temperature unit index
                    // from the byte. Their descriptions fill the Format0Jednostka1 resource
                    // template.
                    var cfg1 = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(valLastPar, "", val, null);
                    extra = string.Format(DORRENIX.Properties.Resources.Format0Jednostka1,
                        cfg1.FormatIdx.GetDescription(),
                        cfg1.UnitIdx.GetDescription());
                }
                else if (valLastPar.DPParam.Name == "tambvcfg")
                {
                    var val = Convert.ToByte(par.Value);
                    var cfg1 = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(valLastPar, "", val, null);
                    extra = string.Format(DORRENIX.Properties.Resources.Format0Jednostka1,
                        cfg1.FormatIdx.GetDescription(),
                        cfg1.UnitIdx.GetDescription());
                }
                else if (valLastPar.DPParam.Name == "p1vcfg" || valLastPar.DPParam.Name == "p2vcfg" ||
                    valLastPar.DPParam.Name == "p3vcfg" || valLastPar.DPParam.Name == "p4vcfg")
                {
                    var val = Convert.ToByte(par.Value);
                    // Same as the temperature cases, but the unit index is read as a pressure
                    // unit.
                    var cfg1 = new ConfigItemCRP03FormatCfg<Formats, PressureUnits>(valLastPar, "", val, null);
                    extra = string.Format(DORRENIX.Properties.Resources.Format0Jednostka1,
                        cfg1.FormatIdx.GetDescription(),
                        cfg1.UnitIdx.GetDescription());
                }
                else if (valLastPar.DPParam.Name == "OUTcfg")
                {
                    var outCfg = (ActiveOUT)Convert.ToByte(par.Value);
                    extra = "(" + outCfg.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "INcfg")
                {
                    var inCfg = (CfgIn)Convert.ToUInt16(par.Value);
                    extra = "(" + inCfg.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "algorytm")
                {

                    var alg = (GasAlg)Convert.ToUInt16(par.Value);
                    extra = "(" + alg.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "INpolar")
                {
                    var polarIn = (PolarIN)Convert.ToByte(par.Value);
                    extra = "(" + polarIn.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "OUTpolar")
                {
                    var polarOut = (PolarOUT)Convert.ToByte(par.Value);
                    extra = "(" + polarOut.ToString() + ")";
                }
                else if (valLastPar.DPParam.Name == "DST")
                {
                    var enabDst = Convert.ToByte(par.Value);
                    // Zero selects the Wyłączona resource text; any other value selects Włączona.
                    if (enabDst == 0)
                        extra = DORRENIX.Properties.Resources.Wyłączona;
                    else
                        extra = DORRENIX.Properties.Resources.Włączona;
                }
                else if (valLastPar.DPParam.Name == "OUT1code" || valLastPar.DPParam.Name == "OUT2code" ||
                    valLastPar.DPParam.Name == "OUT3code" || valLastPar.DPParam.Name == "OUT4code")
                {
                    var code = Convert.ToByte(par.Value);
                    // Zero selects the Brak resource text. Other codes are looked up in the ZD
                    // table and shown with the full description, e.g. "(7 text)", or as "(7)" when
                    // the table has no such code.
                    if (code == 0)
                        extra = DORRENIX.Properties.Resources.Brak;
                    else
                    {
                        var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == code);
                        if (zd != null)
                        {
                            extra = "(" + code.ToString() + " " + zd.ZDParameter.Description + ")";
                        }
                        else
                        {
                            extra = "(" + code.ToString() + ")";
                        }
                    }

                }


                else if (valLastPar.DPParam.Name == "al_GA0" || valLastPar.DPParam.Name == "al_GB0")
                {
                    // Same bit-to-code mapping as Alarm0. Convert.ToUInt32 accepts any numeric
                    // boxed type but throws on negative values, which the catch discards.
                    var alarm = Convert.ToUInt32(par.Value);
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        if ((alarm & 1 << i) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1),
                                    zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (valLastPar.DPParam.Name == "al_GA1" || valLastPar.DPParam.Name == "al_GB1")
                {
                    var alarm = Convert.ToUInt32(par.Value);
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // As with Alarm1, the masked shift count makes bit i map to code i + 32.
                        if ((alarm & 1 << (i + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1),
                                    zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (valLastPar.DPParam.Name == "al_GA2" || valLastPar.DPParam.Name == "al_GB2")
                {
                    var alarm = Convert.ToUInt32(par.Value);
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // Bit i maps to code i + 64.
                        if ((alarm & 1 << (i + 32 + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32 + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1),
                                    zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (valLastPar.DPParam.Name == "al_GA3" || valLastPar.DPParam.Name == "al_GB3")
                {
                    var alarm = Convert.ToUInt32(par.Value);
                    var sb = new StringBuilder();
                    for (byte i = 0; i < 32; i++)
                    {
                        // Bit i maps to code i + 96.
                        if ((alarm & 1 << (i + 32 + 32 + 32)) != 0)
                        {
                            var zd = zdVer.ZDItems.FirstOrDefault(w => w.ZDParameter.Code == i + 32 + 32 + 32);
                            if (zd != null)
                            {
                                sb.AppendFormat(string.Format(", {0} ({1})", zd.ZDParameter.Description.Substring(1),
                                    zd.ZDParameter.Code));
                            }
                        }
                    }
                    if (sb.Length > 3)
                    {
                        extra = sb.ToString().Substring(2);
                    }
                }
                else if (valLastPar.DPParam.Name == "Out2fParam")
                {
                    // The value is a parameter index matched against DPParam.Index. The text shows
                    // that entry's DPParam name and description.
                    var dpIdx = Convert.ToUInt16(par.Value);
                    var dpItem = dpVer.DPItems.FirstOrDefault(w => w.DPParam.Index == dpIdx);
                    if (dpItem != null)
                        extra = string.Format("{0} ({1})", dpItem.DPParam.Name, dpItem.Description);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
