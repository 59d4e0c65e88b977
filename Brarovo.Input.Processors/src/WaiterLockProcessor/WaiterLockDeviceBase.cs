/*
 * Derived devices push (status, exception) pairs into DeviceStatusSubject, which replays the
 * latest pair to late subscribers. The base class filters these pairs down to changes, logs each
 * new error once and exposes a simplified status stream. Dispose must reach DisposeManaged here.
 * CompleteWithError ends the stream with a failure unless the object is already disposed.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using log4net;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
    internal abstract class WaiterLockDeviceBase : IWaiterLockDevice
    {
        /// <summary>
        /// Six zero bytes, which DeviceStatus reads as no key inserted.
        /// </summary>
        private static readonly byte[] KeyNotInsertedArray = new byte[6];

        private readonly IDisposable logErrorStatusesSubscription;

        private readonly IObservable<Pair<DeviceStatus, Exception>> distinctDeviceStatusesObservable;
            
        protected readonly object LockObj = new object();

        private bool disposed;

        protected readonly ReplaySubject<Pair<DeviceStatus, Exception>> DeviceStatusSubject;
        protected bool CompletedWithError;

        protected WaiterLockDeviceBase()
        {
            DeviceStatusSubject = new ReplaySubject<Pair<DeviceStatus, Exception>>(bufferSize: 1);

            // Repeated polls with the same result are dropped, so an error is logged once until a
            // different status arrives.
            distinctDeviceStatusesObservable =
                DeviceStatusSubject.DistinctUntilChanged(pair => pair.First, DeviceStatusComparer.Instance);

            logErrorStatusesSubscription = distinctDeviceStatusesObservable.Where(pair => pair.First.HasError)
                .Subscribe(LogError);
        }

        protected static Pair<DeviceStatus, Exception> KeyNotInsertedStatus()
        {
            return new Pair<DeviceStatus, Exception>(new DeviceStatus(KeyNotInsertedArray), null);
        }

        public abstract void Start();

        public abstract void Pause();

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }
            DisposeManaged();
            // An override of DisposeManaged that skips the base call leaves disposed false, and
            // the call ends here with an exception.
            if (!disposed)
            {
                throw new BrarovoException("Internal error: incorrect object disposal");
            }
        }

        protected virtual void DisposeManaged()
        {
            if (disposed)
            {
                return;
            }
            logErrorStatusesSubscription.Dispose();
            DeviceStatusSubject.OnCompleted();
            DeviceStatusSubject.Dispose();
            disposed = true;
        }

        protected virtual void CompleteWithError(Exception ex)
        {
            lock (LockObj)
            {
                // The flag is set before the disposed check, so it is recorded even when no error
                // can be sent.
                CompletedWithError = true;
                if (disposed)
                {
                    return;
                }
            }

            Log.InfoFormat("Polling completed with Error: {0}", ex.Message);
            // This is raised outside the lock. After OnError, the subject sends nothing more to
            // its subscribers.
            DeviceStatusSubject.OnError(ex);
        }

        private void LogError(Pair<DeviceStatus, Exception> status)
        {
            Log.Error(status.Second == null ? status.First.ToString() : $"{status.First}: {status.Second.Message}");
        }

        /// <summary>
        /// Consumers see (true, key bytes as hex) for a working reader and (false, null) for any
        /// error, so different error kinds look alike here.
        /// </summary>
        public IObservable<Pair<bool, string>> DeviceStatusObservable => distinctDeviceStatusesObservable.Select(pair =>
            new Pair<bool, string>(!pair.First.HasError, pair.First.HasError ? null : pair.First.KeyNumber.ToHexString()))
            .DistinctUntilChanged();

        /// <summary>
        /// The logger is looked up by runtime type, so messages carry the derived class name.
        /// </summary>
        protected ILog Log => LogFactory.Instance.GetLogger(GetType());
    }
}
