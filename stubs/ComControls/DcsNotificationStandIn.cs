// Stand-in for the camera vendor's notification control (DCSNoitificationClass), which needs
// Windows, the vendor's licensed control and a network camera. Started with an authentication, it
// reports the camera's motion detection; without one, the camera closes the socket. Its events
// reach handlers through the interop's event provider and sink helpers.
using System;
using DcsCliCtrlLib;

namespace ComControls
{
    public class DcsNotificationStandIn : ConnectionPoints<_IDCSNoitificationEvents>, DCSNoitification
    {
        private string authentication;
        private bool started;

        public event _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler OnNotifyMotionDetection { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyMotionDetection += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyMotionDetection -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyGPInputEventHandler OnNotifyGPInput { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyGPInput += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyGPInput -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler OnNotifyStorageFull { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyStorageFull += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyStorageFull -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler OnNotifyStorageFailure { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyStorageFailure += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyStorageFailure -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler OnNotifyInRecording { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyInRecording += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyInRecording -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler OnNotifyInSnapshooting { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyInSnapshooting += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyInSnapshooting -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler OnNotifyInMotionDetecting { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyInMotionDetecting += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyInMotionDetecting -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler OnNotifyGPOutput { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyGPOutput += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyGPOutput -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler OnNotifyCameraName { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyCameraName += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyCameraName -= value; } }
        public event _IDCSNoitificationEvents_OnNotifySignalEventHandler OnNotifySignal { add { Events<_IDCSNoitificationEvents_Event>().OnNotifySignal += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifySignal -= value; } }
        public event _IDCSNoitificationEvents_OnNotifySpeakerEventHandler OnNotifySpeaker { add { Events<_IDCSNoitificationEvents_Event>().OnNotifySpeaker += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifySpeaker -= value; } }
        public event _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler OnNotifyMicrophone { add { Events<_IDCSNoitificationEvents_Event>().OnNotifyMicrophone += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifyMicrophone -= value; } }
        public event _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler OnNotifySocketClose { add { Events<_IDCSNoitificationEvents_Event>().OnNotifySocketClose += value; } remove { Events<_IDCSNoitificationEvents_Event>().OnNotifySocketClose -= value; } }

        public void SetAuthentication(string szAuth)
        {
            authentication = szAuth;
        }

        public void StartNotification()
        {
            started = !string.IsNullOrEmpty(authentication);
            if (!started)
                Raise(s => s.OnNotifySocketClose(0));
        }

        /// <summary>Returns 1 when notification was running, 0 otherwise.</summary>
        public int StopNotification()
        {
            int result = started ? 1 : 0;
            started = false;
            return result;
        }

        /// <summary>What the camera gives when it detects motion in a region.</summary>
        public void MotionDetected(int region)
        {
            if (started)
                Raise(s => s.OnNotifyMotionDetection(region, 1));
        }

        public void UseProxy(int bUse) { throw new NotSupportedException(); }
        public int GetIEProxyEnable() { throw new NotSupportedException(); }
        public string GetIEProxy() { throw new NotSupportedException(); }
        public int GetIEProxyPort() { throw new NotSupportedException(); }
    }
}
