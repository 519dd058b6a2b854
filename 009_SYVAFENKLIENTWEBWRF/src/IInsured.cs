
/*
 * Declares a COM-visible contract exposing one settable long, IdCRU, under a fixed Guid.
 */
namespace SYVAFEN.KLIENT.WEBWRF{
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-C3F72FF88503" )]
    public interface IInsured
    {
        long IdCRU { get; set; }
    }
}
