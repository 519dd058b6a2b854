using System;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.IO;

namespace eCrypt
{
	/// <summary>
	/// Klasa operacji CMS na certyfikatach.
	/// </summary>
	public class eCryptCMS
	{
		/// <summary>
		/// Chosen once per instance; it decides whether Sign embeds only the signer's certificate
		/// or the whole chain.
		/// </summary>
		private bool m_bIncludeChain;

		public eCryptCMS()
		{
			m_bIncludeChain = false;
		}

		public eCryptCMS(bool bIncludeChain)
		{
			m_bIncludeChain = bIncludeChain;
		}

		/// <summary>
		/// Liczy hash SHA1
		/// </summary>
		/// <returns>Zwraca byte[]</returns>
		public static byte[] SHA1(byte[] byData)
		{
			SHA1 sha1 = new SHA1CryptoServiceProvider();
			return sha1.ComputeHash(byData);
		}

		/// <summary>
		/// Liczy hash SHA1 i zwraca base64 tego hasha [wykorzystywane np. podczas ew. zatwierdzania danych]
		/// </summary>
		/// <returns>Zwraca base64 hasha</returns>
		public static string SHA1AsB64String(byte[] byData)
		{
			SHA1 sha1 = new SHA1CryptoServiceProvider();
			byte[] byHashedData = sha1.ComputeHash(byData);
			return Convert.ToBase64String(byHashedData);
		}

		/// <summary>
		/// Liczy sumę SHA-1 dla pliku
		/// </summary>
		/// <param name="NazwaPliku">nazwa pliku</param>
		public static string SHA1FileAsB64String(string NazwaPliku)
		{
			SHA1 sha1 = new SHA1CryptoServiceProvider();
			// FileShare.Read lets other readers open the file while it is hashed.
			Stream fs = File.Open(NazwaPliku, FileMode.Open, FileAccess.Read, FileShare.Read);
			byte[] byHashedData = sha1.ComputeHash(fs);
			fs.Close();
			return Convert.ToBase64String(byHashedData);
		}

		/// <summary>
		/// Podpisuje plik sposobem 'inside' (za pomocą CMS).
		/// </summary>
		/// <param name="sInputFile">Plik wejściowy (plaintext)</param>
		/// <param name="sOutputFile">Plik wyjściowy (ciphertext)</param>
		/// <param name="xCertificate">Certyfikat X509 użyty do podpisywania.</param>
		public void SignFile(string sInputFile, string sOutputFile, X509Certificate2 xCertificate)
		{
			try
			{
				byte[] byInpFile = File.ReadAllBytes(sInputFile);
				byte[] bySignedData = null;

				// This overload always embeds the file content in the signed output.
				Sign(byInpFile, out bySignedData, false, xCertificate);

				File.WriteAllBytes(sOutputFile, bySignedData);
			}
			catch (Exception eX)
			{
				// Every failure, file errors included, is wrapped; the cause is kept as the inner
				// exception.
				throw new eCryptException(eCryptResource.eCrypt_CMS_SignFile, eX);
			}
		}

		/// <summary>
		/// Podpisuje plik sposobem 'inside' lub 'outside' (za pomocą CMS).
		/// </summary>
		/// <param name="sInputFile">Plik wejściowy (plaintext).</param>
		/// <param name="sOutputFile">Plik wyjściowy (ciphertext).</param>
		/// <param name="xCertificate">Certyfikat X509 użyty do podpisywania.</param>
		public void SignFile(string sInputFile, string sOutputFile, bool bDetachedSignature, X509Certificate2 xCertificate)
		{
			try
			{
				byte[] byInpFile = File.ReadAllBytes(sInputFile);
				byte[] bySignedData = null;

				Sign(byInpFile, out bySignedData, bDetachedSignature, xCertificate);

				File.WriteAllBytes(sOutputFile, bySignedData);
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_SignFile, eX);
			}
		}

