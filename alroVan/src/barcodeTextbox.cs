/*
 * Edits a barcode whose tabs appear on screen as "{TAB}", and keeps the caret from resting inside
 * that text. Key, key-press and click handlers map the display caret to an ASCII index, change
 * textASCII there, rebuild Text from textDisplay, then place the caret by display index. Every
 * Text change comes back through OnTextChanged, which decodes Text into textASCII again and raises
 * barcodeChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace alroVan
{
    public class BarcodeTextBox : barcodeArray
    {
        private IContainer components;
        private bool paste;
        private bool copy;

        public BarcodeTextBox()
        {
            this.InitializeComponent();
        }
        /// <summary>
        /// Keys in the switch are consumed here. Only Return reaches base.OnKeyDown, so KeyDown
        /// subscribers see no other key. Right and Left step one whole character, so a single press
        /// crosses all five display characters of a tab.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            bool handled = false;
            switch (e.KeyData)
            {
                case Keys.Tab: { insertChar('\t'); handled = true; break; }
                case Keys.Up:
                case Keys.Down: { handled = true; break; }  // disable scrolling in textbox
                case Keys.Right: { this.SelectionStart = incDisplayIndex(SelectionStart, Text); handled = true; break; }
                case Keys.Left: { this.SelectionStart = decDisplayIndex(SelectionStart, Text); handled = true; break; }
                case Keys.Delete: { deleteChar(); handled = true; break; }
                case Keys.Back: { backChar(); handled = true; break; }
                case Keys.Control | Keys.C: { copy = true; break; }
                // Paste replaces the whole barcode rather than inserting at the caret, and any
                // "{TAB}" in the clipboard text becomes a tab.
                case Keys.Control | Keys.V: { textASCII = Clipboard.GetText(); Text = textDisplay; SelectionStart = Text.Length; handled = true; break; }
                case Keys.Return: { base.OnKeyDown(e); break; }
            }
            // Suppressing the key press keeps the base TextBox from editing Text again for keys
            // already applied above.
            if (handled)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// The caret stays where it was because the following characters shift left into its
        /// position.
        /// </summary>
        protected void deleteChar()
        {
            int push_at = this.SelectionStart;
            this.DeleteAt(SelectionStart, Text);
            this.Text = textDisplay;
            this.SelectionStart = push_at;
        }

        /// <summary>
        /// Backspace returns a stepped-back caret only when it removed a character, so at position
        /// 0 the caret does not move.
        /// </summary>
        protected void backChar()
        {
            int push_at = this.SelectionStart;
            push_at = this.Backspace(push_at, Text);
            this.Text = textDisplay;
            this.SelectionStart = push_at;
        }

        protected void insertChar(char c)
        {
            int push_at = this.SelectionStart;
            int pos = fromDisplayIndex(push_at, Text);
            this.InsertChar(c, pos);
            this.Text = textDisplay;
            // Stepping one character from the old caret in the new Text moves past the insert. In
            // "ab{TAB}" with caret 2, inserting 'x' gives "abx{TAB}" and caret 3; inserting a tab
            // gives caret 7.
            this.SelectionStart = incDisplayIndex(push_at, Text);  // insert tab
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // The setter decodes "{TAB}" back to a tab, so the event argument is the re-encoded
            // display form.
            textASCII = this.Text;
            OnBarcodeChanged(new barcodeEventArgs(textDisplay));
            base.OnTextChanged(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Printable characters go through insertChar so they land at the mapped ASCII index.
            // base.OnKeyPress is not called for any key.
            if (!char.IsControl(e.KeyChar))
            {
                insertChar(e.KeyChar);
                e.Handled = true;
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Returning true lets Tab reach OnKeyDown as input instead of moving focus.
            switch (keyData)
            {
                case Keys.Tab:
                case Keys.Left:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnClick(EventArgs e)
        {
            string text = textDisplay;
            // The lengths differ when the barcode holds a tab, because each tab adds four display
            // characters.
            if (this.textASCII.Length != text.Length)
            {
                bool change = false;
                int at = this.SelectionStart;
                if (at < text.Length && text[at] != '{')
                {
                    //  seek back to control brace '{'
                    if (text[at] == '}')
                    {
                        change = true;
                    }
                    else
                    {
                        // Scans back at most four characters for '{'. In "a{TAB}b", a click at 3
                        // finds '{' at 1, scans forward to '}' at 5 and puts the caret at 6. A
                        // click at 6 gives up after four steps.
                        int seek = 0;
                        while (text[at] != '{' && seek != TAB_STRING.Length - 1 && at != 0)
                        {
                            at--;
                            seek++;
                        }
                        if (seek != TAB_STRING.Length - 1 && text[at] == '{')
                        {
                            //  seek forward to end of control string '}'
                            while (text[at] != '}')
                            {
                                at++;
                            }
                            change = true;
                        }
                    }
                    if (change) SelectionStart = at + 1;  // move the caret to after closing brace '}'
                }
            }
            base.OnClick(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
