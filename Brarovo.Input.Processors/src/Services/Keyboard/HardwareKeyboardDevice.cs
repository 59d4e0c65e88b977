using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Windows;
using static Brarovo.Framework.Windows.WinApi;
using Brarovo.Front.Localization.Resources;
using System.Linq;

namespace Brarovo.Input.Processors.Services.Keyboard
{
	public sealed class HardwareKeyboardDevice : IHardwareKeyboardDevice
	{
		public readonly Stopwatch ManualInputElasped = new Stopwatch();
		public static readonly string VirtualDeviceHardwareId = "Virtual_Keyboard";
		public static readonly string RdpDeviceHardwareId = "Terminal_Server_Keyboard";
		public static readonly string UnknownDeviceHardwareId = "Standard_Keyboard";
		public static readonly HardwareKeyboardDevice VirtualKeyboard = new HardwareKeyboardDevice(IntPtr.Zero,
			VirtualDeviceHardwareId, InputProcessorsLocalResources.VirtualKeyboardName, ConnectionPortType.Virtual);

		public RawInputItem PriorInput;

		/// <summary>
		/// Количество символов в последовательности от считывателя,
		/// зарегистрированное на текущий момент
		/// </summary>
		public int CharCount;

		/// <summary>
		/// Количество милисекунд, после которого можно будет понять, что чтение карты закончилось
		/// без участия сканера и символа постановки курсора в начало
		/// После превышения этого времени клавиатура перестает ожидать символа постановки курсора в начало
		/// </summary>
		public int CardRolledTimeoutInMs;

		/// <summary>
		/// Количество милисекунд, после которого можно понять, что чтение карты закончилось 
		/// из-за ручного ввода пользователя или проблемы со сканером карт 
		/// После превышения этого времени клавиатура перестает ожидать заполнения карты пользователем
		/// </summary>
		public int ManualOrErrorTimeoutInMs;
		public Queue<RawInputItem> HoldBuffer { get; } = new Queue<RawInputItem>();
		public List<RawInputItem> ReceivedInputs { get; } = new List<RawInputItem>();
		public IList<RawInputItem> HoldBufferCached;
		public DeviceKeyboardState KeyboardState { get; } = new DeviceKeyboardState();
		public bool CardRollInProgress;

		private HardwareKeyboardDevice(IntPtr handle, string hardwareId)
		{
			Handle = handle;
			HardwareId = hardwareId;
			HardwareIdUnknown = false;
			VendorId = 0;
			ProductId = 0;
			uint vendorId;
			uint productId;
			if (HidDeviceParser.TryParseHid(hardwareId, out vendorId, out productId))
			{
				ConnectionPort = ConnectionPortType.Hid;
				DeviceDescription = InputProcessorsLocalResources.StandardHidDevice;
				VendorId = vendorId;
				ProductId = productId;
			}
			else if (HidDeviceParser.TryParseRdp(hardwareId))
			{
				ConnectionPort = ConnectionPortType.RemoteTerminal;
				DeviceDescription = InputProcessorsLocalResources.StandardRdpDevice;
			}
			else if (HidDeviceParser.TryParsePs2(hardwareId))
			{
				ConnectionPort = ConnectionPortType.Ps2;
				DeviceDescription = InputProcessorsLocalResources.StandardPs2Device;
			}
			else if (HidDeviceParser.TryParseDigitizer(hardwareId))
			{
				ConnectionPort = ConnectionPortType.Digitizer;
				DeviceDescription = InputProcessorsLocalResources.DigitizerKeyboardName;
			}
			else
			{
				ConnectionPort = ConnectionPortType.Unknown;
				HardwareId = string.Format("UnknownDevice_{0:X}", handle.ToInt64());
				HardwareIdUnknown = true;
				DeviceDescription = InputProcessorsLocalResources.StandardKeyboard;
			}
			string friendlyDeviceDescription;
			// Пробуем получить понятное для пользователя описание устройства (если вдруг найдется :)
			if (HidDeviceParser.TryReadDeviceDescription(hardwareId, out friendlyDeviceDescription))
				DeviceDescription = friendlyDeviceDescription;
		}

		private HardwareKeyboardDevice(nint handle, string hardwareId, string deviceDescription, ConnectionPortType connectionPort)
		{
			Handle = handle;
			HardwareId = hardwareId;
			ConnectionPort = connectionPort;
			DeviceDescription = deviceDescription;
			HardwareIdUnknown = false;
		}

