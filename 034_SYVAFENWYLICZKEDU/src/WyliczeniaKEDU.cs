/*
 * Computes KEDU documents from input given as bytes, a string, a stream, a gzip stream or a
 * DataSet. On the XML paths, the input is loaded into a freshly created database through
 * LadujKEDU. Wylicz then runs on the resulting Guid, and Baza2KEDU writes the result to an output
 * stream. On the DataSet paths, the data is loaded through LadujDataSet, computed and, when
 * requested, verified. Documents and errors come back as a DataSet or as its XML. Each main entry
 * point switches the thread culture to the Polish one from Narzedzia, restores it in finally, and
 * closes the data source and the connection there. Connection, Zrodlo and the loaders are instance
 * fields shared by every call on the same instance, and each entry point replaces Connection.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

using SYVAFEN.BAZA;
using SYVAFEN.LOGOWANIE;
using System.Globalization;
using System.Threading;
using SYVAFEN.ZRODLODANYCH;
using SYVAFEN.BAZAINFO;
using System.Data.Common;
using SYVAFEN.TKL;
using SYVAFEN.NARZEDZIA;
using System.Xml.Serialization;
using System.Data.SqlClient;
using SYVAFEN.WRF.INTERFEJSY;
using System.IO.Compression;
using SYVAFEN.BAZA2KEDU;
using System.Data;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.LICZNIKI;
using SYVAFEN.WERYFIKUJKEDU;
using SYVAFEN.WRF;
using SYVAFEN.STALEWERYFIKACJI;
using SYVAFEN.WYLICZDOKUMENTY;

namespace SYVAFEN.WYLICZKEDU
{
	public class WyliczeniaKEDU : IWebCalc, IWylDok
	{
		#region wstrzyk
		private SYVAFEN.LOGOWANIE.LOG m_log = new LOG(typeof(WyliczeniaKEDU));
		#endregion
		#region obiekt bazy danych
		/// <summary>
		/// Created on first use by the property or by WczytajDataSet. Wylicz reads the field
		/// directly, so it only sees a loader that some earlier DataSet call on this instance
		/// created.
		/// </summary>
		private LadujDataSet m_BazaWczytajDataset;

		public LadujDataSet BazaWczytajDataset
		{
			get
			{
				if (m_BazaWczytajDataset == null)
				{
					m_BazaWczytajDataset = new LadujDataSet();
				}
				return m_BazaWczytajDataset;
			}
			set { m_BazaWczytajDataset = value; }
		}
		#endregion

		#region obiekt zrodlo danych
		/// <summary>
		/// Opened by each entry point and handed to every helper (loader, source, calculator,
		/// writer, verifier). Helpers therefore depend on an entry point having set it first.
		/// </summary>
		private DbConnection m_Connection;
		private ZrodloDanych m_zrodlo;

		public DbConnection Connection
		{
			get { return m_Connection; }
			set { m_Connection = value; }
		}

		public ZrodloDanych Zrodlo
		{
			get
			{
				// Creates the data source on first access. Code that reads m_zrodlo directly
				// relies on this getter having run earlier.
				InicjujZrodlo();
				return m_zrodlo;
			}
			set { m_zrodlo = value; }
		}

		private void InicjujZrodlo()
		{
			if (m_zrodlo == null)
			{
				m_zrodlo = new ZrodloDanych();
			}
		}

		#endregion
		#region obiekt BazaInfo
		private Obiekty m_BazaObiekty;

		public Obiekty BazaObiekty
		{
			get
			{
				if (m_BazaObiekty == null)
				{
					m_BazaObiekty = new Obiekty();
				}
				return m_BazaObiekty;
			}
			set { m_BazaObiekty = value; }
		}
		#endregion
		#region obiekt identyfikacji FNS
		private BazaLadujKEDU m_LadujKEDU;

		public BazaLadujKEDU LadujKEDU
		{
			// The XML loader is created on first access. ParsujKEDU gives it the current
			// connection and identification flag before each load.
			get { InicjujLadujKEDU(); return m_LadujKEDU; }
			set { m_LadujKEDU = value; }
		}

		private void InicjujLadujKEDU()
		{
			if (m_LadujKEDU == null)
			{
				m_LadujKEDU = new BazaLadujKEDU();
			}
		}
		#endregion
		#region weryfikacja
		private WeryfikujKEDU m_WeryfikujKEDU;

		/// <summary>
		/// Created on first use, and used only when the data source asks to verify everything.
		/// </summary>
		private WeryfikujKEDU WeryfikujKEDU
		{
			get
			{
				if (m_WeryfikujKEDU == null)
				{
					m_WeryfikujKEDU = new WeryfikujKEDU();
				}
				return m_WeryfikujKEDU;
			}
		}

		/// <summary>
		/// Starts true and is passed to the XML loader. The DataSet paths overwrite it with the
		/// value read from the loaded data.
		/// </summary>
		private bool m_bIdentyfikuj = true;
		#endregion
		/// <summary>
		/// The calculation-time counter is started and stopped in WyliczStrumien2. Wylicz stops its
		/// own CzasWyliczenia_Wylicz counter.
		/// </summary>
		private Liczniki m_Liczniki = new Liczniki(null);
		/// <summary>
		/// Rebuilt from the current data source and connection on every Wylicz(Guid) call.
		/// </summary>
		private KompletLogiczny m_TKL = new KompletLogiczny();
		public WyliczeniaKEDU()
		{
			// The constructor only writes entry and exit logs. An exception here is logged and not
			// rethrown.
			try
			{
				m_log.ZapiszWejscie();

				m_log.ZapiszWyjscie();
			}
			catch (Exception e)
			{
				m_log.Zapisz(enTypZdarzenia.Blad, e);
			}
		}

		#region wyliczenie KEDU
		#region wyliczenie KEDU z byte[]
		/// <summary>
		/// Wraps the bytes in a memory stream and computes through WyliczStrumien. It then copies
		/// the returned stream into a byte array. This works because ZapiszKEDU leaves that stream
		/// rewound to position 0.
		/// </summary>
		public byte[] WyliczByte(byte[] iKEDUXmlByte)
		{
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WyliczByte");

			m_log.ZapiszWejscie(iKEDUXmlByte);
			Stream mks = new MemoryStream(iKEDUXmlByte);
			Stream wyjscie;
			using (mks)
			{
				wyjscie = WyliczStrumien(mks);
				mks.Close();
			}
			Stream mos = new MemoryStream();
			byte[] ret;
			using (mos)
			{
				byte[] buffer = new byte[32000];
				int bufor;
				// Reads until Read returns 0. A 70000-byte result is copied as 32000, 32000 and
				// 6000 bytes.
				while ((bufor = wyjscie.Read(buffer, 0, buffer.Length)) > 0)
				{
					mos.Write(buffer, 0, bufor);
				}
				wyjscie.Close();
				ret = ((MemoryStream)mos).ToArray();
			}
			m_log.ZapiszWyjscie(ret);
			m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WyliczByte");
			return ret;
		}
		#endregion
		#region wyliczenie KEDU ze stream
		/// <summary>
		/// The result goes into a new MemoryStream with an initial capacity of 8 KiB that grows as
		/// needed. The caller owns the returned stream, which is already rewound.
		/// </summary>
		public Stream WyliczStrumien(Stream iKEDUStream)
		{
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WyliczStrumien");

			m_log.ZapiszWejscie(iKEDUStream);

			Stream ret = new MemoryStream(8 * 1024);
			WyliczStrumien2(iKEDUStream, ret);
			m_log.ZapiszWyjscie();

			m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WyliczStrumien");
			return ret;
		}
		#endregion
		#region wyliczenie KEDU ze Stream 2
		/// <summary>
		/// Runs the full XML pipeline in a fixed order: hash the input, create the database, parse,
		/// compute, then save to iKEDUStreamOut. The input must be seekable because it is rewound
		/// after hashing.
		/// </summary>
		public void WyliczStrumien2(Stream iKEDUStreamIn, Stream iKEDUStreamOut)
		{
            m_log.RozpocznijPodsumowanie();

			string skrot = SYVAFEN.NARZEDZIA.Narzedzia.DajSkrot(iKEDUStreamIn);
			// DajSkrot has read the stream for the hash, so it is rewound here; otherwise
			// ParsujKEDU would start past the data.
			iKEDUStreamIn.Position = 0;
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WyliczStrumien2", skrot);

			m_log.ZapiszWejscie(iKEDUStreamIn);

			// The caller's culture is saved here and put back in finally, even when a step throws.
			CultureInfo culturaStrumienia = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

			Obiekty bazainfo;
			try
			{
				m_Liczniki.Start(Liczniki.enLicznik.CzasWyliczenia);

			    // A new connection and database are made for each call. Parsing, computing and
			    // saving all work against this same connection.
			    bazainfo = new Obiekty();
				Connection = bazainfo.CreateConnection();
				Connection.Open();
				bazainfo.CreateDatabase(Connection);
				// The Guid returned by the loader links the three steps. Compute and save both act
				// on the record that parsing created.
				Guid identyfikatorKEDUXml = ParsujKEDU(iKEDUStreamIn);
				
				Wylicz(identyfikatorKEDUXml);
				
				ZapiszKEDU(identyfikatorKEDUXml, iKEDUStreamOut);
				// The counter stop and output log run only when every step succeeded.
				m_Liczniki.Stop(Liczniki.enLicznik.CzasWyliczenia);
				m_log.ZapiszWyjscie(iKEDUStreamOut);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culturaStrumienia;
				// Reading Zrodlo here creates a data source if an early failure came before
				// Wylicz, so this call does not meet a null.
				Zrodlo.Zrodlo.ZamknijPolaczenia();
				if (Connection != null)
					Connection.Dispose();
                m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WyliczStrumien2");
                m_log.ZapiszPodsumowanie();
			}
		}
		#endregion
		#region parsowanie
		/// <summary>
		/// Hands the shared connection and identification flag to the XML loader and returns the
		/// Guid it produced. If Laduj throws, the exit log in finally records Guid.Empty and the
		/// exception propagates.
		/// </summary>
		private Guid ParsujKEDU(Stream iKEDUStream)
		{
			m_log.ZapiszWejscie(iKEDUStream);
			Guid identyfikatorKEDUXml = Guid.Empty;

			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.ParsujKEDU");

			// The culture is saved and restored again here, so this method also works when called
			// outside WyliczStrumien2.
			CultureInfo culturaStrumienia = Thread.CurrentThread.CurrentCulture;
			Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

			try
			{
				LadujKEDU.Connection = Connection;
				LadujKEDU.bIdentyfikuj = bIdentyfikuj;
				identyfikatorKEDUXml = LadujKEDU.Laduj(iKEDUStream);
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = culturaStrumienia;
				m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.ParsujKEDU", identyfikatorKEDUXml);
			}
			m_log.ZapiszWyjscie(identyfikatorKEDUXml);

			return identyfikatorKEDUXml;
		}
		#endregion
		#region GZIP
		/// <summary>
		/// Decompresses the input, computes it as a plain stream, then compresses the computed
		/// result. The decompressed stream is disposed before compression starts.
		/// </summary>
		public Stream WyliczGZip(Stream iKEDUStreamGZip)
		{
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WyliczGZip");

			m_log.ZapiszWejscie();

			Stream ret;
			using (Stream gzd = Narzedzia.StreamDecompress(iKEDUStreamGZip))
			{
				ret = WyliczStrumien(gzd);
				gzd.Close();
			}
			// The returned stream holds the computed result compressed, positioned at its start.
			Stream output = Narzedzia.StreamCompress(ret);
			m_log.ZapiszWyjscie(output);
			m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WyliczGZip");
			return output;
		}
		#endregion
		#region wyliczenie KEDU ze string
		/// <summary>
		/// Encodes the XML as UTF-8, computes through WyliczStrumien and reads the rewound result
		/// back as text. The input, result and reader are all disposed by the using block.
		/// </summary>
		public string Wylicz(string iKEDUXml)
		{
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.Wylicz");

			m_log.ZapiszWejscie(iKEDUXml);
			byte[] dane = Encoding.UTF8.GetBytes(iKEDUXml);
			string ret;
            using (MemoryStream ms = new MemoryStream(dane))
			using (Stream stream = WyliczStrumien(ms))
			using (StreamReader sr = new StreamReader(stream))
			{
				ret = sr.ReadToEnd();
			}
			m_log.ZapiszWyjscie(ret);
			m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.Wylicz");
			return ret;
		}
		#endregion
		#region wyliczenie KEDU z identyfikatora
		/// <summary>
		/// Points the data source at the connection and Guid, copies the WRF control parameters,
		/// and builds the logical set from m_zrodlo. It then computes the document set. Connection
		/// must already be open, with the record for iGuidKEDU loaded.
		/// </summary>
		public void Wylicz(Guid iGuidKEDU)
		{
			m_log.ZapiszWejscie();

			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.Wylicz");

			try
			{
                Zrodlo.Connection = Connection;
                Zrodlo.GuidKEDU = iGuidKEDU;
                Zrodlo.PrzepiszParametrySterujaceWRF();
			}
			finally
			{
				// Stops the Wylicz counter even when configuring the data source fails.
				m_Liczniki.Stop(Liczniki.enLicznik.CzasWyliczenia_Wylicz);
			}

			m_TKL.Connection = Connection;
			// m_zrodlo is non-null here because the Zrodlo getter above created it.
			m_TKL.Stworz(m_zrodlo);
			WyliczDokumenty wylicz = new WyliczDokumenty();
			wylicz.Connection = this.Connection;
            
            //wyzerowac musimy ID_PLATNIKA bo mogło być ustawione z poprzedniej sesji
            wylicz.ID_PLATNIKA = 0;            
            // The payer id is set only when a DataSet loader exists on this instance; otherwise it
            // stays 0.
            if(null != m_BazaWczytajDataset)
                wylicz.ID_PLATNIKA = m_BazaWczytajDataset.IdPlatnikA1;
			
			wylicz.WyliczZestawDokumentow(iGuidKEDU);
			m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.Wylicz");
			m_log.ZapiszWyjscie();
		}
		#endregion
		#region zapis KEDU
		/// <summary>
		/// Baza2KEDU reads the record for IdKEDU through Connection and writes it into the output
		/// stream. The stream is then rewound for the caller.
		/// </summary>
		public void ZapiszKEDU(Guid IdKEDU, Stream iKEDUStreamOut)
		{
			m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.ZapiszKEDU", IdKEDU);
			try
			{
				m_log.ZapiszWejscie(IdKEDU);
				Baza2KEDU baza2kedu = new Baza2KEDU(Connection);
				baza2kedu.Start(IdKEDU, iKEDUStreamOut);
				baza2kedu.ZapiszKEDU();
				// Rewinding lets WyliczByte, Wylicz(string) and WyliczStrumien callers read the
				// result from the beginning without seeking.
				iKEDUStreamOut.Position = 0;
				m_log.ZapiszWyjscie(iKEDUStreamOut);
			}
			finally
			{
				m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.ZapiszKEDU");
			}
		}
		#endregion
		#endregion
		#region wyliczenie dokumentów
		/// <summary>
		/// Wraps the compressed bytes, runs WylDokStrumienGZip and copies output.Length bytes from
		/// the returned stream with one Read call. Any exception is logged and rethrown.
		/// </summary>
		public byte[] WylDokByteGZip(byte[] iDataSetGzip)
		{
			try
			{
			    m_log.ZapiszWejscie();
				try
				{
					using (MemoryStream mr = new MemoryStream(iDataSetGzip))
					{
						byte[] ret;
						using (Stream output = WylDokStrumienGZip(mr))
						{
							ret = new byte[output.Length];
							output.Read(ret, 0, ret.Length);
						}
						return ret;
					}
				}
				finally
				{
					m_log.ZapiszWyjscie();
				}
            }
			catch (Exception e)
			{
				m_log.ZapiszBlad(e);
				throw;
			}
		}

		/// <summary>
		/// Same as WylDokByteGZip but without compression and without entry, exit or error logging.
		/// </summary>
		public byte[] WylDokByte(byte[] iDataSet)
		{
			using (MemoryStream mr = new MemoryStream(iDataSet))
			{
				byte[] ret;
				using (Stream output = WylDokStrumien(mr))
				{
					ret = new byte[output.Length];
					output.Read(ret, 0, ret.Length);
				}
				return ret;
			}
		}

		/// <summary>
		/// Decompresses the input, computes through WylDokStrumien and compresses the result. The
		/// decompressed and uncompressed result streams are disposed once the compressed copy
		/// exists.
		/// </summary>
		public Stream WylDokStrumienGZip(Stream iDataSetGZiped)
		{
			try
			{
			    m_log.ZapiszWejscie();
				try
				{
					m_log.ZapiszParametr("Wielkość danych wejściowych (GZIP): ", iDataSetGZiped.Length);

					using (Stream strumienIn = Narzedzia.StreamDecompress(iDataSetGZiped, false))
					using (Stream strumienOut = WylDokStrumien(strumienIn))
					{
						Stream output;
						output = Narzedzia.StreamCompress(strumienOut, false);
						m_log.ZapiszParametr("Wielkość danych wyjściowych (GZIP): ", output.Length);
						return output;
					}
				}
				finally
				{
					m_log.ZapiszWyjscie();
				}
			}
			catch (Exception e)
			{
				m_log.ZapiszBlad(e);
				throw;
			}
		}

		/// <summary>
		/// Main DataSet path: load the data, configure the source, compute, optionally verify, trim
		/// errors, then export documents and errors as XML with its schema. The stream must report
		/// Length, which is logged before loading.
		/// </summary>
		public Stream WylDokStrumien(Stream iDataSet)
		{
            m_log.RozpocznijPodsumowanie();
            m_log.ZapiszWejscie(iDataSet);
            m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WylDokStrumien");

			// Rejected before any connection or database is created.
			if (Ustawienia.WeryfikacjaLokalna)
				throw new Exception("Weryfikacja lokalna nie wspiera wyliczania dokumentów.");

            m_log.ZapiszParametr("Wielkość danych wejściowych: ", iDataSet.Length);
            if (m_log.isDebug())
                m_log.debug("DataSet wejscie: {0}", iDataSet);

            CultureInfo culturaStrumienia = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

            Obiekty bazainfo;
			try
			{
                bazainfo = new Obiekty();
                Connection = bazainfo.CreateConnection();
                Connection.Open();
                bazainfo.CreateDatabase(Connection);

                // Loading creates the loader if needed, so m_BazaWczytajDataset is non-null on the
                // next line. The identification flag then comes from the loaded data, not from the
                // instance default.
                Guid identyfikatorKEDUXml = WczytajDataSet(iDataSet, Connection);
                bIdentyfikuj = m_BazaWczytajDataset.bIdentyfikuj;

                Zrodlo.Connection = Connection;
                Zrodlo.GuidKEDU = identyfikatorKEDUXml;
                // The identification flag is set only here; Wylicz later sets the connection and
                // Guid again and copies the WRF parameters a second time.
                Zrodlo.bIdentyfikuj = bIdentyfikuj;

                Zrodlo.PrzepiszParametrySterujaceWRF();

                Wylicz(identyfikatorKEDUXml);

                // Without this flag the verification status keeps its earlier value, which is
                // Nieznany on a new instance.
                if (Zrodlo.bWeryfikujWszystko)
                {
                    WeryfikujKEDU.Connection = Connection;
                    WeryfikujKEDU.Weryfikuj(identyfikatorKEDUXml);
                    StatusWeryfikacjiMerytorycznej = WeryfikujKEDU.StatusWeryfikacjiMerytorycznej;
                }

                // Excess errors are removed before export, so they never reach the returned XML.
                Zrodlo.SkasujNadwyzkeBledow();

                Stream wynik = new MemoryStream();
                using (DataSet ds = Zrodlo.ZapiszDokumentyiBledyDoDataSet(false))
                {
                    // The writer is flushed but not disposed, so wynik stays open; it is then
                    // rewound for the caller.
                    StreamWriter sw = new StreamWriter(wynik, Encoding.UTF8);
                    ds.WriteXml(sw, XmlWriteMode.WriteSchema);
                    sw.Flush();
                }
                wynik.Position = 0;

                m_log.ZapiszParametr("Wielkość danych wyjściowych: ", wynik.Length);
                m_log.ZapiszWyjscie(wynik);
                // Dumps the whole database only at debug level. A failure in the dump is logged
                // and does not stop the result from being returned.
                if (m_log.isDebug())
                {
                    try
                    {
                        using (Stream calaBaza2 = new MemoryStream())
                        using (StreamWriter swCalaBaza2 = new StreamWriter(calaBaza2, Encoding.UTF8))
                        using (DataSet dsCalaBaza = Zrodlo.ZapiszCalaBazeDoDataSet())
                        {
                            dsCalaBaza.WriteXml(swCalaBaza2, XmlWriteMode.WriteSchema);
                            swCalaBaza2.Flush();
                            m_log.debug("DataSet wyjscie cała baza: {0}", calaBaza2);
                        }
                    }
                    catch (Exception x) { m_log.ZapiszBlad(x); }
                }
                m_log.debug("DataSet wyjscie: {0}", wynik);
                m_log.ZapiszPodsumowanie();

                return wynik;
            }
            finally
            {
				// Runs after wynik is built. Wynik is in memory, so closing the connection here
				// does not affect it.
				Thread.CurrentThread.CurrentCulture = culturaStrumienia;
				Zrodlo.Zrodlo.ZamknijPolaczenia();
				if (Connection != null)
					Connection.Dispose();
                m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WylDokStrumien");
            }
        }

        /// <summary>
        /// Same pipeline as WylDokStrumien but with a DataSet in and out. It uses the shared
        /// BazaObiekty and the shared loader instead of new ones. It also writes statuses to the A1
        /// database using the connection string read from the loaded data.
        /// </summary>
        public DataSet WylDokDataSet(DataSet i_DataSet)
		{
			try
			{
				m_log.Zapisz(enTypZdarzenia.Enter, "WyliczeniaKEDU.WylDokDataSet");
				m_log.ZapiszWejscie(i_DataSet);

				if (Ustawienia.WeryfikacjaLokalna)
					throw new Exception("Weryfikacja lokalna nie wspiera wyliczania dokumentów.");

                if (m_log.isDebug())
                {
                    using (Stream stream = new MemoryStream())
                    using (StreamWriter sw = new StreamWriter(stream, Encoding.UTF8))
                    {
                        i_DataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                        sw.Flush();
                        m_log.debug("DataSet wejscie: {0}", stream);
                    }
                }
				CultureInfo culturaStrumienia = Thread.CurrentThread.CurrentCulture;
				Thread.CurrentThread.CurrentCulture = Narzedzia.GetCultureInfoPL();

				try
				{
                    DataSet output = null;
                    Connection = BazaObiekty.CreateConnection();
                    // The using block disposes the connection when an exception occurs. The
                    // explicit Close and Dispose below run only when every step succeeded.
                    using (Connection)
					{
						try
						{
							Connection.Open();
							BazaObiekty.CreateDatabase(Connection);

                            // The input goes in through the loader's m_DataSetIn field, and the
                            // stream argument is null on this path.
                            BazaWczytajDataset.m_DataSetIn = i_DataSet;
                            Guid identyfikatorKEDUXml = BazaWczytajDataset.WczytajDataSet(null, Connection);

                            bIdentyfikuj = BazaWczytajDataset.bIdentyfikuj;

                            Zrodlo.Connection = Connection;
                            Zrodlo.GuidKEDU = identyfikatorKEDUXml;
                            Zrodlo.bIdentyfikuj = bIdentyfikuj;

                            Zrodlo.PrzepiszParametrySterujaceWRF();

                            Wylicz(identyfikatorKEDUXml);

                            // The verifier gets the connection even when verification is skipped.
                            WeryfikujKEDU.Connection = Connection;

                            if (Zrodlo.bWeryfikujWszystko)
                            {
                                WeryfikujKEDU.Weryfikuj(identyfikatorKEDUXml);
                                StatusWeryfikacjiMerytorycznej = WeryfikujKEDU.StatusWeryfikacjiMerytorycznej;
                            }

                            // Statuses are written after verification, so they include the status
                            // just computed.
                            Zrodlo.ZapiszStatusyDoBazyA1(BazaWczytajDataset.ConnectionStringA1, Connection);

                            Zrodlo.SkasujNadwyzkeBledow();

                            output = Zrodlo.ZapiszDokumentyiBledyDoDataSet(false);

                            if (m_log.isDebug())
                            {
                                try
                                {
                                    using (Stream calaBaza2 = new MemoryStream())
                                    using (StreamWriter swCalaBaza2 = new StreamWriter(calaBaza2, Encoding.UTF8))
                                    using (DataSet dsCalaBaza = Zrodlo.ZapiszCalaBazeDoDataSet())
                                    {
                                        dsCalaBaza.WriteXml(swCalaBaza2, XmlWriteMode.WriteSchema);
                                        swCalaBaza2.Flush();
                                        m_log.debug("DataSet wyjscie cała baza: {0}", calaBaza2);
                                    }
                                }
                                catch (Exception x) { m_log.ZapiszBlad(x); }
                            }
						}
						finally
						{
							// Data source connections are closed before the main connection is
							// closed and disposed.
							Zrodlo.Zrodlo.ZamknijPolaczenia();
						}

						Connection.Close();
						Connection.Dispose();
					}

                    m_log.ZapiszWyjscie(output);
                    if (m_log.isDebug())
                    {
                        using (Stream stream = new MemoryStream())
                        using (StreamWriter sw = new StreamWriter(stream, Encoding.UTF8))
                        {
                            output.WriteXml(sw, XmlWriteMode.WriteSchema);
                            sw.Flush();
                            m_log.debug("DataSet wyjscie: {0}", stream);
                        }
                    }

                    return output;
                }
                finally
				{
					Thread.CurrentThread.CurrentCulture = culturaStrumienia;
					m_log.Zapisz(enTypZdarzenia.Exit, "WyliczeniaKEDU.WylDokDataSet");
				}
			}
			catch (Exception e)
			{
				m_log.ZapiszBlad(e);
				throw;
			}
		}
		/// <summary>
		/// Metoda wczytuje dane
		/// </summary>
		/// <param name="iDataSet">Stream zawierajacy DataSet z danymi.</param>
		/// <param name="iConnection">Połączenie do bazy danych.</param>
		/// <returns>Identyfikator KEDU.</returns>
		private Guid WczytajDataSet(Stream iDataSet, DbConnection iConnection)
		{
			if (m_BazaWczytajDataset == null)
			{
				m_BazaWczytajDataset = new LadujDataSet();
			}
			return m_BazaWczytajDataset.WczytajDataSet(iDataSet, iConnection);
		}
		#endregion 
		#region identyfikowanie osób
		public bool bIdentyfikuj
		{
			get { return m_bIdentyfikuj; }
			set { m_bIdentyfikuj = value; }
		}
		#endregion
		#region weryfikacja
		private enStatusWeryfikacji m_StatusWeryfikacji = enStatusWeryfikacji.Nieznany;

		/// <summary>
		/// Exposes the enum status as a char and stores a char back by casting it to the enum. This
		/// lets the verifier's char value be copied in directly.
		/// </summary>
		public char StatusWeryfikacjiMerytorycznej
		{
			get { return (char)m_StatusWeryfikacji; }
			set { m_StatusWeryfikacji = (enStatusWeryfikacji)value; }
		}

		public int KlasaBleduWeryfikacji
		{
			// The error class is derived from the current status each time it is read, so it
			// follows the last verification.
			get { return SYVAFEN.STALEWERYFIKACJI.StaleWeryfikacji.KlasaBledu(m_StatusWeryfikacji); }
		}
		#endregion
	}
}
