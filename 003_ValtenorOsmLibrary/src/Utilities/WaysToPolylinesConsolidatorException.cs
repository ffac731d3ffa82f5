/*
 * Defines a serializable exception type whose constructors only forward to System.Exception,
 * adding no fields or behaviour of its own.
 */
using System;
using System.Runtime.Serialization;

namespace Valtenor.OsmLibrary.Utilities
{
    [Serializable]
    public class WaysToPolylinesConsolidatorException : Exception
    {
        public WaysToPolylinesConsolidatorException()
        {

        }

        public WaysToPolylinesConsolidatorException(String message)
            : base(message)
        {

        }

        public WaysToPolylinesConsolidatorException(String message, Exception innerException)
            : base(message, innerException)
        {

        }

        /// <summary>
        /// Deserialization constructor; it lets the serializer rebuild the exception's base state
        /// from the stored data.
        /// </summary>
        protected WaysToPolylinesConsolidatorException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
    }
}
