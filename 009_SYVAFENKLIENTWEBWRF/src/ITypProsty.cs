


/*
 * Declares the COM-visible contract returned by IPole.Pole: a settable Pusty flag, Tekst, KEDU and
 * XML strings, and a read-only KEDULen.
 */
namespace SYVAFEN.KLIENT.WEBWRF{
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC15" )]
    public interface ITypProsty{

		bool Pusty{ get; set; }
		string Tekst{ get; set; }
		string KEDU{ get; set; }
		string XML{ get; set; }
		short KEDULen{ get;}
	}
}
