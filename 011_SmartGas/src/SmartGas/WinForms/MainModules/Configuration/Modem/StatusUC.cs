/*
 * Edits a modem's status settings: two flag selectors for the up and down event masks, and a text
 * box bound to the status command as hex. Init must run after construction, because the designer
 * only creates the controls and Init binds them to the objects. Each text change is parsed through
 * the shared ObjectLayer, and the box is coloured by the result. A popup lists the predefined
 * commands, pre-ticking those already in the text, and on OK rewrites the text from the ticked
 * entries.
 */
using EvmeLix;
using SmartGas.Objects;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SmartGas.WinForms.MainModules.RequestGenerator;

namespace SmartGas.WinForms.MainModules.Configuration.Modem
{
    public partial class StatusUC : UserControl
    {
        /// <summary>
        /// Both ValidateInput and addChecBoxesToCheckedList use this parser, and the checklist
        /// reads its ObjActions straight after a ValidateInput call.
        /// </summary>
        private ObjectLayer ol = new ObjectLayer(false);

        public StatusUC()
        {
            InitializeComponent();
            this.lblStatusUpMask.Text = global::SmartGas.WinForms.Properties.Resources.MaskaStatusówUP01KtórePowodująWykonaniePowyższychZleceń;
            this.lblStatusDown.Text = global::SmartGas.WinForms.Properties.Resources.MaskaStatusówDOWN10KtórePowodująWykonaniePowyższychZleceń;
            this.lblStatusCmd.Text = global::SmartGas.WinForms.Properties.Resources.ListaZleceńDoWykonania;
        }

        /// <summary>
        /// OnPropertyChanged makes every edit of the text box write through to the STATUS_COMMAND
        /// Value, including text that fails validation.
        /// </summary>
        public void Init(SmartGasBase sg)
        {
            bool forceChangedVisible = false;
            flagsSelectorUC1.Init<FlagStatus>(sg.ObjSet.StatusObjGroup.STATUS_UP_EVENT_MASK, false);
            flagsSelectorUC2.Init<FlagStatus>(sg.ObjSet.StatusObjGroup.STATUS_DOWN_EVENT_MASK, false);
            txtCommands.DataBindings.Add("Text", sg.ObjSet.StatusObjGroup.STATUS_COMMAND, "Value", false,
                DataSourceUpdateMode.OnPropertyChanged);
            lblStatusCmd.Init(sg.ObjSet.StatusObjGroup.STATUS_COMMAND, sg, forceChangedVisible);
            lblStatusUpMask.Init(sg.ObjSet.StatusObjGroup.STATUS_UP_EVENT_MASK, sg, forceChangedVisible);
            lblStatusDown.Init(sg.ObjSet.StatusObjGroup.STATUS_DOWN_EVENT_MASK, sg, forceChangedVisible);
        }

        private void txtCommands_TextChanged(object sender, EventArgs e)
        {
            textValidator();
        }

        /// <summary>
        /// Red when parsing fails. White when the text is empty and still passes. Light green when
        /// non-empty text parses.
        /// </summary>
        private void textValidator()
        {
            if (!ValidateInput(txtCommands))
            {
                txtCommands.BackColor = Color.Red;
            }
            else
            {
                if (string.IsNullOrEmpty(txtCommands.Text))
                {
                    txtCommands.BackColor = Color.White;
                    return;
                }
                txtCommands.BackColor = Color.LightGreen;
            }
        }

        /// <summary>
        /// Returns true only when the hex converts to bytes and InitBinary reports success. Any
        /// exception from conversion or parsing counts as false rather than escaping the
        /// TextChanged handler.
        /// </summary>
        private bool ValidateInput(TextBox inputText)
        {
            try
            {
                using (MemoryStream mstr = new MemoryStream(HexHelpers.GetStringToBytes(inputText.Text)))
                {
                    if (ol.InitBinary(mstr))
                        return true;
                }
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
            }
            catch (Exception)
            {
            }

            return false;
        }

        /// <summary>
        /// Cancel leaves the text untouched. OK replaces it with the first four characters of each
        /// ticked entry, in list order. For example, ticked entries starting "ABCD" and "EF01" give
        /// "ABCDEF01".
        /// </summary>
        private void btnChooseCmds_Click(object sender, EventArgs e)
        {
            var checkedList = makeCheckedListBox();
            addChecBoxesToCheckedList(checkedList, MostCommonEventRequests.AvaiableCmds);
            var frm = makePopupForm();
            var flow = makeFlowPanelForCheckedList();

            flow.Controls.Add(checkedList);
            makeDialog(frm, flow);
            var dialogResult = frm.ShowDialog(this);
            if (dialogResult == DialogResult.OK)
            {
                txtCommands.Text = "";
                foreach (string item in checkedList.CheckedItems)
                {
                    // Each entry must be at least four characters long, or Substring throws. Each
                    // += raises TextChanged, so the text is revalidated after every append.
                    txtCommands.Text += item.Substring(0, 4);
                }
            }
        }

        /// <summary>
        /// Setting DialogResult on the buttons closes ShowDialog with that result. AcceptButton and
        /// CancelButton map Enter and Esc to them.
        /// </summary>
        private static void makeDialog(Form frm, FlowLayoutPanel fl)
        {
            var flowDialog = new FlowLayoutPanel() { WrapContents = false, FlowDirection = FlowDirection.LeftToRight };

            Button btnOk = new Button();
            btnOk.Text = "OK";
            Button btnCancel = new Button();
            btnCancel.Text = "Anuluj";
            btnOk.DialogResult = DialogResult.OK;
            btnCancel.DialogResult = DialogResult.Cancel;

            flowDialog.Controls.AddRange(new Control[] { btnOk, btnCancel });
            flowDialog.AutoSize = true;
            flowDialog.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // The button row goes into the top-down panel after the checklist, so it sits below
            // the list.
            fl.Controls.Add(flowDialog);
            // The top-down panel fills the form, so the list and buttons stretch with it.
            frm.Controls.Add(fl);
            frm.AcceptButton = btnOk;
            frm.CancelButton = btnCancel;
        }

        private static FlowLayoutPanel makeFlowPanelForCheckedList()
        {
            return new FlowLayoutPanel() { WrapContents = false, FlowDirection = FlowDirection.TopDown, Dock = DockStyle.Fill };
        }

        private static Form makePopupForm()
        {
            return new Form()
            {
                Text = "Wybierz polecenia",
                AutoSizeMode = AutoSizeMode.GrowOnly,
                Width = 200,
                Height = 250,
                ShowIcon = false,
                MinimizeBox = false,
                MaximizeBox = false,
                StartPosition = FormStartPosition.CenterParent,
                FormBorderStyle = FormBorderStyle.FixedSingle
            };
        }

        private static CheckedListBox makeCheckedListBox()
        {
            return new CheckedListBox()
            {
                CheckOnClick = true,
                Width = 180,
                Height = 180
            };
        }

        private void addChecBoxesToCheckedList(CheckedListBox ctrl, string[] avaiableCmds)
        {
            // The current text is parsed as requests. An entry starts ticked when one of them has
            // its four-character header; text that does not parse ticks nothing.
            bool parsed = ValidateInput(txtCommands);
            foreach (string cmd in avaiableCmds)
            {
                // Compares each parsed request's header, rendered as a string, with the entry's
                // first four characters. The parsed guard keeps ObjActions from being read when
                // the text failed to parse.
                bool ischecked = parsed && ol.ObjActions.Any(a => a.Header.GetBinary().GetBytesToString() == cmd.Substring(0, 4));
                ctrl.Items.Add(cmd, ischecked);
            }
        }
    }
}
