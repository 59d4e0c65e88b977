// Stands in for the part of the vendor's type library import (AXISMEDIACONTROLLib) that this part
// lacks: the event interface that the coclass and the event provider implement, and the provider's
// other half, whose Finalize the provider's Dispose calls.
namespace AXISMEDIACONTROLLib
{
  using System;
  using System.Runtime.InteropServices;

  [ComEventInterface(typeof(_IAxisMediaControlEvents), typeof(_IAxisMediaControlEvents_EventProvider)), TypeLibType(TypeLibTypeFlags.FHidden), ComVisible(false)]
  public interface _IAxisMediaControlEvents_Event
  {
    event _IAxisMediaControlEvents_OnErrorEventHandler OnError;
    event _IAxisMediaControlEvents_OnNewImageEventHandler OnNewImage;
    event _IAxisMediaControlEvents_OnClickEventHandler OnClick;
    event _IAxisMediaControlEvents_OnDoubleClickEventHandler OnDoubleClick;
    event _IAxisMediaControlEvents_OnMouseDownEventHandler OnMouseDown;
    event _IAxisMediaControlEvents_OnMouseUpEventHandler OnMouseUp;
    event _IAxisMediaControlEvents_OnMouseMoveEventHandler OnMouseMove;
    event _IAxisMediaControlEvents_OnStatusChangeEventHandler OnStatusChange;
    event _IAxisMediaControlEvents_OnJoyDownEventHandler OnJoyDown;
    event _IAxisMediaControlEvents_OnJoyUpEventHandler OnJoyUp;
    event _IAxisMediaControlEvents_OnMouseWheelEventHandler OnMouseWheel;
    event _IAxisMediaControlEvents_OnUserWindowChangedEventHandler OnUserWindowChanged;
  }

  internal sealed partial class _IAxisMediaControlEvents_EventProvider
  {
    event _IAxisMediaControlEvents_OnErrorEventHandler _IAxisMediaControlEvents_Event.OnError { add { this.add_OnError(value); } remove { this.remove_OnError(value); } }
    event _IAxisMediaControlEvents_OnNewImageEventHandler _IAxisMediaControlEvents_Event.OnNewImage { add { this.add_OnNewImage(value); } remove { this.remove_OnNewImage(value); } }
    event _IAxisMediaControlEvents_OnClickEventHandler _IAxisMediaControlEvents_Event.OnClick { add { this.add_OnClick(value); } remove { this.remove_OnClick(value); } }
    event _IAxisMediaControlEvents_OnDoubleClickEventHandler _IAxisMediaControlEvents_Event.OnDoubleClick { add { this.add_OnDoubleClick(value); } remove { this.remove_OnDoubleClick(value); } }
    event _IAxisMediaControlEvents_OnMouseDownEventHandler _IAxisMediaControlEvents_Event.OnMouseDown { add { this.add_OnMouseDown(value); } remove { this.remove_OnMouseDown(value); } }
    event _IAxisMediaControlEvents_OnMouseUpEventHandler _IAxisMediaControlEvents_Event.OnMouseUp { add { this.add_OnMouseUp(value); } remove { this.remove_OnMouseUp(value); } }
    event _IAxisMediaControlEvents_OnMouseMoveEventHandler _IAxisMediaControlEvents_Event.OnMouseMove { add { this.add_OnMouseMove(value); } remove { this.remove_OnMouseMove(value); } }
    event _IAxisMediaControlEvents_OnStatusChangeEventHandler _IAxisMediaControlEvents_Event.OnStatusChange { add { this.add_OnStatusChange(value); } remove { this.remove_OnStatusChange(value); } }
    event _IAxisMediaControlEvents_OnJoyDownEventHandler _IAxisMediaControlEvents_Event.OnJoyDown { add { this.add_OnJoyDown(value); } remove { this.remove_OnJoyDown(value); } }
    event _IAxisMediaControlEvents_OnJoyUpEventHandler _IAxisMediaControlEvents_Event.OnJoyUp { add { this.add_OnJoyUp(value); } remove { this.remove_OnJoyUp(value); } }
    event _IAxisMediaControlEvents_OnMouseWheelEventHandler _IAxisMediaControlEvents_Event.OnMouseWheel { add { this.add_OnMouseWheel(value); } remove { this.remove_OnMouseWheel(value); } }
    event _IAxisMediaControlEvents_OnUserWindowChangedEventHandler _IAxisMediaControlEvents_Event.OnUserWindowChanged { add { this.add_OnUserWindowChanged(value); } remove { this.remove_OnUserWindowChanged(value); } }

    // Unadvises every sink still registered and lets go of the connection point.
    void Finalize()
    {
      System.Threading.Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint != null)
        {
          foreach (_IAxisMediaControlEvents_SinkHelper sinkHelper in this.m_aEventSinkHelpers)
          {
            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
          }
          System.Runtime.InteropServices.ComTypes.IConnectionPoint connectionPoint = this.m_ConnectionPoint;
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
          Marshal.ReleaseComObject(connectionPoint);
        }
      }
      catch (Exception)
      {
      }
      finally
      {
        System.Threading.Monitor.Exit(this);
      }
    }
  }
}
