using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Xml;
using System.IO;
using System.Net.Security;
using System.Security.Cryptography.Pkcs;


namespace eRGenFunctions
{
    /// <summary>
    /// Clase que encapsula la manipulación de los certificados
    /// </summary>
    public class CCertificateUtils
    {
        private string _rutaFicheroConfig = string.Empty;
        private X509KeyUsageFlags? _tipoCertificado = null;
        private string _idUsuario = string.Empty;
        X509IncludeOption? opcionesFirma = null;

        /// <summary>
        /// Ruta del fichero de configuraciones de la aplicación
        /// </summary>
        public string RutaFicheroConfig
        {
            get { return _rutaFicheroConfig; }
            set { _rutaFicheroConfig = value; }
        }

        /// <summary>
        /// Uso del Certificado
        /// </summary>
        public X509KeyUsageFlags? TipoCertificado
        {
            get { return _tipoCertificado; }
            set { _tipoCertificado = value; }
        }

        /// <summary>
        /// Id del usuario propietario del certificado
        /// </summary>
        public string IdUsuario
        {
            get { return _idUsuario; }
            set { _idUsuario = value; }
        }

        /// <summary>
        /// Opciones de inclusión de la cadena de certificados en la firma
        /// </summary>
        public X509IncludeOption? OpcionesFirma
        {
            get { return opcionesFirma; }
            set { opcionesFirma = value; }
        }
                
        /// <summary>
        /// Constructor. <see cref="CCertificateUtils"/>
        /// </summary>
        /// <param name="RutaFicheroConfig">Ruta del fichero de configuraciones de la aplicación. <see cref="RutaFicheroConfig"/></param>
        public CCertificateUtils(string RutaFicheroConfig)
            : this(RutaFicheroConfig, string.Empty)
        {

        }
        
        /// <summary>
        /// Constructor. <see cref="CCertificateUtils"/>
        /// </summary>
        /// <param name="RutaFicheroConfig">Ruta del fichero de configuraciones de la aplicación. <see cref="RutaFicheroConfig"/></param>
        /// <param name="IdUsuario">Id del usuario propietario del certificado. <see cref="IdUsuario"/></param>
        public CCertificateUtils(string RutaFicheroConfig, string IdUsuario)
            : this(RutaFicheroConfig, IdUsuario, null)
        {
            
        }
        
       /// <summary>
        /// Constructor. <see cref="CCertificateUtils"/>
        /// </summary>
        /// <param name="RutaFicheroConfig">Ruta del fichero de configuraciones de la aplicación. <see cref="RutaFicheroConfig"/></param>
        /// <param name="IdUsuario">Id del usuario propietario del certificado. <see cref="IdUsuario"/></param>
        /// <param name="TipoCertificado">Uso del Certificado. <see cref="TipoCertificado"/></param>
        public CCertificateUtils(string RutaFicheroConfig, string IdUsuario, X509KeyUsageFlags? TipoCertificado)
        {
            this.RutaFicheroConfig = RutaFicheroConfig;
            this.IdUsuario = IdUsuario;
            this.TipoCertificado = TipoCertificado;
        }

        /// <summary>
        /// Returns 0 when a certificate was obtained and -1 when the user cancelled the picker or
        /// the store could not be read; the certificate is passed back through the ref parameter.
        /// </summary>
        public int GetUserCertificado(ref X509Certificate2 Certificado)
        {
            return Huella(IdUsuario, RutaFicheroConfig, ref Certificado, TipoCertificado);
        }

        /// <summary>
        /// Records the thumbprint for IdUsuario in the configuration file; an empty thumbprint
        /// removes the user's entry instead of storing it.
        /// </summary>
        public void ChangeUsercertificado(string Thumbprint)
        { 
            ChangeSellerCertificate(this.RutaFicheroConfig ,IdUsuario, Thumbprint);
        }

        /// <summary>
        /// Reads the configuration file each time it is accessed; returns an empty string when the
        /// user has no entry.
        /// </summary>
        public string GetUserThumbprint
        {
            get
            {
                return GetSellerThumbprint(this.RutaFicheroConfig, IdUsuario);
            }
        }

