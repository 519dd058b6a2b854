/*
 * COM declarations of the host's simple value and object collection, plus its document-type
 * numbers.
 */
namespace TypyProste_Platnik
{
  using System;
  using System.Runtime.InteropServices;
  using System.Reflection;
  using System.Collections;

  /// <summary>
  /// XML carries a field's value as text between documents, and Pusty marks it empty; empty fields
  /// are skipped when reading.
  /// </summary>
  [ComImport, Guid("BBC00407-FB17-0001-0000-7A128AEB6824")]
  public interface ITypProsty
  {
    [DispId(44)]
    bool Pusty { [DispId(44)] get; [DispId(44)] [param: In] set; }

    [DispId(48)]
    string XML { [DispId(48)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(48)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }
  }

  [ComImport, DefaultMember("Item"), Guid("BBC00407-FB17-0002-0000-7A128AEB6824")]
  public interface IKolekcjaObiektow : IEnumerable
  {
    /// <summary>
    /// DispId -4 is the standard COM enumeration member; the custom marshaler turns the host's
    /// enumerator into an IEnumerator, so foreach can walk blocks and fields.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    IEnumerator GetEnumerator();
  }

  /// <summary>
  /// The host's document type, as IDokument.Typ reports it; the values follow the document type
  /// numbers of the client library (SYVAFEN.KLIENT.WEBWRF.enTypDokumentu).
  /// </summary>
  public enum tag_enTypDokumentu
  {
    tdZUSDRA = 4,
    tdZUSRCA = 5,
    tdZUSRZA = 9,
    tdZUSZUA = 18,
    tdZUSZWUA = 20,
    tdZUSZZA = 21
  }
}
