/*
 * Reformats SQL text using a SqlRule to set line breaks, indentation, keyword case and spacing.
 * The public Format passes the string to SqlParser.Parse. Parse scans it into tokens, removes or
 * normalizes whitespace, and merges multi-word keywords listed in an embedded XML resource. The
 * private Format overload then edits that token list in place in four passes: keyword case, breaks
 * and indentation, folding single-item parentheses, and blanks between tokens. The token texts are
 * then concatenated. InsertReturnAndIndent is the only place that adds breaks; it shares the
 * _functionBracket stack with the main pass, so nothing breaks inside function-call parentheses.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace CalraBex.Sql
{
    /// <summary>
    /// SQL整形クラス
    /// </summary>
    public class SqlFormatter
    {
        #region フィールド

        /// <summary>
        /// Held by reference and read on every call, so changes made to the SqlRule after
        /// construction affect later Format calls.
        /// </summary>
        private SqlRule _rule;

        /// <summary>
        /// Current indentation level, counted in units of IndentString; it is set through Indent,
        /// which keeps it from going below zero.
        /// </summary>
        private int _indent;
        /// <summary>
        /// One parser per formatter. Its constructor loads the reserved-word, multi-word and
        /// function tables from embedded resources once, and each Parse call overwrites its scan
        /// state.
        /// </summary>
        private SqlParser _parser = new SqlParser();

        /// <summary>
        /// Holds one bool per open '(' in the token walk, true when the '(' follows a known
        /// function name. While any true entry is on it, InsertReturnAndIndent adds no breaks, so a
        /// call such as COUNT(a, b) stays on one line, including everything nested inside it.
        /// </summary>
        private Stack _functionBracket = new Stack();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Initialize value.
        /// </summary>
        /// <param name="rule"></param>
        public SqlFormatter(SqlRule rule)
        {
            // There is no null check here. A null rule surfaces as SqlFormatterException on the
            // first Format call with non-blank input, because the rule is first read inside that
            // method's try block.
            _rule = rule;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// インデント数
        /// </summary>
        int Indent
        {
            get { return _indent; }
            set
            {
                _indent = value;

                // Negative results are clamped to 0, so a clause keyword that steps out one level
                // while already at level 0 (FROM, VALUES, UNION) stays at column zero. For
                // example, 0 - 1 stores 0, and the following += 1 gives 1.
                if (_indent < 0)
                {
                    _indent = 0;
                }
            }
        }

        #endregion

        #region メソッド


        /// <summary>
        /// Format sql string.
        /// </summary>
        /// <param name="sql">Sql string</param>
        /// <returns>Sql string</returns>
        public string Format(string sql)
        {
            //スペースのみの入力なら，空文字列を返す．
            if (sql.Trim().Equals(string.Empty))
            {
                return string.Empty;
            }

            // Cleared so that a bracket left open by an earlier call, such as one that threw
            // partway, cannot keep suppressing breaks.
            _functionBracket.Clear();
            // Any failure while parsing or formatting is rethrown as SqlFormatterException, for
            // example an unterminated quote or block comment that reads past the end. Its message
            // is the inner exception's full text, including its stack trace. A null sql throws
            // from Trim above and is not wrapped.
            try
            {
                bool endsWithEndOfLine = false;

                // Parse drops a trailing space token, which takes a final line break with it, so
                // that ending is recorded here and appended again after rebuilding.
                if (sql.EndsWith(_rule.EndOfLineCodeString))
                {
                    endsWithEndOfLine = true;
                }

                SqlTokenCollection tokens = _parser.Parse(sql);

                // The private overload edits this same list in place and returns it.
                tokens = Format(tokens);

                string newSql = string.Empty;

                // The output is the plain concatenation of token texts; every break, indent and
                // blank is itself a space token.
                for (int index = 0; index < tokens.Count; index++)
                {
                    SqlToken node = tokens[index];
                    newSql += node.Text;
                }


                if (endsWithEndOfLine)
                {
                    newSql += _rule.EndOfLineCodeString;
                }

                return newSql;

            }
            catch (Exception ex)
            {
                throw new SqlFormatterException(ex.ToString());
            }
        }



        /// <summary>
        /// Applies the layout rules to the parsed list in place. It expects the form Parse leaves:
        /// no space tokens next to symbols or comments, and every other space a single blank. Four
        /// passes follow. First, case conversion. Second, a forward walk that turns existing space
        /// tokens into line breaks or inserts new ones while tracking the indent level. Third, a
        /// backward pass that folds '(' x ')' into one token. Fourth, a pass that inserts single
        /// blanks between adjacent non-space tokens.
        /// </summary>
        private SqlTokenCollection Format(SqlTokenCollection collection)
        {
            //各ノードのキーワードを大文字・小文字へ変換
            for (int i = 0; i < collection.Count; i++)
            {
                var token = collection[i];

                // Only tokens the parser marked as Keyword are converted, including merged
                // multi-word ones; names and quoted values keep their case.
                if (token.Type == SqlTokenType.Keyword)
                {
                    switch (_rule.KeywordConversion)
                    {
                        case KeywordConversion.KeywordNone:
                            break;
                        case KeywordConversion.KeywordUpperCase:
                            token.Text = token.Text.ToUpper();
                            break;
                        case KeywordConversion.KeywordLowerCase:
                            token.Text = token.Text.ToLower();
                            break;
                    }
                }
            }

            //SELECT文等の整形
            Indent = 0;
            // Holds the Indent value in force at each open '(' so the matching ')' restores it,
            // whatever clause keywords changed in between.
            Stack indentStack = new Stack();
            //ひとつ前のノード
            SqlToken previous = new SqlToken(SqlTokenType.Space, " ");

            // Set by BETWEEN so that the next AND, which belongs to BETWEEN x AND y, stays on the
            // same line; any AND clears it. For example, a BETWEEN 1 AND 2 AND b = 3 breaks only
            // before the second AND.
            bool betweenFlag = false;
            // Set by INSERT INTO so that a following SELECT is moved onto its own line. It is
            // cleared by SELECT, by clause keywords such as VALUES, and by ';'.
            bool isInsertInto = false;
            // Set by CREATE TABLE or ALTER TABLE so that the first '(' afterwards takes back the
            // extra level those keywords added.
            bool createTableFlag = false;
            bool alterTableFlag = false;


            // At the end of each step, index is on the token being processed or on a space
            // inserted right after it, because every InsertReturnAndIndent result (0 or 1 inserted
            // tokens) is added back to index. The next step then starts past both.
            for (int index = 0; index < collection.Count; index++)
            {

                SqlToken token = collection[index];

                switch (token.Type)
                {
                    case SqlTokenType.Symbol:
                        if (token.Text.Equals("("))
                        {
                            //"create table"直後の改行処理
                            if (createTableFlag || alterTableFlag)
                            {
                                // The keyword added one level for the table name, and undoing it
                                // puts '(' and ')' at the keyword's level. For example, CREATE
                                // TABLE t(a int) puts t at level 1, '(' and ')' at level 0, and a
                                // int at level 1.
                                createTableFlag = false;
                                alterTableFlag = false;
                                Indent--;
                            }

                            //関数使用判定
                            bool isFunction = _parser.IsFunction(previous.Text);

                            // Pushed before the breaks are attempted, so for a function call both
                            // breaks below are suppressed and the arguments stay inline. previous
                            // is the token directly before '(', because Parse removed any space
                            // between a name and '('; for a leading '(' it is the initial blank
                            // token.
                            _functionBracket.Push(isFunction);

                            // The saved level is the one '(' itself sits at; the matching ')'
                            // returns to it.
                            indentStack.Push(Indent);
                            //改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            //インデントを挿入
                            Indent += 1;
                            //改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);

                            //カンマの前で改行するなら
                            if (isFunction == false)
                            {
                                if (_rule.CommaEndOfLineType == CommaEndOfLineType.Before)
                                {
                                    // With commas placed before items, later lines read ', item',
                                    // so two blanks are inserted to line the first item up with
                                    // them. index + 1 is just past the break after '(' whenever
                                    // that break was inserted.
                                    collection.Insert(index + 1, new SqlToken(SqlTokenType.Space, "  "));
                                }
                            }
                        }
                        else if (token.Text.Equals(")"))
                        {
                            // Restores the level saved by the matching '('. An unmatched ')' pops
                            // an empty stack, which throws, and Format reports that as
                            // SqlFormatterException.
                            Indent = (int)indentStack.Pop();
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                            // Popped only after both breaks, so the ')' closing a function call is
                            // suppressed just like its '('.
                            _functionBracket.Pop();
                        }
                        else if (token.Text.Equals(","))
                        {
                            // With None the comma stays inline; the blank after it comes from the
                            // final spacing pass.
                            switch (_rule.CommaEndOfLineType)
                            {
                                //改行を挿入
                                case CommaEndOfLineType.After:
                                    index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                                    break;
                                case CommaEndOfLineType.Before:
                                    index = index + InsertReturnAndIndent(collection, index, Indent);
                                    break;
                            }
                        }
                        else if (token.Text.Equals(";"))
                        {
                            // A statement end drops back to level 0 and puts ';' on its own line.
                            // When ';' is the last token, the break after it is skipped because
                            // InsertReturnAndIndent fails to read past the end and returns 0.
                            Indent = 0;
                            //改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            //改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);

                            //フラグリセット
                            betweenFlag = false;
                            isInsertInto = false;
                            createTableFlag = false;
                            alterTableFlag = false;
                        }
                        break;
                    case SqlTokenType.Keyword:
                        // Matching uses the upper-cased text, so it works whatever
                        // KeywordConversion did. Merged multi-word keywords hold single blanks
                        // between their words, for example 'ORDER BY'.
                        var keyword = token.Text.ToUpper();

                        //SELECT
                        if (keyword.Equals("SELECT"))
                        {
                            //INSERT INTO用の改行処理
                            if (isInsertInto)
                            {
                                isInsertInto = false;

                                //キーワードの前に改行を挿入
                                index = index + InsertReturnAndIndent(collection, index, Indent);
                            }

                            // SELECT opens a level for its column list, and a later FROM or UNION
                            // steps one level out for itself. For example, SELECT a FROM t puts
                            // SELECT at 0, a at 1, FROM at 0 and t at 1.
                            Indent += 1;
                            //キーワードの後に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);

                            //カンマの前で改行するなら
                            if (_rule.CommaEndOfLineType == CommaEndOfLineType.Before)
                            {
                                // SELECT is looked up again because index may already point at the
                                // break after it; List.IndexOf finds this same object, since
                                // SqlToken does not override Equals. The slot at +2 is just before
                                // the first column, where the two aligning blanks go.
                                index = collection.IndexOf(token) + 2;
                                collection.Insert(index, new SqlToken(SqlTokenType.Space, "  "));
                            }

                        }

                        //DELETE,DELETE FROM,UPDATE,CREATE,DROP,TABLE
                        if (keyword.Equals("DELETE") ||
                            keyword.Equals("DELETE FROM") ||
                            keyword.Equals("UPDATE") ||
                            keyword.Equals("CREATE") ||
                            keyword.Equals("DROP") ||
                            keyword.Equals("TABLE"))
                        {
                            // This level is undone only by ';' or by a ')' restoring an older
                            // level, because clause keywords step out only for their own line. For
                            // example, UPDATE t SET x = 1 puts t and x = 1 at level 1 and SET at
                            // level 0.
                            Indent += 1;
                            //キーワードの後に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        //CASE
                        //前に改行
                        if (keyword.Equals("CASE"))
                        {
                            // CASE goes on a new line at the current level, and its branches go
                            // one level deeper; END steps back out before itself.
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            Indent += 1;

                            //後に改行
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        //
                        //CREATE TABLE等
                        //create table xxx(
                        //    ,,,
                        //);
                        if (keyword.Equals("CREATE TABLE"))
                        {
                            createTableFlag = true;
                            // The table name goes one level in on its own line; the '(' that
                            // follows takes this level back through createTableFlag.
                            Indent += 1;

                            //後に改行
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        if (keyword.Equals("ALTER TABLE"))
                        {
                            // Handled like CREATE TABLE, through its own flag.
                            alterTableFlag = true;
                            Indent += 1;

                            //後に改行
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        //INSERT INTOの場合
                        if (keyword.Equals("INSERT INTO"))
                        {
                            isInsertInto = true;

                            // Only the table name is indented. The level drops back right after,
                            // so the column list '(' and the following VALUES or SELECT start from
                            // the outer level.
                            Indent += 1;
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);

                            //インデントを戻す
                            Indent -= 1;

                        }

                        //FROM,WHERE等
                        if (keyword.Equals("FROM") ||
                            keyword.Equals("WHERE") ||
                            keyword.Equals("ON") ||
                            keyword.Equals("SET") ||
                            keyword.Equals("ORDER BY") ||
                            keyword.Equals("GROUP BY") ||
                            keyword.Equals("HAVING") ||
                            keyword.Equals("VALUES"))
                        {
                            // A clause keyword ends the INSERT INTO case, so only a SELECT reached
                            // before any such clause gets the forced break before it.
                            isInsertInto = false;

                            // Steps out one level for the keyword's own line and back in for its
                            // contents. At level 0 the setter clamps -1 to 0, so VALUES right
                            // after INSERT INTO t(a) sits at 0 with what follows at 1.
                            Indent -= 1;
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            Indent += 1;

                            //キーワードの後に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        //END
                        if (keyword.Equals("END"))
                        {
                            // Takes back the level CASE added.
                            Indent -= 1;
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                        }

                        // OR breaks at the current level with no change of level; AND below does
                        // the same, except right after BETWEEN.
                        if (keyword.Equals("OR"))
                        {
                            //OR 前改行
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                        }

                        // THEN and ELSE start lines at the level CASE opened for its branches.
                        if (keyword.Equals("THEN") || keyword.Equals("ELSE"))
                        {
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                        }

                        //JOIN,JOIN系
                        if (keyword.Equals("LEFT OUTER JOIN") ||
                            keyword.Equals("LEFT JOIN") ||
                            keyword.Equals("RIGHT OUTER JOIN") ||
                            keyword.Equals("RIGHT JOIN") ||
                            keyword.Equals("INNER JOIN") ||
                            keyword.Equals("FULL OUTER JOIN") ||
                            keyword.Equals("CROSS JOIN") ||
                            keyword.Equals("JOIN"))
                        {
                            // Joins are laid out like FROM: the keyword one level out and the
                            // joined table one level in.
                            Indent -= 1;
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);

                            Indent += 1;
                            //キーワードの後に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        if (keyword.Equals("USING"))
                        {
                            // USING starts a line one level deeper than the current level, and the
                            // level is restored right after.
                            Indent += 1;
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            Indent -= 1;
                        }

                        //UNION,UNION ALL,INTERSECT,EXCEPT
                        if (keyword.Equals("UNION") ||
                            keyword.Equals("UNION ALL") ||
                            keyword.Equals("INTERSECT") ||
                            keyword.Equals("EXCEPT"))
                        {
                            // Steps out to the level of the preceding SELECT without stepping back
                            // in; the next SELECT adds the level again. For example, SELECT a
                            // UNION SELECT b puts both SELECTs and UNION at 0, and a and b at 1.
                            Indent -= 1;
                            //キーワードの前に改行を挿入
                            index = index + InsertReturnAndIndent(collection, index, Indent);
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }

                        if (keyword.Equals("BETWEEN"))
                        {
                            betweenFlag = true;
                        }

                        if (keyword.Equals("AND"))
                        {
                            //BEETWEENのときに前に改行しない
                            if (!betweenFlag)
                            {
                                //キーワードの前に改行を挿入
                                index = index + InsertReturnAndIndent(collection, index, Indent);
                            }
                            betweenFlag = false;
                        }
                        break;
                    case SqlTokenType.Comment:
                        //ブロックコメント
                        if (token.Text.StartsWith("/*"))
                        {
                            // Text after a block comment starts on a new line. A '--' comment
                            // already carries its own newline, and InsertReturnAndIndent accounts
                            // for that.
                            index = index + InsertReturnAndIndent(collection, index + 1, Indent);
                        }
                        break;
                    default:
                        break;
                }

                // This is still the same token object after any insertions, so the next '(' sees
                // the token it actually follows.
                previous = token;
            }

            //開きカッコを二つの関数に挟まれていた場合はスペースを挿入しない。
            for (int index = collection.Count - 1; index >= 4; index--)
            {
                // The removals below shrink the list, so index values past the new end are
                // skipped.
                if (index < collection.Count)
                {
                    var closeBracket = collection[index];
                    var secondSpace = collection[index - 1];
                    var content = collection[index - 2];
                    var firstSpace = collection[index - 3];
                    var openBracket = collection[index - 4];

                    // Matches '(' whitespace x whitespace ')'. This is a bracket pair holding one
                    // token that the walk above split over three lines, and it is folded back into
                    // the '(' token.
                    if (openBracket.Text.Equals("(") &&
                        firstSpace.Text.Trim().Equals(string.Empty) &&
                        secondSpace.Text.Trim().Equals(string.Empty) &&
                        closeBracket.Text.Equals(")"))
                    {
                        // The merged text, for example '(1)', no longer equals '(' exactly, so the
                        // spacing pass below puts a blank before it, giving IN (1).
                        openBracket.Text = openBracket.Text + content.Text + closeBracket.Text;
                        // Removing from the highest index down keeps the lower indexes valid; the
                        // '(' token at index - 4 is kept and holds the merged text.
                        collection.RemoveAt(index);
                        collection.RemoveAt(index - 1);
                        collection.RemoveAt(index - 2);
                        collection.RemoveAt(index - 3);
                    }
                }
            }

            //各ノードの区切りにスペースを一部挿入
            for (int index = 1; index < collection.Count; index++)
            {
                SqlToken before = collection[index - 1];

                var next = collection[index];

                // Parse removed the spaces around symbols, so blanks are put back here between two
                // non-space tokens. The exceptions are before ',', ')', '(' and '(+)', and after
                // '(', ':' and '@'. For example, a, =, b becomes 'a = b', while COUNT followed by
                // '(' stays 'COUNT('. Line-break tokens are space tokens, so nothing is added next
                // to them.
                if (before.Type != SqlTokenType.Space &&
                    next.Type != SqlTokenType.Space &&
                    next.Text.Equals(",") == false &&
                    before.Text.Equals(":") == false &&
                    before.Text.Equals("@") == false &&
                    next.Text.Equals(")") == false &&
                    next.Text.Equals("(") == false &&
                    before.Text.Equals("(") == false &&
                    next.Text.Equals("(+)") == false)
                {
                    // After the insert, the next step pairs the new blank with the same token and
                    // adds nothing more.
                    collection.Insert(index, new SqlToken(SqlTokenType.Space, " "));
                }
            }

            return collection;
        }

        /// <summary>
        /// Makes the token at index start a new line, indented by indent copies of IndentString,
        /// and returns how many tokens it inserted (0 or 1) so callers can keep their loop index on
        /// the same token. It reuses a space token at index or just before it when there is one;
        /// otherwise it inserts a new space token at index. When called with index + 1 it breaks
        /// after the current token instead.
        /// </summary>
        private int InsertReturnAndIndent(SqlTokenCollection collection, int index, int indent)
        {
            //関数作成中なら改行挿入を抑止（改行挿入に関わる変数はすべてインデントを行う前に終わってないとアウト、逆もしかり）
            if (_functionBracket.Contains(true))
            {
                return 0;
            }

            // Reading index - 1 or index outside the list throws and is caught here, returning 0.
            // A break before the first token or after the last one is silently skipped, so a
            // leading SELECT gets no empty first line.
            try
            {
                string newLineAndIndent = _rule.EndOfLineCodeString;

                var before = collection[index - 1];
                if (before.Type == SqlTokenType.Comment &&
                    before.Text.StartsWith("--") == true)
                {
                    // A '--' comment token already ends with the newline it was read up to, so
                    // only the indent is written after it.
                    newLineAndIndent = string.Empty;
                }

                for (int ind = 0; ind < indent; ind++)
                {
                    newLineAndIndent = newLineAndIndent + _rule.IndentString;
                }

                var node = collection[index];
                if (node.Type == SqlTokenType.Space)
                {
                    // A reused space token is overwritten, so the blank between two words simply
                    // becomes the break.
                    node.Text = newLineAndIndent;
                    return 0;
                }

                // For a break before a token, the blank normally sits at index - 1, so it is
                // reused here rather than adding a second space.
                node = collection[index - 1];
                if (node.Type == SqlTokenType.Space)
                {
                    node.Text = newLineAndIndent;
                    return 0;
                }

                // Neither neighbour is a space, as next to symbols where Parse removed them, so a
                // new token is inserted and the caller's index must move by one.
                collection.Insert(index, new SqlToken(SqlTokenType.Space, newLineAndIndent));
                return 1;
            }
            catch
            {
                return 0;
            }
        }

        #endregion


        /// <summary>
        /// Multi-words class
        /// </summary>
        private class MultiWords
        {
            /// <summary>
            /// Each entry holds the words of one multi-word keyword, in order. Parse compares them
            /// with upper-cased token text, so only upper-case entries can match.
            /// </summary>
            public StringCollection this[int index]
            {
                get { return _multiWords[index]; }
            }

            public int Count
            {
                get { return _multiWords.Count; }
            }

            /// <summary>
            /// Word count of the longest entry. Parse sizes its look-ahead window from it as the
            /// words plus the blanks between them, so 3 words need 5 tokens.
            /// </summary>
            public int MaxWordsCount
            {
                get { return _maxWordsCount; }
            }

            private List<StringCollection> _multiWords = new List<StringCollection>();

            int _maxWordsCount = 0;

            /// <summary>
            /// Reads the MultiWord elements of the embedded MultiWords.xml and splits the first
            /// child text of each on single blanks; elements without children or with empty text
            /// are skipped. A missing resource leaves the list empty and MaxWordsCount 0, and Parse
            /// then merges nothing, not even '(+)'.
            /// </summary>
            public MultiWords()
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                using (Stream stream = myAssembly.GetManifestResourceStream("CalraBex.Sql.Resources.MultiWords.xml"))
                {
                    if (stream != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.Load(stream);
                        XmlNodeList nodeList = xmlDocument.SelectNodes("/MultiWords/MultiWord");
                        if (nodeList != null)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                string multiWord = string.Empty;

                                if (node.ChildNodes.Count > 0)
                                {
                                    multiWord = node.ChildNodes[0].Value;
                                }

                                if (multiWord != string.Empty)
                                {
                                    StringCollection words = new StringCollection();
                                    words.AddRange(multiWord.Split(' '));
                                    if (_maxWordsCount < words.Count)
                                    {
                                        _maxWordsCount = words.Count;
                                    }
                                    _multiWords.Add(words);
                                }
                            }
                        }

                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// Names that make a following '(' a function call. IsFunction upper-cases the name it is
        /// given but not these entries, so only upper-case entries can match.
        /// </summary>
        private class Functions
        {
            public string this[int index]
            {
                get { return _functions[index]; }
            }

            public int Count
            {
                get { return _functions.Count; }
            }

            private List<string> _functions = new List<string>();

            /// <summary>
            /// Loaded from the embedded Functions.xml in the same way as MultiWords. A missing
            /// resource leaves the list empty, so no bracket is treated as a function call.
            /// </summary>
            public Functions()
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                using (Stream stream = myAssembly.GetManifestResourceStream("CalraBex.Sql.Resources.Functions.xml"))
                {
                    if (stream != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.Load(stream);
                        XmlNodeList nodeList = xmlDocument.SelectNodes("/Functions/Function");
                        if (nodeList != null)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                string function = string.Empty;

                                if (node.ChildNodes.Count > 0)
                                {
                                    function = node.ChildNodes[0].Value;
                                }

                                if (function != string.Empty)
                                {
                                    _functions.Add(function);
                                }
                            }
                        }

                        stream.Close();
                    }
                }
            }
        }



        /// <summary>
        /// トークンの種類。
        /// </summary>
        public enum SqlTokenType
        {
            Space,
            Symbol,
            Keyword,
            Name,
            Value,
            Comment,
            /// <summary>
            /// Returned by NextToken once the input is used up; Parse stops on it and never stores
            /// it.
            /// </summary>
            End,
            Unknown
        }

        /// <summary>
        /// SQLの一つの単語を表すトークン。
        /// <list type="table">
        ///		<item>
        ///		<term>Type</term>
        ///		<description>トークンの種類</description>
        ///		</item>
        ///		<item>
        ///		<term>Text</term>
        ///		<description>トークンの文字列</description>
        ///		</item>
        ///		<item>
        ///		<term>Position</term>
        ///		<description>トークンの先頭位置</description>
        ///		</item>
        ///	</list>
        /// </summary>
        public class SqlToken
        {
            private SqlTokenType _type;
            public SqlTokenType Type
            {
                get { return _type; }
                set { _type = value; }
            }

            private string _text = string.Empty;
            public string Text
            {
                get { return _text; }
                // Text is mutable: the formatter rewrites, merges and replaces token texts in
                // place instead of building new tokens.
                set { _text = value; }
            }

            /// <summary>
            /// Stays -1 for tokens created without a position, such as the spaces the formatter
            /// inserts; parsed tokens carry their start offset in the input.
            /// </summary>
            private int _position = -1;
            public int Position
            {
                get { return _position; }
                set { _position = value; }
            }
            public SqlToken(SqlTokenType type, string text)
            {
                _type = type;
                _text = text;
            }
            public SqlToken(SqlTokenType type, string text, int position)
            {
                _type = type;
                _text = text;
                _position = position;
            }
        }

        /// <summary>
        /// SQLの一連のトークンを保持するためのクラス。<br></br>
        /// <see cref="System.Collections.IList">IList</see> インタフェースから継承。
        /// </summary>
        public class SqlTokenCollection : List<SqlToken>
        {
            /// <summary>
            /// A plain List&lt;SqlToken&gt;, so lookups such as IndexOf compare tokens by
            /// reference.
            /// </summary>
            public SqlTokenCollection()
                : base()
            {
            }
        }

        /// <summary>
        /// Words that NextToken classifies as Keyword when the upper-cased word equals one of them.
        /// They are loaded from the embedded ReservedWords.xml like the other tables.
        /// </summary>
        private class ReservedWords
        {
            public string this[int index]
            {
                get { return _reservedWords[index]; }
            }

            public int Count
            {
                get { return _reservedWords.Count; }
            }

            private List<string> _reservedWords = new List<string>();

            /// <summary>
            /// A missing resource leaves the list empty, so every word becomes a Name and none of
            /// the formatter's keyword rules apply.
            /// </summary>
            public ReservedWords()
            {
                Assembly myAssembly = Assembly.GetExecutingAssembly();
                using (Stream stream = myAssembly.GetManifestResourceStream("CalraBex.Sql.Resources.ReservedWords.xml"))
                {
                    if (stream != null)
                    {
                        XmlDocument xmlDocument = new XmlDocument();
                        xmlDocument.Load(stream);
                        XmlNodeList nodeList = xmlDocument.SelectNodes("/ReservedWords/ReservedWord");
                        if (nodeList != null)
                        {
                            foreach (XmlNode node in nodeList)
                            {
                                string reservedWord = string.Empty;

                                if (node.ChildNodes.Count > 0)
                                {
                                    reservedWord = node.ChildNodes[0].Value;
                                }

                                if (reservedWord != string.Empty)
                                {
                                    _reservedWords.Add(reservedWord);
                                }
                            }
                        }

                        stream.Close();
                    }
                }
            }
        }

        /// <summary>
        /// SQLの構文解析器。
        /// </summary>
        public class SqlParser
        {
            /// <summary>
            /// Lookup tables, loaded once per parser instance from embedded resources.
            /// </summary>
            ReservedWords _reservedWords = new ReservedWords();
            MultiWords _multiWords = new MultiWords();
            Functions _functions = new Functions();

            /// <summary>
            /// Scan state shared by NextToken calls: the input, the current character and the
            /// offset of the next unread character. Parse resets the input and offset, so one
            /// parser handles one string at a time.
            /// </summary>
            private string _sql;
            private char _character;
            private int _position;

            /// <summary>
            /// Pairs that the symbol branch of NextToken joins into one token, for example
            /// '&lt;&gt;' rather than '&lt;' and '&gt;'.
            /// </summary>
            private readonly string[] TwoCharacterSymbol = { "!=", "<>", "<=", ">=", "||" };

            public SqlParser()
            {

            }


            /// <summary>
            /// 空白・数字・記号のいずれでもない文字であるかどうかを返す。
            /// </summary>
            /// <param name="c"></param>
            /// <returns></returns>
            private static bool IsLetter(char c)
            {
                // Anything that is not whitespace, a digit or a listed symbol counts as a letter,
                // so '_', '@', '#', '[' and non-ASCII characters all start or continue a word.
                if (IsSpace(c))
                {
                    return false;
                }
                if (IsDigit(c))
                {
                    return false;
                }
                if (IsSymbol(c))
                {
                    return false;
                }
                return true;
            }

            private static bool IsSpace(char c)
            {
                return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\xFFFF';
            }

            private static bool IsDigit(char c)
            {
                return '0' <= c && c <= '9';
            }

            /// <summary>
            /// SQLにおいて特別な意味を持つシンボルであるかどうかを返す。
            /// </summary>
            /// <param name="c"></param>
            /// <returns></returns>
            private static bool IsSymbol(char c)
            {
                // '-', '/' and both quote characters are listed here, so they end words, but
                // NextToken handles them in earlier branches.
                switch (c)
                {
                    case '!':
                    case '"':
                    case '%':
                    case '&':
                    case '\'':
                    case '(':
                    case ')':
                    case '*':
                    case '+':
                    case ',':
                    case '-':
                    case '.':
                    case '/':
                    case ':':
                    case ';':
                    case '<':
                    case '=':
                    case '>':
                    case '?':
                    case '|':
                        return true;
                    default:
                        return false;
                }
            }

            /// <summary>
            /// Is function?
            /// </summary>
            /// <param name="name">function name</param>
            /// <returns>true:function false: not function</returns>
            internal bool IsFunction(string name)
            {
                // A linear scan that compares against the upper-cased name, so count matches an
                // entry stored as COUNT.
                for (int i = 0; i < _functions.Count; i++)
                {
                    if (_functions[i].Equals(name.ToUpper()))
                    {
                        return true;
                    }
                }
                return false;
            }


            /// <summary>
            /// 文字列から，SQLの単語（トークン） 1つを取得する。
            /// </summary>
            private SqlToken NextToken()
            {
                // Each call consumes one token starting at _position and leaves _position on the
                // first character after it; the token records startPos.
                int startPos = _position;

                // Past the end it returns End; _position still advances, so repeated calls keep
                // returning End.
                if (_position >= _sql.Length)
                {
                    _position++;
                    return new SqlToken(SqlTokenType.End, string.Empty, startPos);
                }

                _character = _sql[_position];

                // A run of whitespace becomes one Space token, and the loop stops on the first
                // non-space character without consuming it. The token's exact text does not last:
                // Parse later removes it or rewrites it to a single blank.
                if (IsSpace(_character))
                {
                    string text = string.Empty;
                    do
                    {
                        text += _character;
                        _character = _sql[_position];
                        if (!IsSpace(_character))
                        {
                            return new SqlToken(SqlTokenType.Space, text, startPos);
                        }

                        _position++;
                    } while (_position < _sql.Length);

                    return new SqlToken(SqlTokenType.Space, text, startPos);
                }
                else if (_character == ';')
                {
                    _position++;
                    return new SqlToken(SqlTokenType.Symbol, ";", startPos);
                }
                else if (IsDigit(_character))
                {
                    // Digits and dots form one Value token, for example 3.14. Letters right after
                    // a number start a new token, so 1a gives 1 and a.
                    string text = string.Empty;

                    while (IsDigit(_character) || _character == '.')
                    {
                        text += _character;
                        _position++;

                        if (_position >= _sql.Length)
                        {
                            break;
                        }

                        _character = _sql[_position];
                    }

                    return new SqlToken(SqlTokenType.Value, text, startPos);
                }
                else if (IsLetter(_character))
                {
                    string text = string.Empty;

                    // Words may contain digits and dots, so t.id or s.t2 is a single token.
                    while (IsLetter(_character) || IsDigit(_character) || _character == '.')
                    {
                        text += _character;
                        _position++;

                        if (_position >= _sql.Length)
                        {
                            break;
                        }

                        _character = _sql[_position];
                    }

                    // A word is a Keyword only if its upper-cased form equals a reserved word. The
                    // token keeps its original spelling for the formatter's case conversion.
                    for (int index = 0; index < _reservedWords.Count; index++)
                    {
                        if (text.ToUpper().CompareTo(_reservedWords[index]) == 0)
                        {
                            return new SqlToken(SqlTokenType.Keyword, text, startPos);
                        }
                    }

                    return new SqlToken(SqlTokenType.Name, text, startPos);
                }
                else if (_character == '-')
                {
                    //`-`記号のあとの文字を取得
                    _position++;
                    // Reads one character ahead to tell a minus sign from the start of a '--'
                    // comment.
                    char nextChar = _sql[_position];

                    //`-`記号のあとに`-`記号がない場合はそのまま
                    if (nextChar != '-')
                    {
                        return new SqlToken(SqlTokenType.Symbol, "-", startPos);
                    }

                    //`-`記号のあとに`-`記号が続くばあいはコメント
                    _position++;
                    string text = "--";

                    // The comment runs up to and including the next '\n', or to the end of input,
                    // and that newline stays in the token text.
                    do
                    {
                        _character = _sql[_position];
                        text += _character;
                        _position++;
                    }
                    while (_character != '\n' && _position < _sql.Length);

                    return new SqlToken(SqlTokenType.Comment, text, startPos);
                }
                else if (_character == '/')
                {
                    _position++;
                    char nextChar = _sql[_position];
                    if (nextChar != '*')
                    {
                        return new SqlToken(SqlTokenType.Symbol, "/", startPos);
                    }

                    string text = "/*";
                    _position++;

                    int beforeCharacter = -1;
                    do
                    {
                        beforeCharacter = _character;

                        _character = _sql[_position];

                        text += _character;
                        _position++;
                    } while (!(beforeCharacter == '*' && _character == '/'));

                    return new SqlToken(SqlTokenType.Comment, text, startPos);
                }
                else if (_character == '\'')
                {
                    _position++;
                    string text = "'";

                    // A quoted string runs to the next quote that is not doubled, so '' inside a
                    // literal stays in the same token.
                    bool doubled;
                    // For example, 'it''s' is read as a single Value token. A literal with no
                    // closing quote reads past the end and throws.
                    do
                    {
                        _character = _sql[_position];
                        text += _character;
                        _position++;
                        doubled = _character == '\'' && _position < _sql.Length && _sql[_position] == '\'';
                        if (doubled)
                        {
                            text += _sql[_position];
                            _position++;
                        }
                    } while (_character != '\'' || doubled);

                    return new SqlToken(SqlTokenType.Value, text, startPos);
                }
                else if (_character == '"')
                {
                    // Double-quoted identifiers become Name tokens. The text runs to the next '"'
                    // with no escape handling, and an unclosed one throws like an unclosed
                    // literal.
                    _position++;
                    string text = "\"";

                    do
                    {
                        _character = _sql[_position];
                        text += _character;
                        _position++;
                    } while (_character != '"');

                    return new SqlToken(SqlTokenType.Name, text, startPos);
                }
                else if (IsSymbol(_character))
                {
                    // A one-character symbol, extended to two characters when it and the next
                    // character form a TwoCharacterSymbol pair. For example, '>=' becomes one
                    // token, while '>5' gives '>' and then 5.
                    string sym = string.Empty + _character;
                    _position++;

                    if (_position >= _sql.Length)
                    {
                        return new SqlToken(SqlTokenType.Symbol, sym, startPos);
                    }

                    char c2 = _sql[_position];

                    for (int i = 0; i < TwoCharacterSymbol.Length; i++)
                    {
                        if (TwoCharacterSymbol[i][0] == _character &&
                            TwoCharacterSymbol[i][1] == c2)
                        {
                            _position++;
                            sym += c2;
                            break;
                        }
                    }
                    return new SqlToken(SqlTokenType.Symbol, sym, startPos);
                }
                else
                {
                    _position++;
                    return new SqlToken(SqlTokenType.Unknown, string.Empty + _character, startPos);
                }
            }

            /// <summary>
            /// 文字列を解析し、SQL文字列ノードのコレクションに格納する。
            /// </summary>
            public SqlTokenCollection Parse(string sql)
            {
                // Resets the scan state, because the same parser is reused for every Format call.
                _position = 0;
                _sql = sql;

                SqlToken node = null;
                SqlToken before = null;

                SqlTokenCollection collection = new SqlTokenCollection();

                // Whitespace-only input returns an empty list here, before collection[0] is read
                // below.
                if (sql.Trim() == string.Empty)
                {
                    return collection;
                }

                while (true)
                {
                    node = NextToken();

                    if (node.Type == SqlTokenType.End)
                    {
                        break;
                    }

                    collection.Add(node);
                }

                //行の先頭のスペースは不要なので削除
                if (collection[0].Type == SqlTokenType.Space)
                {
                    collection.RemoveAt(0);
                }

                //行の終わりのスペースも削除
                if (collection[collection.Count - 1].Type == SqlTokenType.Space)
                {
                    collection.RemoveAt(collection.Count - 1);
                }

                //余計なスペースを削除する
                // ( や ) や、シンボルと隣接するスペースを削除する
                int length;
                // Walks backward so removals do not shift entries not yet visited. A space after a
                // symbol or comment, or before one, is removed, so symbols sit directly against
                // their neighbours: 'a = b' becomes a, =, b. Every remaining space becomes one
                // blank. The formatter relies on this form, inserting breaks around symbols as new
                // tokens and putting blanks back in its last pass.
                for (int index = collection.Count - 1; index >= 1; index--)
                {
                    node = collection[index];
                    before = collection[index - 1];

                    if (node.Type == SqlTokenType.Space)
                    {
                        if (before.Type == SqlTokenType.Symbol || before.Type == SqlTokenType.Comment)
                        {
                            collection.RemoveAt(index);

                            continue;
                        }
                    }

                    if (node.Type == SqlTokenType.Symbol || node.Type == SqlTokenType.Comment)
                    {
                        if (before.Type == SqlTokenType.Space)
                        {
                            collection.RemoveAt(index - 1);

                            continue;
                        }
                    }

                    //スペースである場合は半角空白にする
                    if (node.Type == SqlTokenType.Space)
                    {
                        node.Text = " ";
                    }
                }

                //複数ノードの結合
                SqlTokenCollection checkCollection = new SqlTokenCollection();
                // The number of tokens a multi-word match can span: each word plus one space
                // between words, so 3 words give 3 + 2 = 5.
                length = _multiWords.MaxWordsCount + (_multiWords.MaxWordsCount - 1);

                //複数の単語を単語として扱うための処理
                for (int i = 0; i < collection.Count; i++)
                {
                    checkCollection.Clear();

                    // Near the end the window shrinks to the tokens left, and it only gets smaller
                    // as i grows.
                    if (collection.Count - i <= length)
                    {
                        length = collection.Count - i;
                    }

                    for (int j = 0; j < length; j++)
                    {
                        checkCollection.Add(collection[i + j]);
                    }

                    //先指定
                    if (checkCollection.Count >= 3 &&
                        checkCollection[0].Text.Equals("(") &&
                        checkCollection[1].Text.Equals("+") &&
                        checkCollection[2].Text.Equals(")"))
                    {
                        // '(', '+', ')' with no spaces between them (Parse removed those) become
                        // one '(+)' token. The formatter then neither breaks nor indents inside
                        // it, and the spacing pass adds no blank before it.
                        collection[i].Text = "(+)";
                        collection.RemoveAt(i + 1);
                        collection.RemoveAt(i + 1);
                    }
                    else
                    {
                        //複数単語かチェック
                        bool multiWords = true;
                        // Entries are tried in resource order and the first full match wins. An
                        // entry that is a prefix of a longer one must therefore come after it, or
                        // the longer one never matches.
                        for (int j = 0; j < _multiWords.Count; j++)
                        {
                            int wordIndex = 0;
                            multiWords = true;

                            for (int x = 0; x < checkCollection.Count; x++)
                            {
                                // Every word of this entry has matched, so the window is cut to
                                // exactly the entry's tokens, 2n - 1 of them, and only those are
                                // merged.
                                if (_multiWords[j].Count <= wordIndex)
                                {
                                    for (int y = checkCollection.Count - 1; y >= _multiWords[j].Count + (_multiWords[j].Count - 1); y--)
                                    {
                                        checkCollection.RemoveAt(y);
                                    }

                                    break;
                                }

                                // Even offsets must be Keyword tokens and odd offsets Space
                                // tokens, so only keywords separated by single spaces can form a
                                // multi-word keyword.
                                if (x % 2 == 0)
                                {
                                    if (checkCollection[x].Type != SqlTokenType.Keyword)
                                    {
                                        multiWords = false;
                                        break;
                                    }
                                }
                                else
                                {
                                    if (checkCollection[x].Type != SqlTokenType.Space)
                                    {
                                        multiWords = false;
                                        break;
                                    }
                                }


                                if (checkCollection[x].Type != SqlTokenType.Space)
                                {
                                    // Compared with the upper-cased token text, so 'order by' in
                                    // any letter case matches.
                                    if (checkCollection[x].Text.ToUpper() != _multiWords[j][wordIndex])
                                    {
                                        multiWords = false;
                                        break;
                                    }
                                    wordIndex++;
                                }
                            }

                            if (multiWords)
                            {
                                break;
                            }
                        }

                        if (multiWords)
                        {
                            // Joins the words with one blank onto the first token, which keeps its
                            // type and position; the loop below then removes the rest of the
                            // window. For example, LEFT, ' ', OUTER, ' ', JOIN becomes one Keyword
                            // 'LEFT OUTER JOIN'.
                            for (int index = 1; index < checkCollection.Count; index++)
                            {
                                if (checkCollection[index].Type != SqlTokenType.Space)
                                {
                                    collection[i].Text = collection[i].Text + " " + checkCollection[index].Text;
                                }
                            }

                            for (int j = 1; j < checkCollection.Count; j++)
                            {
                                collection.RemoveAt(i + 1);
                            }
                        }
                    }
                }

                return collection;
            }
        }

    }
}
