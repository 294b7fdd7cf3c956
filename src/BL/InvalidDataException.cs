/*
 * Exception type for invalid data, with the usual constructor set. It includes the protected
 * serialization constructor that [Serializable] needs to rebuild an instance from
 * SerializationInfo.
 */
using System;
using System.Runtime.Serialization;

namespace MelteRio.BL
{
    [Serializable]
    public class InvalidDataException : Exception
    {
        public InvalidDataException() {
        }

        public InvalidDataException(string message) : base(message) {
        }

        public InvalidDataException(string message, Exception inner) : base(message, inner) {
        }

        protected InvalidDataException(SerializationInfo info, StreamingContext context) : base(info, context) {
        }
    }
}
