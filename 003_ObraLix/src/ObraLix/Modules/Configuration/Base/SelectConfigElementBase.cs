/*
 * Wraps a ConfigElementBase with a Checked flag. Setting Checked raises PropertyChanged every
 * time, even when the value does not change. The other properties read through ConfigItem and its
 * DPParam on each access, so they show the element's current state but raise no change notice. The
 * constructor does not check cfg, so a null cfg makes those properties throw
 * NullReferenceException.
 */
using System;
using EvmeLix;

namespace ObraLix.Modules.Configuration.Base
{
    public class SelectConfigElementBase : NotificationBase
    {
        bool m_Checked = false;
        public bool Checked { get { return m_Checked; } set { m_Checked = value; OnPropertyChanged("Checked"); } }


        public ConfigElementBase ConfigItem { get; private set; }
        public SelectConfigElementBase(ConfigElementBase cfg, bool selected)
        {       
            this.Checked = selected;
            this.ConfigItem = cfg;
        }

        #region properties 
        public ushort Index { get { return ConfigItem.DPParam.Index; } }
        public string Name { get { return ConfigItem.DPParam.Name; } }
        public string Description { get { return ConfigItem.DPParam.Description; } }
        public StatusVal? Status { get { return ConfigItem.Status; } }
        public string ExtraByte { get { return ConfigItem.DPParam.ExtraByte; } }
        public string Unit { get { return ConfigItem.DPParam.Unit; } }
        public sbyte Exp { get { return ConfigItem.DPParam.Exp; } }
        public object ValueB { get { return ConfigItem.ValueB; } }
        public object ValueCalc { get { return ConfigItem.ValueCalc; } }
        #endregion
    }
}
