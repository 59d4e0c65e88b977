// Stand-in for the PelroVo camera viewer control (EvrinoViewerClass), which needs Windows, the
// registered control and a camera. It keeps the camera address and port, connects on open and
// disconnects on close with the connection status event, and raises the motion detection click
// that a user's click on an area gives; its events reach handlers through the interop's event
// provider and sink helpers.
using System;
using PelroVo;

namespace ComControls
{
    public class EvrinoViewerStandIn : ConnectionPoints<_DEvrinoViewerEvents>, EvrinoViewer
    {
        // The stand-in's own connection states.
        public const short Disconnected = 0, Connected = 1;

        private string remoteIP;
        private short status = Disconnected;

        public int BasePort { get; private set; }

        public event _DEvrinoViewerEvents_MDClickEventHandler MDClick { add { Events<_DEvrinoViewerEvents_Event>().MDClick += value; } remove { Events<_DEvrinoViewerEvents_Event>().MDClick -= value; } }
        public event _DEvrinoViewerEvents_AVIPathEventHandler AVIPath { add { Events<_DEvrinoViewerEvents_Event>().AVIPath += value; } remove { Events<_DEvrinoViewerEvents_Event>().AVIPath -= value; } }
        public event _DEvrinoViewerEvents_LBtnDownEventHandler LBtnDown { add { Events<_DEvrinoViewerEvents_Event>().LBtnDown += value; } remove { Events<_DEvrinoViewerEvents_Event>().LBtnDown -= value; } }
        public event _DEvrinoViewerEvents_ConnStatusEventHandler ConnStatus { add { Events<_DEvrinoViewerEvents_Event>().ConnStatus += value; } remove { Events<_DEvrinoViewerEvents_Event>().ConnStatus -= value; } }
        public event _DEvrinoViewerEvents_RxVideoFrameEventHandler RxVideoFrame { add { Events<_DEvrinoViewerEvents_Event>().RxVideoFrame += value; } remove { Events<_DEvrinoViewerEvents_Event>().RxVideoFrame -= value; } }
        public event _DEvrinoViewerEvents_RxAudioFrameEventHandler RxAudioFrame { add { Events<_DEvrinoViewerEvents_Event>().RxAudioFrame += value; } remove { Events<_DEvrinoViewerEvents_Event>().RxAudioFrame -= value; } }

        public void SetRemoteIP(string pCameraIP)
        {
            remoteIP = pCameraIP;
        }

        public bool SetBasePortNumber(string PortStr)
        {
            int port;
            if (!int.TryParse(PortStr, out port) || port < 1 || port > 65535)
                return false;
            BasePort = port;
            return true;
        }

        public void ViewerOpen()
        {
            SetStatus(string.IsNullOrEmpty(remoteIP) ? Disconnected : Connected);
        }

        public void ViewerClose()
        {
            SetStatus(Disconnected);
        }

        public short GetConnectStatus()
        {
            return status;
        }

        /// <summary>What a user's click on a motion detection area gives.</summary>
        public void ClickMotionArea(short index)
        {
            Raise(s => s.MDClick(index));
        }

        private void SetStatus(short value)
        {
            status = value;
            Raise(s => s.ConnStatus(value));
        }

        public void StartVideoRecord() { throw new NotSupportedException(); }
        public void StopVideoRecord() { throw new NotSupportedException(); }
        public void SetFilePath(string pFilePath) { throw new NotSupportedException(); }
        public bool AudioStart() { throw new NotSupportedException(); }
        public void AudioStop() { throw new NotSupportedException(); }
        public string encode() { throw new NotSupportedException(); }
        public void SetImageSize(short Width, short Height) { throw new NotSupportedException(); }
        public int Status(ref int InBufferPtr) { throw new NotSupportedException(); }
        public string GetMDDRect(short mdCount, short per1, short per2, short per3) { throw new NotSupportedException(); }
        public short SetClientCookie(string CookieBuf) { throw new NotSupportedException(); }
        public bool SetStreamPortNumber(string PortStr) { throw new NotSupportedException(); }
        public void SetMDPage() { throw new NotSupportedException(); }
        public void SetPTLocation(short x, short y) { throw new NotSupportedException(); }
        public void PanTilt(short Status) { throw new NotSupportedException(); }
        public void ZoomIn(short Status) { throw new NotSupportedException(); }
        public void UpsideDown(short Status) { throw new NotSupportedException(); }
        public void Mirrored(short Status) { throw new NotSupportedException(); }
        public void SetVideoFormat(short Format) { throw new NotSupportedException(); }
        public void SetDisplayOn(short On) { throw new NotSupportedException(); }
        public void SetFileName(string pFileName) { throw new NotSupportedException(); }
        public int GetImageRawData(ref int pBuf, int BufLen) { throw new NotSupportedException(); }
        public short GetResolution() { throw new NotSupportedException(); }
        public void SetFirmwareVer(string VerString) { throw new NotSupportedException(); }
        public void SetModelID(string id) { throw new NotSupportedException(); }
        public string GetAVIPath() { throw new NotSupportedException(); }
        public void OpenMDD(short index, string szMDDName) { throw new NotSupportedException(); }
        public void OpenMSD() { throw new NotSupportedException(); }
        public void SetAVIPath() { throw new NotSupportedException(); }
        public void SetIEMax() { throw new NotSupportedException(); }
        public void SetMDDName(short index, string szMDDName) { throw new NotSupportedException(); }
        public void SetMDDPosition(short index, string szName, short x1, short y1, short x2, short y2) { throw new NotSupportedException(); }
        public void SnapVideo() { throw new NotSupportedException(); }
        public short GetSelMD() { throw new NotSupportedException(); }
    }
}
