using System.Windows.Forms;
using SmartGas.Schedules;

namespace SmartGas.WinForms.UI.Schedules
{
    /// <summary>
    /// The editor of one schedule: its model's settings (on, date, week days, time, command), edited
    /// in place.
    /// </summary>
    public class ScheduleItem : UserControl
    {
        protected PropertyGrid pgSchedule;

        public ScheduleItem()
        {
            InitializeComponent();
        }

        public void InitObjects(ScheduleModel model)
        {
            pgSchedule.SelectedObject = model;
        }

        /// <summary>
        /// The grid writes each edit to the model at once; this shows the model as it goes out.
        /// </summary>
        public void PreapareObjectsBack()
        {
            pgSchedule.Refresh();
        }

        private void InitializeComponent()
        {
            this.pgSchedule = new System.Windows.Forms.PropertyGrid();
            this.SuspendLayout();
            // 
            // pgSchedule
            // 
            this.pgSchedule.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgSchedule.Name = "pgSchedule";
            this.pgSchedule.ToolbarVisible = false;
            // 
            // ScheduleItem
            // 
            this.Controls.Add(this.pgSchedule);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "ScheduleItem";
            this.Size = new System.Drawing.Size(400, 360);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The editor of one schedule of the 2023 format.
    /// </summary>
    public class ScheduleItem2023 : ScheduleItem
    {
        public void InitObjects(ScheduleModel2023 model)
        {
            pgSchedule.SelectedObject = model;
        }
    }
}
