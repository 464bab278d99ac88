/*
 * Gives the same two-column main/additional table option editor as `TableParamsSelect`, but
 * without a column list: the additional sets use `TabColsSimple` for TBL_ACC_COLS. `SetState`
 * swaps among six prebuilt sets and then applies the given options through `Selections`. The
 * setter only resets to defaults when it gets null; with a non-null array it loads the matching
 * options on top of what the editors already hold.
 */
using EvmeLix;
using SmartGas;
using SmartGasMaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SmartGasObjCreator.TabSels
{
    public partial class TableParamsSelectSimple : UserControl
    {
        /// <summary>
        /// Always one of the prebuilt sets chosen by `SetState`, and the only sets shown or read by
        /// `Selections`.
        /// </summary>
        private TableSelections main;
        private TableSelections additional;

        /// <summary>
        /// Created once each, so every mode keeps its own editors and values across `SetState`
        /// calls.
        /// </summary>
        private TableSelections mainRspGet;
        private TableSelections mainRqstGet;
        private TableSelections additionalRqstGet;
        private TableSelections mainRqstPut;
        private TableSelections additionalRqstPut;
        private TableSelections additionalRspGet;

        public TableSelections Additional { get { return additional; } }

        public TableParamsSelectSimple()
        {
            InitializeComponent();

            #region Init

            // This differs from `mainRspGet` only in the TBL_ACC_TIME_BACK_REL entry, which uses
            // the request type and editor here.
            mainRqstGet = new TableSelections(
                "Podstawowe",
                new TabOptionWrapper("TBL_ACC_IDX", new TabIdxUC(new TBL_ACC_IDX())),
                new TabOptionWrapper("TBL_ACC_TIME", new TabTimeUC(new TBL_ACC_TIME())),
                new TabOptionWrapper("TBL_ACC_TIME_BACK", new TabTimeBackUC(new TBL_ACC_TIME_BACK())),
                new TabOptionWrapper("TBL_ACC_TOTAL_IDX", new TabTotalIdxUC(new TBL_ACC_TOTAL_IDX())),
                new TabOptionWrapper("TBL_ACC_TIME_BACK_REL", new TabTimeBackRelRqstUC(new TBL_ACC_TIME_BACK_REL_Request()))
                );

            mainRspGet = new TableSelections(
                "Podstawowe",
                new TabOptionWrapper("TBL_ACC_IDX", new TabIdxUC(new TBL_ACC_IDX())),
                new TabOptionWrapper("TBL_ACC_TIME", new TabTimeUC(new TBL_ACC_TIME())),
                new TabOptionWrapper("TBL_ACC_TIME_BACK", new TabTimeBackUC(new TBL_ACC_TIME_BACK())),
                new TabOptionWrapper("TBL_ACC_TOTAL_IDX", new TabTotalIdxUC(new TBL_ACC_TOTAL_IDX())),
                new TabOptionWrapper("TBL_ACC_TIME_BACK_REL", new TabTimeBackRelUC(new TBL_ACC_TIME_BACK_REL_Response()))
                );

            // Only the TBL_ACC_COLS entries use `TabColsSimple`; TBL_ACC_COLS_INFO_RESPONSE still
            // uses `TabCols`.
            additionalRqstGet = new TableSelections(
                "Dodatkowe",
                new TabOptionWrapper("TBL_ACC_COLS", new TabColsSimple(new TBL_ACC_COLS())),
                new TabOptionWrapper("TBL_ACC_COLS_INFO_REQEST", new TabColsRqst(new TBL_ACC_COLS_INFO_REQEST()))
                );

            additionalRspGet = new TableSelections(
                "Dodatkowe",
                new TabOptionWrapper("TBL_ACC_COLS", new TabColsSimple(new TBL_ACC_COLS())),
                new TabOptionWrapper("TBL_ACC_COLS_INFO_RESPONSE", new TabCols(new TBL_ACC_COLS_INFO_RESPONSE()))
                );

            // In put mode, each side offers a single option.
            mainRqstPut = new TableSelections(
                "Podstawowe",
                new TabOptionWrapper("TBL_ACC_IDX", new TabIdxUC(new TBL_ACC_IDX()))
                );

            additionalRqstPut = new TableSelections(
                "Dodatkowe",
                new TabOptionWrapper("TBL_ACC_COLS", new TabColsSimple(new TBL_ACC_COLS()))
                );
            // Starts in get-request mode with null options, which resets every option in that pair
            // and leaves both sides unselected.
            SetState(true, true, null);
            #endregion Init
        }

        /// <summary>
        /// Put mode (isGet false) ignores isRqst. The options are applied after the panel holds the
        /// new pair.
        /// </summary>
        public void SetState(bool isGet, bool isRqst, SmartGas.TableOption[] options)
        {
            if (isGet)
            {
                if (isRqst)
                {
                    main = mainRqstGet;
                    additional = additionalRqstGet;
                }
                else
                {
                    main = mainRspGet;
                    additional = additionalRspGet;
                }
            }
            else
            {
                main = mainRqstPut;
                additional = additionalRqstPut;
            }
            main.Dock = DockStyle.Fill;
            additional.Dock = DockStyle.Fill;

            // The control is cleared and refilled on each call; main goes to the 350-wide first
            // column and additional to the 400-wide second.
            tableLayoutPanel1.Controls.Clear();
            tableLayoutPanel1.Controls.AddRange(new Control[] { main, additional });
            Selections = options;
        }

        public SmartGas.TableOption[] Selections
        {
            get
            {
                var selections = new List<SmartGas.TableOption>();

                if (main.Selection != null)
                    selections.Add(main.Selection);
                if (additional.Selection != null)
                    selections.Add(additional.Selection);

                // Holds at most two clones, main before additional, or an empty array when neither
                // side has a selection.
                return selections.Count > 0 ? selections.Select(w => w.DeepClone()).ToArray() : new SmartGas.TableOption[0];
            }
            set
            {
                if (value == null)
                {
                    main.Selection = null;
                    additional.Selection = null;

                    foreach (var d in main.Wrappers.Select(w => w.Option))
                    {
                        // Resets in place by loading the serialized default of a new instance of
                        // the same type into the held option. Each option type needs a public
                        // parameterless constructor.
                        using (var m = new System.IO.MemoryStream((Activator.CreateInstance(d.GetType()) as TableOption).GetBinary()))
                            d.InitBinary(m);
                    }

                    foreach (var d in additional.Wrappers.Select(w => w.Option))
                    {
                        using (var m = new System.IO.MemoryStream((Activator.CreateInstance(d.GetType()) as TableOption).GetBinary()))
                            d.InitBinary(m);
                    }
                }
                else
                {
                    // No reset happens here: options not named in `value` keep their current data,
                    // and a side with no matching item keeps its previous selection. Passing []
                    // therefore changes nothing.
                    foreach (var item in value)
                    {
                        // Matching is by `Code` in both sets. For example, get-response with
                        // [TBL_ACC_TIME] loads and selects that option in main and leaves
                        // additional as it was.
                        var fMain = main.Wrappers.FirstOrDefault(w => w.Option.Code == item.Code);
                        if (fMain != null)
                        {
                            // Data is loaded only for an exact runtime type match; otherwise the
                            // held option keeps its values.
                            if (fMain.Option.GetType() == item.GetType())
                            {
                                using (var m = new System.IO.MemoryStream(item.GetBinary()))
                                    fMain.Option.InitBinary(m);
                            }
                            // The option is selected even when no data was loaded, and a later
                            // matching item replaces an earlier one.
                            main.Selection = fMain.Option;
                        }
                        var fAdditional = additional.Wrappers.FirstOrDefault(w => w.Option.Code == item.Code);
                        if (fAdditional != null)
                        {
                            if (fAdditional.Option.GetType() == item.GetType())
                            {
                                using (var m = new System.IO.MemoryStream(item.GetBinary()))
                                    fAdditional.Option.InitBinary(m);
                            }
                            additional.Selection = fAdditional.Option;
                        }
                    }
                }
            }
        }
    }
}
