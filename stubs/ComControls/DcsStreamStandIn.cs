// Stand-in for the camera vendor's stream control (DCSStrmControlClass), which needs Windows, the
// vendor's licensed control and a network camera. It plays once it has an authentication, sends
// audio out with the stream-out notification, and keeps motion detection areas, notifying each
// change; its events reach handlers through the interop's event provider and sink helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using DcsCliCtrlLib;

namespace ComControls
{
    public class DcsStreamStandIn : ConnectionPoints<_IDCSStrmControlEvents>, DCSStrmControl
    {
        private readonly SortedDictionary<int, string> motionAreas = new SortedDictionary<int, string>();
        private string authentication;
        private bool streamingOut;

        public bool Playing { get; private set; }

        public event _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler OnStreamOutNotify { add { Events<_IDCSStrmControlEvents_Event>().OnStreamOutNotify += value; } remove { Events<_IDCSStrmControlEvents_Event>().OnStreamOutNotify -= value; } }
        public event _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler OnNotifyMotionAreaChanged { add { Events<_IDCSStrmControlEvents_Event>().OnNotifyMotionAreaChanged += value; } remove { Events<_IDCSStrmControlEvents_Event>().OnNotifyMotionAreaChanged -= value; } }

        public void SetAuthentication(string szAuth)
        {
            authentication = szAuth;
        }

        /// <summary>Returns 1 when playing, 0 when refused for want of an authentication.</summary>
        public int Play()
        {
            Playing = !string.IsNullOrEmpty(authentication);
            return Playing ? 1 : 0;
        }

        public void Stop()
        {
            Playing = false;
            if (streamingOut)
                StopStreamOut();
        }

        public int StartStreamOut()
        {
            streamingOut = Playing;
            Raise(s => s.OnStreamOutNotify(streamingOut ? 1 : 0));
            return streamingOut ? 1 : 0;
        }

        public int StopStreamOut()
        {
            streamingOut = false;
            Raise(s => s.OnStreamOutNotify(0));
            return 1;
        }

        public int IsAudioStreamOut()
        {
            return streamingOut ? 1 : 0;
        }

        public void SetMotionDetectionData(string mdPosition, int nIndex)
        {
            motionAreas[nIndex] = mdPosition;
            Raise(s => s.OnNotifyMotionAreaChanged(nIndex));
        }

        /// <summary>The areas as index:position, separated by semicolons.</summary>
        public string GetMotionDetectionData()
        {
            return string.Join(";", motionAreas.Select(a => a.Key + ":" + a.Value));
        }

        public int Snapshot() { throw new NotSupportedException(); }
        public float GetCurFPS() { throw new NotSupportedException(); }
        public string GetCurFPSStr() { throw new NotSupportedException(); }
        public int SetVideoWindowOwner(int Owner) { throw new NotSupportedException(); }
        public void SetMsgDrainedWnd(int DrainedWnd) { throw new NotSupportedException(); }
        public int RecordStreamIn(int AVOption) { throw new NotSupportedException(); }
        public void StopRecordStreamIn(int AVOption) { throw new NotSupportedException(); }
        public int IsOnRecordStreamIn(int AVOption) { throw new NotSupportedException(); }
        public int LiveStreamIn(int AVOption) { throw new NotSupportedException(); }
        public void StopLiveStreamIn(int AVOption) { throw new NotSupportedException(); }
        public int IsOnLiveStreamIn(int AVOption) { throw new NotSupportedException(); }
        public string SelectDirectory(object varDefPath) { throw new NotSupportedException(); }
        public int EnablePTWnd(int newVal) { throw new NotSupportedException(); }
        public int PTHome() { throw new NotSupportedException(); }
        public int PTCalibration() { throw new NotSupportedException(); }
        public void ShowMotionDetectionInput() { throw new NotSupportedException(); }
        public void SetMotionDetectionMode(int mode) { throw new NotSupportedException(); }
        public void SetMDMouseState(int lMouseState) { throw new NotSupportedException(); }
        public int ClearAllMDMatrix() { throw new NotSupportedException(); }
        public void UseProxy(int bUse) { throw new NotSupportedException(); }
        public void AmplifyAduio(double dbRatio) { throw new NotSupportedException(); }
        public void EnableAmplify(int bAmplify) { throw new NotSupportedException(); }
        public void SetSubFolder(string sSubFolder) { throw new NotSupportedException(); }
        public int SetFullScreen(int newVal) { throw new NotSupportedException(); }
        public int IsFullScreen() { throw new NotSupportedException(); }
        public int EnableDigitalZoom(int newVal) { throw new NotSupportedException(); }
        public int SetStreamType(int nStreamType) { throw new NotSupportedException(); }
        public int SetZoomRatio(double dbRatio) { throw new NotSupportedException(); }
        public double GetZoomRatio() { throw new NotSupportedException(); }
        public int GetIEProxyEnable() { throw new NotSupportedException(); }
        public string GetIEProxy() { throw new NotSupportedException(); }
        public int GetIEProxyPort() { throw new NotSupportedException(); }
        public int DynamicProfile(int bDynamic) { throw new NotSupportedException(); }
    }
}
