using System;
using System.Windows.Forms;

namespace Galdevia.JalvaNo.SecurityManager
{
    /// <summary>
    /// Implements a secure text box.
    /// </summary>
    public class SecTextBox : TextBox
    {
        #region Windows Interface

        const int WM_GETTEXT = 0x000D;
        const int WM_GETTEXTLENGTH = 0x000E;
        const int EM_SETPASSWORDCHAR = 0xCC;
        #endregion Windows Interface

        public SecTextBox()
        {
            // Masks input with the system password character from creation.
            UseSystemPasswordChar = true;
        }

        protected override void OnGotFocus(EventArgs e)
        {

            base.OnGotFocus(e);

            // Selecting all on focus makes new typing replace the stored password.
            SelectAll();


        }

        /// <summary>
        /// Suppresses the default key down handling.
        /// </summary>
        /// <param name="e">Event specific argument for keyboard input.</param>
        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        #region Custom text processing

        /// <summary>
        /// These flags are true only while an accessor of this class is running. WndProc uses them
        /// to tell its own reads from outside ones.
        /// </summary>
        bool accessValid_TextLength_get = false;

        /// <summary>
        /// Retrieves the length of data in the edit control.
        /// If the edit control has no text, the return value is zero.
        /// </summary>
        /// <returns>The length of the text, in characters.</returns>
        public override int TextLength
        {
            get 
            {
                // Set before the base call, which sends WM_GETTEXTLENGTH. The finally clears it
                // even if the call throws.
                accessValid_TextLength_get = true;
                try
                {
                    return base.TextLength;
                }
                finally
                {
                    accessValid_TextLength_get = false;
                }
            }
        }

        bool accessValid_Text_get = false;
        bool accessValid_Text_set = false;
        ///<summary>
        ///Gets or sets the text to be displayed in the edit control. 
        ///This property is used to get or set the text contained in the edit control. 
        ///The Text property accesses the WM_GETTEXT and WM_SETTEXT messages.
        ///</summary>
        public override string Text
        {
            get 
            {
                accessValid_Text_get = true;
                try
                {
                    return base.Text;
                }
                finally
                {
                    accessValid_Text_get = false;
                }
            }
            set
            {
                // The comparison below reads base.Text, which sends WM_GETTEXT, so the set flag
                // must already be on.
                accessValid_Text_set = true;
                try
                {
                    // Equal text is not sent again to the control.
                    if (value != base.Text)
                    {
                        base.Text = value;
                    }
                }
                finally
                {
                    accessValid_Text_set = false;
                }
            }
        }

        /// <summary>
        /// Blocks text retrieval messages unless they come from the Text or TextLength
        /// accessors, and ignores requests to change the password character.
        /// </summary>
        /// <param name="m">The Windows (NT) message to be analyzed.</param>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            switch (m.Msg)
            {
                case WM_GETTEXT:
                case WM_GETTEXTLENGTH:
                    // Let through only while an accessor of this class is running. Any other
                    // sender of these messages gets a zero result.
                    if (accessValid_Text_get || accessValid_Text_set || accessValid_TextLength_get)
                    {
                        break;
                    }
                    else
                    {
                        // A zero result reports no text: zero length, or zero characters copied.
                        m.Result = System.IntPtr.Zero;
                        return;
                    }
                // Dropping this message stops the masking character from being changed or removed
                // by a message.
                case EM_SETPASSWORDCHAR:
                    // Ignore...
                    return;
            }
            base.WndProc(ref m);            
        }
        #endregion Custom text processing

    }

    /// <summary>
    /// Numeric box that selects its digits on focus, so typing replaces the value.
    /// </summary>
    class SecNumericUpDown : NumericUpDown
    {

        protected override void OnGotFocus(EventArgs e)
        {

            base.OnGotFocus(e);
            // Selects as many characters as the value's string form, for example 3 for a value of
            // 120.
            Select(0,Value.ToString().Length);

        }

    }

}
