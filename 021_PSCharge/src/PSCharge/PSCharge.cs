/*
 * Declares three dispatch-only COM interfaces, __Debit, __Gift and __OffLine, each listing the
 * user-input notifications a COM object can raise. It also declares one delegate type per
 * notification, so .NET code can hold handlers with matching signatures. The interfaces are
 * ComImport types keyed by their Guid, so the runtime rather than this code supplies the calls,
 * and because they are IDispatch-based a member is reached by its DispId rather than by its
 * position. Each delegate copies its interface method's parameter list exactly, so the two must
 * change together. Warning 1591, for missing XML doc comments, is turned off here and turned back
 * on after the namespace.
 */
#pragma warning disable 1591

namespace PSCharge
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid identifies the COM interface this declaration stands for and must stay unchanged.
    /// FDispatchable with InterfaceIsIDispatch means callers bind through IDispatch, FNonExtensible
    /// means the dispatch surface is limited to the listed members, and FHidden keeps the type out
    /// of type-library browsers.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    [Guid("CB4B53C8-D4B7-4309-A1CE-010634C676E6")]
    public interface __Debit
    {

        /// <summary>
        /// DispId 1 is the number the COM side uses for this call. In __Debit, Click holds 1,
        /// whereas in __Gift and __OffLine Resize takes 1 and Click takes 2, so ids are not shared
        /// across the three interfaces and each must match its own source.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Click();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DblClick();

        /// <summary>
        /// KeyCode and Shift are passed by reference in both directions, so any value a receiver
        /// writes into them is seen by the caller after the call returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyDown(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        /// <summary>
        /// KeyAscii is a single 16-bit value, also passed by reference, so a receiver may replace
        /// the character code the caller sees.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyPress(
            [In, Out] ref short KeyAscii);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyUp(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        /// <summary>
        /// Button and Shift are 16-bit integers and X and Y are single-precision floats, all passed
        /// by reference. The same four-argument shape recurs for MouseMove and MouseUp and in the
        /// other two interfaces.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseDown(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseMove(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseUp(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);
    }

    /// <summary>
    /// Delegates are marked ComVisible(false) so they are not exposed to COM. Each name pairs an
    /// interface with one of its methods, and each signature mirrors that method; this one takes no
    /// arguments.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Debit_ClickEventHandler();

    [ComVisible(false)]
    public delegate void __Debit_DblClickEventHandler();

    /// <summary>
    /// Keeps the ref and [In, Out] markings of __Debit.KeyDown, so a handler bound to this type can
    /// pass changed KeyCode and Shift values back to its caller.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Debit_KeyDownEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __Debit_KeyPressEventHandler(
        [In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void __Debit_KeyUpEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __Debit_MouseDownEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __Debit_MouseMoveEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __Debit_MouseUpEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    /// <summary>
    /// Uses the same attribute set as __Debit under a different Guid, and its member list adds
    /// Resize ahead of the shared input notifications.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    [Guid("3A592CA6-BAF2-4400-A655-6918B24AA895")]
    public interface __Gift
    {

        /// <summary>
        /// Resize takes DispId 1 here, which moves Click to 2 and puts each later member one higher
        /// than in __Debit, ending with MouseUp at 9.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Resize();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Click();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyDown(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyPress(
            [In, Out] ref short KeyAscii);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyUp(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        /// <summary>
        /// Unlike every other member of the three interfaces, the mouse members of __Gift carry no
        /// TypeLibFunc FHidden attribute, so their visibility in type-library browsers differs.
        /// Their dispatch ids and signatures follow the same pattern as the others.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        void MouseDown(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        void MouseMove(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        void MouseUp(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);
    }

    /// <summary>
    /// The __Gift delegates follow the same one-delegate-per-method scheme, with ResizeEventHandler
    /// placed after the mouse delegates rather than first, as it is in the interface.
    /// </summary>
    [ComVisible(false)]
    public delegate void __Gift_ClickEventHandler();

    [ComVisible(false)]
    public delegate void __Gift_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void __Gift_KeyDownEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __Gift_KeyPressEventHandler(
        [In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void __Gift_KeyUpEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __Gift_MouseDownEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __Gift_MouseMoveEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __Gift_MouseUpEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __Gift_ResizeEventHandler();

    /// <summary>
    /// Carries the same flags as the other two interfaces under its own Guid. Its members, DispIds
    /// and signatures line up one for one with __Gift, but here the mouse members also carry
    /// FHidden.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [ComImport()]
    [Guid("8EE626D5-B47F-4971-B591-7A9BC7E2EB58")]
    public interface __OffLine
    {

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(1)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Resize();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(2)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void Click();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(3)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void DblClick();

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(4)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyDown(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(5)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyPress(
            [In, Out] ref short KeyAscii);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(6)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void KeyUp(
            [In, Out] ref short KeyCode,
            [In, Out] ref short Shift);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(7)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseDown(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(8)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseMove(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);

        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        [DispId(9)]
        [TypeLibFunc(TypeLibFuncFlags.FHidden)]
        void MouseUp(
            [In, Out] ref short Button,
            [In, Out] ref short Shift,
            [In, Out] ref float X,
            [In, Out] ref float Y);
    }

    /// <summary>
    /// These are the __OffLine delegates, one per interface method, with parameter lists copied
    /// from the matching members so handlers can be written against them.
    /// </summary>
    [ComVisible(false)]
    public delegate void __OffLine_ClickEventHandler();

    [ComVisible(false)]
    public delegate void __OffLine_DblClickEventHandler();

    [ComVisible(false)]
    public delegate void __OffLine_KeyDownEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __OffLine_KeyPressEventHandler(
        [In, Out] ref short KeyAscii);

    [ComVisible(false)]
    public delegate void __OffLine_KeyUpEventHandler(
        [In, Out] ref short KeyCode,
        [In, Out] ref short Shift);

    [ComVisible(false)]
    public delegate void __OffLine_MouseDownEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __OffLine_MouseMoveEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    [ComVisible(false)]
    public delegate void __OffLine_MouseUpEventHandler(
        [In, Out] ref short Button,
        [In, Out] ref short Shift,
        [In, Out] ref float X,
        [In, Out] ref float Y);

    /// <summary>
    /// Declared last, the Resize delegate takes no arguments, matching __OffLine.Resize at DispId
    /// 1.
    /// </summary>
    [ComVisible(false)]
    public delegate void __OffLine_ResizeEventHandler();
}
#pragma warning restore 1591
