/*
 * Keeps at most one static wrapper around a UPOS magnetic stripe reader chosen by service object
 * name, and turns its data and error events into the static OnCardRolled and OnCardRollFailed
 * events. Activate first tears down the previous device through Deactivate. It then finds the
 * matching device and gets its cached control from PosExplorerWraper, and the constructor opens,
 * claims and enables that control. Swiped track data is decoded as ASCII and passed on as three
 * strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.PointOfService;

namespace Brarovo.Input.Processors.Services.Pos
{
    public sealed class MagneticStripeReaderWrapper
    {
        /// <summary>
        /// Время, в течении которого можно попытаться взять исключительные права на PosDevice .
        /// </summary>
        private const int ClaimTimeout = 1000;
        private const string MsrErrorName = "[Error]";
        private static MagneticStripeReaderWrapper instance;
        public static event MsrCardSlidedDelegate OnCardRolled;
        public static event MsrErrorDelegate OnCardRollFailed;
        private Msr msr;

        private MagneticStripeReaderWrapper(Msr currentMsr, string serviceObjectName)
        {
            if (string.IsNullOrEmpty(serviceObjectName) || serviceObjectName == MsrErrorName)
                return;
            msr = currentMsr;
            // activatedMSRs keeps a device from being opened and claimed twice; Deactivate empties
            // it.
            if (!activatedMSRs.Contains(serviceObjectName))
            {
                msr.Open();
                if (!msr.Claimed)
                {
                    try
                    {
                        msr.Claim(ClaimTimeout);
                    }
                    catch (PosControlException)
                    {
                        msr.Close();
                        msr.Open();
                        msr.Claim(ClaimTimeout);
                    }

                }
                EnableDevice();
                // Pending input is dropped, so only swipes made after activation are reported.
                msr.ClearInput();
                activatedMSRs.Add(serviceObjectName);
            }
            msr.DataEvent += Msr_DataEvent;
            msr.ErrorEvent += Msr_ErrorEvent;
        }

        public static void Activate(string serviceObjectName)
        {
            Deactivate();
            var devices = PosExplorerWraper.MsrDevices();
            foreach (DeviceInfo info in devices)
            {
                if (info.ServiceObjectName == serviceObjectName && !string.IsNullOrEmpty(info.ServiceObjectName) && info.ServiceObjectName != MsrErrorName)
                    instance = new MagneticStripeReaderWrapper(PosExplorerWraper.CreateMsrInstance(info), serviceObjectName);
            }
        }

        public static void Deactivate()
        {
            if (instance?.msr != null)
            {
                instance.msr.DataEvent -= Msr_DataEvent;
                instance.msr.ErrorEvent -= Msr_ErrorEvent;
                instance.msr.Close();
                instance.msr = null;
            }
            activatedMSRs.Clear();
        }

        private void EnableDevice()
        {
            msr.DeviceEnabled = true;
            msr.DataEventEnabled = true;
            msr.FreezeEvents = false;
            msr.AutoDisable = false;
        }

        private static void Msr_DataEvent(object sender, DataEventArgs e)
        {
            var asciiEncoding = Encoding.ASCII;
            // Data events are switched back on so the next swipe is also delivered.
            instance.msr.DataEventEnabled = true;
            // List order is track 1, track 2, track 3.
            List<string> cardData = new List<string>
            {
                asciiEncoding.GetString(instance.msr.Track1Data),
                asciiEncoding.GetString(instance.msr.Track2Data),
                asciiEncoding.GetString(instance.msr.Track3Data)
            };
            OnCardRolled?.Invoke(sender, cardData);
        }

        private static void Msr_ErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            instance.msr.DataEventEnabled = true;
            // Clear makes the service drop the failed input and leave the error state.
            e.ErrorResponse = ErrorResponse.Clear;
            OnCardRollFailed?.Invoke(sender);
        }

        private static readonly List<string> activatedMSRs = new List<string>();
    }
}
