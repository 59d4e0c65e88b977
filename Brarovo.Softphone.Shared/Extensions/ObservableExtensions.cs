using System;
using System.Reactive.Linq;
using log4net;
using Brarovo.Softphone.Shared.Hosting;

namespace Brarovo.Softphone.Shared.Extensions
{
    public static class ObservableExtensions
    {
        /// <summary>
        /// Logs the sequence's error under the given name and ends the sequence quietly instead.
        /// </summary>
        public static IObservable<T> CatchToLog<T>(this IObservable<T> source, ILog log, string name)
        {
            return source.Catch<T, Exception>(e =>
            {
                log.Error($"{name} failed", e);
                return Observable.Empty<T>();
            });
        }

        /// <summary>
        /// An observable that other processes can subscribe to: their subscriptions live until they dispose them.
        /// </summary>
        public static IObservable<T> RemotableForever<T>(this IObservable<T> source)
        {
            return new RemotableObservable<T>(source);
        }

        private sealed class RemotableObservable<T> : DisconnectableMarshalByRefObject, IObservable<T>
        {
            private readonly IObservable<T> source;

            public RemotableObservable(IObservable<T> source)
            {
                this.source = source;
            }

            public IDisposable Subscribe(IObserver<T> observer)
            {
                return new RemotableSubscription(source.Subscribe(observer));
            }
        }

        private sealed class RemotableSubscription : DisconnectableMarshalByRefObject
        {
            private readonly IDisposable subscription;

            public RemotableSubscription(IDisposable subscription)
            {
                this.subscription = subscription;
            }

            public override void Dispose()
            {
                subscription.Dispose();
                base.Dispose();
            }
        }
    }

    /// <summary>
    /// An observer that another process's observable can call back: the parent of a host subscribes with it.
    /// </summary>
    public sealed class RemotableObserver<T> : DisconnectableMarshalByRefObject, IObserver<T>
    {
        private readonly Action<T> onNext;

        public RemotableObserver(Action<T> onNext)
        {
            this.onNext = onNext;
        }

        public void OnNext(T value)
        {
            onNext(value);
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
    }
}
