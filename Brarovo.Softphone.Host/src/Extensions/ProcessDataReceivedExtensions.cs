/*
 * Wraps a Process's stdout and stderr line events as observables, so callers can subscribe with Rx
 * and unsubscribe by disposing.
 */
namespace Brarovo.Softphone.Host.Extensions
{
    using System;
    using System.Diagnostics;
    using System.Reactive.Linq;

    internal static class ProcessDataReceivedExtensions
    {
        public static IObservable<DataReceivedEventArgs> OutputDataObservable(this Process process)
        {
            return Observable.FromEvent<DataReceivedEventHandler, DataReceivedEventArgs>
            (
                handler => (_, e) => handler(e),
                handler => process.OutputDataReceived += handler,
                handler => process.OutputDataReceived -= handler
            );
        }

        public static IObservable<DataReceivedEventArgs> ErrorDataObservable(this Process process)
        {
            return Observable.FromEvent<DataReceivedEventHandler, DataReceivedEventArgs>
            (
                handler => (_, e) => handler(e),
                handler => process.ErrorDataReceived += handler,
                handler => process.ErrorDataReceived -= handler
            );
        }
    }
}
