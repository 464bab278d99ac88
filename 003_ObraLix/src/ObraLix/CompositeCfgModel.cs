/*
 * Presents a group of configuration elements as one ICfgModel by folding each element's flags,
 * status and text into a single combined answer. The constructor subscribes to every element's
 * PropertyChanged, and item_PropertyChanged turns any relevant element change into change
 * notifications for the combined properties, so a binding on the composite refreshes when any
 * member changes. Boolean properties combine with Any or All, status combines with a bitwise OR,
 * and text properties join one line per element.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using EvmeLix;


namespace ObraLix
{
    public class CompositeCfgModel : NotificationBase, ICfgModel
	{
        /// <summary>
        /// Holds the array passed to the constructor; every aggregate property enumerates it again
        /// on each read, so no result is cached.
        /// </summary>
        IEnumerable<ConfigElementBase> cfgs;
        public CompositeCfgModel(ConfigElementBase[] elements, string name = "")
        {
            Name = name;
            cfgs = elements;
            foreach (var c in cfgs)
            {
                c.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged); 
            }
        }

        /// <summary>
        /// Any of the six listed element properties re-raises all five aggregate notifications,
        /// because one element change can alter several combined results; other property names are
        /// ignored.
        /// </summary>
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Initialized" ||
                e.PropertyName == "HasChanged" ||
                e.PropertyName == "IsValid" ||
                e.PropertyName == "Error" ||
                e.PropertyName == "Value" ||
                e.PropertyName == "CanSend")
            {
                OnPropertyChanged("Initialized");
                OnPropertyChanged("IsValid");
                OnPropertyChanged("HasChanged");
                OnPropertyChanged("CanSend");
                OnPropertyChanged("Error");
            }
        }

        /// <summary>
        /// Forwards to each element, which toggles its own virtual-change flag, so calling this
        /// twice puts every element back as it was.
        /// </summary>
        public void SetVirtualChanged()
        {
            foreach (var c in cfgs)
            {
                c.SetVirtualChanged();
            }
        }

        /// <summary>
        /// Returns null as soon as one element has no status or an OK status; only when every
        /// element reports a non-OK status is the result the bitwise OR of all of them. With no
        /// elements the loop does nothing and the result is (StatusVal)0.
        /// </summary>
        public StatusVal? Status
        {
            get 
            {
                if (cfgs.Any(w => w.Status.HasValue == false || w.Status.Value == StatusVal.OK))
                {
                    return null;
                }
                var initial = (StatusVal)0;
                foreach (var s in cfgs)
                {
                    initial = initial | s.Status.Value;
                }
                return initial; 
            }
        }

        /// <summary>
        /// True when at least one element is initialized, while IsValid needs every element valid,
        /// so an empty composite is valid but not initialized.
        /// </summary>
        public bool Initialized
        {
            get { return cfgs.Any(w => w.Initialized); }
        }

        public bool IsValid
        {
            get { return cfgs.All(w => w.IsValid); }
        }

        public string Name
        {
            get ;
            private set; 
        }

        public string Description
        {
            get { return Name; } 
        }

        public string Unit
        {
            get { return ""; } 
        }
        
        public bool HasChanged
        {
            get 
            { 
                return cfgs.Any(w => w.HasChanged); 
            }
        }
        public bool CanSend
        {
            get
            {
				return cfgs.Any(w => w.CanSend);
            }
        }
        /// <summary>
        /// Appends one line per element, including empty errors, so three elements with no errors
        /// still yield three line breaks.
        /// </summary>
        public string Error
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var e in cfgs)
                {
                    sb.AppendLine(e.Error);
                }
                return sb.ToString();
            }
        }

        public string StatusDesc
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (var e in cfgs)
                {
                    sb.AppendLine(String.Format("{0}: {1}", e.StatusDesc, e.Description));
                }
                return sb.ToString();
            }
        }
        public string ParamInfo
        {
            get
            {
                var sb = new StringBuilder();
                foreach (var e in cfgs)
                {
                    sb.AppendLine(String.Format("{0}", e.ParamInfo));
                }
                return sb.ToString();
            }
        }
        public bool CanBeModified
        {
            get
            {
                return cfgs.Any(w => w.CanBeModified);
            }
        }
    }
}