		internal static RawInputDeviceList[] EnumerateDeviceHandles()
		{
			var dl = Marshal.SizeOf(typeof(RawInputDeviceList));

			uint dlCount = 0;
			if (WinApi.GetRawInputDeviceList(null, ref dlCount, (uint)dl) != 0)
				return new RawInputDeviceList[0];
			var deviceList = new RawInputDeviceList[(int)dlCount];
			WinApi.GetRawInputDeviceList(deviceList, ref dlCount, (uint)dl);
			return deviceList.Where(rawDevice => rawDevice.Type.In(RawInputDeviceType.Keyboard, RawInputDeviceType.Hid)).ToArray();
		}

		public override string ToString()
		{
			return string.Format("Handle={0}, VendorId={1}, ProductId={2}", Handle, VendorId, ProductId);
		}

		internal void UpdateKeyboardState(RawInputItem input)
		{
			ReceivedInputs.Add(input);
			const int INPUTS_BUFFER_CAPACITY = 2;
			var inputsToRemove = ReceivedInputs.Count - INPUTS_BUFFER_CAPACITY;
			if (inputsToRemove > 0)
				ReceivedInputs.RemoveRange(0, inputsToRemove);

			KeyboardState.ProcessInput(input, false);
		}

		internal IReadOnlyList<IRawInputItem> GetHoldBuffer(object sender = null)
		{
			if (sender == null)
				return HoldBuffer.ToList();
			return HoldBuffer
				.Where(input => input.Holders.Any(item => item == sender))
				.ToList();
		}

		internal bool IsTheSameHidDevice(string otherHardwareId)
		{
			uint vendorId;
			uint productId;
			return ConnectionPort == ConnectionPortType.Hid &&
				HidDeviceParser.TryParseHid(otherHardwareId, out vendorId, out productId) &&
				VendorId == vendorId && ProductId == productId;
		}

		internal static HardwareKeyboardDevice FromHandle(nint deviceHandle)
		{
			uint nameSize = 0;
			WinApi.GetRawInputDeviceInfo(deviceHandle, RawInputDeviceInfo.DeviceName, null, ref nameSize);

			if (nameSize == 0)
				return new HardwareKeyboardDevice(deviceHandle, UnknownDeviceHardwareId,
					InputProcessorsLocalResources.StandardKeyboard, ConnectionPortType.Unknown);

			var deviceIdBuffer = new StringBuilder((int)nameSize);

			if (WinApi.GetRawInputDeviceInfo(deviceHandle, RawInputDeviceInfo.DeviceName, deviceIdBuffer, ref nameSize) != uint.MaxValue)
				return new HardwareKeyboardDevice(deviceHandle, deviceIdBuffer.ToString());

			if (nameSize != 2)
			{
				// RDP_KBD not found
				return new HardwareKeyboardDevice(deviceHandle, UnknownDeviceHardwareId,
					InputProcessorsLocalResources.StandardKeyboard, ConnectionPortType.Unknown);
			}

			return new HardwareKeyboardDevice(deviceHandle, RdpDeviceHardwareId,
				InputProcessorsLocalResources.TerminalServerKeyboard, ConnectionPortType.RemoteTerminal);
		}

		public IntPtr Handle { get; }
		public string HardwareId { get; }
		public string OldHardwareId { get; internal set; }

		public bool HardwareIdUnknown { get; }

		public string DeviceDescription { get; }

		public ConnectionPortType ConnectionPort { get; }

		public uint VendorId { get; }

		public bool IsVirtual => ConnectionPort == ConnectionPortType.Virtual;

		public uint ProductId { get; }

		public object ExclusiveAccessObject { get; set; }
		public List<KeyboardReaderDevice> ConnectedDevices { get; internal set; }
		public bool IsReadersAll { get; internal set; }
		public bool IsKeyboardsAll { get; internal set; }
		public bool IsReadersAny { get; internal set; }
		public bool IsKeyboardAny { get; internal set; }
		public int PerformanceTickCounter { get; set; }

		public bool IsConnectedTo(string deviceId) => deviceId == HardwareId || deviceId == OldHardwareId;

		public bool HasAccess(object sender)
		{
			if (sender == null) throw new ArgumentNullException(nameof(sender));
			return ExclusiveAccessObject == null || ExclusiveAccessObject == sender;
		}

		public enum ConnectionPortType
		{
			Ps2,
			Hid,
			Digitizer,
			Virtual,
			RemoteTerminal,
			Unknown
		}
	}
}
