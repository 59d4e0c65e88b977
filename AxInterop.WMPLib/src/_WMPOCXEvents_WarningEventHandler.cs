/*
 * Declares the handler signature for warning events, receiving the sender and a
 * _WMPOCXEvents_WarningEvent argument.
 */
namespace AxWMPLib;

public delegate void _WMPOCXEvents_WarningEventHandler(object sender, _WMPOCXEvents_WarningEvent e);
