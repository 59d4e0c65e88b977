// Stands in for the event argument classes of the vendor's control import (AxInterop.WMPLib) that
// this part's delegates carry.
namespace AxWMPLib;

public class _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEvent
{
    public string bstrPlaylistName;

    public _WMPOCXEvents_PlaylistCollectionPlaylistRemovedEvent(string bstrPlaylistName)
    {
        this.bstrPlaylistName = bstrPlaylistName;
    }
}

public class _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEvent
{
    public string bstrPlaylistName;
    public bool varfIsDeleted;

    public _WMPOCXEvents_PlaylistCollectionPlaylistSetAsDeletedEvent(string bstrPlaylistName, bool varfIsDeleted)
    {
        this.bstrPlaylistName = bstrPlaylistName;
        this.varfIsDeleted = varfIsDeleted;
    }
}

public class _WMPOCXEvents_PositionChangeEvent
{
    public double oldPosition;
    public double newPosition;

    public _WMPOCXEvents_PositionChangeEvent(double oldPosition, double newPosition)
    {
        this.oldPosition = oldPosition;
        this.newPosition = newPosition;
    }
}

public class _WMPOCXEvents_ScriptCommandEvent
{
    public string scType;
    public string param;

    public _WMPOCXEvents_ScriptCommandEvent(string scType, string param)
    {
        this.scType = scType;
        this.param = param;
    }
}

public class _WMPOCXEvents_WarningEvent
{
    public int warningType;
    public int param;
    public string description;

    public _WMPOCXEvents_WarningEvent(int warningType, int param, string description)
    {
        this.warningType = warningType;
        this.param = param;
        this.description = description;
    }
}
