/*
 * Options SqlFormatter reads on each call: the line-break code, the indent string, keyword case
 * and comma placement. The defaults are CRLF, four spaces, no case change (the enum's first
 * member) and a break after each comma.
 */
namespace CalraBex.Sql
{
    public class SqlRule
    {
        #region フィールド

        private EndOfLineCode _endOfLineCode = EndOfLineCode.CrLf;
        private KeywordConversion _keywordConversion;
        /// <summary>
        /// Kept in step with _endOfLineCode by the EndOfLineCode setter. SqlFormatter writes this
        /// string at every break and checks the input's ending against it.
        /// </summary>
        private string _endOfLineCodeString = "\r\n";
        private CommaEndOfLineType _commaEndOfLineType = CommaEndOfLineType.After;

        private string _indentString = "    ";    //インデント;

        #endregion

        #region プロパティ

        /// <summary>
        /// 改行コードを文字列に変換し，返す．
        /// </summary>
        internal string EndOfLineCodeString
        {
            get { return _endOfLineCodeString; }
        }

        #endregion

        /// <summary>
        /// インデントとして使用する文字列を取得もしくは設定する．
        /// </summary>
        public string IndentString
        {
            get { return _indentString; }
            // Written once per indent level at each break, so an empty string removes all
            // indentation.
            set { _indentString = value; }
        }

        /// <summary>
        /// 改行コードを取得もしくは設定する．
        /// </summary>
        public EndOfLineCode EndOfLineCode
        {
            get { return _endOfLineCode; }
            set
            {
                _endOfLineCode = value;

                switch (_endOfLineCode)
                {
                    case EndOfLineCode.CrLf:
                        _endOfLineCodeString = "\r\n";
                        break;
                    case EndOfLineCode.Cr:
                        _endOfLineCodeString = "\r";
                        break;
                    case EndOfLineCode.Lf:
                        _endOfLineCodeString = "\n";
                        break;
                }
            }
        }

        /// <summary>
        /// キーワードの大文字，小文字への変換方法を設定する．
        /// </summary>
        public KeywordConversion KeywordConversion
        {
            get { return _keywordConversion; }
            set { _keywordConversion = value; }
        }

        /// <summary>
        /// コンマの改行方法を設定する．
        /// </summary>
        public CommaEndOfLineType CommaEndOfLineType
        {
            get { return _commaEndOfLineType; }
            set { _commaEndOfLineType = value; }
        }

    }

}
