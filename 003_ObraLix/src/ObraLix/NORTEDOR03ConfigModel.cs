/*
 * Provides three building blocks for device configuration models. ConfigElementDP holds a UInt16
 * that selects one data point by its parameter index. ConfigElementUnit shows the unit of whatever
 * point that selector currently picks. RangeModel joins two limit elements so they cannot be set
 * equal. Changes flow through PropertyChanged: a selector Value change raises SelectedDPItem on
 * itself and Unit on every ConfigElementUnit built on it. A Value change on either RangeModel
 * limit revalidates the other limit.
 */
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using DORRENIX.Properties;
using System;
using System.IO.Ports;
using System.Linq;

namespace ObraLix

{
    /// <summary>
    /// Selector element whose Value is matched against DPParam.Index of the candidate list given at
    /// construction.
    /// </summary>
    public class ConfigElementDP : ConfigElement<UInt16>
    {
        public DPItem[] DPItems { get; private set; }

        /// <summary>
        /// Computed on every read, so it returns null when no candidate has that index. For
        /// example, Value 5 picks the first item whose DPParam.Index is 5.
        /// </summary>
        public DPItem SelectedDPItem { get { return DPItems.FirstOrDefault(w => w.DPParam.Index == Value); } }

        /// <summary>
        /// Konstruktor tej klasy więcej informacji  w ConfigElement
        /// </summary>
        /// <param name="dp"></param>
        /// <param name="allItems"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="valid"></param>
        public ConfigElementDP(DPItem dp, DPItem[] allItems, string name, UInt16 value = 0, IValidator<UInt16> valid = null)
            : base(dp, name,value,valid)
        {
            DPItems = allItems;
            // SelectedDPItem has no setter to raise its own notification, so the element listens
            // to itself and announces SelectedDPItem whenever Value changes.
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ConfigElementDP_PropertyChanged);
        }

        void ConfigElementDP_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only Value changes affect the selection; other property names are ignored.
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("SelectedDPItem");
            }
        }
    }

    /// <summary>
    /// Numeric element whose Unit text follows the data point chosen in a linked ConfigElementDP.
    /// </summary>
    public class ConfigElementUnit : ConfigElement<float>
    {
        public ConfigElementUnit(DPItem dp, ConfigElementDP item, string name, float value = 0, IValidator<float> valid = null)
            : base(dp, name, value, valid)
        {
            itemDP = item;
            // The selector must not be null, since this subscription dereferences it immediately.
            itemDP.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ItemDP_PropertyChanged);
        }

        #region Value change
        private void ItemDP_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // Unit is computed from the selector, so it is re-announced whenever the
                // selector's Value changes.
                OnPropertyChanged("Unit");
            }
        }
        #endregion

        public override string Unit
        {
            // If the selector's Value matches no candidate, the unit is an empty string instead of
            // a null dereference.
            get { if (itemDP.SelectedDPItem != null) { return itemDP.SelectedDPItem.DPParam.Unit;} else return ""; }
        }
        protected ConfigElementDP itemDP;
    }

    /// <summary>
    /// Pairs two limit elements and enforces that their values differ.
    /// </summary>
    public class RangeModel :  NotificationBase
    {
        protected virtual void SetValidators<T>(ConfigElement<T> element)
        {
            // The closure ignores the value it is given and reads the current ValueCalc of both
            // limits, formatted as doubles to seven decimals. So 1.00000001 and 1.00000004 both
            // become "1.0000000" and count as equal. The check then returns the resource error
            // text, and an empty string otherwise.
            FuncValidator<T> valid = new FuncValidator<T>((T val) => 
            {
                if (Convert.ToDouble(From.ValueCalc).ToString("F7") == Convert.ToDouble(To.ValueCalc).ToString("F7"))
                {
                    return Resources.Błąd_ustawiania_limitów__Limit_górny_musi_być_różny_od_dolnego;
                }
                return "";
            });

            // A validator already on the element, such as a min/max check, is kept and combined
            // with the new rule through AndValidator rather than replaced.
            if (element.ValidValue != null)
            {
                //// Validation min max
                element.ValidValue = new AndValidator<T>(element.ValidValue, valid);
            }
            else // if no validator
            {
                element.ValidValue = valid;
            }
        }
        
        /// <summary>
        /// Only From's runtime type chooses the validator type, so To is expected to be the same
        /// kind of element. From and To are assigned first because the validator closures read
        /// them.
        /// </summary>
        public RangeModel(ConfigElementBase fromLimit, ConfigElementBase toLimit)
        {
            From = fromLimit;
            To = toLimit;
            // One handler serves both limits and uses the sender to tell which one changed.
            From.PropertyChanged+=new System.ComponentModel.PropertyChangedEventHandler(FromLimit_PropertyChanged);
            To.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(FromLimit_PropertyChanged);
            // Setting validator
            if (From is ConfigElement<Double>)
            {
                SetValidators<Double>(From as ConfigElement<Double>);
                SetValidators<Double>(To as ConfigElement<Double>);
            }
            else if (From is ConfigElement<float>)
            {
                SetValidators<float>(From as ConfigElement<float>);
                SetValidators<float>(To as ConfigElement<float>);
            }
            else if (From is ConfigElement<UInt16>)
            {
                SetValidators<UInt16>(From as ConfigElement<UInt16>);
                SetValidators<UInt16>(To as ConfigElement<UInt16>);
            }
            else if (From is ConfigElement<Int16>)
            {
                SetValidators<Int16>(From as ConfigElement<Int16>);
                SetValidators<Int16>(To as ConfigElement<Int16>);
            }
            else if (From is ConfigElement<UInt32>)
            {
                SetValidators<UInt32>(From as ConfigElement<UInt32>);
                SetValidators<UInt32>(To as ConfigElement<UInt32>);
            }
            else if (From is ConfigElement<Int32>)
            {
                SetValidators<Int32>(From as ConfigElement<Int32>);
                SetValidators<Int32>(To as ConfigElement<Int32>);
            }
            else if (From is ConfigElement<Int64>)
            {
                SetValidators<Int64>(From as ConfigElement<Int64>);
                SetValidators<Int64>(To as ConfigElement<Int64>);
            }
            else if (From is ConfigElement<UInt64>)
            {
                SetValidators<UInt64>(From as ConfigElement<UInt64>);
                SetValidators<UInt64>(To as ConfigElement<UInt64>);
            }
            else
            {
                throw new Exception("Brak obsługi typu "+From.Name);
            }
        }
        #region PropertyChanged
        void FromLimit_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Value")
            {
                // The inequality rule depends on both values, so a change on one side must
                // revalidate the other. Otherwise an error shown on the unchanged limit would stay
                // after the conflict is gone.
                if (sender == From)
                {
                    To.RefreshValidation();
                }
                else
                {
                    From.RefreshValidation();
                }
            }
        }

        #endregion

        public ConfigElementBase From { get; private set; }

        public ConfigElementBase To { get; private set; }
    } // class

}
