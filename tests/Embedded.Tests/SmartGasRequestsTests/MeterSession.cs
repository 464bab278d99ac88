using System;
using System.Linq;
using System.Windows.Forms;
using Embedded.Tests.SmartGasArchiveTests;
using SmartGasMaster;
using Xunit;
using static Embedded.Tests.SmartGasMasterTests.SmartGasMasterTests;

namespace Embedded.Tests.SmartGasRequestsTests
{
    /// <summary>
    /// The SmartGasMaster window connected over TCP to the meter stand-in stubs/SmartGasMeter.
    /// </summary>
    public abstract class MeterSession : IDisposable
    {
        readonly MeterWindow window = new MeterWindow(55);

        protected MainForm form { get { return window.Form; } }

        protected SmartGas.SmartGasBase Sg { get { return window.Sg; } }

        /// <summary>
        /// Opens a module from the tree as the user does.
        /// </summary>
        protected Control Open(string module)
        {
            var tree = Find<TreeView>(form, "treeView1");
            var panel = Find<SplitContainer>(form, "splitContainer2").Panel2;
            Assert.True(Wait(() => tree.Nodes.Count > 1 && !(panel.Controls[0] is ConnectionSimpleUC)));
            tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>())).First(n => n.Text == module);
            return panel.Controls[0];
        }

        public void Dispose()
        {
            window.Dispose();
        }
    }
}
