namespace CalraBex.Sql
{
    /// <summary>
    /// 改行コードを表す。
    /// </summary>
    public enum EndOfLineCode
    {
        CrLf,
        Cr,
        Lf
    }

    /// <summary>
    /// キーワードの大文字，小文字への変換方法を設定する．
    /// </summary>
    public enum KeywordConversion
    {
        /// <summary>
        /// 変換しない
        /// </summary>
        KeywordNone,

        /// <summary>
        /// 大文字に変換
        /// </summary>
        KeywordUpperCase,

        /// <summary>
        /// 小文字に変換
        /// </summary>
        KeywordLowerCase
    }

    /// <summary>
    /// コンマの前で改行するか後ろで改行するかを表す。
    /// </summary>
    public enum CommaEndOfLineType
    {
        /// <summary>
        /// コンマの前で改行
        /// </summary>
        Before,

        /// <summary>
        /// コンマの後ろで改行
        /// </summary>
        After,

        /// <summary>
        /// コンマで改行しない
        /// </summary>
        None
    }

}
