/*
 * Holds one typed configuration value bound to a device data point, comparing the value as loaded
 * (OldValue) with the value being edited (Value) to decide whether it changed, is valid and can be
 * sent. Values enter through InitValue, which can set the baseline, or through ValueB, which turns
 * an untyped object into T by encoding it with the data point's value code and decoding it back.
 * GetRawValue encodes Value for output, and the indexer runs the optional validator and stores its
 * message in Error.
 */
using System;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;

namespace ObraLix
{
    [Serializable]
    public class ConfigElement<T> : ConfigElementBase
    {
        /// <summary>
        /// m_Value is the edited value; m_OldValue is the baseline that HasChanged compares against
        /// and Restore returns to.
        /// </summary>
        T m_Value;
		T m_OldValue;
        IValidator<T> m_ValidValue;
        public override void Restore()
        {
			// The virtual flag is cleared first because HasChanged returns true whenever it is
			// set, even after the value is put back.
			virtualChanged = false;
            ((ConfigElement<T>)this).Value = OldValue;
        }

        public override bool CanSend
        {
            get
            {
				return this.CanBeModified && HasChanged;
            }
        }

        public ConfigElement(DPItem dp, string name, T value = default(T), IValidator<T> valid = null, string description = null)
            : base(dp, name)
        {
            // The baseline and the value start equal, so a new element reports no change until one
            // of them is altered.
            m_OldValue = value;
            ((ConfigElement<T>)this).Value = value;
            ValidValue = valid;
            desc = description;
            // When the data point raises UnitModel, the value, its formatted form and the unit are
            // announced again, because the unit affects how the value is shown.
            dp.PropertyChanged += (s, e) =>
            {
                if (e.PropertyName == "UnitModel")
                {
                    OnPropertyChanged("Value");
                    OnPropertyChanged("ValueCalc");
                    OnPropertyChanged("Unit");
                }
            };
        }

        public IValidator<T> ValidValue
        {
            get
            {
                return m_ValidValue;
            }
            set
            {
                m_ValidValue = value;
            }
        }

		protected T OldValue
		{
			get
			{
				return m_OldValue;
			}
			set
			{
				m_OldValue = value;
				OnPropertyChanged("IsValid");
				OnPropertyChanged("HasChanged");
				OnPropertyChanged("CanSend");
			}

		}

        /// <summary>
        /// Every assignment raises notifications for the value and for the flags derived from it,
        /// even when the new value equals the current one.
        /// </summary>
        public virtual T Value
        {
            get
            {
                return m_Value;
            }
            set
            {
                m_Value = value;
                OnPropertyChanged("Value");
                OnPropertyChanged("ValueCalc");
                OnPropertyChanged("IsValid");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("CanSend");
            }
        }

        protected override byte[] GetRawValue()
        {
            using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
            {
                wr.WriteValue(this.DPParam.ValueCode, this.Value);
                return wr.RawData;
            }
        }

        public override bool IsValid
        {
            get
            {
                // Validation runs only for a changed value; an unchanged value is valid and Error
                // is left as it was. Reading IsValid updates Error through the indexer as a side
                // effect.
                if (this.HasChanged)
                {
                    Error = this["Value"];
                    return String.IsNullOrEmpty(Error);
                }
                return true;
            }
        }

		public override bool HasChanged
        {
            get
            {
				if(virtualChanged)
				{
					return true;
				}
                // Floating point values are compared by their seven-decimal text, so smaller
                // differences do not count: old 1.0 and new 1.00000001 both print as 1.0000000 and
                // report no change.
                if (typeof(T) == typeof(float))
                {
                    return Convert.ToSingle(OldValue).ToString("F7") != Convert.ToSingle(Value).ToString("F7");
                }
				else if (typeof(T) == typeof(double))
				{
					return Convert.ToDouble(OldValue).ToString("F7") != Convert.ToDouble(Value).ToString("F7");
				}
                else
                {
                    // Other types compare by ToString, so two values with the same text count as
                    // unchanged.
                    return OldValue.ToString() != Value.ToString();
                }
            }
        }

        public override object ValueB
        {
            get
            {
                return this.Value;
            }
            set
            {
                try
                {
                    // Writes to a data point that cannot be modified are ignored, and any
                    // exception during conversion is caught, leaving Value as it was.
                    if (DPParam.CanBeModified)
                    {
                        using (var wr = GazModemReaderWriterFactory.CreateGazModemWriter())
                        {
                            if (this.DPParam.ValueCode == GMDataType.TEXT)
                            {
                            }
                            else
                            {
                                // For non-text types, a dash or null is written as 0 before
                                // encoding.
                                if (value as String == "-")
                                    value = 0;
                                else if (value == null)
                                    value = 0;
                            }
                            // Encoding and then decoding with the same value code converts the
                            // incoming object into T; the cast on the decoded result is where a
                            // mismatched type throws.
                            wr.WriteValue(this.DPParam.ValueCode, value);
                            using (var rd = GazModemReaderWriterFactory.CreateGazModemReader(wr.RawData))
                            {
                                this.Value = (T)rd.GetValue(DPParam.ValueCode);
                            }
                        }
                        OnPropertyChanged("ValueB");
                        OnPropertyChanged("ValueCalc");
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        public override void InitValue(object value, StatusVal? status = null, bool setOld = true)
        {
            // With setOld true the incoming value becomes the baseline and HasChanged turns false;
            // with setOld false the baseline is kept, so a differing value shows as a change.
            // OldValue is assigned before Value so the notifications Value raises already see the
            // new baseline.
            if (setOld)
            {
                OldValue = (T)value;
            }
			virtualChanged = false;
            this.Status = status;
            this.Value = (T)value;
        }

        public override string this[string columnName]
        {
            get
            {
                // The validator runs only for the three value column names, and only once the
                // element has changed or been initialized; other column names return the last
                // stored Error. An element that is neither changed nor initialized has its Error
                // cleared.
                if (HasChanged || Initialized)
                {
                    if (columnName == "Value" || columnName == "ValueB" || columnName == "ValueCalc")
                    {
                        Error = "";
                        if (ValidValue != null)
                        {
                            Error = ValidValue.Validate(Value);
                        }
                        return Error;
                    }
                }
                else
                {
                    Error = "";
                    return Error;
                }
                return Error;
            }
        }
    }
}
