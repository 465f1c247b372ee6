// Stand-in for Azuki's Document (Sgry.Azuki): the text of an AzukiControl, with the index and
// line calls the editor uses. Ranges may be given in either order.
using System;
using System.Collections.Generic;
using Sgry.Azuki.WinForms;

namespace Sgry.Azuki
{
    public class Document
    {
        private readonly AzukiControl _control;

        internal Document(AzukiControl control)
        {
            _control = control;
        }

        public int Length
        {
            get { return _control.Text.Length; }
        }

        public int AnchorIndex
        {
            get { return _control.SelectionStart; }
        }

        /// <summary>
        /// The selection's end. Mono's SelectionLength miscounts line breaks, so the selected
        /// text's length is used.
        /// </summary>
        public int CaretIndex
        {
            get { return _control.SelectionStart + _control.SelectedText.Length; }
        }

        public void GetSelection(out int anchor, out int caret)
        {
            anchor = AnchorIndex;
            caret = CaretIndex;
        }

        public void SetSelection(int anchor, int caret)
        {
            _control.Select(Math.Min(anchor, caret), Math.Abs(caret - anchor));
            _control.ScrollToCaret();
        }

        public string GetTextInRange(int begin, int end)
        {
            return _control.Text.Substring(Math.Min(begin, end), Math.Abs(end - begin));
        }

        /// <summary>
        /// Replaces through the control's Text, so TextChanged fires; the caret goes after the new text.
        /// </summary>
        public void Replace(string text, int begin, int end)
        {
            string all = _control.Text;
            int head = Math.Min(begin, end);
            _control.Text = all.Substring(0, head) + text + all.Substring(Math.Max(begin, end));
            _control.Select(head + text.Length, 0);
        }

        public int GetLineIndexFromCharIndex(int charIndex)
        {
            List<int> heads = LineHeads();
            int line = 0;
            while (line + 1 < heads.Count && heads[line + 1] <= charIndex)
            {
                line++;
            }
            return line;
        }

        public int GetLineHeadIndex(int lineIndex)
        {
            return LineHeads()[lineIndex];
        }

        /// <summary>
        /// The index just past the line's EOL code; on the last line, the end of the text.
        /// </summary>
        public int GetLineEndIndexFromCharIndex(int charIndex)
        {
            List<int> heads = LineHeads();
            int line = GetLineIndexFromCharIndex(charIndex);
            return line + 1 < heads.Count ? heads[line + 1] : Length;
        }

        public string GetLineContentWithEolCode(int lineIndex)
        {
            int head = GetLineHeadIndex(lineIndex);
            return GetTextInRange(head, GetLineEndIndexFromCharIndex(head));
        }

        // Line heads: 0, then the index after each CRLF, CR or LF.
        private List<int> LineHeads()
        {
            string text = _control.Text;
            List<int> heads = new List<int> { 0 };
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                {
                    i++;
                }
                if (text[i] == '\r' || text[i] == '\n')
                {
                    heads.Add(i + 1);
                }
            }
            return heads;
        }
    }
}
