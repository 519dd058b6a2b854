/*
 * Declares the COM contract for an updater component: a dual interface whose twelve methods can be
 * called both through early-bound vtable calls and through late-bound IDispatch calls using their
 * fixed DispIds.
 */
using System;
using System.Runtime.InteropServices;

namespace NUpdater_COM
{

	/// <summary>
	/// This GUID is the interface's COM identity, so changing it, or reordering or removing
	/// members, breaks clients built against the current layout.
	/// </summary>
	[Guid("2FAF418C-5593-4753-A75E-32EFD5E0DECC")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface INUpdater
	{
		/// <summary>
		/// Late-bound callers invoke members by these numbers, so each DispId must stay unique and
		/// unchanged.
		/// </summary>
		[DispId(1)]
		bool UstawParametryPolaczenia(string AdresUslugi, int Timeout, bool UseProxy, string SerwerProxyHttp, ushort sHttpProxyPort, string SerwerProxyHttpUzytkownik, string SerwerProxyHttpHaslo, string LokalizacjaKonfiguracjaXML);

		/// <summary>
		/// Several results come back through out parameters, which COM passes to the caller as
		/// by-reference arguments alongside the returned value.
		/// </summary>
		[DispId(2)]
		bool DajMetryke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, string LokalizacjaObecnejMetryki, string LokalizacjaTymczasowaMetryki, out int StatusMetryki, out long WielkoscMetryki, out byte[] Metryka, out string KomunikatBladu);
		[DispId(3)]
		int DajMetrykeOffline(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, string LokalizacjaMetryki, string LokalizacjaTymczasowaMetryki, out long WielkoscMetryki, out byte[] Metryka, out string KomunikatBladu);
		[DispId(4)]
		bool RozpocznijPobieranie(string LokalizacjaTymczasowa, string LokalizacjaPlikowInstalacyjnych, string LokalizacjaPlikuMetryki, string WersjaMetryki, out string KomunikatBladu);
		[DispId(5)]
		void PrzerwijPobieranie();
		[DispId(6)]
		bool TrwaPobieranie(out string KomunikatBledu);
		[DispId(7)]
		void DajPostep(out string NazwaKomponentu, out int PostepProcKomponentu, out int PostepProcWszystkich);
		[DispId(8)]
		void DajWynik(out string[] ListaPlikow, out int[] ListaStatusowPobraniaPlikow, out int StatusPobraniaPlikow);
		[DispId(9)]
		bool WeryfikujAutentycznosc(bool Kompletna, string LokalizacjaPlikow, string LokalizacjaPlikuMetryki, out int StatusWeryfikacji, out string KomunikatBledu);
		[DispId(10)]
		bool SprawdzAutentycznoscPliku(string LokalizacjaPlikuMetryki, string LokalizacjaWeryfikowanegoPliku, out int StatusWeryfikacji, out string KomunikatBledu);
		[DispId(11)]
		string Protect(string strIN);
		[DispId(12)]
		string Unprotect(string base64strIN);
	}
}
