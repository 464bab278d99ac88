/*
 * Describes one schedule entry for display: ToString returns Description, so list controls that
 * show items through ToString display it. One constructor sets a command and leaves Own false, and
 * the other sets Own with an empty command.
 */
using System;
using SmartGas.Properties;

namespace SmartGas.WinForms.UI.Schedules
{
    public class ScheduleObjItem
    {
        #region Properties

        public String Description { get; set; }
        public Boolean Own { get; set; }
        public String Command { get; set; }
        #endregion

        #region Override Object members

        public override string ToString()
        {
            return Description;
        }

        #endregion

        #region Constructor

        public ScheduleObjItem(String desc, String cmd = "")
        {
            Description = desc;
            Command = cmd;
        }

        public ScheduleObjItem(String desc, Boolean own = false)
        {
            Description = desc;
            Command = "";
            Own = own;
        }
        #endregion
    }
}
