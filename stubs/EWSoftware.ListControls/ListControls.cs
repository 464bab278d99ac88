// Stand-in for EWSoftware.ListControls, which NuGet does not serve: only the members that
// CTS04Config's designers and code use, over the plain WinForms ComboBox and CheckedListBox.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EWSoftware.ListControls
{
    /// <summary>
    /// Combo box with extra drop-down columns; here the columns named in ColumnFilter are added
    /// to each item's text in the list, and the box shows DisplayMember alone.
    /// </summary>
    public class MultiColumnComboBox : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public StringCollection ColumnFilter { get; } = new StringCollection();

        public Font DropDownFont { get; set; }

        protected override void OnFormat(ListControlConvertEventArgs e)
        {
            base.OnFormat(e);
            if (!DroppedDown || ColumnFilter.Count == 0 || e.ListItem == null)
                return;
            foreach (var col in ColumnFilter)
            {
                var p = e.ListItem.GetType().GetProperty(col);
                if (p != null)
                    e.Value = e.Value + "  " + p.GetValue(e.ListItem, null);
            }
        }
    }

    /// <summary>
    /// List of check boxes with a title font; a CheckedListBox.
    /// </summary>
    public class CheckBoxList : CheckedListBox, ISupportInitialize
    {
        public void BeginInit() { }

        public void EndInit() { }

        public Font TitleFont { get; set; }

        public BindingContext BindingMembersBindingContext { get; set; }

        public CheckBoxList()
        {
            CheckOnClick = true;
        }

        /// <summary>
        /// The ticked items, as a list that LINQ reads.
        /// </summary>
        public new List<object> CheckedItems
        {
            get { return base.CheckedItems.Cast<object>().ToList(); }
        }
    }
}
