/*
 * Signs XML documents with an X509 certificate's RSA key and verifies them. SignFile loads a file
 * and hands it to Sign, which builds an enveloped XML signature over the whole document and
 * appends it under the root element. The verification overloads read the first Signature element
 * and check it. Two of them first check it against the key carried in KeyInfo, then rebuild the
 * signer certificate from the first embedded X509Certificate and check again with it. VerifyChain
 * builds the certificate chain using only offline revocation data, and the class keeps no state
 * between calls.
 */
using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography.X509Certificates;
using System.Xml;

namespace eCrypt
{
	/// <summary>
	/// Klasa odpowiedzlana za kryptografię bazującą na podpisie XML.
	/// </summary>
	public class eCryptXML
	{
		/// <summary>
		/// Holds no fields, so every method works only on its arguments.
		/// </summary>
		public eCryptXML()
		{
		}

		/// <summary>
		/// Podpisuje plik sposobem 'enveloped'.
		/// </summary>
		/// <param name="sInput">Plik wejściowy.</param>
		/// <param name="sOutput">Plik wyjściowy.</param>
		/// <param name="xCertificate">Certyfikat X509 użyty do podpisywania pliku.</param>
		public void SignFile(string sInput,
							 string sOutput,
							 X509Certificate2 xCertificate)
		{
			try
			{
				XmlDocument docXML = new XmlDocument();
				// The digest covers the document text including whitespace, so dropping whitespace
				// on load would make the saved file differ from what was signed.
				docXML.PreserveWhitespace = true;
				XmlTextReader reader = new XmlTextReader(sInput);
				// With no resolver, the reader does not fetch external resources that the document
				// refers to while loading.
				reader.XmlResolver = null;
				docXML.Load(reader);
				reader.Close();

				// Sign changes docXML in place by appending the Signature element, so saving has
				// to happen after it.
				Sign(ref docXML, xCertificate);

				docXML.Save(sOutput);
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_SignFile, eX);
			}
		}

