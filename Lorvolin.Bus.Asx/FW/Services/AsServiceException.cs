/*
 * Exception type for service-level errors with the four usual constructors and no state of its
 * own. The protected serialization constructor lets a formatter rebuild it, since the class is
 * marked Serializable.
 */
using System;
using System.Runtime.Serialization;

namespace Lorvolin.Bus.Asx.FW.Services
{
    [Serializable()]
    public class AsServiceException : Exception
    {
        public AsServiceException()
            : base()
        {
        }

        public AsServiceException(string message)
            : base(message)
        { 
        }

        public AsServiceException(System.String message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        protected AsServiceException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }


    }
}
