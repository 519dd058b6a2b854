namespace eCrypt {
    /// <summary>
    ///   Klasa zasobu ściągnięta maszynowo przez klasę ściągania nazwanym StronglyTypedResourceBuilder
    ///   za pomocą narzędzia takiego jak ResGen lub Visual Studio.
    ///   Aby dodać lub usunąć składową, należy edytować plik .ResX, a następnie ponownie uruchomić narzędzie ResGen
    ///   z opcją /str lub ponownie utworzyć projekt VS.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class eCryptResource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal eCryptResource() {
        }
        
        /// <summary>
        ///   Zwraca buforowane wystąpienie bieżącej klasy ResourceManager, używane przez tę klasę.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("eCrypt.eCryptResource", typeof(eCryptResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Przesłania bieżącą właściwość CurrentUICulture bieżącego wątku dla wszystkich
        ///   wyszukiwań zasobów za pomocą tej klasy zasobu ściągniętej z klasą ściągania.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wiadomość zaszyfrowana musi być zaszyfrowana certyfikatem zawierającym klucz prywatny..
        /// </summary>
        internal static string eCrypt_CMS_DecEnc {
            get {
                return ResourceManager.GetString("eCrypt_CMS_DecEnc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Operacja odszyfrowania nie powiodła się..
        /// </summary>
        internal static string eCrypt_CMS_Decrypt {
            get {
                return ResourceManager.GetString("eCrypt_CMS_Decrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Podaj certyfikat odbiorcy..
        /// </summary>
        internal static string eCrypt_CMS_EncCert {
            get {
                return ResourceManager.GetString("eCrypt_CMS_EncCert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Podaj plik wejściowy do zaszyfrowania..
        /// </summary>
        internal static string eCrypt_CMS_EncPlain {
            get {
                return ResourceManager.GetString("eCrypt_CMS_EncPlain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z szyfrowaniem pliku. Sprawdź argumenty wejściowe i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_CMS_Encrypt {
            get {
                return ResourceManager.GetString("eCrypt_CMS_Encrypt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z podpisywaniem pliku. Sprawdź argumenty wejściowe i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_CMS_Sign {
            get {
                return ResourceManager.GetString("eCrypt_CMS_Sign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił nieoczekiwany problem podczas podpisywania pliku. Sprawdź argumenty wejściowe i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_CMS_SignFile {
            get {
                return ResourceManager.GetString("eCrypt_CMS_SignFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z weryfikacją pliku. Sprawdź czy plik posiada podpis i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_CMS_Verify {
            get {
                return ResourceManager.GetString("eCrypt_CMS_Verify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z weryfikacją pliku. Sprawdź czy plik posiada podpis i spróbuj ponownie.
        /// </summary>
        internal static string eCrypt_CMS_VerifyFile {
            get {
                return ResourceManager.GetString("eCrypt_CMS_VerifyFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Podaj plik wejściowy, źródłowy podpisanego pliku..
        /// </summary>
        internal static string eCrypt_PlainInput {
            get {
                return ResourceManager.GetString("eCrypt_PlainInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Podaj plik wejściowy do weryfikacji..
        /// </summary>
        internal static string eCrypt_SignedInput {
            get {
                return ResourceManager.GetString("eCrypt_SignedInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Informacja o podpisującym jest pusta..
        /// </summary>
        internal static string eCrypt_SignerInfo {
            get {
                return ResourceManager.GetString("eCrypt_SignerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Kolekcja informacji o podpisujących jest pusta..
        /// </summary>
        internal static string eCrypt_SignerInfoEmpty {
            get {
                return ResourceManager.GetString("eCrypt_SignerInfoEmpty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie powiodła się operacja podpisywania pliku. Sprawdź argumenty wejściowe (czy podpisujący posiada klucz prywatny)..
        /// </summary>
        internal static string eCrypt_XML_Sign {
            get {
                return ResourceManager.GetString("eCrypt_XML_Sign", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z podpisywaniem pliku. Sprawdź argumenty wejściowe i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_XML_SignFile {
            get {
                return ResourceManager.GetString("eCrypt_XML_SignFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Nie powiodła się weryfikacja podpisu. Sprawdź argumenty wejściowe..
        /// </summary>
        internal static string eCrypt_XML_Verify {
            get {
                return ResourceManager.GetString("eCrypt_XML_Verify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wyszukuje zlokalizowany ciąg znaków podobny do Wystąpił problem z weryfikacją pliku. Sprawdź czy plik posiada podpis i spróbuj ponownie..
        /// </summary>
        internal static string eCrypt_XML_VerifyFile {
            get {
                return ResourceManager.GetString("eCrypt_XML_VerifyFile", resourceCulture);
            }
        }
    }
}
