// Stands in for the part of the vendor's control import (AxInterop.AXISMEDIACONTROLLib) that this
// part lacks: the event argument classes, the event handler delegates, and the multicaster that
// CreateSink hands to the control's connection point, which turns each component event into a call
// of the wrapper's RaiseOnOn method.
namespace AxAXISMEDIACONTROLLib
{
    using System;
    using System.Runtime.InteropServices;

    public delegate void _IAxisMediaControlEvents_OnErrorEventHandler(object sender, _IAxisMediaControlEvents_OnErrorEvent e);

    public class _IAxisMediaControlEvents_OnErrorEvent
    {
        public int theErrorCode;
        public string theErrorInfo;

        public _IAxisMediaControlEvents_OnErrorEvent(int theErrorCode, string theErrorInfo)
        {
            this.theErrorCode = theErrorCode;
            this.theErrorInfo = theErrorInfo;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnClickEventHandler(object sender, _IAxisMediaControlEvents_OnClickEvent e);

    public class _IAxisMediaControlEvents_OnClickEvent
    {
        public int x;
        public int y;

        public _IAxisMediaControlEvents_OnClickEvent(int x, int y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnDoubleClickEventHandler(object sender, _IAxisMediaControlEvents_OnDoubleClickEvent e);

    public class _IAxisMediaControlEvents_OnDoubleClickEvent
    {
        public int nButton;
        public int nShiftState;
        public int fX;
        public int fY;

        public _IAxisMediaControlEvents_OnDoubleClickEvent(int nButton, int nShiftState, int fX, int fY)
        {
            this.nButton = nButton;
            this.nShiftState = nShiftState;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnMouseDownEventHandler(object sender, _IAxisMediaControlEvents_OnMouseDownEvent e);

    public class _IAxisMediaControlEvents_OnMouseDownEvent
    {
        public int nButton;
        public int nShiftState;
        public int fX;
        public int fY;

        public _IAxisMediaControlEvents_OnMouseDownEvent(int nButton, int nShiftState, int fX, int fY)
        {
            this.nButton = nButton;
            this.nShiftState = nShiftState;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnMouseUpEventHandler(object sender, _IAxisMediaControlEvents_OnMouseUpEvent e);

    public class _IAxisMediaControlEvents_OnMouseUpEvent
    {
        public int nButton;
        public int nShiftState;
        public int fX;
        public int fY;

        public _IAxisMediaControlEvents_OnMouseUpEvent(int nButton, int nShiftState, int fX, int fY)
        {
            this.nButton = nButton;
            this.nShiftState = nShiftState;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnMouseMoveEventHandler(object sender, _IAxisMediaControlEvents_OnMouseMoveEvent e);

    public class _IAxisMediaControlEvents_OnMouseMoveEvent
    {
        public int nButton;
        public int nShiftState;
        public int fX;
        public int fY;

        public _IAxisMediaControlEvents_OnMouseMoveEvent(int nButton, int nShiftState, int fX, int fY)
        {
            this.nButton = nButton;
            this.nShiftState = nShiftState;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnStatusChangeEventHandler(object sender, _IAxisMediaControlEvents_OnStatusChangeEvent e);

    public class _IAxisMediaControlEvents_OnStatusChangeEvent
    {
        public int theNewStatus;
        public int theOldStatus;

        public _IAxisMediaControlEvents_OnStatusChangeEvent(int theNewStatus, int theOldStatus)
        {
            this.theNewStatus = theNewStatus;
            this.theOldStatus = theOldStatus;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnJoyDownEventHandler(object sender, _IAxisMediaControlEvents_OnJoyDownEvent e);

    public class _IAxisMediaControlEvents_OnJoyDownEvent
    {
        public int nButton;

        public _IAxisMediaControlEvents_OnJoyDownEvent(int nButton)
        {
            this.nButton = nButton;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnJoyUpEventHandler(object sender, _IAxisMediaControlEvents_OnJoyUpEvent e);

    public class _IAxisMediaControlEvents_OnJoyUpEvent
    {
        public int nButton;

        public _IAxisMediaControlEvents_OnJoyUpEvent(int nButton)
        {
            this.nButton = nButton;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnMouseWheelEventHandler(object sender, _IAxisMediaControlEvents_OnMouseWheelEvent e);

    public class _IAxisMediaControlEvents_OnMouseWheelEvent
    {
        public int nShiftState;
        public int delta;
        public int fX;
        public int fY;

        public _IAxisMediaControlEvents_OnMouseWheelEvent(int nShiftState, int delta, int fX, int fY)
        {
            this.nShiftState = nShiftState;
            this.delta = delta;
            this.fX = fX;
            this.fY = fY;
        }
    }

    public delegate void _IAxisMediaControlEvents_OnUserWindowChangedEventHandler(object sender, _IAxisMediaControlEvents_OnUserWindowChangedEvent e);

    public class _IAxisMediaControlEvents_OnUserWindowChangedEvent
    {
        public short theID;
        public int theXPos;
        public int theYPos;
        public int theWidth;
        public int theHeight;
        public int theState;
        public bool isForced;

        public _IAxisMediaControlEvents_OnUserWindowChangedEvent(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced)
        {
            this.theID = theID;
            this.theXPos = theXPos;
            this.theYPos = theYPos;
            this.theWidth = theWidth;
            this.theHeight = theHeight;
            this.theState = theState;
            this.isForced = isForced;
        }
    }

    [ClassInterface(ClassInterfaceType.None)]
    public class AxAxisMediaControlEventMulticaster : AXISMEDIACONTROLLib._IAxisMediaControlEvents
    {
        private AxAxisMediaControl parent;

        public AxAxisMediaControlEventMulticaster(AxAxisMediaControl parent)
        {
            this.parent = parent;
        }

        public virtual void OnError(int theErrorCode, string theErrorInfo)
        {
            this.parent.RaiseOnOnError(this.parent, new _IAxisMediaControlEvents_OnErrorEvent(theErrorCode, theErrorInfo));
        }

        public virtual void OnNewImage()
        {
            this.parent.RaiseOnOnNewImage(this.parent, EventArgs.Empty);
        }

        public virtual void OnClick(int x, int y)
        {
            this.parent.RaiseOnOnClick(this.parent, new _IAxisMediaControlEvents_OnClickEvent(x, y));
        }

        public virtual void OnDoubleClick(int nButton, int nShiftState, int fX, int fY)
        {
            this.parent.RaiseOnOnDoubleClick(this.parent, new _IAxisMediaControlEvents_OnDoubleClickEvent(nButton, nShiftState, fX, fY));
        }

        public virtual void OnMouseDown(int nButton, int nShiftState, int fX, int fY)
        {
            this.parent.RaiseOnOnMouseDown(this.parent, new _IAxisMediaControlEvents_OnMouseDownEvent(nButton, nShiftState, fX, fY));
        }

        public virtual void OnMouseUp(int nButton, int nShiftState, int fX, int fY)
        {
            this.parent.RaiseOnOnMouseUp(this.parent, new _IAxisMediaControlEvents_OnMouseUpEvent(nButton, nShiftState, fX, fY));
        }

        public virtual void OnMouseMove(int nButton, int nShiftState, int fX, int fY)
        {
            this.parent.RaiseOnOnMouseMove(this.parent, new _IAxisMediaControlEvents_OnMouseMoveEvent(nButton, nShiftState, fX, fY));
        }

        public virtual void OnStatusChange(int theNewStatus, int theOldStatus)
        {
            this.parent.RaiseOnOnStatusChange(this.parent, new _IAxisMediaControlEvents_OnStatusChangeEvent(theNewStatus, theOldStatus));
        }

        public virtual void OnJoyDown(int nButton)
        {
            this.parent.RaiseOnOnJoyDown(this.parent, new _IAxisMediaControlEvents_OnJoyDownEvent(nButton));
        }

        public virtual void OnJoyUp(int nButton)
        {
            this.parent.RaiseOnOnJoyUp(this.parent, new _IAxisMediaControlEvents_OnJoyUpEvent(nButton));
        }

        public virtual void OnMouseWheel(int nShiftState, int delta, int fX, int fY)
        {
            this.parent.RaiseOnOnMouseWheel(this.parent, new _IAxisMediaControlEvents_OnMouseWheelEvent(nShiftState, delta, fX, fY));
        }

        public virtual void OnUserWindowChanged(short theID, int theXPos, int theYPos, int theWidth, int theHeight, int theState, bool isForced)
        {
            this.parent.RaiseOnOnUserWindowChanged(this.parent, new _IAxisMediaControlEvents_OnUserWindowChangedEvent(theID, theXPos, theYPos, theWidth, theHeight, theState, isForced));
        }
    }
}
