using System;
using System.Linq;
using System.Windows.Forms;
using EvmeLix;
using SmartGas;
using SmartGas.Objects;
using SmartGas.WinForms.UI;
using SmartGasObjCreator.TabSels;

namespace SmartGasMaster
{
    /// <summary>
    /// Editor of one request of the object list: the chosen object with GET or PUT, its value to
    /// write, and for a table object the table options (GET) or the rows to write (PUT).
    /// </summary>
    public partial class RequestCreatorUC : UserControl
    {
        private StdObjSet objSet;
        private Obj obj;

        public RequestCreatorUC()
        {
            InitializeComponent();
            rbGet.Checked = true;
        }

        public void SetObjSet(StdObjSet objSet)
        {
            this.objSet = objSet;
        }

        public void ShowObjItem(Obj item)
        {
            bool sameObj = obj != null && item != null && obj.Id == item.Id;
            obj = item;
            if (item == null)
                return;
            lblName.Text = string.Format("{0:x3} {1}", item.Id, item.Name);
            txtDescription.Text = item.Description + Environment.NewLine + item.LastOperation + " " + item.LastOperationTime;
            rbGet.Enabled = item.CanRead;
            rbPut.Enabled = item.CanWrite;
            if (!sameObj)
            {
                rbGet.Checked = item.CanRead || !item.CanWrite;
                rbPut.Checked = !rbGet.Checked;
            }
            bool isTab = item is ObjTabList;
            pnlValue.Visible = !isTab;
            tabTable.Visible = isTab;
            if (isTab)
            {
                var tab = (ObjTabList)item;
                if (!sameObj)
                    tableParamsSelect1.SetState(true, true, tab.Selections, tab.ObjToSave);
                putTabUC1.Init(tab, objSet);
                tabTable.SelectedTab = rbPut.Checked ? tabPageData : tabPageParams;
            }
            else
            {
                txtValue.Text = item.ValueStr;
                lblUnit.Text = item.Unit;
                txtRaw.Text = item.RawValue == null ? "" : BitConverter.ToString(item.RawValue).Replace("-", " ");
            }
        }

        /// <summary>
        /// The request for the shown object, or null when there is none or its value does not parse.
        /// </summary>
        public IObjBase[] PreapareRequest()
        {
            if (InvokeRequired)
                return (IObjBase[])Invoke((Func<IObjBase[]>)PreapareRequest);
            if (obj == null)
                return null;
            try
            {
                var tab = obj as ObjTabList;
                if (tab != null)
                {
                    if (rbGet.Checked)
                    {
                        tab.Selections = tableParamsSelect1.Selections;
                        return new[] { tab.PreapareGetRequest() };
                    }
                    putTabUC1.Execute();
                    return new[] { tab.PreaparePutRequest() };
                }
                if (rbGet.Checked)
                    return new[] { obj.PreapareGetRequest() };
                // The value is written to a copy, so the object keeps the device's value until the
                // device confirms the write.
                var copy = obj.DeepClone();
                copy.ValueStr = txtValue.Text;
                return new[] { copy.PreaparePutRequest() };
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, SmartGas.WinForms.Properties.Resources.Błąd, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
        }

        private void rbPut_CheckedChanged(object sender, EventArgs e)
        {
            txtValue.ReadOnly = !rbPut.Checked;
            var tab = obj as ObjTabList;
            if (tab != null)
            {
                tableParamsSelect1.SetState(rbGet.Checked, true, tab.Selections, tab.ObjToSave);
                tabTable.SelectedTab = rbPut.Checked ? tabPageData : tabPageParams;
            }
        }
    }
}
