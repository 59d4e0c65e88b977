/*
 * Turns the keystrokes of a keyboard-style waiter lock reader into device status events. Raw input
 * from the keyboard service is filtered by vendor and product id, either against the configured
 * device or against one of the built-in descriptions. Accepted keystrokes are buffered, and once
 * 150 ms pass with no new input they are translated to text and tested against the key-removed and
 * key-inserted regexes, with the result pushed to DeviceStatusSubject. Config and hardware change
 * events rebuild configuredDeviceInfo and the exclusive-access registrations, and check whether
 * the device has gone away. LockObj guards the shared fields, and most service calls are made
 * after the lock is released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Localization.Resources;
using Brarovo.Input.Processors.Services.Keyboard;

namespace Brarovo.Input.Processors.WaiterLockProcessor
{
	internal sealed class WaiterLockHidDevice : WaiterLockDeviceBase
	{
		/// <summary>
		/// Matches a path that begins with the literal prefix \\?\ followed by USB# or HID#,
		/// capturing the four hex digits after VID_ and after PID_.
		/// </summary>
		private const string HidDeviceIdPattern = @"\\\\\?\\(USB|HID)#VID_(?<VendorId>[0-9a-fA-F]{4})&PID_(?<ProductId>[0-9a-fA-F]{4})";

		private static readonly WaiterLockDeviceInfo PoidusDevice = new WaiterLockDeviceInfo
		{
			VendorId = 0x1667,
			ProductId = 0x0009,
			KeyInsertedPattern = @"^[aA]@(?<HexId>[0-9a-fA-F]{12})\?", // A@424a378ed5e6? or a@424a378ed5e6?
			KeyInsertedRegex = new Regex(@"^[aA]@(?<HexId>[0-9a-fA-F]{12})\?", RegexOptions.Compiled),
			KeyRemovedPattern = "^[uU]@(([0-9a-fA-F]{12})|cdefghijklmn|CDEFGHIJKLMN)\\?", // U@cdefghijklmn? or U@424a378ed5e6?
			KeyRemovedRegex = new Regex("^[uU]@(([0-9a-fA-F]{12})|cdefghijklmn|CDEFGHIJKLMN)\\?", RegexOptions.Compiled)
		};

		private static readonly WaiterLockDeviceInfo OrdermanDevice = new WaiterLockDeviceInfo
		{
			VendorId = 0x1C8A,
			ProductId = 0x0205,
			KeyInsertedPattern = @"^01(?<HexId>[0-9a-fA-F]{12})[0-9a-fA-F]{2}\n",
			KeyInsertedRegex = new Regex(@"^01(?<HexId>[0-9a-fA-F]{12})[0-9a-fA-F]{2}\n", RegexOptions.Compiled),
			KeyRemovedPattern = @"^0000000000000000\n",
			KeyRemovedRegex = new Regex(@"^0000000000000000\n", RegexOptions.Compiled)
		};

		/// <summary>
		/// Searched by vendor and product id only while no device is configured, so the first
		/// matching entry supplies the regexes.
		/// </summary>
		private static readonly IList<WaiterLockDeviceInfo> PreconfiguredDevices =
			new List<WaiterLockDeviceInfo> { PoidusDevice, OrdermanDevice };

		/// <summary>
		/// A quiet period of this length after a key release ends one reading; any new keystroke
		/// within it restarts the wait.
		/// </summary>
		private static readonly int InterCharacterTimeoutInMs = 150;
		private static readonly Regex HidDeviceIdRegex = new Regex(HidDeviceIdPattern, RegexOptions.Compiled);

		private readonly IKeyboardInputService service;
		private bool disposed;
		private bool wasDeviceConnected;
		/// <summary>
		/// Replaced on every accepted keystroke after the previous one is cancelled, so only the
		/// newest scheduled CheckBuffer can run.
		/// </summary>
		private CancellationTokenSource checkBufferCts;
		private WaiterLockDeviceInfo configuredDeviceInfo;
		/// <summary>
		/// Keystrokes of the current reading, guarded by LockObj and cleared by CheckBuffer once
		/// they have been translated.
		/// </summary>
		private readonly List<RawInputItem> inputs = new List<RawInputItem>();

		private WaiterLockHidDevice()
		{
			service = KeyboardInputService.Instance;
		    service.HardwareDevicesChanged += Service_HardwareDevicesChanged;
			service.RawInputReceived += Service_RawInputReceived;
			service.ConfigChanged += Service_ConfigChanged;
		}

		internal WaiterLockHidDevice(WaiterLockDevice waiterLockDevice)
			: this()
		{
			// Configuration runs before exclusive access is set up, so a bad pattern has already
			// reset configuredDeviceInfo to null.
			TryConfigureOrReset(waiterLockDevice);
			UpdateServiceExclusiveAccess(waiterLockDevice);
		}

		private void Service_RawInputReceived(object sender, EventArgs<IRawInputItem> e)
		{
			var input = e.Value;
			var hardwareDevice = (HardwareKeyboardDevice)input.HardwareKeyboardDevice;

			// Ignore keyboards configured as keyboard reader devices
			if (service.ReaderDevicesConfig.KeyboardDevices.Any((kd) => hardwareDevice.IsConnectedTo(kd.DeviceId)))
			{
				return;
			}

			WaiterLockDeviceInfo deviceInfo;
			CancellationToken token;
			var isDefaultSettingsRenewal = false;

			lock (LockObj)
			{
				// Ignore keyboards that don't match current device settings
				if (configuredDeviceInfo != null && (hardwareDevice.VendorId != configuredDeviceInfo.VendorId ||
													 hardwareDevice.ProductId != configuredDeviceInfo.ProductId))
				{
					return;
				}

				// Ignore keyboards the we don't have access to
				if (!hardwareDevice.HasAccess(this))
				{
					return;
				}
				// True when an explicit device is configured; each of its keystrokes is then also
				// passed to ReleaseInput with the configured device straight after HoldInput.
				isDefaultSettingsRenewal = configuredDeviceInfo != null;

				deviceInfo = configuredDeviceInfo ?? PreconfiguredDevices.FirstOrDefault(
								 (candidate) => candidate.VendorId == hardwareDevice.VendorId &&
												candidate.ProductId == hardwareDevice.ProductId);
				// Ignore devices that are not configured explicitly and don't match any of the pre-configured devices
				if (deviceInfo == null)
				{
					return;
				}

				inputs.Add((RawInputItem)input);

				// Cancelling the previous token stops the pending delay, and CheckBuffer also
				// returns early when its token is cancelled, so only the last keystroke triggers a
				// check.
				checkBufferCts?.Cancel();
				checkBufferCts = new CancellationTokenSource();
				token = checkBufferCts.Token;
			}

			try
			{
				service.HoldInput(this);

				if (isDefaultSettingsRenewal)
				{
					service.ReleaseInput(this, input, true, service.ReaderDevicesConfig.WaiterLockDevice);
				}

				// The check is armed only when no key is held down, so the 150 ms wait starts from
				// a key release.
				if (hardwareDevice.KeyboardState.PressedKeysCount == 0)
				{
					service.RunUiDelayTask(InterCharacterTimeoutInMs, token)
						.ContinueWith(_ => CheckBuffer(input, deviceInfo, token), TaskContinuationOptions.NotOnCanceled);
				}
			}
			catch (ObjectDisposedException)
			{
				/* Processing device was disposed in the middle of the handler */
			}
		}

		private void Service_ConfigChanged(object sender, EventArgs<IReaderDevicesConfig> e)
		{
			var waiterLockDevice = e.Value.WaiterLockDevice;
			TryConfigureOrReset(waiterLockDevice);
			UpdateServiceExclusiveAccess(waiterLockDevice);

			// Emulate new device attach/detach
			Task.Run(CheckDeviceConnected);
		}

		private void Service_HardwareDevicesChanged(object sender, EventArgs<IReadOnlyList<IHardwareKeyboardDevice>> e)
		{
			UpdateServiceExclusiveAccess(service.ReaderDevicesConfig.WaiterLockDevice);

			// Emulate new device attach/detach
			Task.Run(CheckDeviceConnected);
		}

		public override void Start()
		{
			// Check whether the device is still attached (InitialProcessor has just attached event subscriptions)
			Task.Run(CheckDeviceConnected);
		}

		public override void Pause()
		{

		}

		/// <summary>
		/// The disposed flag makes the three handlers unsubscribe only on the first call, while
		/// base.DisposeManaged runs on every call.
		/// </summary>
		protected override void DisposeManaged()
		{
			base.DisposeManaged();

			if (disposed)
				return;

			service.HardwareDevicesChanged -= Service_HardwareDevicesChanged;
			service.RawInputReceived -= Service_RawInputReceived;
			service.ConfigChanged -= Service_ConfigChanged;

			disposed = true;
		}

		public override string ToString()
		{
			if (configuredDeviceInfo == null)
			{
				return "WaiterLockDevice";
			}

			return $"VendorId={configuredDeviceInfo.VendorId}, ProductId={configuredDeviceInfo.ProductId}, "
				   + $"KeyInsertedPattern=\"{configuredDeviceInfo.KeyInsertedPattern}\", "
				   + $"KeyRemovedPattern=\"{configuredDeviceInfo.KeyRemovedRegex}\"";
		}

		/// <summary>
		/// Configure nests its own lock inside this one; this works because C# locks are re-entrant
		/// for the same thread.
		/// </summary>
		private void TryConfigureOrReset(WaiterLockDevice waiterLockDevice)
		{
			lock (LockObj)
			{
				try
				{
					Configure(waiterLockDevice);
				}
				catch (ArgumentException)
				{
					// Reset settings on error to prevent failures on any subsequent service config changes
					Configure(null);
				}
			}
		}

		private void Configure(WaiterLockDevice waiterLockDevice)
		{
			lock (LockObj)
			{
				// A null device or an empty DeviceId leaves nothing configured, so input matching
				// falls back to the built-in device list.
				if (waiterLockDevice == null || waiterLockDevice.DeviceId.IsNullOrEmpty())
				{
					configuredDeviceInfo = null;
					return;
				}

				configuredDeviceInfo = new WaiterLockDeviceInfo();

				uint vendorId, productId;
				// A DeviceId that does not match HidDeviceIdRegex yields vendor and product id 0.
				ParseDevicePath(waiterLockDevice.DeviceId, out vendorId, out productId);
				configuredDeviceInfo.VendorId = vendorId;
				configuredDeviceInfo.ProductId = productId;
				configuredDeviceInfo.KeyInsertedPattern = waiterLockDevice.WaiterLockKeyInsertedPattern;
				configuredDeviceInfo.KeyRemovedPattern = waiterLockDevice.WaiterLockKeyRemovedPattern;

				try
				{
					configuredDeviceInfo.KeyInsertedRegex = new Regex(waiterLockDevice.WaiterLockKeyInsertedPattern,
						RegexOptions.Compiled);
					configuredDeviceInfo.KeyRemovedRegex = new Regex(waiterLockDevice.WaiterLockKeyRemovedPattern,
						RegexOptions.Compiled);
				}
				catch (ArgumentException ex)
				{
					Log.WarnFormat("A regular expression parsing error occurred: {0}", ex.Message);
					// Clearing the field before rethrowing means no half-built device info is left
					// behind; TryConfigureOrReset then catches the exception.
					configuredDeviceInfo = null;
					throw;
				}
			}
		}

		private void UpdateServiceExclusiveAccess(WaiterLockDevice waiterLockDevice)
		{
			// Every keyboard is visited, so when waiterLockDevice is null all of them are
			// unregistered.
			foreach (var device in service.EnumerateHardwareKeyboardDevices())
			{
				if (waiterLockDevice != null && device.IsConnectedTo(waiterLockDevice.DeviceId))
				{
					service.RegisterExclusiveAccess(this, device);
				}
				else
				{
					service.UnRegisterExclusiveAccess(this, device);
				}
			}
		}

		private void CheckDeviceConnected()
		{
			var devices = service.EnumerateHardwareKeyboardDevices();

			bool statusChanged;

			lock (LockObj)
			{
				var isDeviceConnected = configuredDeviceInfo != null && devices.Any(
											(device) => device.VendorId == configuredDeviceInfo.VendorId &&
														device.ProductId == configuredDeviceInfo.ProductId);

				// Only a change from connected to disconnected is reported; a newly connected
				// device only updates the flag.
				statusChanged = !isDeviceConnected && wasDeviceConnected;
				wasDeviceConnected = isDeviceConnected;
			}

			if (statusChanged)
			{
				DeviceStatusSubject.OnNext(
					new Pair<DeviceStatus, Exception>(new DeviceStatus(DeviceError.NotConnected), null));
			}
		}

		private void CheckBuffer(IRawInputItem input, WaiterLockDeviceInfo deviceInfo, CancellationToken token)
		{
			if (token.IsCancellationRequested)
			{
				return;
			}

			var device = input.HardwareKeyboardDevice;
			WaiterLockDevice waiterLockDevice = null;

			bool isMatch;
			Pair<DeviceStatus, Exception> deviceStatus;

			lock (LockObj)
			{
				// A newer keystroke has been added since this check was scheduled, so that
				// keystroke's own check will handle the buffer.
				if (input != inputs.LastOrDefault())
				{
					// Reader stopped writing and a new one has started
					return;
				}

				var translatedInputs = MessageTranslator.TranslateInSandbox(inputs);
				var rawData = KeyboardInputSerializer.SerializeNoEscape(null, translatedInputs, translatedInputs);

				inputs.Clear();

				// Ignore keyboards that don't match current device settings, cancels event processing
				isMatch = GetIsMatch(rawData, deviceInfo, out deviceStatus);

				// Auto configuration happens only when nothing is configured, so deviceInfo here
				// came from the built-in list.
				if (isMatch && configuredDeviceInfo == null)
				{
					// Create new device if matching keyboard was detected (auto device config)
					waiterLockDevice = new WaiterLockDevice
					{
						Id = Guid.NewGuid(),
						Type = ReaderDeviceType.WaiterLock,
						IsAutoSettings = true,
						Name = InputProcessorsLocalResources.WaiterLockDefaultName,
						DeviceId = device.HardwareId,
						DeviceName = device.DeviceDescription,
						WaiterLockKeyInsertedPattern = deviceInfo.KeyInsertedPattern,
						WaiterLockKeyRemovedPattern = deviceInfo.KeyRemovedPattern
					};
				}
			}

			if (isMatch)
			{
				if (waiterLockDevice != null)
				{
					// These service calls run after the lock is released; TryConfigureOrReset
					// takes the lock again for itself.
					TryConfigureOrReset(waiterLockDevice);
					service.NotifyDeviceFound(this, waiterLockDevice);
					service.RegisterExclusiveAccess(this, device);
				}

				service.ReleaseInput(this, input, true, waiterLockDevice);
				DeviceStatusSubject.OnNext(deviceStatus);
			}
			else
			{
				service.ReleaseInput(this, input, false, null);
				DeviceStatusSubject.OnNext(deviceStatus);
			}
		}

		private static void ParseDevicePath(string devicePath, out uint vendorId, out uint productId)
		{
			var match = HidDeviceIdRegex.Match(devicePath);
			if (match.Success)
			{
				// For example, VID_1C8A is parsed in base 16 to 7306, which is 0x1C8A.
				vendorId = Convert.ToUInt32(match.Groups["VendorId"].Value, 16);
				productId = Convert.ToUInt32(match.Groups["ProductId"].Value, 16);
			}
			else
			{
				vendorId = 0;
				productId = 0;
			}
		}

		private static bool GetIsMatch(string rawData, WaiterLockDeviceInfo deviceInfo, out Pair<DeviceStatus, Exception> deviceStatus)
		{
			// The removed pattern is tested first, so text that matches both patterns is reported
			// as key not inserted.
			if (deviceInfo.KeyRemovedRegex.Match(rawData).Success)
			{
				deviceStatus = KeyNotInsertedStatus();
				return true;
			}

			var match = deviceInfo.KeyInsertedRegex.Match(rawData);
			// On a failed match the named group is also unsuccessful, so this single test covers
			// both a failed match and a pattern that has no HexId group.
			if (match.Groups["HexId"].Success)
			{
				var data = HexStringHelper.ToByteArray(match.Groups["HexId"].Value);
				deviceStatus = new Pair<DeviceStatus, Exception>(new DeviceStatus(data), null);
				return true;
			}

			// The raw text goes into the exception message, and the caller then releases the input
			// with false.
			deviceStatus = new Pair<DeviceStatus, Exception>(new DeviceStatus(DeviceError.InvalidData),
				new Exception("Invalid data from device: " + rawData));
			return false;
		}

		private sealed class WaiterLockDeviceInfo
		{
			public uint VendorId { get; set; }
			public uint ProductId { get; set; }
			public string KeyInsertedPattern { get; set; }
			public Regex KeyInsertedRegex { get; set; }
			public string KeyRemovedPattern { get; set; }
			public Regex KeyRemovedRegex { get; set; }
		}
	}
}
