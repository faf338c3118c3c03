namespace MiviLin
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    // Event sink helper
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _DDravezaPosOcxEvents_SinkHelper : _DDravezaPosOcxEvents
    {
        /// <summary>
        /// Cookie of the connection point this sink is connected to.
        /// </summary>
        public int m_dwCookie;

        internal _DDravezaPosOcxEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }

    // Helper class containing Add and Remove event methods 
    internal sealed class _DDravezaPosOcxEvents_EventProvider : _DDravezaPosOcxEvents_Event, IDisposable
    {
        /// <summary>
        /// Connection point container the event sink is connected to 
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// List of our sinks 
        /// </summary>
        ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Connection Point for this event interface. Only one connection point per event interface. Cannot be multicast.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Get the IConnectionPoint for this event interface and create the list of sinks.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // IID of the event source interface. If the control has no connection point for it,
            // FindConnectionPoint throws a COMException instead of returning null.
            Guid eventsGuid = new Guid("C9CB0716-50F7-4901-B3D6-CDA726A06BBC");
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // The connection point and the sink list are set only here. Until Init runs, both
            // fields stay null, so callers must run Init before touching either.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="container"></param>
        public _DDravezaPosOcxEvents_EventProvider(Object container)
        {
            // Throws InvalidCastException if the object does not implement
            // IConnectionPointContainer. No connection point is looked up until Init runs.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Call Dispose when you are finished using the event provider.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }

    // Declaration of the COM class
    [ComImport]
    [Guid("5C41929F-BAD3-4302-83DE-FA68ABAFF8B7")]
    [ComSourceInterfaces(typeof(_DDravezaPosOcxEvents))]
    [TypeLibType(TypeLibTypeFlags.FCanCreate | TypeLibTypeFlags.FControl)]
    [ClassInterface(ClassInterfaceType.None)]
    public class DravezaPosOcxClass : _DDravezaPosOcx, DravezaPosOcx, _DDravezaPosOcxEvents_Event
    {
        /// <summary>
        /// These DispIds must stay equal to the ones on _DDravezaPosOcx. The runtime supplies the
        /// bodies and routes each call to the control by that number.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern short Init();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern short DRAVEZA_Approval();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        public virtual extern short IC_KeyDownload();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        public virtual extern short CAT_Print();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        public virtual extern short CAT_Status();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(87)]
        public virtual extern short CAT_KickDrawer();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(88)]
        public virtual extern short CAT_GetSign();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(90)]
        public virtual extern short MakeTORLAVIK3Format();
    }

    // Declaration of the _DDravezaPosOcx interface
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [Guid("3404505B-ACCB-495B-8D68-2BA784158568")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _DDravezaPosOcx
    {
        /// <summary>
        /// The interface is dispatch-only, so every call goes through IDispatch::Invoke with the
        /// DispId. Member order here sets no layout, but each DispId must equal the number the
        /// control expects.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        short Init();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        short DRAVEZA_Approval();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(29)]
        short IC_KeyDownload();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(76)]
        short CAT_Print();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(82)]
        short CAT_Status();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(87)]
        short CAT_KickDrawer();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(88)]
        short CAT_GetSign();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(90)]
        short MakeTORLAVIK3Format();
    }
}
