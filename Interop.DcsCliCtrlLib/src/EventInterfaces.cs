// Stands in for the part of the vendor's type library import (Interop.DcsCliCtrlLib) that this part
// lacks: the event interfaces that the coclasses and the event providers implement, with the
// providers' event implementations, and the coclass interfaces.
namespace DcsCliCtrlLib
{
    using System.Runtime.InteropServices;

    [ComEventInterface(typeof(_IDCSStrmControlEvents), typeof(_IDCSStrmControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IDCSStrmControlEvents_Event
    {
        event _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler OnStreamOutNotify;
        event _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler OnNotifyMotionAreaChanged;
    }

    [ComEventInterface(typeof(_IDCSNoitificationEvents), typeof(_IDCSNoitificationEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
    public interface _IDCSNoitificationEvents_Event
    {
        event _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler OnNotifyMotionDetection;
        event _IDCSNoitificationEvents_OnNotifyGPInputEventHandler OnNotifyGPInput;
        event _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler OnNotifyStorageFull;
        event _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler OnNotifyStorageFailure;
        event _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler OnNotifyInRecording;
        event _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler OnNotifyInSnapshooting;
        event _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler OnNotifyInMotionDetecting;
        event _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler OnNotifyGPOutput;
        event _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler OnNotifyCameraName;
        event _IDCSNoitificationEvents_OnNotifySignalEventHandler OnNotifySignal;
        event _IDCSNoitificationEvents_OnNotifySpeakerEventHandler OnNotifySpeaker;
        event _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler OnNotifyMicrophone;
        event _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler OnNotifySocketClose;
    }

    [ComImport, Guid("1C8449D5-FA91-412A-8A66-8164D2F44BB1"), CoClass(typeof(DCSStrmControlClass))]
    public interface DCSStrmControl : IDCSStrmControl, _IDCSStrmControlEvents_Event
    {
    }

    [ComImport, Guid("DA07C5FC-9AC7-47F0-81D0-D231F1EA14D0"), CoClass(typeof(DCSNoitificationClass))]
    public interface DCSNoitification : IDCSNoitification, _IDCSNoitificationEvents_Event
    {
    }

    internal sealed partial class _IDCSStrmControlEvents_EventProvider
    {
        event _IDCSStrmControlEvents_OnStreamOutNotifyEventHandler _IDCSStrmControlEvents_Event.OnStreamOutNotify { add { this.add_OnStreamOutNotify(value); } remove { this.remove_OnStreamOutNotify(value); } }
        event _IDCSStrmControlEvents_OnNotifyMotionAreaChangedEventHandler _IDCSStrmControlEvents_Event.OnNotifyMotionAreaChanged { add { this.add_OnNotifyMotionAreaChanged(value); } remove { this.remove_OnNotifyMotionAreaChanged(value); } }
    }

    internal sealed partial class _IDCSNoitificationEvents_EventProvider
    {
        event _IDCSNoitificationEvents_OnNotifyMotionDetectionEventHandler _IDCSNoitificationEvents_Event.OnNotifyMotionDetection { add { this.add_OnNotifyMotionDetection(value); } remove { this.remove_OnNotifyMotionDetection(value); } }
        event _IDCSNoitificationEvents_OnNotifyGPInputEventHandler _IDCSNoitificationEvents_Event.OnNotifyGPInput { add { this.add_OnNotifyGPInput(value); } remove { this.remove_OnNotifyGPInput(value); } }
        event _IDCSNoitificationEvents_OnNotifyStorageFullEventHandler _IDCSNoitificationEvents_Event.OnNotifyStorageFull { add { this.add_OnNotifyStorageFull(value); } remove { this.remove_OnNotifyStorageFull(value); } }
        event _IDCSNoitificationEvents_OnNotifyStorageFailureEventHandler _IDCSNoitificationEvents_Event.OnNotifyStorageFailure { add { this.add_OnNotifyStorageFailure(value); } remove { this.remove_OnNotifyStorageFailure(value); } }
        event _IDCSNoitificationEvents_OnNotifyInRecordingEventHandler _IDCSNoitificationEvents_Event.OnNotifyInRecording { add { this.add_OnNotifyInRecording(value); } remove { this.remove_OnNotifyInRecording(value); } }
        event _IDCSNoitificationEvents_OnNotifyInSnapshootingEventHandler _IDCSNoitificationEvents_Event.OnNotifyInSnapshooting { add { this.add_OnNotifyInSnapshooting(value); } remove { this.remove_OnNotifyInSnapshooting(value); } }
        event _IDCSNoitificationEvents_OnNotifyInMotionDetectingEventHandler _IDCSNoitificationEvents_Event.OnNotifyInMotionDetecting { add { this.add_OnNotifyInMotionDetecting(value); } remove { this.remove_OnNotifyInMotionDetecting(value); } }
        event _IDCSNoitificationEvents_OnNotifyGPOutputEventHandler _IDCSNoitificationEvents_Event.OnNotifyGPOutput { add { this.add_OnNotifyGPOutput(value); } remove { this.remove_OnNotifyGPOutput(value); } }
        event _IDCSNoitificationEvents_OnNotifyCameraNameEventHandler _IDCSNoitificationEvents_Event.OnNotifyCameraName { add { this.add_OnNotifyCameraName(value); } remove { this.remove_OnNotifyCameraName(value); } }
        event _IDCSNoitificationEvents_OnNotifySignalEventHandler _IDCSNoitificationEvents_Event.OnNotifySignal { add { this.add_OnNotifySignal(value); } remove { this.remove_OnNotifySignal(value); } }
        event _IDCSNoitificationEvents_OnNotifySpeakerEventHandler _IDCSNoitificationEvents_Event.OnNotifySpeaker { add { this.add_OnNotifySpeaker(value); } remove { this.remove_OnNotifySpeaker(value); } }
        event _IDCSNoitificationEvents_OnNotifyMicrophoneEventHandler _IDCSNoitificationEvents_Event.OnNotifyMicrophone { add { this.add_OnNotifyMicrophone(value); } remove { this.remove_OnNotifyMicrophone(value); } }
        event _IDCSNoitificationEvents_OnNotifySocketCloseEventHandler _IDCSNoitificationEvents_Event.OnNotifySocketClose { add { this.add_OnNotifySocketClose(value); } remove { this.remove_OnNotifySocketClose(value); } }
    }
}
