/*
 * Declares the handler signature for position-change events: a sender object plus a
 * _WMPOCXEvents_PositionChangeEvent argument.
 */
namespace AxWMPLib;

public delegate void _WMPOCXEvents_PositionChangeEventHandler(object sender, _WMPOCXEvents_PositionChangeEvent e);
