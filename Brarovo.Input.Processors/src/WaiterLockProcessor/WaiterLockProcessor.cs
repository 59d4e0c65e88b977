using System;
using System.Reactive.Linq;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
	public sealed class WaiterLockProcessor : IDisposable
	{
		private const string KeyNotInsertedNumber = "000000000000";

		private readonly IWaiterLockDevice device;

		public WaiterLockProcessor(IWaiterLockDevice waiterLockDevice)
		{
			device = waiterLockDevice;

			var waterLockEvents = device.DeviceStatusObservable.Select(pair =>
				pair.First
					? (pair.Second == KeyNotInsertedNumber
						? (IWaiterLockEvent)KeyExtractedEvent.Instance
						: KeyInsertedEvent.GetFor(pair.Second))
					: PollErrorEvent.Instance
			);
			WaiterLockEvents = waterLockEvents
				.StartWith(new IWaiterLockEvent[1])
				.Zip(waterLockEvents, (prev, current) =>
				{
					// If a waiter takes out the key and inserts it back without any code read,
					// two "Key inserted" events come in a row; a "Key extracted" event is emitted between them.

					return prev != null && prev.KeyInserted && current.KeyInserted
								? new IWaiterLockEvent[] { KeyExtractedEvent.Instance, current }
								: current.AsSequence();
				})
				.SelectMany(c => c);
		}

		public IObservable<IWaiterLockEvent> WaiterLockEvents { get; }

		public void Start()
		{
			device.Start();
		}

		public void Pause()
		{
			device.Pause();
		}

		public void Dispose()
		{
			device.Dispose();
		}
	}
}
