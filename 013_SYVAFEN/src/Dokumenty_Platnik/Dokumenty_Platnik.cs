namespace Dokumenty_Platnik
{
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  using TypyProste_Platnik;
  
  /// <summary>
  /// The GUID and DispIds must match the external COM type library exactly, or calls bind to the
  /// wrong members.
  /// </summary>
  [ComImport, Guid("BBC00407-FB17-0002-0001-7A128AEB6824")]
  public interface IPole
  {
    [DispId(4)]
    ITypProsty Pole { [return: MarshalAs(UnmanagedType.Interface)] [DispId(4)] get; }

    [DispId(5)]
    int NrPola { [DispId(5)] get; }
    [DispId(6)]
    int NrSegmentu { [DispId(6)] get; }
  }

  /// <summary>
  /// DefaultMember lets script clients index a block directly to reach its fields.
  /// </summary>
  [ComImport, DefaultMember("Pola"), Guid("BBC00407-FB17-0002-0002-7A128AEB6824")]
  public interface IBlok
  {
    [DispId(3)]
    int Nr { [DispId(3)] get; }
    [DispId(6)]
    IDokument DokNad { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    [DispId(0)]
    IKolekcjaObiektow Pola { [return: MarshalAs(UnmanagedType.Interface)] [DispId(0)] get; }
  }

  /// <summary>
  /// Only the members used here are declared; the interface is bound by its GUID.
  /// </summary>
  [ComImport, Guid("BBC00407-FB17-0002-0003-7A128AEB6824")]
  public interface IDokument
  {
    [DispId(1)]
    TypyProste_Platnik.tag_enTypDokumentu Typ { [DispId(1)] get; }
    [DispId(5)]
    IKolekcjaObiektow BlokiDokumentu { [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
  }
}
