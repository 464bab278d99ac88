/*
 * Shared base for configuration elements that wrap a device data point: it stores the data point
 * and a display name, falls back to the data point's description, unit and format, and holds
 * status, initialization and error state. Derived classes supply the typed value through ValueB,
 * InitValue, GetRawValue and the validation indexer. InitFromData loads a value from read results,
 * PreapareOutData and PreapareOutDataWithStatus add the encoded value to an outgoing set, and
 * ValueCalc converts between the stored value and its formatted display form.
 */
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace ObraLix
{
    [Serializable]
    public abstract class ConfigElementBase : NotificationBase, IDataErrorInfo, ICfgModel
    {
		/// <summary>
		/// While set, HasChanged in derived classes reports a change whatever the value, so an
		/// unchanged element can still be sent; InitValue and Restore clear it.
		/// </summary>
		protected bool virtualChanged;
        public string Name
        {
            get;
            private set;
        }
		public virtual bool CanBeModified
		{
			get
			{
				return this.DPParam.CanBeModified;
			}
		}
        protected string desc;
        /// <summary>
        /// A null or empty desc falls back to the data point's description.
        /// </summary>
        public virtual string Description
        {
            get
            {
                if (String.IsNullOrEmpty(desc))
                    return DPParam.Description;
                else
                    return desc;
            }
        }
        string unit;
        /// <summary>
        /// Same fallback for the unit; setting an empty unit returns to the data point's own unit.
        /// </summary>
        public virtual string Unit
        {
            get
            {
                if (String.IsNullOrEmpty(unit))
                    return DPParam.Unit;
                else
                    return unit;
            }
            set
            {
                unit = value;
                OnPropertyChanged("Unit");
            }
        }
        public virtual string Format
        {
            get
            {
                return DPParam.Format;
            }
        }
        public DPItem DPParam
        {
            get;
            private set;
        }
        StatusVal? m_InitStatus;
        public StatusVal? Status
        {
            get
            {
                return m_InitStatus;
            }
            protected set
            {
                m_InitStatus = value;
                OnPropertyChanged("Status");
            }
        }

        private bool m_Initialized;
        /// <summary>
        /// Takes the first read item whose data point Index matches this element's; with no match,
        /// status and value stay as they were. The value goes through ValueB, so it is converted to
        /// the element's type and dropped if the data point cannot be modified.
        /// </summary>
        public virtual void InitFromData(IDPValue[] readData, bool setAsDefault) 
        {
            var cfgItem = readData.FirstOrDefault(w => w.DPParam.Index == DPParam.Index);
            if (cfgItem != null)
            {
                Status = cfgItem.Status;
				ValueB = cfgItem.Value;
            }
        }

        public abstract void Restore();
        public abstract bool CanSend
        {
            get;
        }
		/// <summary>
		/// Toggles rather than sets, so two calls cancel out.
		/// </summary>
		public void SetVirtualChanged()
		{
			virtualChanged = !virtualChanged;
			OnPropertyChanged("HasChanged");
			OnPropertyChanged("CanSend");
			OnPropertyChanged("IsValid");
		}


        protected abstract byte[] GetRawValue();

		/// <summary>
		/// Sends with an OK status whatever status the element holds.
		/// </summary>
		public virtual void PreapareOutData(HashSet<ValueItemGM2> mapToFill)
        {
            mapToFill.Add(new ValueItemGM2(StatusVal.OK, GetRawValue(), DPParam.DPParam));
        }
        /// <summary>
        /// Sends the element's own status, or OK when it has none.
        /// </summary>
        public virtual void PreapareOutDataWithStatus(HashSet<ValueItemGM2> mapToFill)
        {
            mapToFill.Add(new ValueItemGM2(this.Status.HasValue ? this.Status.Value : StatusVal.OK, GetRawValue(), DPParam.DPParam));
        }

        protected ConfigElementBase(DPItem dp, string name)
        {
            DPParam = dp;
            this.Name = name;
        }

        public void RefreshValidation()
        {
            Error = this["Value"];
            OnPropertyChanged("IsValid");
            OnPropertyChanged("Error");
        }

        public abstract bool IsValid
        {
            get;
        }
        public abstract bool HasChanged
        {
            get;
        }
        public virtual object ValueCalc
        {
            get
            {
                // The formatted value comes from encoding the current value and wrapping it with
                // the data point, so it follows the data point's format; a missing status counts
                // as OK.
                var gmVal = new GazModemBaseElement(new ValueItemGM2(Status ?? StatusVal.OK, GetRawValue(), DPParam.DPParam), DPParam);
                return gmVal.FormattedValue;
            }
            set
            {
                // The data point converts the display value to its stored form, which then goes
                // through ValueB like any other write.
                ValueB = DPParam.SetValue(value);
                OnPropertyChanged("ValueCalc");
                OnPropertyChanged("ValueB");
            }
        }
        public bool Initialized
        {
            get { return m_Initialized; }
            set
            {
                m_Initialized = value;
                OnPropertyChanged("Initialized");
            }
        }
        public abstract void InitValue(object value, StatusVal? status = null, bool setOld = true);
        public abstract object ValueB
        {
            get;
            set;
        }
        public abstract string this[string columnName]
        {
            get;
        }
        public string Error
        {
            get;
            protected set;
        }
        public string StatusDesc
        {
            get 
            {
                // A missing status is shown as three dashes.
                if (Status.HasValue == false)
                    return "---";
                else
                    return Status.Value.ToString();
            }
        }

        public string ParamInfo
        {
            get { return DPParam.ToString(); }
        }
        public override string ToString()
        {
            // For example Index 5, name "X", formatted value 12.3 and unit "V" give "5 | X | 12.3
            // V".
            return String.Format("{0} | {1} | {2} {3}", DPParam.Index, Name, ValueCalc, Unit);
        }


    }

}
