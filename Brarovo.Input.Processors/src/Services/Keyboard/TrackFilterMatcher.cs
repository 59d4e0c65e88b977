/*
 * Extracts the informative part of a magnetic track string according to a reader device's setup
 * method. CreateFrom picks the pattern, Validate builds the matching helper and turns construction
 * errors into a localized exception, and the device is attached last. GetCapture then either
 * strips the prefix and suffix, takes the first mask capture, or reads named regex groups.
 * ValidateMask and ValidateRegex reuse Validate only to check a pattern, discarding the instance
 * it builds.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using Brarovo.Framework;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Localization.Resources;

using log4net;

namespace Brarovo.Input.Processors.Services.Keyboard
{
    /// <summary>
    ///     Класс выделения информативной части данных магнитного трека
    /// </summary>
    public sealed class TrackFilterMatcher
    {
        /// <summary>
        /// Named regex group whose text is returned as is. It has the highest priority of the three
        /// groups.
        /// </summary>
        private const string TrackGroupName = "track";
        /// <summary>
        /// Named group whose characters are turned into bytes and returned as a hex string. It is
        /// checked second.
        /// </summary>
        private const string TrackBinGroupName = "trackBin";
        /// <summary>
        /// Named group returned as is, checked last.
        /// </summary>
        private const string HexIdGroupName = "hexId";

        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof (TrackFilterMatcher));

        /// <summary>
        /// Set only for the Mask method. Regex and Automatic leave it null.
        /// </summary>
        private MaskMatcher maskMatcher;

        /// <summary>
        /// Set only for the Regex method.
        /// </summary>
        private Regex regex;

        /// <summary>
        /// Assigned only by CreateFrom, and GetCapture throws while it is null.
        /// </summary>
        private KeyboardReaderDevice device;

        /// <summary>
        /// Private, so instances come only from CreateFrom or from Validate.
        /// </summary>
        private TrackFilterMatcher()
        { }

        /// <summary>
        /// Создает новый объект соответствующий устройству <see cref="KeyboardReaderDevice"/> и параметрам этого устройства.
        /// </summary>
        /// <param name="readerDevice">Устройство. Не может быть <c>null</c></param>
        /// <returns>Объект, соответствующий устройству <see cref="KeyboardReaderDevice"/> и параметрам этого устройства.</returns>
        public static TrackFilterMatcher CreateFrom(KeyboardReaderDevice readerDevice)
        {
            if (readerDevice == null)
            {
                throw new ArgumentNullException("readerDevice");
            }

            // For example, Regex selects readerDevice.Regex, while Automatic gets an empty pattern
            // that Validate ignores.
            var pattern = readerDevice.SetupMethod == ReaderDeviceSetupMethod.Mask
                ? readerDevice.Mask
                : readerDevice.SetupMethod == ReaderDeviceSetupMethod.Regex ? readerDevice.Regex : string.Empty;

            // An invalid pattern throws here, before any device is attached.
            var readerConfigRule = Validate(readerDevice.SetupMethod, pattern);
            readerConfigRule.device = readerDevice;

            return readerConfigRule;
        }

        /// <summary>
        /// Проверяет маску на валидность.
        /// </summary>
        /// <param name="pattern">Проверяемая маска.</param>
        public static void ValidateMask(string pattern)
        {
            // The built instance is discarded, so only a thrown exception matters to callers.
            Validate(ReaderDeviceSetupMethod.Mask, pattern);
        }

        /// <summary>
        /// Проверяет регулярное выражение на валидность.
        /// </summary>
        /// <param name="pattern">Проверяемая регулярное выражение.</param>
        public static void ValidateRegex(string pattern)
        {
            Validate(ReaderDeviceSetupMethod.Regex, pattern);
        }

        private static TrackFilterMatcher Validate(ReaderDeviceSetupMethod setupMethod, string pattern)
        {
            // A fresh instance is built for each call, with only the helper for the given method
            // set.
            var instance = new TrackFilterMatcher();

            switch (setupMethod)
            {
                case ReaderDeviceSetupMethod.Mask:
                    try
                    {
                        // A single pattern capturing by name. If construction throws
                        // ArgumentException, the pattern is logged and a BrarovoException with the
                        // localized invalid-mask text is thrown instead.
                        instance.maskMatcher = new MaskMatcher(new[] {pattern}, MaskMatcherCaptureKind.Name);
                    }
                    catch (ArgumentException)
                    {
                        Log.Error("Invalid regex pattern: \"" + pattern + "\"");
                        throw new BrarovoException(InputProcessorsLocalResources.CardProcessorInvalidMask);
                    }

                    break;

                case ReaderDeviceSetupMethod.Regex:
                    try
                    {
                        // Singleline lets '.' match line breaks inside track data. A null or
                        // malformed pattern throws ArgumentException or a subclass, which is
                        // converted to the localized invalid-regex error.
                        instance.regex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.Singleline);
                    }
                    catch (ArgumentException)
                    {
                        Log.Error("Invalid regex pattern: \"" + pattern + "\"");
                        throw new BrarovoException(InputProcessorsLocalResources.CardProcessorInvalidRegex);
                    }

                    break;

                case ReaderDeviceSetupMethod.Automatic:
                    // Nothing to build, because the prefix and suffix are read from the device at
                    // capture time.
                    break;

                default:
                    // Any other setup method value is rejected.
                    throw new ArgumentOutOfRangeException();
            }

            return instance;
        }

        /// <summary>
        /// Выделяет данные магнитного трека из строки.
        /// </summary>
        /// <param name="rawData">Строка, которую обработал резидер драйвера клавиатуры или эмулятор символов считывателей карт без клавиатуры.</param>
        /// <returns>Данные магнитного трека</returns>
        public string GetCapture(string rawData)
        {
            if (device == null)
            {
                throw new InvalidOperationException("device");
            }

            if (device.SetupMethod == ReaderDeviceSetupMethod.Automatic)
            {
                // This length check blocks a negative substring length. For example, with Prefix
                // ";" and Suffix ";", the input ";" passes both edge checks but has length 1,
                // which is less than 2, so the result is null.
                var correctLength = rawData.Length >= device.Prefix.Length + device.Suffix.Length;
                var correctPrefix = device.Prefix.IsNullOrEmpty() || rawData.StartsWith(device.Prefix);
                var correctSuffix = device.Suffix.IsNullOrEmpty() || rawData.EndsWith(device.Suffix);
                if (!correctLength || !correctPrefix || !correctSuffix)
                {
                    return null;
                }

                // With Prefix ";", Suffix "?" and input ";12345?", the length is 7 - 1 - 1 = 5, so
                // Substring(1, 5) gives "12345".
                var substringLength = rawData.Length - device.Prefix.Length - device.Suffix.Length;
                return rawData.Substring(device.Prefix.Length, substringLength);
            }
            else if (device.SetupMethod == ReaderDeviceSetupMethod.Mask)
            {
                if (maskMatcher == null)
                {
                    throw new InvalidOperationException("maskMatcher must not be null");
                }

                // Returns the first capture, or null when the mask yields none.
                return maskMatcher.GetCaptures(rawData).FirstOrDefault();
            }
            else if (device.SetupMethod == ReaderDeviceSetupMethod.Regex && regex != null)
            {
                return GetCaptureRegex(rawData);
            }

            return null;
        }

        private string GetCaptureRegex(string rawData)
        {
            if (regex == null)
            {
                throw new InvalidOperationException("regex must not be null");
            }
            
            // A match may start anywhere in the input unless the pattern anchors it.
            var match = regex.Match(rawData);

            if (!match.Success)
            {
                return null;
            }

            // A group name missing from the pattern reports Success as false, so only groups
            // present in the pattern and matched are taken.
            if (match.Groups[TrackGroupName].Success)
            {
                return match.Groups[TrackGroupName].Value;
            }
            if (match.Groups[TrackBinGroupName].Success)
            {
                // Each character goes through Convert.ToByte. For example, "AB" becomes the bytes
                // 65 and 66 before hex formatting, and a character above 255 throws
                // OverflowException.
                return HexStringHelper.ToHexString(match.Groups[TrackBinGroupName].Value.Select(Convert.ToByte).ToArray());
            }
            if (match.Groups[HexIdGroupName].Success)
            {
                return match.Groups[HexIdGroupName].Value;
            }
            
            // When the match succeeds but none of the named groups matched, the whole input is
            // returned, not just the matched text.
            return rawData;
        }
    }
}
