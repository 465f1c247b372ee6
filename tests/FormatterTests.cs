/*
 * Checks SqlFormatter output against exact strings for each SqlRule option: comma placement,
 * keyword case and line break code. It also covers the layout of clauses, joins, CASE and
 * sub-queries. Finally it checks the exception thrown for an unmatched bracket, an unclosed
 * literal and an unclosed comment. The Format helper fixes line breaks to LF so expected strings
 * stay short, and tests needing other settings pass their own rule.
 */
using CalraBex.Sql;
using Xunit;

namespace Tests
{
    public class FormatterTests
    {
        /// <summary>
        /// LF applies only when no rule is given. A passed rule is used as is, so it must set its
        /// own line break code, and every rule built here does.
        /// </summary>
        private static string Format(string sql, SqlRule rule = null)
        {
            return new SqlFormatter(rule ?? new SqlRule { EndOfLineCode = EndOfLineCode.Lf }).Format(sql);
        }

        [Fact]
        public void FormatsEachClauseOnItsOwnIndentedLine()
        {
            // A default SqlRule is used directly, so the expectation shows the defaults: CRLF
            // breaks, four-space indent, a comma at line end, and "and" starting its own line
            // under where.
            Assert.Equal(
                "select\r\n    a,\r\n    b\r\nfrom\r\n    t\r\nwhere\r\n    x = 1\r\n    and y between 1 and 2\r\norder by\r\n    a",
                new SqlFormatter(new SqlRule()).Format("select a,b from t where x=1 and y between 1 and 2 order by a"));
        }

        [Theory]
        [InlineData(CommaEndOfLineType.After, "select\n  a,\n  b\nfrom\n  t")]
        [InlineData(CommaEndOfLineType.Before, "select\n    a\n  , b\nfrom\n  t")]
        [InlineData(CommaEndOfLineType.None, "select\n  a, b\nfrom\n  t")]
        public void CommaStyles(CommaEndOfLineType comma, string expected)
        {
            // A two-space indent makes the Before style visible: the first item gets two extra
            // spaces so it lines up with the items after the leading ", ".
            SqlRule rule = new SqlRule { EndOfLineCode = EndOfLineCode.Lf, IndentString = "  ", CommaEndOfLineType = comma };
            Assert.Equal(expected, Format("select a , b from t", rule));
        }

        [Fact]
        public void CommaBeforeKeepsABracketRightAfterSelect()
        {
            SqlRule rule = new SqlRule { EndOfLineCode = EndOfLineCode.Lf, IndentString = "  ", CommaEndOfLineType = CommaEndOfLineType.Before };
            // A bracket or star straight after select, with no space, must give the same layout as
            // when a space is present.
            Assert.Equal(Format("select (1+2) x, b from t", rule), Format("select(1+2) x, b from t", rule));
            Assert.Equal("select\n    *\nfrom\n  t", Format("select* from t", rule));
        }

        [Fact]
        public void DoubledQuoteStaysInsideTheLiteral()
        {
            // The doubled quote is an escaped quote, so the literal ends only at the last quote
            // and is not split.
            Assert.Equal("select\n    'it''s'\nfrom\n    t", Format("select 'it''s' from t"));
        }

        [Theory]
        [InlineData(KeywordConversion.KeywordNone, "Select\n    x\nfrOM\n    T")]
        [InlineData(KeywordConversion.KeywordUpperCase, "SELECT\n    x\nFROM\n    T")]
        [InlineData(KeywordConversion.KeywordLowerCase, "select\n    x\nfrom\n    T")]
        public void KeywordCaseChangesKeywordsOnly(KeywordConversion conversion, string expected)
        {
            // Only select and from change case. The identifiers x and T keep their case in all
            // three conversions.
            SqlRule rule = new SqlRule { EndOfLineCode = EndOfLineCode.Lf, KeywordConversion = conversion };
            Assert.Equal(expected, Format("Select x frOM T", rule));
        }

        [Theory]
        [InlineData(EndOfLineCode.CrLf, "\r\n")]
        [InlineData(EndOfLineCode.Cr, "\r")]
        [InlineData(EndOfLineCode.Lf, "\n")]
        public void LineBreakCodeAndKeptFinalLineBreak(EndOfLineCode code, string eol)
        {
            SqlRule rule = new SqlRule { EndOfLineCode = code };
            // A final line break in the input is kept as one break of the chosen code. When the
            // input has none, none is added.
            Assert.Equal("select" + eol + "    x" + eol, Format("select x" + eol, rule));
            Assert.Equal("select" + eol + "    x", Format("select x", rule));
        }

        [Fact]
        public void FunctionBracketsStayInlineWhileSubQueryIsIndented()
        {
            // Brackets after count or substr stay on the line. A bracket holding a select opens a
            // block one level deeper, and its closing bracket returns to the outer level.
            Assert.Equal(
                "select\n    count(a),\n    substr(b, 1, 2)\nfrom\n    (\n        select\n            a,\n            b\n        from\n            t\n    )",
                Format("select count(a), substr(b,1,2) from (select a, b from t)"));
        }

        [Fact]
        public void MultiWordKeywordsAreMergedWhateverSpacingAndCase()
        {
            // Keywords split by several spaces or a line break are joined with one space, and each
            // word keeps its own case.
            Assert.Equal("select\n    a\nfrom\n    t\nGROUP by\n    a\norder BY\n    a",
                Format("select a from t GROUP \n  by a order   BY a"));
        }

        [Theory]
        [InlineData("inner join")]
        [InlineData("left join")]
        [InlineData("left outer join")]
        [InlineData("right join")]
        [InlineData("right outer join")]
        [InlineData("full outer join")]
        [InlineData("cross join")]
        [InlineData("join")]
        public void JoinsStartALine(string join)
        {
            // Every join form starts its own line at clause level with the table indented below
            // it, and on starts another clause.
            Assert.Equal("select\n    a\nfrom\n    t\n" + join + "\n    u\non\n    t.id = u.id",
                Format("select a from t " + join + " u on t.id = u.id"));
        }

        [Fact]
        public void CaseEndAndOuterJoinMark()
        {
            // case opens a level with when, then and else each on their own line. end returns to
            // the level of case, and "(+)" stays attached to its column.
            Assert.Equal(
                "select\n    case\n        when a = 1\n        then 'x'\n        else 'y'\n    end\nfrom\n    t,\n    u\nwhere\n    t.id(+) = u.id",
                Format("select case when a=1 then 'x' else 'y' end from t, u where t.id(+)=u.id"));
        }

        [Theory]
        [InlineData("select a from t)")]
        [InlineData("select 'abc from t")]
        [InlineData("select a /* from t")]
        public void MalformedSqlThrowsFormatterException(string sql)
        {
            // The three inputs are an unmatched closing bracket, an unclosed quote and an unclosed
            // block comment.
            Assert.Throws<SqlFormatterException>(() => Format(sql));
        }

        [Fact]
        public void BlankInputGivesEmptyText()
        {
            // Whitespace-only input gives empty text, without the kept final line break.
            Assert.Equal("", Format(" \r\n\t "));
        }
    }
}
