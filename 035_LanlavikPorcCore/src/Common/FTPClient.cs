using System;
using System.IO;
using System.Net;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Common
{
    /// <summary>
    /// Envoi de fichiers sur un serveur FTP.
    /// </summary>
    public class FTPClient
    {
        private readonly string _path;
        private readonly string _logOn;
        private readonly string _password;
        private readonly bool _useSsl;

        /// <summary>
        /// Client du dossier <paramref name="path"/> du serveur (adresse, suivie éventuellement du dossier de destination).
        /// </summary>
        public FTPClient(string path, string logOn, string password, bool useSsl)
        {
            _path = path;
            _logOn = logOn;
            _password = password;
            _useSsl = useSsl;
        }

        /// <summary>
        /// Envoie le contenu du flux sous le nom de fichier donné ; une erreur de transfert est rendue dans le résultat.
        /// </summary>
        public BusinessResult SendStream(string fileName, Stream stream)
        {
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }

            BusinessResult result = new BusinessResult();
            string uri = _path.Contains("://") ? _path : "ftp://" + _path;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(uri.TrimEnd('/') + "/" + fileName);
                request.Method = WebRequestMethods.Ftp.UploadFile;
                request.Credentials = new NetworkCredential(_logOn, _password);
                request.EnableSsl = _useSsl;
                request.UseBinary = true;
                using (Stream requestStream = request.GetRequestStream())
                {
                    stream.CopyTo(requestStream);
                }
                using (request.GetResponse())
                {
                }
            }
            catch (WebException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }
            catch (IOException ex)
            {
                result.AddError(BusinessErrorKinds.IORef.ThrownError, ex.Message);
            }

            return result;
        }
    }
}
