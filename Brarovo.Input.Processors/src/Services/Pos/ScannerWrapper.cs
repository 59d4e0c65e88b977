/*
 * Mirrors the magnetic stripe reader wrapper for a UPOS barcode scanner. One static instance,
 * chosen by service object name, is opened, claimed and enabled. Each scan is decoded as ASCII and
 * raised through the static OnCardRolled event, while device errors raise OnCardRollFailed. Unlike
 * that wrapper, its event handlers are instance methods, and a failed claim waits before retrying.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using Microsoft.PointOfService;

namespace Brarovo.Input.Processors.Services.Pos
{
    public sealed class ScannerWrapper
    {
        /// <summary>
        /// Время, в течении которого можно попытаться взять исключительные права на PosDevice .
        /// </summary>
        private const int ClaimTimeout = 1000;
        private const string MsrErrorName = "[Error]";
        private static ScannerWrapper instance;
        private Scanner scanner;
        public static event BarcodeScannedDelegate OnCardRolled;
        public static event BarcodeErrorDelegate OnCardRollFailed;

        public static void Activate(string serviceObjectName)
        {
            // Deactivate runs first, so the previous scanner is closed and activatedScanners
            // emptied before a new one is searched for.
            Deactivate();
            var devices = PosExplorerWraper.BarcodeScannerDevices();
            foreach (DeviceInfo info in devices)
            {
                // Names that are empty or equal MsrErrorName are never opened.
                if (info.ServiceObjectName == serviceObjectName && !string.IsNullOrEmpty(info.ServiceObjectName) && info.ServiceObjectName != MsrErrorName)
                    instance = new ScannerWrapper(PosExplorerWraper.CreateScannerInstance(info), serviceObjectName);
            }
        }

        public static void Deactivate()
        {
            if (instance?.scanner != null)
            {
                // The handlers are unhooked using the same instance they were attached with in the
                // constructor.
                instance.scanner.DataEvent -= instance.Scanner_DataEvent;
                instance.scanner.ErrorEvent -= instance.Scanner_ErrorEvent;
                instance.scanner.Close();
                instance.scanner = null;
            }
            activatedScanners.Clear();
        }

        private ScannerWrapper(Scanner currentScanner, string serviceObjectName)
        {
            // For such a name the wrapper is built with no scanner and does nothing.
            if (string.IsNullOrEmpty(serviceObjectName) || serviceObjectName == MsrErrorName)
                return;
            scanner = currentScanner;
            if (!activatedScanners.Contains(serviceObjectName))
            {
                scanner.Open();
                if (!scanner.Claimed)
                {
                    try
                    {
                        scanner.Claim(ClaimTimeout);
                    }
                    catch (PosControlException)
                    {
                        // After a failed claim it waits ClaimTimeout, 1000 ms, then closes,
                        // reopens and claims once more; a second failure propagates.
                        System.Threading.Thread.Sleep(ClaimTimeout);
                        scanner.Close();
                        scanner.Open();
                        scanner.Claim(ClaimTimeout);
                    }

                }
                EnableDevice();
                scanner.ClearInput();
                activatedScanners.Add(serviceObjectName);
            }
            scanner.DataEvent += Scanner_DataEvent;
            scanner.ErrorEvent += Scanner_ErrorEvent;
        }

        private void EnableDevice()
        {
            scanner.DeviceEnabled = true;
            scanner.DataEventEnabled = true;
            scanner.FreezeEvents = false;
            scanner.AutoDisable = false;
        }
        
        private void Scanner_DataEvent(object sender, DataEventArgs e)
        {
            var asciiEncoding = Encoding.ASCII;
           
            // Re-arms data events so the next scan is delivered too.
            instance.scanner.DataEventEnabled = true;
            string barcodeData=asciiEncoding.GetString(scanner.ScanData);
            OnCardRolled?.Invoke(sender, barcodeData);
        }

        private void Scanner_ErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            instance.scanner.DataEventEnabled = true;
            // Clear makes the service drop the failed input and leave the error state.
            e.ErrorResponse = ErrorResponse.Clear;
            OnCardRollFailed?.Invoke(sender);
        }

        
        private static readonly List<string> activatedScanners = new List<string>();
    }
}
