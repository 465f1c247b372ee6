// Stand-in for the Azuki editor control (Sgry.Azuki), which no package registry here serves.
// AzukiControl is a working multi-line editor built on a WinForms TextBox; drawing options,
// colour scheme and highlighter are kept as the control's settings, because colouring the text
// is the renderer's part and is not rebuilt here.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Sgry.Azuki.Highlighter;

namespace Sgry.Azuki
{
    [System.Flags]
    public enum DrawingOption
    {
        DrawsFullWidthSpace = 1,
        DrawsTab = 2,
        DrawsEol = 4,
        HighlightCurrentLine = 8,
        ShowsLineNumber = 16,
        HighlightsMatchedBracket = 32,
        DrawsEof = 64
    }

    public enum CharClass
    {
        Keyword,
        Keyword2,
        Macro,
        String,
        Comment,
        DocComment
    }

    public class FontInfo
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public FontStyle Style { get; set; }
    }

    public class ColorScheme
    {
        private readonly Dictionary<CharClass, Color[]> _colors = new Dictionary<CharClass, Color[]>();

        public void GetColor(CharClass klass, out Color fore, out Color back)
        {
            Color[] pair;
            _colors.TryGetValue(klass, out pair);
            fore = pair == null ? Color.Empty : pair[0];
            back = pair == null ? Color.Empty : pair[1];
        }

        public void SetColor(CharClass klass, Color fore, Color back)
        {
            _colors[klass] = new Color[] { fore, back };
        }
    }
}

namespace Sgry.Azuki.WinForms
{
    public class AzukiControl : TextBox
    {
        private readonly Document _document;
        private readonly ColorScheme _colorScheme = new ColorScheme();

        public AzukiControl()
        {
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            HideSelection = false;
            ScrollBars = ScrollBars.Both;
            MaxLength = int.MaxValue;
            // Mono's TextBox opens its own built-in menu on a right-click, over any
            // ContextMenuStrip; dropped, so the control shows the menu its owner sets.
            ContextMenu = null;
            _document = new Document(this);
        }

        /// <summary>
        /// Mono's TextBox puts back the height last set by code when its handle is made, which
        /// undoes the anchoring done before; the laid-out height is kept.
        /// </summary>
        protected override void OnHandleCreated(System.EventArgs e)
        {
            int height = Height;
            base.OnHandleCreated(e);
            Height = height;
        }

        public Document Document
        {
            get { return _document; }
        }

        public bool CanCopy
        {
            get { return SelectedText.Length > 0; }
        }

        public bool CanCut
        {
            get { return SelectedText.Length > 0 && !ReadOnly; }
        }

        public bool CanPaste
        {
            get { return !ReadOnly && Clipboard.ContainsText(); }
        }

        /// <summary>
        /// Empty name or zero size in the given FontInfo keeps the current font's name or size.
        /// </summary>
        public FontInfo FontInfo
        {
            get { return new FontInfo { Name = Font.Name, Size = (int)Font.Size, Style = Font.Style }; }
            set
            {
                Font = new Font(string.IsNullOrEmpty(value.Name) ? Font.Name : value.Name,
                    value.Size > 0 ? value.Size : Font.Size, value.Style);
            }
        }

        public DrawingOption DrawingOption { get; set; }

        public int FirstVisibleLine { get; set; }

        public Point ScrollPos { get; set; }

        public int ViewWidth { get; set; }

        public ColorScheme ColorScheme
        {
            get { return _colorScheme; }
        }

        public KeywordHighlighter Highlighter { get; set; }
    }
}
