/*
 * The exception SqlFormatter.Format throws for any failure while parsing or formatting SQL.
 */
using System;

namespace CalraBex.Sql
{
    public class SqlFormatterException : ArgumentException
    {
        public SqlFormatterException()
        {
        }

        public SqlFormatterException(string  message)
            : base(message)
        {
        }
    }
}
