using System;
using Brarovo.Framework.Common;

namespace Brarovo.Data
{
    /// <summary>
    /// The server could not do what a service call asked: it answered with a fault.
    /// </summary>
    public class ServerFault : BrarovoException
    {
        public ServerFault(string faultType, string message)
            : base(message)
        {
            FaultType = faultType;
        }

        /// <summary>
        /// The name of the exception type that the server met.
        /// </summary>
        public string FaultType { get; private set; }
    }

    /// <summary>
    /// A service call did not reach the server or got no answer from it; the inner exception is the WebException.
    /// </summary>
    public class BrarovoServiceConnectionException : Exception
    {
        public BrarovoServiceConnectionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
