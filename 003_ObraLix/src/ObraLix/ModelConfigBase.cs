/*
 * Base class for a device's configuration parts. It keeps the device ID and the table of
 * data-point descriptions, and derived constructors resolve each of their elements by data-point
 * name through GetDPByName. The elements to read and write are not listed by hand but found by
 * reflection over public properties. The generic GetDPByName overload also ties a data point's
 * unit model to a pressure or temperature format element. FillElement copies values read from the
 * device into an element. DPTable is set here before any derived constructor body runs, so those
 * lookups already see the table.
 */
using EvmeLix;
using EvmeLix.GazModem;
using CRP03Configurator;
using ObraLix.Modules.Configuration.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace ObraLix
{
    public abstract class ModelConfigBase : NotificationBase, IConfigurationPart, IDeviceConfiguration
    {
        public abstract string Name { get; }
        public virtual string Description { get { return this.Name; } }
        public virtual ImgElement Image
        {
            get
            {
                return ImgElement.Update;
            }
        }
        /// <summary>
        /// Collects every non-null element held in a public instance property whose declared type
        /// derives from ConfigElementBase. A property typed exactly as ConfigElementBase is
        /// skipped, because IsSubclassOf excludes the type itself. Properties of other types, such
        /// as a LimitsModel, are not searched. The order follows reflection, which is not
        /// guaranteed.
        /// </summary>
        public virtual ConfigElementBase[] ItemsToRead
        {
            get
            {
                var retVal = new List<ConfigElementBase>();
                var props = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (props != null)
                {
                    foreach (var item in props)
                    {
                        if (item.PropertyType.IsSubclassOf(typeof(ConfigElementBase)))
                        {
                            var elem = item.GetValue(this, null) as ConfigElementBase;
                            if (elem != null)
                            {
                                retVal.Add(elem);
                            }
                        }
                    }
                }
                if (retVal.Count > 0)
                {
                    return retVal.ToArray();
                }
                else
                {
                    return new ConfigElementBase[0];
                }
            }
        }
        /// <summary>
        /// Uses the same search as ItemsToRead but keeps only elements whose CanBeModified is true.
        /// </summary>
        public virtual ConfigElementBase[] ItemsToWrite
        {
            get
            {
                var retVal = new List<ConfigElementBase>();
                var props = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                if (props != null)
                {
                    foreach (var item in props)
                    {
                        if (item.PropertyType.IsSubclassOf(typeof(ConfigElementBase)))
                        {
                            var elem = item.GetValue(this, null) as ConfigElementBase;
                            if (elem != null && elem.CanBeModified)
                            {
                                retVal.Add(elem);
                            }
                        }
                    }
                }
                if (retVal.Count > 0)
                {
                    return retVal.ToArray();
                }
                else
                {
                    return new ConfigElementBase[0];
                }
            }
        }

        protected ModelConfigBase(GMDeviceID devID, DPItem[] dp)
        {
            this.DeviceID = devID;
            this.DPTable = dp;
        }

        protected EvmeLix.GazModem.DPItem[] DPTable { get; private set; }

        /// <summary>
        /// Returns the first entry whose Name matches exactly. A missing table or an unknown name
        /// throws with the name in the message, so a derived constructor fails as soon as one of
        /// its data points is absent.
        /// </summary>
        protected DPItem GetDPByName(string name)
        {
            DPItem retVal = null;
            if (this.DPTable != null)
            {
                retVal = this.DPTable.FirstOrDefault(w => w.Name == name);
            }
            if (retVal == null)
            {
                throw new Exception(String.Format(DORRENIX.Properties.Resources.noDpParam, name));
            }
            return retVal;
        }

        /// <summary>
        /// Does the same lookup and, when units is a pressure or temperature format element,
        /// subscribes to it. Each later change of that element's Value then rebuilds the found
        /// entry's unit model. Nothing is applied until that first change, and each call adds
        /// another handler. Units of any other format type are ignored.
        /// </summary>
        protected DPItem GetDPByName<T, K>(string name, ConfigItemCRP03FormatCfg<T, K> units) 
            where T : struct, IConvertible
            where K : struct, IConvertible
        {
            DPItem retVal = null;
            if (this.DPTable != null)
            {
                retVal = this.DPTable.FirstOrDefault(w => w.Name == name);
            }
            if (retVal == null)
            {
                throw new Exception(String.Format(DORRENIX.Properties.Resources.noDpParam, name));
            }
            var pressUnits = units as ConfigItemCRP03FormatCfg<Formats, PressureUnits>;
            if (pressUnits != null)
            {
                pressUnits.PropertyChanged += (s, e) => 
                {
                    if (e.PropertyName == "Value")
                    {
                        string unitStr = "";
                        float scale = 1F;
                        // An unlisted unit keeps an empty unit text and a scale of 1. The scale
                        // converts from kPa, so 100 kPa shows as 100 × 0.14503774 ≈ 14.5 psi, and
                        // the inverse divides by the same scale.
                        switch (pressUnits.UnitIdx)
                        {
                            case PressureUnits.kPa:
                                unitStr = "kPa";
                                break;
                            case PressureUnits.MPa:
                                unitStr = "MPa";
                                scale = 0.001f;
                                break;
                            case PressureUnits.Bar:
                                unitStr = "Bar";
                                scale = 0.01f;
                                break;
                            case PressureUnits.psi:
                                unitStr = "psi";
                                scale = 0.14503774f;
                                break;
                        }
                        // The number of decimals is the format index plus one, so index 2 gives
                        // "F3".
                        string format = "F" + ((byte)pressUnits.FormatIdx + 1).ToString();
                        Func<double, double> convFunc = w => w * scale;
                        Func<double, double> convFuncInv = z => z * (1F / scale);
                        // kPa is the base unit, so no conversion functions are passed for it.
                        if (pressUnits.UnitIdx == PressureUnits.kPa)
                        {
                            convFunc = null;
                            convFuncInv = null;
                        }
                        var newModel = new UnitConv(format, unitStr, conv: convFunc, revConv: convFuncInv);
                        retVal.UnitModel = newModel;
                    }
                };
            }
            else
            {
                var tempUnits = units as ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>;
                if (tempUnits != null)
                {
                    tempUnits.PropertyChanged += (s, e) =>
                    {
                        if (e.PropertyName == "Value")
                        {
                            string unitStr = "";
                            Func<double, double> convFunc = null;
                            Func<double, double> convFuncInv = null;
                            // Celsius keeps null conversions. For example, 20 °C shows as 68 F,
                            // 293.15 K or 527.67 'R, and each inverse undoes its forward formula.
                            switch (tempUnits.UnitIdx)
                            {
                                case TemperatureUnits.Celsius:
                                    unitStr = "'C";
                                    break;
                                case TemperatureUnits.Farenheit:
                                    unitStr = "F";
                                    convFunc = (w) => { return w * 1.8 + 32; };
                                    convFuncInv = (w) => { return (w - 32) / 1.8; };
                                    break;
                                case TemperatureUnits.Kelvin:
                                    unitStr = "K";
                                    convFunc = (w) => { return w + 273.15; };
                                    convFuncInv = (w) => { return w - 273.15; };
                                    break;
                                case TemperatureUnits.Rankine:
                                    unitStr = "'R";
                                    convFunc = (w) => { return w * 1.8 + 491.67; }; 
                                    convFuncInv = (w) => { return (w - 491.67) / 1.8; }; 
                                    break;
                            }
                            string format = "F" + ((byte)tempUnits.FormatIdx + 1).ToString();
                            var newModel = new UnitConv(format, unitStr, conv: convFunc, revConv: convFuncInv);
                            retVal.UnitModel = newModel;
                        }
                    };
                }
            }
            return retVal;
        }

        /// <summary>
        /// Finds the read value whose DPParam matches the element's. When none matches, the element
        /// is left unchanged and not marked initialized. The old flag is passed through to
        /// InitValue.
        /// </summary>
        protected void FillElement(ConfigElementBase element, IDPValue[] readValues, bool old = true)
        {
            var readVal = readValues.FirstOrDefault(w => w.DPParam == element.DPParam.DPParam);
            if (readVal != null)
            {
                element.InitValue(readVal.Value, readVal.Status, old);
                element.Initialized = true;
            }
        }

        public GMDeviceID DeviceID { get; private set; }

    }
}
