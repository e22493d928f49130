/*
 * A serializable exception type with the usual four constructors, including the protected one that
 * rebuilds the exception from SerializationInfo during deserialization.
 */
using System;
using System.Runtime.Serialization;

namespace Evritra.EvritraPatchUtility.Exceptions
{
    [Serializable()]
    class WEREventIDNotFoundException : Exception
    {
        #region Constructors
        public WEREventIDNotFoundException()
        {
        }


        public WEREventIDNotFoundException(string message)
            : base(message)
        {
        }


        public WEREventIDNotFoundException(string message, Exception inner)
            : base(message, inner)
        {
        }


        protected WEREventIDNotFoundException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
