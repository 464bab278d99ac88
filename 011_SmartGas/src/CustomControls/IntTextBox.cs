/*
 * Restricts a Windows Forms text box to digits at three points: OnKeyDown filters key presses,
 * WndProc checks pasted clipboard text when the WM_PASTE message arrives, and OnTextChanged clears
 * the box if a non-digit still gets in. A digit key is refused once the unselected text already
 * holds MaxIntNum characters, so typing over a selection still works. Refused keys and pastes are
 * reported through the KeyRejected and PasteRejected events, whose argument classes are declared
 * below the control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace CustomControls
{
    class IntTextBox : System.Windows.Forms.TextBox
    {
        /// <summary>
        /// Windows message number for a paste request. WndProc intercepts it so that a paste from
        /// Ctrl+V or from any other source is checked before the base control inserts the text.
        /// </summary>
        public const int WM_PASTE = 0x0302;

        public event EventHandler<KeyRejectedEventArgs> KeyRejected;
        public event EventHandler<PasteEventArgs> PasteRejected;


        public System.Windows.Forms.HorizontalAlignment TextAlign
        {
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
        }

        public int _MaxIntNum;

        /// <summary>
        /// Digit limit used by OnKeyDown, set to 3 by the constructor. It counts characters, so
        /// with 3 at most three digits can be typed, such as 999.
        /// </summary>
        public int MaxIntNum
        {
            get { return _MaxIntNum; }
            set { _MaxIntNum = value; }
        }



        #region Constructors

        public IntTextBox() : base()
        {
           
                this.TextAlign = HorizontalAlignment.Left ;
                this.MaxIntNum = 3;
           
        }

        #endregion

        /// <summary>
        /// Selecting all on focus means the first digit typed replaces the whole value, because the
        /// length check in OnKeyDown then sees a full selection and lets the key through.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            this.SelectAll();
            base.OnGotFocus(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            // break1 stays true while there is room for another digit, and it gates only isNumber.
            // With MaxIntNum 3 and text "123" with nothing selected, 3 - 0 >= 3, so digits are
            // blocked. With "23" selected, 3 - 2 = 1, so a digit can replace them.
            bool break1 = true;
            // Once the text outside the selection reaches MaxIntNum characters, only digit keys
            // are blocked. Delete, Backspace and the navigation keys still pass.
            if(this.Text.Length - this.SelectionLength >= MaxIntNum)
            {
                break1 = false;
            }
            bool acceptEvent = true;
            bool isenter = e.KeyCode == Keys.Return;
            // Shift plus a digit key is excluded, so the shifted character of those keys is not
            // accepted.
            bool isNumber = (((e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) ||
                                (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9))
                                 && e.Modifiers != Keys.Shift) && break1;

            // Ctrl+A is not in the accepted set. It falls into the rejection branch, which selects
            // all itself and suppresses the key without raising KeyRejected.
            bool isCursor = e.KeyCode == Keys.A && e.Modifiers == Keys.Control;

            // Ctrl+V passes here, and the pasted content is checked later in WndProc when WM_PASTE
            // arrives.
            bool isControl = ((e.KeyCode == Keys.Z || e.KeyCode == Keys.X || e.KeyCode == Keys.C ||
                            e.KeyCode == Keys.V) && e.Modifiers == Keys.Control) ||             // ctrl + z,x,c,v
                            e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back;                 // delete & backspace


            bool isNavigatorKey = e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                                  e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                                  e.KeyCode == Keys.Home || e.KeyCode == Keys.End;

            if (!(isNumber || isControl || isNavigatorKey || isenter))
            {
                if (isCursor)
                {
                    SelectAll();
                }
                acceptEvent = false;
            }

            if (!acceptEvent)
            {
                // suppress the key press
                e.SuppressKeyPress = true;
                e.Handled = true;

                if (!isCursor)
                {
                    // raise the KeyRejected event
                    this.OnKeyRejected(new KeyRejectedEventArgs(e.KeyCode));
                }

            }
            else
            {
                // Only accepted keys reach the base handler, so KeyDown subscribers see just
                // those.
                base.OnKeyDown(e);
            }
        }

        /// <summary>
        /// Because this override does not call the base method, the KeyPress event is never raised
        /// to subscribers; all filtering happens in OnKeyDown.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // isDigit becomes true as soon as one character is not a digit. Setting Text to empty
            // re-enters this method with an empty string, which passes the loop and raises
            // TextChanged, so subscribers see the cleared value.
            bool isDigit = false;
            string newText = this.Text;
            for (int i = 0; i < newText.Length; i++)
            {
                if (Char.IsDigit(newText[i]) == false)
                {
                    isDigit = true;
                    break;
                }
            }
            if (isDigit)
            {
                this.Text = "";
                return;
            }

            base.OnTextChanged(e);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_PASTE)
            {
                // check the pasted text
                PasteEventArgs args = this.CheckPasteValid();
                // A rejected paste returns without calling base.WndProc, so the control never
                // inserts the text.
                if (args.RejectReason != PasteRejectReasons.Accepted)
                {
                    // cancel this operation
                    m.Result = IntPtr.Zero;

                    // raise the PasteRejected event
                    OnPasteRejected(args);

                    return;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Builds the arguments that WndProc inspects. Only the clipboard characters are tested for
        /// digits. textResult is carried in the arguments and shows how the text would look after
        /// the selection is replaced. Empty clipboard text gives NoData, and any exception from the
        /// clipboard call gives Unknown.
        /// </summary>
        private PasteEventArgs CheckPasteValid()
        {
            PasteRejectReasons reason = PasteRejectReasons.Accepted;

            string originalText = this.Text;
            string clipboardText = String.Empty;
            string textResult = String.Empty;


            try
            {
                clipboardText = Clipboard.GetText(TextDataFormat.Text);

                if (clipboardText.Length > 0)
                {
                    // generate the result text
                    textResult = this.Text.Remove(this.SelectionStart, this.SelectionLength).Insert(this.SelectionStart, clipboardText);


                    foreach (char c in clipboardText)
                    {
                        if (Char.IsDigit(c) == false)
                        {
                            reason = PasteRejectReasons.InvalidCharacter;
                            break;
                        }
                    }
                }
                else
                {
                    reason = PasteRejectReasons.NoData;
                }
            }
            catch
            {
                reason = PasteRejectReasons.Unknown;
            }

            return new PasteEventArgs(originalText, clipboardText, textResult, reason);
        }

        protected virtual void OnKeyRejected(KeyRejectedEventArgs e)
        {
            // The delegate is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            EventHandler<KeyRejectedEventArgs> handler = KeyRejected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected virtual void OnPasteRejected(PasteEventArgs e)
        {
            EventHandler<PasteEventArgs> handler = PasteRejected;
            if (handler != null)
            {
                handler(this, e);
            }
        }


        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }






    /// <summary>
    /// Carries the rejected key code from OnKeyDown in a private field.
    /// </summary>
    public class KeyRejectedEventArgs : EventArgs
    {
        private Keys keyCode;

        public KeyRejectedEventArgs(Keys keyCode)
        {
            this.keyCode = keyCode;
        }
    }

    /// <summary>
    /// Holds the text before the paste, the clipboard text, the would-be result and the reason from
    /// CheckPasteValid. WndProc reads only RejectReason to decide whether the paste goes ahead.
    /// </summary>
    public class PasteEventArgs : EventArgs
    {
        private string originalText;
        private string clipboardText;
        private string textResult;
        private PasteRejectReasons rejectReason;

        public PasteEventArgs(string originalText, string clipboardText, string textResult, PasteRejectReasons rejectReason)
        {
            this.originalText = originalText;
            this.clipboardText = clipboardText;
            this.textResult = textResult;
            this.rejectReason = rejectReason;
        }

        public PasteRejectReasons RejectReason
        {
            get { return this.rejectReason; }
            set { this.rejectReason = value; }
        }
    }

}
