/*
 * Creates one instance of each main view model over the same SmartGasBase and exposes them as
 * read-only properties; the two ArchiveVM instances differ in their receiver and in the true or
 * false flag passed for daily versus monthly.
 */
using SmartGas.Archive;
using SmartGas.WinForms.Client;
using SmartGas.WinForms.MainModules.Configuration;
using SmartGasSender;
using SmartGas.WinForms.MainModules;

namespace SmartGas
{
    public class CommonServices
    {
        public CommonServices(SmartGasBase sg)
        {
            SmartGasBase = sg;

            // AlarmsVM needs sg.ObjSet to be a CRS04ObjSet, so construction fails for any other
            // object set.
            Alarms = new AlarmsVM(sg);

            Configuration = new ConfigurationVM(sg);

            DailyArchive = new ArchiveVM(new SmartGasPeriodicArchiveReceiver(sg), new ReadDataConfiguration(), true);
            MonthlyArchive = new ArchiveVM(new SmartGasMonthlyArchiveReceiver(sg), new ReadDataConfiguration(), false);


            Schedules = new SchedulesVM(sg); 
            Schedules2023 = new Schedules2023VM(sg);
            AccessPermissions = new AccessPrermissionsVM(sg);
        }

        public SmartGasBase SmartGasBase { get; private set; }

        public AlarmsVM Alarms { get; private set; }

        public ConfigurationVM Configuration { get; private set; }
        public ArchiveVM DailyArchive { get; private set; }
        public ArchiveVM MonthlyArchive { get; private set; }

        public SchedulesVM Schedules { get; private set; }
        public Schedules2023VM Schedules2023 { get; private set; }

        public AccessPrermissionsVM AccessPermissions { get; private set; }
    }
}
