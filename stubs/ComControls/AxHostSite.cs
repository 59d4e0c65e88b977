// Stand-in for what AxHost does on Windows when its control's window is created, which Mono doesn't
// do: create the ActiveX control, attach the wrapper's interface to it and advise the wrapper's event
// sink on the control's connection point. Here the control is a managed stand-in that the caller
// passes in; it is put where AxHost keeps its control, and the wrapper's own AttachInterfaces runs.
// AxHost's CreateSink is not called: on Mono its connection point cookie fails, also in its finalizer.
using System;
using System.Reflection;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;

namespace ComControls
{
    public static class AxHostSite
    {
        private static readonly FieldInfo instance = typeof(AxHost).GetField("instance", BindingFlags.Instance | BindingFlags.NonPublic);

        public static void Attach(AxHost host, object control, object eventSink, Type eventInterface)
        {
            instance.SetValue(host, control);
            host.GetType().GetMethod("AttachInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, null);
            Guid iid = eventInterface.GUID;
            IConnectionPoint point;
            ((IConnectionPointContainer)control).FindConnectionPoint(ref iid, out point);
            int cookie;
            point.Advise(eventSink, out cookie);
        }

        /// <summary>Takes the stand-in away again, so that AxHost.Dispose doesn't release it as a COM object.</summary>
        public static void Detach(AxHost host)
        {
            instance.SetValue(host, null);
        }
    }
}
