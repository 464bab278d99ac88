using System.Windows.Forms;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.MainModules.Configuration.Schedules;
using SmartGas.WinForms.Properties;

namespace SmartGas.WinForms.UI
{
    /// <summary>
    /// The access permissions module: the levels of the ticked objects are read (Pobierz) and
    /// written (Wyślij) through AccessPrermissionsVM and edited in PermissionTableUC3; the second
    /// tab shows the permission table object (WPP_ACCESS_PERMISSIONS) as last read.
    /// </summary>
    [SmartGasMainModule(typeof(Resources), "Konfiguracja1", null, false, "KontrolaPoziomówDostępu", "ModułTablicUprawnień", 40, false, "", ImageKey = "ID_12")]
    public class PermissionsPageUC : SchedulesPageBase
    {
        private AccessPrermissionsVM vm;
        private PermissionTableUC3 permissionTableUC31;
        private PermissionTableUC permissionTableUC1;

        public void Init(SmartGasBase sgbase, AccessPrermissionsVM permissions)
        {
            sg = sgbase;
            vm = permissions;
            var tabs = new TabControl { Name = "tabPermissions", Dock = DockStyle.Fill };
            permissionTableUC31 = new PermissionTableUC3 { Name = "permissionTableUC31", Dock = DockStyle.Fill };
            permissionTableUC1 = new PermissionTableUC { Name = "permissionTableUC1", Dock = DockStyle.Fill };
            tabs.TabPages.Add(Resources.KontrolaPoziomówDostępu);
            tabs.TabPages.Add("WPP_ACCESS_PERMISSIONS");
            tabs.TabPages[0].Controls.Add(permissionTableUC31);
            tabs.TabPages[1].Controls.Add(permissionTableUC1);
            Controls.Add(tabs);
            tabs.BringToFront();
            permissionTableUC31.InitObjSet(vm.AccessLvls, sg);
            permissionTableUC1.InitObjSet(sg.ObjSet);
        }

        protected override void Get()
        {
            vm.Get();
            BeginInvoke(new MethodInvoker(() => permissionTableUC31.Refresh()));
        }

        protected override void Send()
        {
            vm.Send();
            BeginInvoke(new MethodInvoker(() => permissionTableUC31.Refresh()));
        }
    }
}
