using System.Windows.Forms;

namespace GalmeBex
{
    /// <summary>
    /// Okno komunikatu programu; zwykłe MessageBox, bo bywa wołane przed
    /// Application.SetCompatibleTextRenderingDefault.
    /// </summary>
    static class MessageBoxEx
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text, Program.progName);
        }
    }
}