        /// <summary>
        /// Attaches the user's certificate to the proxy; returns false if no certificate could be
        /// obtained.
        /// </summary>
        public bool FirmarSoap(System.Web.Services.Protocols.SoapHttpClientProtocol WebService)
        {
            return FirmarSoap(RutaFicheroConfig, IdUsuario, ref WebService, TipoCertificado);
        }

        public byte[] FirmarArray(byte[] ObjetoAFirmar)
        {            
            return FirmarArray(RutaFicheroConfig, IdUsuario, ObjetoAFirmar, TipoCertificado);
        }

        /// <summary>
        /// Same as FirmarArray but passes OpcionesFirma, so the caller controls how much of the
        /// chain goes into the signature.
        /// </summary>
        public byte[] FirmarArrayTarjeta(byte[] ObjetoAFirmar)
        {
            return FirmarArray(RutaFicheroConfig, IdUsuario, ObjetoAFirmar, TipoCertificado, opcionesFirma);
        }

        #region STATIC METHODS

        /// <summary>
        /// Busca el certificado para el usuario indicado en el parámetro
        /// </summary>
        /// <param name="Usuario">Usuario firmante</param>
        /// <param name="Certificado">Certificado que devolverá el método. Sólo asignado si coincide con el indicado por parámetro el Tipo de uso del Certificado</param>
        /// <param name="Ruta">Path donde se encuentra el fichero de configuración</param>
        /// <returns>0 si se ha obtenido el certificado. -1 si no se ha podido obtener</returns>
        private static int Huella(string usuario, string Ruta, ref X509Certificate2 Certificado)
        {
            return Huella(usuario, Ruta, ref Certificado, null);
        }

