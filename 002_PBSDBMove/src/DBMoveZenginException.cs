/*
 * Defines an internal exception type for failures whose cause is known in advance. Its three usual
 * constructors pass the message and inner exception on to Exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace PBS_DBMove
{
    /// <summary>
    /// DBMoveにおける、原因があらかじめわかりそのためだけに発生させる例外に使用します
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1064:ExceptionsShouldBePublic")]
    internal class DBMoveZenginException : Exception
    {
        internal DBMoveZenginException() { }

        internal DBMoveZenginException(String message)
            : base(message) { }

        internal DBMoveZenginException(string message, Exception innerException)
            : base(message, innerException) { }

    }
}