		public void Sign(ref XmlDocument xmlDoc, X509Certificate2 xCertificate)
		{
			try
			{

				// A certificate without a private key gives null here, which the check below
				// reports. A key of another type fails the cast, and the catch wraps that failure.
				RSACryptoServiceProvider pkRsa = (RSACryptoServiceProvider)xCertificate.PrivateKey;
				if (pkRsa == null)
				{
					throw new eCryptException("Nie znaleziono klucza prywatnego. Sprawdź czy w czytniku znajduje właściwa karta.");
				}
				
				SignedXml signedXml = new SignedXml(xmlDoc);
				signedXml.SigningKey = pkRsa; //pobranie klucza podpisu
				
				//warunki podpisu - co będzie podpisywane?
				KeyInfo keyInfo = new KeyInfo();
				// KeyInfo carries the RSA public key, and later also the raw certificate. The
				// verifiers use the key for their first check and the certificate for their
				// second.
				keyInfo.AddClause(new RSAKeyValue((RSA)signedXml.SigningKey));//informacje o kluczu --wewnątrz dokumentu


				signedXml.KeyInfo = keyInfo;

				Reference reference = new Reference();
				// An empty URI references the whole document that will contain the signature.
				reference.Uri = "";
				signedXml.AddReference(reference);	//podpisywany jest też nagłówek dokumentu

				// The enveloped transform leaves the Signature element out of the digest, so
				// appending it to the same document later does not break the signature.
				XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
				reference.AddTransform(env);

				KeyInfoX509Data certInfo = new KeyInfoX509Data(xCertificate.GetRawCertData());
				signedXml.KeyInfo.AddClause(certInfo);

				
				// Must run after the reference, its transform and KeyInfo are set, because the
				// signature is computed over what they describe at this moment.
				signedXml.ComputeSignature();
				
				// The Id goes on the Signature element itself, outside SignedInfo, and the
				// enveloped transform strips that element from the digest, so setting it after
				// signing keeps the signature valid.
				signedXml.Signature.Id = "ID-" + Guid.NewGuid();
				XmlElement xadesSignature = signedXml.GetXml();
				// ImportNode makes a copy owned by xmlDoc so that AppendChild accepts it under the
				// root element.
				xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xadesSignature, true));
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_Sign, eX);
			}
		}

		/// <summary>
		/// Wykorzystywane przy podpisywaniu rozszerzonym z wymusznym PIN'em.
		/// </summary>
		public void Sign(ref XmlDocument xmlDoc, X509Certificate2 xCertificate, string sPIN)
		{
			try
			{
				// This overload opens its own handle to the same key container, provider name and
				// type as the certificate's key, so it can supply the PIN itself.
				CspKeyContainerInfo keyInfo_new;
				CspParameters pars = new CspParameters();						//parametry wywołania podpisu

				RSACryptoServiceProvider pkRsa = (RSACryptoServiceProvider)xCertificate.PrivateKey;
				if (pkRsa == null)
				{
					throw new eCryptException("Nie znaleziono klucza prywatnego. Sprawdź czy w czytniku znajduje właściwa karta.");
				}

				keyInfo_new = pkRsa.CspKeyContainerInfo;
				pars.KeyContainerName = keyInfo_new.KeyContainerName; 
				pars.ProviderName = keyInfo_new.ProviderName;
				pars.ProviderType = keyInfo_new.ProviderType;

				SecureString pin = new SecureString();

				// A null sPIN throws here, and the catch wraps it as a signing failure.
				foreach (char c in sPIN)
					pin.AppendChar(c);

				pars.KeyPassword = pin; //zmodoerowane hasło
				// With NoPrompt the provider takes the PIN from KeyPassword instead of asking the
				// user. Every step after this matches the two-argument Sign, except for the
				// signing key.
				pars.Flags = CspProviderFlags.NoPrompt;
				RSACryptoServiceProvider pkRsa_new = new RSACryptoServiceProvider(pars);

				if (pkRsa_new == null)
				{
					throw new eCryptException("Nie znaleziono klucza prywatnego. Sprawdź czy w czytniku znajduje właściwa karta.");
				}
			
				SignedXml signedXml = new SignedXml(xmlDoc);
				signedXml.SigningKey = pkRsa_new; //pobranie klucza podpisu
				
				//warunki podpisu - co będzie podpisywane?
				KeyInfo keyInfo = new KeyInfo();
				keyInfo.AddClause(new RSAKeyValue((RSA)signedXml.SigningKey));//informacje o kluczu --wewnątrz dokumentu


				signedXml.KeyInfo = keyInfo;

				Reference reference = new Reference();
				reference.Uri = "";
				signedXml.AddReference(reference);	//podpisywany jest też nagłówek dokumentu

				XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
				reference.AddTransform(env);

				KeyInfoX509Data certInfo = new KeyInfoX509Data(xCertificate.GetRawCertData());
				signedXml.KeyInfo.AddClause(certInfo);

				
				signedXml.ComputeSignature();
				
				signedXml.Signature.Id = "ID-" + Guid.NewGuid();
				XmlElement xadesSignature = signedXml.GetXml();
				xmlDoc.DocumentElement.AppendChild(xmlDoc.ImportNode(xadesSignature, true));
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_Sign, eX);
			}
		}

		/// <summary>
		/// Wykonuje weryfikację podpisu pliku XML. Nie dokonuje weryfikacji certyfikatu.
		/// </summary>
		/// <param name="sInputFile">Plik XML do weryfikacji.</param>
		/// <returns>Zwraca true jeśli weryfikacja się udała, gdy false weryfikacja nieudana.</returns>
		public bool VerifySignatureFile(string sInputFile, out X509Certificate2 cert)
		{
			// cert stays null unless the certificate check at the end succeeds.
			cert = null;

			try
			{
				//załadować dokument
				//odszukać podpis
				//weryfikacja podpisu

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.PreserveWhitespace = true;
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(sInputFile);

				SignedXml signedXml = new SignedXml(xmlDoc);
				// Only the first element named Signature in document order is checked. If there is
				// none, LoadXml receives null and fails, and that failure is rethrown as
				// eCryptException.
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");

				signedXml.LoadXml((XmlElement)nodeList[0]);

				// With no argument, the check uses the key found in KeyInfo, which proves only
				// that the document matches the key it carries.
				bool bOk = signedXml.CheckSignature();

				if (bOk == true)
				{
					XmlNodeList nlCertChain = null;
					XmlElement elXml = signedXml.Signature.KeyInfo.GetXml();
					// Only the first X509Data element and its first X509Certificate child are
					// used. Any other certificates in the signature are ignored.
					nlCertChain = elXml.GetElementsByTagName("X509Data");

					if (nlCertChain.Count == 0)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. " +
							"Elemet podpisu nie zawiera dołączonej ścieżki certyfikatów podmiotu podpisującego.");

					if (nlCertChain[0].HasChildNodes == false)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. "+
							"Łańcuch certyfikatów podmiotu podpisującego nie zawiera certyfikatów.");

					XmlNodeList nlCertCol = ((XmlElement)nlCertChain[0]).GetElementsByTagName("X509Certificate");

					if (nlCertCol.Count == 0)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. "+
							"Kolekcja certyfikatów łańcucha certyfikatów jest pusta.");

					byte[] byData = Convert.FromBase64String(nlCertCol[0].InnerText);
					cert = new X509Certificate2(byData);
					// The second check uses the embedded certificate's public key only, with no
					// chain validation, and the certificate is kept only if this check passes.
					bOk = signedXml.CheckSignature(cert, true);
					if (!bOk)
						cert = null;
				}

				return bOk;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_VerifyFile, eX);
			}
		}

		/// <summary>
		/// Wykonuje weryfikację podpisu pliku XML. Nie dokonuje weryfikacji certyfikatu.
		/// </summary>
		/// <param name="xmlDoc">Dokument XML do weryfikacji.</param>
		/// <returns>Zwraca true jeśli weryfikacja się udała, gdy false weryfikacja nieudana.</returns>
		public bool VerifySignatureFile(ref XmlDocument xmlDoc, out X509Certificate2 cert)
		{
			// Works like the file overload but on a document the caller has already loaded, so the
			// result depends on whether the caller preserved whitespace.
			cert = null;

			try
			{
				//odszukać podpis
				//weryfikacja podpisu

				SignedXml signedXml = new SignedXml(xmlDoc);
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");

				signedXml.LoadXml((XmlElement)nodeList[0]);

				bool bOk = signedXml.CheckSignature();

				if (bOk == true)
				{
					XmlNodeList nlCertChain = null;
					XmlElement elXml = signedXml.Signature.KeyInfo.GetXml();
					nlCertChain = elXml.GetElementsByTagName("X509Data");

					if (nlCertChain.Count == 0)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. " +
							"Elemet podpisu nie zawiera dołączonej ścieżki certyfikatów podmiotu podpisującego.");

					if (nlCertChain[0].HasChildNodes == false)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. " +
							"Łańcuch certyfikatów podmiotu podpisującego nie zawiera certyfikatów.");

					XmlNodeList nlCertCol = ((XmlElement)nlCertChain[0]).GetElementsByTagName("X509Certificate");

					if (nlCertCol.Count == 0)
						throw new Exception("Błąd pobierania łańcucha certyfikatów z podpisu wiadomości. " +
							"Kolekcja certyfikatów łańcucha certyfikatów jest pusta.");

					byte[] byData = Convert.FromBase64String(nlCertCol[0].InnerText);
					cert = new X509Certificate2(byData);
					bOk = signedXml.CheckSignature(cert, true);
					if (!bOk)
						cert = null;
				}

				return bOk;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_VerifyFile, eX);
			}
		}

		/// <summary>
		/// Wykonuje weryfikację podpisu pliku XML.
		/// </summary>
		/// <param name="sInputFile">Plik XML do weryfikacji.</param>
		/// <param name="xCert">Certyfikat podpisującego.</param>
		/// <param name="bVerifySignatureOnly">Czy weryfikować sam podpis (true) czy całą ścieżkę certyfikatu (false).</param>
		/// <returns>Zwraca true jeśli weryfikacja się udała, gdy false weryfikacja nieudana.</returns>
		public bool VerifySignatureFile(string sInputFile, X509Certificate2 xCert, 
			bool bVerifySignatureOnly)
		{
			try
			{
				//załadować dokument
				//odszukać podpis
				//weryfikacja podpisu

				XmlDocument xmlDoc = new XmlDocument();
				xmlDoc.PreserveWhitespace = true;
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(sInputFile);

				SignedXml signedXml = new SignedXml(xmlDoc);
				XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Signature");

				signedXml.LoadXml((XmlElement)nodeList[0]);

				// Passing true checks the signature only. Passing false also validates xCert
				// itself, and a failure of either makes the result false.
				bool bOk = signedXml.CheckSignature(xCert, bVerifySignatureOnly);

				return bOk;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_XML_VerifyFile, eX);
			}
		}

		/// <summary>
		/// Weryfikacja chaina certyfikatów.
		/// </summary>
		/// <returns>Zwraca true jeśli weryfikacja chaina się udała.</returns>
		public bool VerifyChain(X509Certificate2 cert, out string Komunikat)
		{
			Komunikat = "";

			try
			{
				bool bValid = false;
				X509Chain chainPlusEntry = new X509Chain();
				chainPlusEntry.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
				// Offline mode consults only revocation data already cached locally. The flags
				// below stop unknown revocation states from counting as errors by themselves.
				chainPlusEntry.ChainPolicy.RevocationMode = X509RevocationMode.Offline;

				chainPlusEntry.ChainPolicy.VerificationFlags =
					X509VerificationFlags.IgnoreCtlNotTimeValid |
					X509VerificationFlags.IgnoreEndRevocationUnknown |
					X509VerificationFlags.IgnoreCtlSignerRevocationUnknown |
					X509VerificationFlags.IgnoreCertificateAuthorityRevocationUnknown |
					X509VerificationFlags.IgnoreRootRevocationUnknown;

				bValid = chainPlusEntry.Build(cert);

				if (bValid == true)
				{
					return true;
				}
				else
				{
					Komunikat = "Błąd weryfikacji łańcucha certyfikatów.";

					X509ChainStatus[] certChainStatus = chainPlusEntry.ChainStatus;
					bool bOtherError = false;
					bool bOfflineErr = false;
					bool bOfflineErrWithInfoUnknown = false;

					// Each status is sorted into offline-revocation, revocation-unknown, or any
					// other failure. Its text is appended to Komunikat with no separator.
					foreach (X509ChainStatus statusElement in certChainStatus)
					{
						if (statusElement.Status == X509ChainStatusFlags.OfflineRevocation)
						{
							bOfflineErr = true;
						}
						else if (statusElement.Status == X509ChainStatusFlags.RevocationStatusUnknown)
						{
							bOfflineErrWithInfoUnknown = true;
						}
						else
						{
							bOtherError = true;
						}

						Komunikat += (statusElement.StatusInformation);
					}

					// A failed build still returns true when every status is one of the two
					// revocation kinds. For example, OfflineRevocation together with
					// RevocationStatusUnknown gives true, but adding NotTimeValid gives false.
					if (bOtherError == false)
					{
						if (bOfflineErr == true || bOfflineErrWithInfoUnknown == true)
						{
							return true;
						}
					}
				} //*** KONIEC WERYFIKACJI ŁAŃCUCHA ***//

				return false;
			}
			catch (Exception eX)
			{
				// Unlike the other methods, this one turns an exception into false plus a message
				// instead of throwing eCryptException.
				Komunikat = "Błąd weryfikacji łańcucha certyfikatów. Wyjątek: " + eX.Message;
				return false;
			}
		}

	} //*** KONIEC KLASY ***//
}