		public void Sign(byte[] byInput,
			out byte[] bySignedData,
			bool bDetachedSignature,
			X509Certificate2 xCertificate)
		{
			bySignedData = null;

			try
			{
				ContentInfo infoContent = new ContentInfo(byInput);
				// With bDetachedSignature true the output holds only the signature, so the
				// original bytes are needed again to verify it.
				SignedCms envelopedMessage = new SignedCms(infoContent, bDetachedSignature);
				CmsSigner ourSigner = new CmsSigner();

				// WholeChain lets a verifier build the path from the message alone; EndCertOnly
				// embeds only the signer's certificate.
				if (m_bIncludeChain == true)
					ourSigner.IncludeOption = X509IncludeOption.WholeChain;
				else
					ourSigner.IncludeOption = X509IncludeOption.EndCertOnly;

				ourSigner.Certificate = xCertificate;

				// False lets the key storage prompt the user, for example for a smart card PIN;
				// the certificate must have a reachable private key.
				envelopedMessage.ComputeSignature(ourSigner, false);
				bySignedData = envelopedMessage.Encode();
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_Sign, eX);
			}
		}

		/// <summary>
		/// Weryfikuje podpis CMS pliku w sposobie 'inside' (certyfikat podpisującego znajduje się w pliku).
		/// </summary>
		/// <param name="sInputFile">Plik do weryfikacji.</param>
		/// <returns>Zwraca true gdy weryfikacja powiodła się, gdy false weryfikacja nie powiodła się.</returns>
		public bool VerifySignatureFile(string sInputFile)
		{
			try
			{
				byte[] byMessage = null;
				X509Certificate2 xCert = null;
				byte[] byInpFile = File.ReadAllBytes(sInputFile);
				// Null plain input is enough here because an attached signature carries its own
				// content.
				bool bRet = VerifySignature(null, byInpFile, false, ref byMessage, ref xCert);
				return bRet;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_VerifyFile, eX);
			}
		}

		public bool VerifyDetachedSignatureFile(string sInputPlain, string sInputSign)
		{
			try
			{
				byte[] byPlainInput = File.ReadAllBytes(sInputPlain);
				byte[] bySignedInput = File.ReadAllBytes(sInputSign);
				byte[] byMessage = null;
				X509Certificate2 xCert = null;

				bool bRet = VerifySignature(byPlainInput, bySignedInput, true, ref byMessage, ref xCert);
				return bRet;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_VerifyFile, eX);
			}
		}


		/// <summary>
		/// Metoda weryfikuje CMS.
		/// </summary>
		/// <param name="byPlainInput">Plik źródłowy podpisanego pliku. Gdy podpis 'inside' wartość nieistotna (null). Gdy podpis 'outside' wartość wymagana.</param>
		/// <param name="bySignedInput">Plik podpisany.</param>
		/// <param name="bDetachedSignature">Rodzaj podpisu: true = 'outside' (wymagany parametr byPlainInput), false = inside.</param>
		public bool VerifySignature(byte[] byPlainInput, byte[] bySignedInput, bool bDetachedSignature,
									ref byte[] byMessage, ref X509Certificate2 signerCertificate)
		{
			// Outputs are cleared first so a failed call never leaves values from an earlier call.
			byMessage = null;
			signerCertificate = null;

			try
			{
				ContentInfo infoContent = null;

				if (bDetachedSignature == true)
				{
					if (byPlainInput == null)
						throw new eCryptException(eCryptResource.eCrypt_PlainInput);

					infoContent = new ContentInfo(byPlainInput);
				}

				if (bySignedInput == null)
					throw new eCryptException(eCryptResource.eCrypt_SignedInput);

				SignedCms signedMessage = null;

				// For a detached signature the original content must be set before Decode, because
				// the encoded message carries no content for CheckSignature to hash.
				if (bDetachedSignature == true)
					signedMessage = new SignedCms(infoContent, bDetachedSignature);
				else
					signedMessage = new SignedCms();

				signedMessage.Decode(bySignedInput);
				// False also validates the signer certificate chain. On any failure this throws
				// instead of returning false, so this method returns true or throws
				// eCryptException.
				signedMessage.CheckSignature(false);

				if (signedMessage.SignerInfos == null)
					throw new eCryptException(eCryptResource.eCrypt_SignerInfo);

				if (signedMessage.SignerInfos.Count == 0)
					throw new eCryptException(eCryptResource.eCrypt_SignerInfoEmpty);

				// Only the first signer's certificate is reported; CheckSignature has already
				// checked every signer.
				signerCertificate = signedMessage.SignerInfos[0].Certificate;

				// W przypadku podpisu 'outside' zawartośc wiadomości = zawartość źródłowa.
				if (bDetachedSignature == false)
					byMessage = signedMessage.ContentInfo.Content;

				return true;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_Verify, eX);
			}
		}

		/// <summary>
		/// Szyfruje plik. Szyfrowanie polega na zaszyfrowaniu pliku kluczem sesyjnym a następnie zaszyfrowaniu tego klucza certyfikatem podmiotu.
		/// </summary>
		/// <param name="byPlain">Plik wejściowy.</param>
		/// <param name="xRecipientCert">Certyfikat podmiotu.</param>
		/// <param name="byEncoded">Plik wyjściowy.</param>
		public void Encrypt( byte[] byPlain,
							 X509Certificate2 xRecipientCert,
							 out byte[] byEncoded)
		{
			try
			{
				EnvelopedCms envelopedMessage = null;
				ContentInfo infoContent = null;
				CmsRecipient recipient = null;

				// Empty content is rejected as well as null.
				if (byPlain == null || byPlain.Length == 0)
					throw new eCryptException(eCryptResource.eCrypt_CMS_EncPlain);

				if (xRecipientCert == null || xRecipientCert.RawData.Length == 0)
					throw new eCryptException(eCryptResource.eCrypt_CMS_EncCert);

				infoContent = new ContentInfo(byPlain);
				envelopedMessage = new EnvelopedCms(infoContent);
				recipient = new CmsRecipient(xRecipientCert);

				envelopedMessage.Encrypt(recipient);
				byEncoded = envelopedMessage.Encode();
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_Encrypt, eX);
			}
		}

		/// <summary>
		/// Deszyfruje plik kluczem prywatnym certyfikatu.
		/// </summary>
		/// <param name="byEncoded">Plik wejściowy.</param>
		/// <param name="byPlain">Plik wyjściowy.</param>
		public void Decrypt(byte[] byEncoded, out byte[] byPlain)
		{
			byPlain = null;

			try
			{
				if (byEncoded == null || byEncoded.Length == 0)
					throw new eCryptException(eCryptResource.eCrypt_CMS_DecEnc);

				EnvelopedCms envelopedMessage = new EnvelopedCms();
				envelopedMessage.Decode(byEncoded);
				// Only the first recipient is tried; a private key for that recipient's
				// certificate must be reachable.
				RecipientInfo recipientInfo = envelopedMessage.RecipientInfos[0];

				envelopedMessage.Decrypt(recipientInfo);
				byPlain = envelopedMessage.ContentInfo.Content;
			}
			catch (Exception eX)
			{
				throw new eCryptException(eCryptResource.eCrypt_CMS_Decrypt, eX);
			}
		}
	} //*** KONIEC KLASY ***//
}
