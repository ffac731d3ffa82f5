/*
 * Exception thrown when an activity stops because its runner is aborting;
 * ActivityBase.CheckAbortionStatus raises it.
 */
using System;
using System.Runtime.Serialization;

namespace WelraFen.Purgatory
{
    [Serializable]
    public class ActivityAbortedException : Exception {
        public ActivityAbortedException() { }
        public ActivityAbortedException(string message) : base(message) { }
        public ActivityAbortedException(string message, Exception innerException) : base(message, innerException) { }
        /// <summary>
        /// Serialization constructor lets the [Serializable] exception be rebuilt when
        /// deserialized.
        /// </summary>
        protected ActivityAbortedException
            (SerializationInfo serializationInfo, StreamingContext context) : base(serializationInfo, context) { }
    }
}
