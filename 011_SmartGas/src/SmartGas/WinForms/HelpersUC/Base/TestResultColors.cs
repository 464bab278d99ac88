using System.Drawing;

namespace SmartGas.WinForms.HelpersUC.Base
{
    /// <summary>
    /// Colour of a test result in the summary grid and in the DOCX report.
    /// </summary>
    public static class TestResultColors
    {
        public static Color RowColor(TestResultCode result)
        {
            switch (result)
            {
                case TestResultCode.Success: return Color.LightGreen;
                case TestResultCode.Failed: return Color.LightCoral;
                case TestResultCode.Working: return Color.LightYellow;
                case TestResultCode.Aborted: return Color.Orange;
                default: return Color.White;
            }
        }
    }
}
