using System;
using System.IO;
using System.Security;
using System.Text.RegularExpressions;
using log4net;
using Microsoft.Win32;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.Services.Keyboard
{
	/// <summary>
	/// Обработчик путей к устройствам
	/// </summary>
	internal static class HidDeviceParser
	{
		private static readonly string HidDevicePathPattern = @"(USB|HID)[\\#]VID_(?<VendorId>[0-9a-fA-F]{4})&PID_(?<ProductId>[0-9a-fA-F]{4})";
		private static readonly Regex HidDevicePathRegex = new Regex(HidDevicePathPattern, RegexOptions.Compiled);
		private const string VendorIdGroupName = "VendorId";
		private const string ProductIdGroupName = "ProductId";
		private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(HidDeviceParser));

		public static bool TryReadDeviceDescription(string devicePath, out string description)
		{
			description = string.Empty;
			RegistryKey deviceKey = OpenDeviceKey(devicePath);
			if (deviceKey == null)
			{
				Log.Warn($"Couldn't read device name for {devicePath}");
				return false;
			}

			try
			{
				var value = deviceKey.GetValue("DeviceDesc");
				if (value == null) return false;

				// Бывает имя вида: @%SystemRoot%\system32\drivers\keyboard.sys,%Keyboard.DeviceDesc%;Стандартная клавиатура PS/2
				// Парсить будем простым образом
				var name = value.ToString();
				var sepIndex = name.IndexOf(';');
				if (sepIndex < 0) return false;
				description = name.Substring(sepIndex + 1);
				return true;
			}
			catch (Exception e)
			{
				if (IsIoException(e))
					return false;
				throw;
			}
			finally
			{
				deviceKey.Close();
			}
		}

		private static RegistryKey OpenDeviceKey(string device)
		{
			// Вырезаем префикс \\?\ глобального доступа
			if (device.Length < 4)
				return null;

			string[] devPathParts = device.Substring(4).Split('#');

			if (devPathParts.Length < 3)
				return null;

			var deviceClass = devPathParts[0];
			var deviceId = devPathParts[1];
			var uniqueId = devPathParts[2];

			// Получили путь в реестре для нашего устройства:
			const string RootDeviceRegistryPath = @"System\CurrentControlSet\Enum\";
			var deviceRegistryPath = RootDeviceRegistryPath + deviceClass + "\\" + deviceId + "\\" + uniqueId;

			try
			{
				return Registry.LocalMachine.OpenSubKey(deviceRegistryPath);
			}
			catch (Exception e)
			{
				if (IsIoException(e))
				{
					Log.Warn($"Failed to read registry key {deviceRegistryPath} with message: {e.Message}");
					return null;
				}
				throw;
			}
		}

		// HID\VID_04B4&PID_0017&REV_0100 
		// USB\VID_09CE&PID_5241&REV_0200 

		// ACPI - PS\2 keyboard
		public static bool TryParsePs2(string devicePath)
		{
			return devicePath.IndexOf("PNP03", StringComparison.InvariantCultureIgnoreCase) >= 0
				|| devicePath.IndexOf(@"ACPI\", StringComparison.InvariantCultureIgnoreCase) >= 0;
		}

		public static bool TryParseDigitizer(string devicePath)
		{
			return devicePath.IndexOf("DIGITIZER", StringComparison.InvariantCultureIgnoreCase) >= 0;
		}

		public static bool TryParseHid(string devicePath, out uint vendorId, out uint productId)
		{
			var match = HidDevicePathRegex.Match(devicePath);
			if (match.Success)
			{
				vendorId = Convert.ToUInt32(match.Groups[VendorIdGroupName].Value, 16);
				productId = Convert.ToUInt32(match.Groups[ProductIdGroupName].Value, 16);
				return true;
			}

			vendorId = 0;
			productId = 0;

			return false;
		}

		// RDP_KBD - Remote Desktop keyboard
		public static bool TryParseRdp(string devicePath)
		{
			return devicePath.IndexOf("RDP_KBD", StringComparison.InvariantCultureIgnoreCase) > 0;
		}

		private static bool IsIoException(Exception e)
		{
			return e is SecurityException ||
				e is IOException ||
				e is ArgumentException ||
				e is UnauthorizedAccessException;
		}
	}
}
