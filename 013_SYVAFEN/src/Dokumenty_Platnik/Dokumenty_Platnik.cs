/*
 * COM declarations of the host's document model, which the converter walks: a document lists its
 * blocks, each block lists its fields, and each field holds a simple-typed value with its field
 * and segment numbers. The empty form-version interfaces let a caller tell a document's form and
 * version by an "is" test alongside IDokument.
 */
namespace Dokumenty_Platnik
{
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  using TypyProste_Platnik;
  
  /// <summary>
  /// Block Nr, NrPola and NrSegmentu together locate the matching client-library field, and Pole
  /// carries the value.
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
  /// Pola is the default member, and DokNad gives the block's owning document.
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

  [ComImport, Guid("BBC00407-FB17-0002-0003-7A128AEB6824")]
  public interface IDokument
  {
    /// <summary>
    /// Typ appears in the error text when a document type has no conversion.
    /// </summary>
    [DispId(1)]
    TypyProste_Platnik.tag_enTypDokumentu Typ { [DispId(1)] get; }
    [DispId(5)]
    IKolekcjaObiektow BlokiDokumentu { [return: MarshalAs(UnmanagedType.Interface)] [DispId(5)] get; }
  }

  /// <summary>
  /// The host's form-version interfaces of its documents. They are only tested with "is" to pick
  /// the conversion, so they declare no members; a host document implements one of them beside
  /// IDokument.
  /// </summary>
  [ComImport, Guid("DD67872D-79B5-4435-9454-8475E43737AD")]
  public interface IDokZUSDRA_C { }
  [ComImport, Guid("ED17E683-5DE7-40A0-AA33-AED53F055CEE")]
  public interface IDokZUSDRA_D { }
  [ComImport, Guid("F7B227F5-C355-4D12-86BB-25F7EE7C1FF7")]
  public interface IDokZUSRCA_C { }
  [ComImport, Guid("6E41FE9A-10F2-4D1B-B553-6E926523D1F6")]
  public interface IDokZUSRCA_D { }
  [ComImport, Guid("5C5A6E1D-F7EE-4A2F-A260-1E39F340F487")]
  public interface IDokZUSRZA_C { }
  [ComImport, Guid("BD938F4E-EFBF-4FBB-B21D-C3C4E4579642")]
  public interface IDokZUSRZA_D { }
  [ComImport, Guid("5DE04CDF-76C8-4E44-A04E-96D606B89706")]
  public interface IDokZUSZWUA_D { }
  [ComImport, Guid("56DB97AB-6BCF-4DF8-AA42-AB1D97E455AB")]
  public interface IDokZUSZUA_D { }
  [ComImport, Guid("72EABF54-26FD-4767-9F1E-54E46BF7EA37")]
  public interface IDokZUSZZA_D { }
}
