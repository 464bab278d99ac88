/*
 * Turns into a WinForms Binding that shows and stores the inverse of a boolean member. The
 * implicit conversion builds the Binding with formatting off and attaches negate to both Format
 * and Parse, so a true source value shows as false in the control and a false control value is
 * written back as true.
 */
using NLog;
using System.Security.Cryptography;
using System.Timers;
using System.Windows.Forms;
using EvmeLix.WinForms.WinApi;
using EvmeLix.WinForms.Properties;

namespace CyroLia.WinForms.HelpersUC.Base
{
    public class NegateBinding
    {
        private string propertyName;
        private object dataSource;
        private string dataMember;
        private DataSourceUpdateMode updateMode;

        public NegateBinding(string propertyName, object dataSource, string dataMember, DataSourceUpdateMode updateMode = DataSourceUpdateMode.OnPropertyChanged)
        {
            this.propertyName = propertyName;
            this.dataSource = dataSource;
            this.dataMember = dataMember;
            this.updateMode = updateMode;
        }

        public static implicit operator Binding(NegateBinding eb)
        {
            var res = new Binding(eb.propertyName, eb.dataSource, eb.dataMember, false, eb.updateMode);
            res.Parse += negate;
            res.Format += negate;
            return res;
        }

        static void negate(object sender, ConvertEventArgs e)
        {
            // Casts directly, so the value passing through must be a non-null bool.
            e.Value = !(bool)e.Value;
        }
    }
}
