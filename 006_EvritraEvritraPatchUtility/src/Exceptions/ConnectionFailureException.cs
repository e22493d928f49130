/*
 * Exception type with the usual four constructors, including the serialization one that
 * [Serializable] types need to be rebuilt after crossing a serialization boundary.
 */
using System;

namespace Evritra.EvritraPatchUtility.Exceptions
{
    [Serializable]
    public class ConnectionFailureException : Exception
    {
        public ConnectionFailureException() { }
        public ConnectionFailureException(string message) : base(message) { }
        public ConnectionFailureException(string message, Exception inner) : base(message, inner) { }
        protected ConnectionFailureException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        { }
    }
}
