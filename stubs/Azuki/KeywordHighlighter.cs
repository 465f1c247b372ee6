// Stand-in for Azuki's KeywordHighlighter (Sgry.Azuki.Highlighter). It takes the keyword,
// enclosure and line settings the editor gives; drawing them in colour is the renderer's part,
// which this stand-in does not rebuild, so nothing here reads them back.
namespace Sgry.Azuki.Highlighter
{
    public class KeywordHighlighter
    {
        public void AddKeywordSet(string[] keywords, CharClass klass)
        {
        }

        public void AddEnclosure(string openingPair, string closingPair, CharClass klass, bool multiLine)
        {
        }

        public void AddEnclosure(string openingPair, string closingPair, CharClass klass, bool multiLine, char escapeChar)
        {
        }

        public void AddLineHighlight(string lineHighlight, CharClass klass)
        {
        }
    }
}
