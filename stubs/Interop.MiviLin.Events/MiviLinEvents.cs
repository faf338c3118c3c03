// Stand-in for the parts of the vendor's MiviLin type library (card terminal ActiveX control) that 009's
// Interop.MiviLin names but does not hold: the control's event interface, its .NET event-provider interface
// and the coclass interface. The control raises no events that 009 handles, so they carry no members.
namespace MiviLin
{
    public interface _DDravezaPosOcxEvents
    {
    }

    public interface _DDravezaPosOcxEvents_Event
    {
    }

    public interface DravezaPosOcx
    {
    }
}
