// Stand-in for the COM connection points of an ActiveX control: the base of the stand-in controls.
// A sink advised here gets the control's events, as the control's outgoing interface TEvents; the
// event provider named by an _Event interface's ComEventInterface attribute is created here, with
// this control as its connection point container, as the runtime does for a COM object.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace ComControls
{
    public abstract class ConnectionPoints<TEvents> : IConnectionPointContainer, IConnectionPoint where TEvents : class
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);

        private readonly Dictionary<int, TEvents> sinks = new Dictionary<int, TEvents>();
        private int lastCookie;
        private object eventProvider;

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(TEvents).GUID)
                throw new COMException("No connection point for " + riid, CONNECT_E_NOCONNECTION);
            ppCP = this;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void GetConnectionInterface(out Guid pIID)
        {
            pIID = typeof(TEvents).GUID;
        }

        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC)
        {
            ppCPC = this;
        }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            sinks.Add(pdwCookie, (TEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
                throw new COMException("No sink advised with cookie " + dwCookie, CONNECT_E_NOCONNECTION);
        }

        public void EnumConnections(out IEnumConnections ppEnum)
        {
            throw new NotSupportedException();
        }

        /// <summary>Calls every advised sink, in the order they were advised.</summary>
        protected void Raise(Action<TEvents> call)
        {
            foreach (TEvents sink in new List<TEvents>(sinks.Values))
                call(sink);
        }

        /// <summary>The event provider of the _Event interface TEventInterface, created on first use.</summary>
        protected TEventInterface Events<TEventInterface>()
        {
            if (eventProvider == null)
            {
                var attribute = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(TEventInterface), typeof(ComEventInterfaceAttribute));
                eventProvider = Activator.CreateInstance(attribute.EventProvider, this);
            }
            return (TEventInterface)eventProvider;
        }
    }
}
