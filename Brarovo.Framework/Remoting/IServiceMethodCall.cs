using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Called when an asynchronous service call ends: with error false once the result has been handed on,
    /// with error true and the exception when the call failed.
    /// </summary>
    public delegate void AsyncErrorHandler(bool error, Exception exception);

    /// <summary>
    /// A service method call, made ready with its arguments and sent when one of its methods runs.
    /// </summary>
    public interface IServiceMethodCall<T>
    {
        /// <summary>
        /// Sends the call and waits for its result; a fault is thrown as <see cref="ServerFault"/>, a failed
        /// connection as <see cref="BrarovoServiceConnectionException"/>.
        /// </summary>
        T CallSync();

        /// <summary>
        /// Sends the call in the background; the handlers run on the caller's synchronization context
        /// (the UI thread of a form) when it has one. Either handler may be null.
        /// </summary>
        void CallAsync(Action<T> resultHandler, AsyncErrorHandler errorHandler);
    }
}
