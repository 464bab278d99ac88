// Stand-in for the FastColoredTextBox control (namespace FastColoredTextBoxNS), which NuGet does not
// serve: a read-only RichTextBox with the members that EvmeLix's DebugerUC and its designer use.
// AppendText(text, style) writes the text in the style's colours; the editor-only settings of the
// designer (folding, brackets, macros, zoom...) are kept as plain properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FastColoredTextBoxNS
{
    /// <summary>Base of the text styles.</summary>
    public abstract class Style
    {
    }

    /// <summary>Text colour, background and font style of appended text.</summary>
    public class TextStyle : Style
    {
        public Brush ForeBrush { get; set; }
        public Brush BackgroundBrush { get; set; }
        public FontStyle FontStyle { get; set; }

        public TextStyle(Brush foreBrush, Brush backgroundBrush, FontStyle fontStyle)
        {
            ForeBrush = foreBrush;
            BackgroundBrush = backgroundBrush;
            FontStyle = fontStyle;
        }
    }

    /// <summary>Colours of the control's own buttons (kept, not drawn here).</summary>
    [Serializable]
    public class ServiceColors
    {
        public Color CollapseMarkerForeColor { get; set; } = Color.Silver;
        public Color CollapseMarkerBackColor { get; set; } = Color.White;
        public Color CollapseMarkerBorderColor { get; set; } = Color.Silver;
        public Color ExpandMarkerForeColor { get; set; } = Color.Red;
        public Color ExpandMarkerBackColor { get; set; } = Color.White;
        public Color ExpandMarkerBorderColor { get; set; } = Color.Silver;
    }

    public class FastColoredTextBox : RichTextBox, ISupportInitialize
    {
        public FastColoredTextBox()
        {
            Font = new Font(FontFamily.GenericMonospace, 9.75F);
            WordWrap = false;
        }

        public bool AllowMacroRecording { get; set; }
        public char[] AutoCompleteBracketsList { get; set; } = new char[0];
        public bool AutoIndent { get; set; }
        public bool AutoIndentChars { get; set; }
        public string AutoIndentCharsPatterns { get; set; }
        public Size AutoScrollMinSize { get; set; }
        public Brush BackBrush { get; set; }
        public Color BookmarkColor { get; set; }
        public bool CaretBlinking { get; set; }
        public bool CaretVisible { get; set; }
        public int CharHeight { get; set; }
        public int CharWidth { get; set; }
        public string CommentPrefix { get; set; }
        public Color DisabledColor { get; set; }
        public bool HighlightFoldingIndicator { get; set; }
        public bool IsReplaceMode { get; set; }
        public Padding Paddings { get; set; }
        public ServiceColors ServiceColors { get; set; } = new ServiceColors();
        public bool ShowLineNumbers { get; set; }
        public int Zoom { get; set; } = 100;

        /// <summary>Appends text at the end in the colours and font style of the given style.</summary>
        public void AppendText(string text, Style style)
        {
            bool readOnly = ReadOnly;
            ReadOnly = false;
            Select(TextLength, 0);
            var ts = style as TextStyle;
            if (ts != null)
            {
                var fore = ts.ForeBrush as SolidBrush;
                var back = ts.BackgroundBrush as SolidBrush;
                if (fore != null) SelectionColor = fore.Color;
                if (back != null) SelectionBackColor = back.Color;
                SelectionFont = new Font(Font, ts.FontStyle);
            }
            SelectedText = text;
            ReadOnly = readOnly;
        }

        /// <summary>Moves the caret to the end and scrolls there.</summary>
        public void GoEnd()
        {
            Select(TextLength, 0);
            ScrollToCaret();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
