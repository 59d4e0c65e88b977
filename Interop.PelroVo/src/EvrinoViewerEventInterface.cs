// Stands in for the part of the vendor's type library import (Interop.PelroVo) that this part
// lacks: the event interface that the coclass and the event provider implement, the coclass
// interface, and the provider's other half, whose Finalize the provider's Dispose calls.
namespace PelroVo
{
    [System.Runtime.InteropServices.ComEventInterface(typeof(_DEvrinoViewerEvents), typeof(_DEvrinoViewerEvents_EventProvider))]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public interface _DEvrinoViewerEvents_Event
    {
        event _DEvrinoViewerEvents_MDClickEventHandler MDClick;
        event _DEvrinoViewerEvents_AVIPathEventHandler AVIPath;
        event _DEvrinoViewerEvents_LBtnDownEventHandler LBtnDown;
        event _DEvrinoViewerEvents_ConnStatusEventHandler ConnStatus;
        event _DEvrinoViewerEvents_RxVideoFrameEventHandler RxVideoFrame;
        event _DEvrinoViewerEvents_RxAudioFrameEventHandler RxAudioFrame;
    }

    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.Guid("1E07F969-3113-4F6A-B9A6-33C44F0BC5C6")]
    [System.Runtime.InteropServices.CoClass(typeof(EvrinoViewerClass))]
    public interface EvrinoViewer : _DEvrinoViewer, _DEvrinoViewerEvents_Event
    {
    }

    internal sealed partial class _DEvrinoViewerEvents_EventProvider
    {
        event _DEvrinoViewerEvents_MDClickEventHandler _DEvrinoViewerEvents_Event.MDClick { add { this.add_MDClick(value); } remove { this.remove_MDClick(value); } }
        event _DEvrinoViewerEvents_AVIPathEventHandler _DEvrinoViewerEvents_Event.AVIPath { add { this.add_AVIPath(value); } remove { this.remove_AVIPath(value); } }
        event _DEvrinoViewerEvents_LBtnDownEventHandler _DEvrinoViewerEvents_Event.LBtnDown { add { this.add_LBtnDown(value); } remove { this.remove_LBtnDown(value); } }
        event _DEvrinoViewerEvents_ConnStatusEventHandler _DEvrinoViewerEvents_Event.ConnStatus { add { this.add_ConnStatus(value); } remove { this.remove_ConnStatus(value); } }
        event _DEvrinoViewerEvents_RxVideoFrameEventHandler _DEvrinoViewerEvents_Event.RxVideoFrame { add { this.add_RxVideoFrame(value); } remove { this.remove_RxVideoFrame(value); } }
        event _DEvrinoViewerEvents_RxAudioFrameEventHandler _DEvrinoViewerEvents_Event.RxAudioFrame { add { this.add_RxAudioFrame(value); } remove { this.remove_RxAudioFrame(value); } }

        /// <summary>
        /// Unadvises every helper still registered and lets go of the connection point.
        /// </summary>
        void Finalize()
        {
            lock (this)
            {
                try
                {
                    if ((this.m_ConnectionPoint != null))
                    {
                        foreach (_DEvrinoViewerEvents_SinkHelper tempSinkHelper in this.m_aEventSinkHelpers)
                        {
                            this.m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);
                        }
                        System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = this.m_ConnectionPoint;
                        this.m_ConnectionPoint = null;
                        this.m_aEventSinkHelpers = null;
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(tempConnectionPoint);
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
