using SmartGas.Tests;
using SmartGas.Tests.Base;
using SmartGas.WinForms.Helpers;
using SmartGas.WinForms.HelpersUC.Base;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SmartGas.WinForms.Tests
{
    /// <summary>
    /// Main module of the conformance tests: builds the TestSuite for the connection, runs the
    /// chosen group with TestExecutor and shows its results and reports in TestSummaryUC.
    /// </summary>
    [SmartGasMainModule(typeof(Properties.Resources), "Dodatkowe", null, false, "TestyProtokołu", "ModułTestówZgodnościZProtokołem", 160, false, "", ImageKey = "ID_13")]
    public class TestSuiteUC : UserControl
    {
        SmartGasBase sg;
        TestSuite suite;
        readonly TestExecutor executor = new TestExecutor();
        readonly ComboBox cbGroups = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(3, 5), Size = new Size(300, 21) };
        readonly Button btnStart = new Button { Text = "Start", Location = new Point(310, 3), Size = new Size(75, 25) };
        readonly Button btnStop = new Button { Text = "Stop", Location = new Point(390, 3), Size = new Size(75, 25), Enabled = false };
        readonly Label lblProgress = new Label { Location = new Point(475, 8), AutoSize = true };
        readonly TestSummaryUC summary = new TestSummaryUC { Location = new Point(0, 34), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right };

        public TestSuiteUC()
        {
            Size = new Size(800, 500);
            summary.Size = new Size(800, 466);
            Controls.AddRange(new Control[] { cbGroups, btnStart, btnStop, lblProgress, summary });
            cbGroups.SelectedIndexChanged += (s, e) => ShowGroup();
            btnStart.Click += (s, e) => Start();
            btnStop.Click += (s, e) => executor.Stop();
            executor.TestCompleted += (s, e) => UI(UpdateProgress);
            executor.PropertyChanged += (s, e) => { if (e.PropertyName == "IsActive") UI(UpdateProgress); };
        }

        public void Init(SmartGasBase sG)
        {
            sg = sG;
            suite = new TestSuite(sg);
            cbGroups.Items.Clear();
            cbGroups.Items.Add(suite.AllTests);
            cbGroups.Items.AddRange(suite.AllTests.Elements.OfType<TestGroup>().ToArray());
            cbGroups.DisplayMember = "Name";
            cbGroups.SelectedIndex = 0;
        }

        TestGroup Selected => cbGroups.SelectedItem as TestGroup;

        void ShowGroup()
        {
            if (Selected != null)
                summary.Init(Selected, Selected.Description);
        }

        void Start()
        {
            if (Selected == null || executor.IsActive)
                return;
            executor.StartAsync(sg, Selected.GetAll().ToArray());
        }

        void UpdateProgress()
        {
            btnStart.Enabled = cbGroups.Enabled = !executor.IsActive;
            btnStop.Enabled = executor.IsActive;
            lblProgress.Text = String.Format("{0}%  OK: {1}  Błędy: {2}", executor.Progress100, executor.Passed, executor.Failed);
            summary.Refresh();
            ShowGroup();
        }

        void UI(Action a)
        {
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(a);
            else
                a();
        }
    }
}
