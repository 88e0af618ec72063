using System;
using System.Text;
using System.Windows.Forms;  //  for TextBox

namespace alroVan
{
    /// <summary>
    /// TextBox that keeps the raw barcode in textASCII, where a tab is one character, while Text
    /// shows each tab as TAB_STRING. Display and raw indexes drift apart by 4 for every tab before
    /// the caret.
    /// </summary>
    public class barcodeArray : TextBox
    {
        ///  event that signals the barcode was changed
        public event EventHandler<barcodeEventArgs> barcodeChanged;
        protected virtual void OnBarcodeChanged(barcodeEventArgs e)
        {
            barcodeChanged?.Invoke(this, e);
        }
        /// <summary>
        /// Raw index used by InsertChar and remove when no index is passed; every assignment to
        /// textASCII resets it to the end of the text.
        /// </summary>
        private int insertIndex;

        ///  display string for tab characters
        public const string TAB_STRING = "{TAB}";

        ///  internal storage for barcode as ASCII
        private string _textASCII = "";

        ///  property for setting textASCII (sets '_textASCII')
        ///    - use this to set 'textASCII'
        public string textASCII
        {
            get { return _textASCII; }
            set
            {
                string str = value;
                // Decoding here lets display text with {TAB} markers be assigned directly and
                // still store a real tab.
                decodeControlCharacters(ref str);
                _textASCII = str;
                this.Text = textDisplay;
                Console.WriteLine(_textASCII);
                // After any change the default insert point moves to the end of the raw text.
                insertIndex = length;
            }

        }

        ///  count of characters in textASCII?
        public int length { get { return this.textASCII.Length; } }

        ///  remove character from textASCII
        public bool remove(int _insertIndex = -2)
        {
            // -2 means keep the stored insertIndex (InsertChar uses -1 for the same purpose).
            if(_insertIndex != -2) insertIndex = _insertIndex;
            bool ret = false;
            if (insertIndex >= 0 && insertIndex < textASCII.Length)
            {
                textASCII = textASCII.Remove(insertIndex, 1);
                ret = true;
            }
            return ret;
        }

        ///  space delete
        public void DeleteAt(int displayIndex, string text)
        {
            // Removes the raw character just after the caret; with the caret at the end nothing
            // changes.
            int at = fromDisplayIndex(displayIndex, text);
            if (at >= 0 && at < textASCII.Length)
            {
                textASCII = textASCII.Remove(at, 1);
            }
        }

        ///  backspace character
        public int Backspace(int displayIndex, string text)
        {
            int ret = displayIndex;
            // Converts the caret to a raw index; the character before it is the one removed.
            int at = fromDisplayIndex(displayIndex, text);
            at--;
            if (at >= 0 && at < textASCII.Length)
            {
                textASCII = textASCII.Remove(at, 1);
                // text is still the display from before the removal, but the raw prefix before the
                // caret is unchanged, so stepping back one raw character still maps correctly. A
                // whole {TAB} marker counts as one step.
                ret = decDisplayIndex(displayIndex, text);
            }
            return ret;
        }

        /// <summary>
        /// Returns false and changes nothing when the index is past the end; -1 keeps the stored
        /// insertIndex.
        /// </summary>
        public bool InsertChar(char c, int _insertIndex = -1)
        {
            bool ret = false;
            if (_insertIndex != -1) insertIndex = _insertIndex;
            if (insertIndex <= textASCII.Length)
            {
                textASCII = textASCII.Insert(insertIndex, c.ToString());
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// Turns display text into raw text; only {TAB} is decoded.
        /// </summary>
        public static string ToAscii(string displayText)
        {
            string ret = displayText;
            decodeControlCharacters(ref ret);
            return ret;
        }


        ///  produces a string that indexes the control strings
        //  e.g. tab index is 9
        //       tab string is {TAB}
        //       textASCII[9] is a tab character
        //       textDisplay[5] is a tab character
        public string textDisplay
        {
            // Example: raw "abc\tde" (6 chars) shows as "abc{TAB}de" (10 chars). Characters
            // outside ASCII come back as '?', because Encoding.ASCII replaces them.
            get
            {
                string ret = "";
                foreach (byte b in Encoding.ASCII.GetBytes(textASCII))
                {
                    // Only byte 9 (tab) is expanded; other control characters pass through
                    // unchanged.
                    if (b == 9) ret += toControlString((char)b);
                    else ret += ((char)b).ToString();
                }
                return ret;
            }
        }

        ///  returns control string of characters used in barcodeArray
        public static string toControlString(char c)
        {
            // Any character other than tab gives an empty string.
            string ret = "";
            switch (c)
            {
                case '\t': { ret = TAB_STRING; break; }
            }
            return ret;
        }

        public static char fromControlString(string s)
        {
            // null or empty gives a space; otherwise the first character, unless the whole string
            // is exactly TAB_STRING.
            char ret = ' ';
            if (s != null && s.Length > 0) ret = s[0];
            if (s != null)
            {
                switch (s)
                {
                    case TAB_STRING: { ret = '\t'; break; }
                }
            }
            return ret;
        }

        public static void decodeControlCharacters(ref string s)
        {
            if (s == null) return;
            // Any literal "{TAB}" in the input, typed or scanned, becomes a tab as well.
            s = s.Replace(TAB_STRING, "\t");
        }

        ///  return the index of the character in the un-decoded string
        public int fromDisplayIndex(int displayIndex, String text)
        {
            //  substring until the caret
            string ss = text.Substring(0, displayIndex);
            //  return the length of the decoded string
            decodeControlCharacters(ref ss);
            // The decoded prefix length is the raw index. Example: text "a{TAB}b", caret 6, prefix
            // "a{TAB}" becomes "a\t", so the raw index is 2. displayIndex must not exceed
            // text.Length, or Substring throws.
            return ss.Length;
        }

        ///  return the index of the character in the de-coded string
        public int toDisplayIndex(int asciiIndex)
        {
            if (asciiIndex == 0) return 0;
            // asciiIndex must not exceed textASCII.Length.
            int ret = 0;
            //  count un-decoded characters
            for (int i = 0; i < asciiIndex; i++)
            {
                //  if we are undecoding a tab, the only character shown as a control string
                if (textASCII[i] == '\t')
                {
                    //  skip ahead the length of the control character
                    ret += TAB_STRING.Length;
                }
                else ret++;
            }
            // Example: raw "a\tb", index 2 gives 1 + 5 = 6.
            return ret;
        }

        ///  advance the decoded caret
        public int incDisplayIndex(int displayIndex, string text)
        {
            // At the end of the text the caret stays put; otherwise it jumps past a whole marker
            // in one step.
            int ret = displayIndex;
            //  convert displayIndex to actual character index
            int j = fromDisplayIndex(displayIndex, text);
            //  if we are not at the end of text
            if (j < textASCII.Length)
            {
                //  advance to the next character
                j++;
                //  convert the character index back to text index
                ret = toDisplayIndex(j);
            }
            return ret;
        }

        ///  go backward in decoded caret
        public int decDisplayIndex(int displayIndex, String text)
        {
            // At the start the caret stays put.
            int ret = displayIndex;
            //  convert displayIndex to actual character index
            int j = fromDisplayIndex(displayIndex, text);
            //  if not at beginning
            if (j > 0)
            {
                //  go back one character
                j--;
                //  convert character index back to text index
                ret = toDisplayIndex(j);
            }
            return ret;
        }
    }
}
