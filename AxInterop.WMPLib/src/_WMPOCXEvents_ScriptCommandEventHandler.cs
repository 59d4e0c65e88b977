/*
 * Declares the handler signature for script-command events, receiving the sender and a
 * _WMPOCXEvents_ScriptCommandEvent argument.
 */
namespace AxWMPLib;

public delegate void _WMPOCXEvents_ScriptCommandEventHandler(object sender, _WMPOCXEvents_ScriptCommandEvent e);
