


/*
 * Declares IPole, the base COM-visible contract, and nine interfaces derived from it, one per
 * value format named in its suffix. IPole carries short position numbers, a settable IBlok
 * reference and an ITypProsty value under Pole. Each derived interface redeclares Pole, KEDU and
 * XML with new and adds a Wartosc of its own type. All but IPole_WartLogiczna add a settable
 * Tekst, and IPole_Liczba also adds a long Liczba.
 */
namespace SYVAFEN.KLIENT.WEBWRF{
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC16" )]
    public interface IPole
    {

		short Dlugosc { get; }
		/// <summary>
		/// These are short, the same type that PobierzPole on IDokument takes, whereas
		/// IMiejsceWystBledu holds such numbers as int.
		/// </summary>
		short NrPola { get; }
		short NrSegmentu { get; }
		short NrWPodbloku { get; }
		string SymbolPodbloku { get; }
		string PapName { get; }
		ITypProsty Pole { get; }
		IBlok Blok { get; set; }
	    string KEDU { get; set; }
		string XML { get; set; }

    }

    /// <summary>
    /// Members redeclared with new are distinct from those on IPole. A single public implementation
    /// satisfies both, but explicit implementations may differ, and the interface type of the
    /// reference decides which one runs.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC20" )]
    public interface IPole_DataDDMM : IPole
    {

		/// <summary>
		/// Exported COM interfaces do not include base-interface members, so these redeclarations
		/// put Pole, KEDU and XML into this interface's own COM layout.
		/// </summary>
		new ITypProsty Pole { get;  }
		new IPole_DataDDMM Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC21" )]
    public interface IPole_DataDDMMRRRR : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_DataDDMMRRRR Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC19" )]
    public interface IPole_DataMMRRRR : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_DataMMRRRR Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC23" )]
    public interface IPole_DataRRRR : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_DataRRRR Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC22" )]
    public interface IPole_DataRRRRMMDDGGMMSS : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_DataRRRRMMDDGGMMSS Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC25" )]
    public interface IPole_Kwota : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_Kwota Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC18" )]
    public interface IPole_Liczba : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_Liczba Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

		/// <summary>
		/// This is the only numeric property among the variants, and the interface does not tie it
		/// to Tekst.
		/// </summary>
		long Liczba { get; set; }
    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC17" )]
    public interface IPole_Tekst : IPole
    {

		new ITypProsty Pole { get;  }
		new IPole_Tekst Wartosc { get;  }
		new string Tekst { get; set; }
	    new string KEDU { get; set; }
		new string XML { get; set; }

    }

    [System.Runtime.InteropServices.ComVisible( true )]
    [System.Runtime.InteropServices.GuidAttribute( "AC201206-2D22-431D-A4B5-4DD3E028BC24" )]
    public interface IPole_WartLogiczna : IPole 
	{
		/// <summary>
		/// This variant has no Tekst of its own, but text is still reachable through Pole, since
		/// ITypProsty has Tekst.
		/// </summary>
		new ITypProsty Pole{ get;}
		new IPole_WartLogiczna Wartosc { get;  }
		new string KEDU { get; set; }
		new string XML { get; set; }

	}
}