        /// <summary>
        /// Resolution order: the remembered thumbprint, if UsarUltimoCertificado is "1" and it
        /// still matches the requested key usage, otherwise the store picker. A picked certificate
        /// is written back for the user, so the next call skips the dialog.
        /// </summary>
        private static int Huella(string usuario, string Ruta, ref X509Certificate2 Certificado, X509KeyUsageFlags? TipoCertificado)
        {
            
            XmlDocument XmlConf = new XmlDocument();
            string huella = null;
            try
            {
                XmlConf.Load(Ruta);
                // Throws if the element is missing; the surrounding catch then falls through to
                // the picker rather than failing.
                XmlElement x = (XmlElement)(XmlConf.GetElementsByTagName("UsarUltimoCertificado")[0]);
                string UsarCertif = x.GetAttribute("valor");
                if ((UsarCertif == "1"))
                {
                    huella = GetSellerThumbprint(Ruta, usuario);
                    if ((huella != null))
                    {

                        // FindTest throws when the thumbprint is no longer in the store, which
                        // also falls through to the picker.
                        Certificado = FindTest(huella);

                        #region Validación del tipo de certificado

                       // A remembered certificate whose key usage no longer matches is forgotten
                       // so it is not offered again, and the user is asked to choose.
                       if (!TipoCertificado.HasValue || (TipoCertificado.HasValue && ValidarTipoCertificado(Certificado, TipoCertificado.Value)))
                        {
                            return 0;
                        }
                        else
                        {
                            ChangeSellerCertificate(Ruta, usuario, string.Empty);
                            XmlConf.Load(Ruta);
                        }

                        #endregion
                    }
                }
            }
            catch(Exception ex)
            {
            }

            X509Store store = null;
            X509Certificate2Collection certificates = null;

            try
            {
                store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
                store.Open(OpenFlags.OpenExistingOnly);
                certificates = store.Certificates;

                #region Validación de los certificados por  el tipo de certificado

                // Only certificates whose key usage equals the requested flags exactly are
                // offered; with no flags every certificate in the personal store is shown.
                if (TipoCertificado.HasValue)
                {
                    List<X509Certificate2> CertificadosNoValidosPorTipo = new List<X509Certificate2>();
                    foreach (X509Certificate2 cert in certificates)
                    {
                        if (!ValidarTipoCertificado(cert, TipoCertificado.Value))
                            CertificadosNoValidosPorTipo.Add(cert);                        
                    }
                    if (CertificadosNoValidosPorTipo.Count > 0)
                    {
                        certificates.RemoveRange(CertificadosNoValidosPorTipo.ToArray());
                    }                   
                }

                #endregion

                // Shows a modal dialog, so this path needs an interactive desktop session.
                X509Certificate2Collection certSelecionado = X509Certificate2UI.SelectFromCollection(certificates, "Seleccionar Certificado", "Seleccione un certificado", X509SelectionFlag.SingleSelection);
                if (certSelecionado.Count > 0)
                {
                    Certificado = certSelecionado[0];
                }
                else
                {
                    return -1;
                }
            }
            catch(Exception ex)
            {
                return -1;
            }

            try
            {
                if ((Certificado != null))
                {
                    huella = Certificado.Thumbprint;
                    // With an empty user id the choice is used only for this call and nothing is
                    // saved.
                    if (!string.IsNullOrEmpty(usuario))
                    {
                        ChangeSellerCertificate(Ruta, usuario, huella);
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch (Exception ex)
            {
            }

            

            return 0;
        }
               
        /// <summary>
        /// Firma la petición que se le hace a un servicio web
        /// </summary>
        /// <param name="fich_conf">Path donde se localiza la configuración</param>
        /// <param name="IdUsuario">Usuario firmante</param>
        /// <param name="WS">Objeto firmado</param>
        /// <returns>True si se ha firmado correctamente. 
        /// False si no se ha firmado correctamente</returns>
        public static bool FirmarSoap(string fich_conf, string IdUsuario, ref System.Web.Services.Protocols.SoapHttpClientProtocol WS)
        {
            return FirmarSoap(fich_conf, IdUsuario, ref WS, null);
        }
        
        /// <summary>
        /// Firma la petición que se le hace a un servicio web
        /// </summary>
        /// <param name="fich_conf">Path donde se localiza la configuración</param>
        /// <param name="IdUsuario">Usuario firmante</param>
        /// <param name="WS">Objeto firmado</param>
        /// <returns>True si se ha firmado correctamente. 
        /// False si no se ha firmado correctamente</returns>
        public static bool FirmarSoap(string fich_conf, string IdUsuario, ref System.Web.Services.Protocols.SoapHttpClientProtocol WS, X509KeyUsageFlags? TipoCertificado)
        {
            // A missing configuration file is created with UsarUltimoCertificado set to "1" and no
            // users, so Huella can load it.
            try
            {
                if (!File.Exists(fich_conf))
                    CrearXmlConfig(fich_conf);
            }
            catch (Exception ex)
            { }

            X509Certificate2 Certificado = null;
            try
            {
                int res = Huella(IdUsuario, fich_conf, ref Certificado, TipoCertificado);
                if (Certificado == null || res != 0)
                {
                    throw new System.Exception("Error cargando el Certificado");
                }
                // The certificate is added to ClientCertificates, so it is presented during the
                // TLS handshake; the SOAP body itself is not signed.
                WS.Credentials = CredentialCache.DefaultCredentials;                
                WS.ClientCertificates.Add(Certificado); 
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Firma el array indicado
        /// </summary>
        /// <param name="fich_conf">Path del fichero de configuración</param>
        /// <param name="idVendedor">Usuario firmante</param>
        /// <param name="Objetivo">Array con el Objeto a firmar</param>
        /// <returns>Array firmado</returns>
        public static byte[] FirmarArray(string fich_conf, string idVendedor, byte[] Objetivo)
        {
            return FirmarArray(fich_conf, idVendedor, Objetivo, null);
        }

        /// <summary>
        /// Firma el array indicado.
        /// </summary>
        /// <param name="fich_conf">Path del fichero de configuración</param>
        /// <param name="idVendedor">Usuario firmante</param>
        /// <param name="Objetivo">Array con el Objeto a firmar</param>
        /// <param name="Uso">Uso del Certificado que se usará en la firma.</param>
        /// <returns>Array firmado</returns>
        public static byte[] FirmarArray(string fich_conf, string idVendedor, byte[] Objetivo, X509KeyUsageFlags? Uso)
        {
            return FirmarArray(fich_conf, idVendedor, Objetivo, Uso, null );
        }

        /// <summary>
        /// Returns a CMS/PKCS#7 SignedData that embeds the content, because ComputeSignature is
        /// given detached false. A cancelled selection or an unreadable store makes the call throw
        /// before the signer is built.
        /// </summary>
        public static byte[] FirmarArray(string fich_conf, string idVendedor, byte[] Objetivo, X509KeyUsageFlags? Uso, X509IncludeOption? pOpcionesFirma)
        {
            try
            {
                if (!File.Exists(fich_conf))
                    CrearXmlConfig(fich_conf);
            }
            catch (Exception ex)
            { }

            X509Certificate2 Certificado = null;

            int res = Huella(idVendedor, fich_conf, ref Certificado, Uso);
            if (Certificado == null || res != 0)
            {
                throw new System.Exception("Error cargando el Certificado");
            }

            ContentInfo contenedor = new ContentInfo(Objetivo);

            SignedCms sing = new SignedCms(contenedor);

            CmsSigner cms = new CmsSigner(Certificado);

            // Without options the CmsSigner default for IncludeOption applies.
            if (pOpcionesFirma.HasValue)
	        {
                cms.IncludeOption = pOpcionesFirma.Value;
	        }
            
            

            // Passing false makes the call throw instead of prompting when the chain cannot be
            // built.
            sing.ComputeSignature(cms, false);

            return sing.Encode();
        }

        /// <summary>
        /// Obtener el certificado mediante la huella indicada
        /// </summary>
        /// <param name="Huella">Huella del certificado</param>
        /// <returns>Certificado</returns>
        private static X509Certificate2 FindTest(string Huella)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection certificates = store.Certificates;
            // Indexing the result throws when no certificate has that thumbprint; callers rely on
            // catching it.
            return certificates.Find(X509FindType.FindByThumbprint, Huella, false)[0];			
        }

        /// <summary>
        /// Guarda un certificado en la Store y devuelve su huella
        /// </summary>
        /// <param name="Certificado">Certificado a Guardar</param>
        /// <returns>Huella del Certificado</returns>
        public static string SaveCertificate(byte[] Certificado)
        {
            string Huella = string.Empty;
            // PersistKeySet keeps the private key after this object is released, so the stored
            // certificate can still be used for signing later.
            X509Certificate2 cert = new X509Certificate2(Certificado,"CERT_PASSWORD_PLACEHOLDER",X509KeyStorageFlags.PersistKeySet);
            Huella = cert.Thumbprint;
            X509Store store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            store.Close();
            cert = null;
            return Huella;
        }

        /// <summary>
        /// Cambia la huella del usuario en el fichero de configuración
        /// </summary>
        /// <param name="fich_conf">Fichero de configuración</param>
        /// <param name="IdVendedor">Identificación del usuario del cual se modificará la huella</param>
        /// <param name="Thumbprint">Nueva huella</param>
        public static void ChangeSellerCertificate(string fich_conf, string IdVendedor, string Thumbprint)
        {
            // Rewrites the user list: it drops Usuario elements that have no attributes and
            // duplicate entries for the same name, so at most one entry per user remains.
            XmlDocument XmlConf = new XmlDocument();
            XmlConf.Load(fich_conf);
            XmlNodeList x_usuarios = XmlConf.GetElementsByTagName("Usuario");

            List<XmlNode> EliminarNodo = new List<XmlNode>();
            bool HuellaCambiada = false;
            bool UsuarioSiEncontrado = false;

            foreach (XmlNode xeUsuario in x_usuarios)
            {
                try
                {
                    // An element that has attributes but no Nombre throws here; the catch skips it
                    // and leaves it in place.
                    if (xeUsuario.Attributes.Count == 0)
                        EliminarNodo.Add(xeUsuario);
                    else if (xeUsuario.Attributes["Nombre"].Value.Equals(IdVendedor))
                    {
                        UsuarioSiEncontrado = true;
                        // Only the first match takes the new thumbprint; later duplicates, or
                        // every match when the thumbprint is empty, are queued for removal.
                        if (!string.IsNullOrEmpty(Thumbprint) && !HuellaCambiada)
                        {
                            ((XmlElement)xeUsuario).SetAttribute("Huella", Thumbprint);
                            HuellaCambiada = true;
                        }
                        else
                        {
                            EliminarNodo.Add(xeUsuario);
                        }
                    }
                }
                catch
                {

                }
            }

            // Removal happens after the loop because removing nodes while enumerating the live
            // XmlNodeList would skip elements.
            foreach (XmlNode EliminarCert in EliminarNodo)
            {
                try
                {
                    EliminarCert.ParentNode.RemoveChild(EliminarCert);
                }
                catch
                {

                }
            }

            // A new user is appended under the first Usuarios element; this throws if the file has
            // none.
            if (!UsuarioSiEncontrado)
            {
                XmlNode xnUsuarios = XmlConf.GetElementsByTagName("Usuarios")[0];

                XmlElement xUsuario = XmlConf.CreateElement("Usuario");
                xUsuario.SetAttribute("Nombre", IdVendedor);
                xUsuario.SetAttribute("Huella", Thumbprint);
                xnUsuarios.AppendChild(xUsuario);
            }
            XmlConf.Save(fich_conf);

        }

        /// <summary>
        /// Obtiene la huella de un usuario determinado de un fichero de configuración
        /// </summary>
        /// <param name="fich_conf">Ruta del fichero de configuración</param>
        /// <param name="IdVendedor">Id del usuario</param>
        /// <returns>Huella del usuario</returns>
        public static string GetSellerThumbprint(string fich_conf, string IdVendedor)
        {
            // Returns the first match; later duplicates are ignored.
            string CertTermPrin = string.Empty;
            XmlDocument XmlConf = new XmlDocument();
            XmlConf.Load(fich_conf);
            XmlNodeList x_usuarios = XmlConf.GetElementsByTagName("Usuario");
            
            foreach (XmlElement xeUsuario in x_usuarios)
            {
                string id_2 = xeUsuario.GetAttribute("Nombre");
                if (id_2 == IdVendedor)
                {
                    CertTermPrin = xeUsuario.GetAttribute("Huella");
                    break;
                }
            }
            return CertTermPrin;
        }
        
        /// <summary>
        /// Crea un XML de configuración
        /// </summary>
        /// <param name="RutaFich">Ruta del fichero</param>
        /// <returns>0 si se creo correctamente. -1 si no se creo correctamente.</returns>
        private static int CrearXmlConfig(string RutaFich)
        {
            try
            {
                // Overwrites any existing file at the path; creation failures are reported only
                // through the return value.
                StreamWriter sw = new StreamWriter(RutaFich);
                sw.WriteLine("<?xml version=\"1.0\" encoding=\"utf-8\" ?>");
                sw.WriteLine("<Configuracion>");
                sw.WriteLine("<appSettings>");
                sw.WriteLine("<UsarUltimoCertificado valor=\"1\" />");
                sw.WriteLine("</appSettings>");
                sw.WriteLine("<Usuarios>");
                sw.WriteLine("</Usuarios>");
                sw.WriteLine("</Configuracion>");
                sw.Close();
                return 0;
            }
            catch (Exception ex)
            {
                return -1;
            }
        }

        /// <summary>
        /// Requires an exact match: a certificate with DigitalSignature plus NonRepudiation does
        /// not pass a request for DigitalSignature alone. A certificate without a KeyUsage
        /// extension never passes.
        /// </summary>
        public static bool ValidarTipoCertificado(X509Certificate2 Certificado, X509KeyUsageFlags Flags)
        {
            bool retorno = false;
            foreach (X509Extension extension in Certificado.Extensions)
            {
                if (extension is X509KeyUsageExtension)
                {
                    X509KeyUsageExtension ext = extension as X509KeyUsageExtension;
                    retorno = (ext.KeyUsages == Flags);
                    break;
                }
            }
            return retorno;
        }
        #endregion

    }
}
