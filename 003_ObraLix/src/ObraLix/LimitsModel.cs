/*
 * Links a lower and an upper limit element and gives both the same validator. That validator
 * rejects a lower limit above the upper one, and rejects equal limits while the pair is switched
 * on. A value change on either element re-runs validation on the other and raises change
 * notifications for IsOn and IsOff. The constructor picks the element type from the lower limit's
 * runtime type and assumes the upper limit has the same type.
 */
using EvmeLix;
using System;
using System.ComponentModel;

namespace ObraLix
{
    public class LimitsModel : NotificationBase
    {
        public ConfigElementBase FromLimit { get; private set; }
        public ConfigElementBase ToLimit { get; private set; }

        /// <summary>
        /// Zeros ValueB on both elements; IsOn then turns false only if the two calculated values
        /// also match to seven decimals.
        /// </summary>
        public void TurnOff()
        {
            this.FromLimit.ValueB = 0;
            this.ToLimit.ValueB = 0;
        }

        protected virtual void SetValidators<T>(ConfigElement<T> element)
        {
            // The validator ignores the value it receives and reads both elements instead, so the
            // same rule is checked from either side.
            var specific = new FuncValidator<T>(val =>
            {
                // Values are compared as seven-decimal strings, so 1.00000001 and 1.00000004 both
                // format as 1.0000000 and count as equal.
                var bF = Convert.ToDouble(this.FromLimit.ValueCalc).ToString("F7") == Convert.ToDouble(this.ToLimit.ValueCalc).ToString("F7");
                var bS = Convert.ToDouble(this.FromLimit.ValueB).ToString("F7") == 0.ToString("F7");
                // Equality is checked first, and equal limits fail unless the lower ValueB is
                // zero. A lower limit above the upper one also fails, and anything else returns an
                // empty message.
                if (bF && !bS)
                {
                    return DORRENIX.Properties.Resources.Błąd_ustawiania_limitów__Limit_górny_musi_być_różny_od_dolnego;
                }
                else if (Convert.ToDouble(this.FromLimit.ValueCalc) > Convert.ToDouble(this.ToLimit.ValueCalc))
                {
                    return DORRENIX.Properties.Resources.BłądUstawieniaLimitówLimitDolnyWiększyOdGórnego;
                }
                else
                {
                    return "";
                }

            });
            element.ValidValue = specific;
        }

        public LimitsModel(ConfigElementBase fromLimit, ConfigElementBase toLimit)
        {
            this.FromLimit = fromLimit;
            this.ToLimit = toLimit;
            // Both elements share one handler, which tells them apart by sender.
            this.FromLimit.PropertyChanged += FromLimit_PropertyChanged;
            this.ToLimit.PropertyChanged += FromLimit_PropertyChanged;

            // Only the listed numeric types are handled; any other element type throws with the
            // lower limit's name.
            if (FromLimit is ConfigElement<double>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<double>);
                this.SetValidators(this.ToLimit as ConfigElement<double>);
            }
            else if (FromLimit is ConfigElement<float>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<float>);
                this.SetValidators(this.ToLimit as ConfigElement<float>);
            }
            else if (FromLimit is ConfigElement<uint>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<uint>);
                this.SetValidators(this.ToLimit as ConfigElement<uint>);
            }
            else if (FromLimit is ConfigElement<int>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<int>);
                this.SetValidators(this.ToLimit as ConfigElement<int>);
            }
            else if (FromLimit is ConfigElement<long>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<long>);
                this.SetValidators(this.ToLimit as ConfigElement<long>);
            }
            else if (FromLimit is ConfigElement<ulong>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<ulong>);
                this.SetValidators(this.ToLimit as ConfigElement<ulong>);
            }
            else if (FromLimit is ConfigElement<ushort>)
            {
                this.SetValidators(this.FromLimit as ConfigElement<ushort>);
                this.SetValidators(this.ToLimit as ConfigElement<ushort>);
            }
            else
            {
                throw new Exception("Brak obsługi typu w limitach " + FromLimit.Name);
            }
        }

        void FromLimit_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Value changes matter here. A new value on one side can make the other side's
            // check pass or fail, so the other side is re-validated.
            if (e.PropertyName == "Value")
            {
                this.OnPropertyChanged("IsOn");
                this.OnPropertyChanged("IsOff");
                if (sender == this.FromLimit)
                {
                    this.ToLimit.RefreshValidation();
                }
                else
                {
                    this.FromLimit.RefreshValidation();
                }
            }
        }

        /// <summary>
        /// Returns false only when ValueB of the lower limit is zero and both calculated values
        /// match to seven decimals, the switched-off state.
        /// </summary>
        public bool IsOn
        {
            get 
            {
                if (Convert.ToDouble(this.FromLimit.ValueB).ToString("F7") != 0.ToString("F7"))
                {
                    return true;
                }
                else
                {
                    if (Convert.ToDouble(this.FromLimit.ValueCalc).ToString("F7") !=
                        Convert.ToDouble(this.ToLimit.ValueCalc).ToString("F7"))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }            
            }
        }

        public bool IsOff
        {
            get
            {
                return !IsOn;
            }
        }
    }
}
