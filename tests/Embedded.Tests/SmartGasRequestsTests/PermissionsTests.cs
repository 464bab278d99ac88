using System;
using System.Linq;
using System.Windows.Forms;
using SmartGas;
using SmartGas.WinForms.UI;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The access permissions module (Kontrola poziomów dostępu) against the meter stand-in.
    /// </summary>
    public sealed class PermissionsTests : MeterSession
    {
        [Fact]
        public void ReadsTheTickedObjectsLevels_WritesEditedLevelsAndReadsThemBack()
        {
            var page = (PermissionsPageUC)Open("Kontrola poziomów dostępu");
            var tools = Find<ToolStrip>(page, "toolStrip1");
            Func<string, bool> run = name =>
            {
                tools.Items[name].PerformClick();
                return Wait(() => tools.Items[name].Enabled) && tools.Items["tslInfo"].Text == "";
            };
            var vm = (AccessPrermissionsVM)typeof(PermissionsPageUC).GetField("vm", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            var lvl = vm.AccessLvls.First(a => a.Id == 0x21f);
            Find<PermissionTableUC3>(page, "permissionTableUC31").SelectIds(new ushort[] { 0x21f }, true);
            Assert.True(lvl.IsChecked);
            Assert.True(run("tsbGet"));

            lvl.ReadLvl = 2;
            lvl.WriteLvl = 3;
            Assert.True(run("tsbSend"));
            lvl.ReadLvl = lvl.WriteLvl = 0;
            lvl.IsChecked = true;
            Assert.True(run("tsbGet"));
            Assert.Equal(2, lvl.ReadLvl);
            Assert.Equal(3, lvl.WriteLvl);
        }
    }
}
