using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Net;

namespace Lanlavik.Net
{
    /// <summary>
    /// Télécharge un fichier par HTTP dans un fichier local, en montrant l'attente de l'application ; l'issue
    /// se lit ensuite dans <see cref="DownloadSucces"/>, <see cref="DownloadCanceled"/> ou <see cref="DownloadException"/>.
    /// </summary>
    public class HttpFileDownloader
    {
        private const int BufferSize = 64 * 1024;

        /// <summary>
        /// Indique si le dernier téléchargement a abouti.
        /// </summary>
        public bool DownloadSucces { get; private set; }

        /// <summary>
        /// Indique si le dernier téléchargement a été annulé par l'utilisateur (attente annulable seulement).
        /// </summary>
        public bool DownloadCanceled { get; private set; }

        /// <summary>
        /// L'erreur qui a arrêté le dernier téléchargement ; null sinon.
        /// </summary>
        public Exception DownloadException { get; private set; }

        /// <summary>
        /// Télécharge <paramref name="uri"/> dans <paramref name="localFilePath"/> ; un fichier partiel
        /// (erreur ou annulation) est supprimé.
        /// </summary>
        /// <param name="uri">Adresse du fichier.</param>
        /// <param name="localFilePath">Chemin du fichier local, remplacé s'il existe.</param>
        /// <param name="options">Options de l'attente (<see cref="WaitOptions.Cancelable"/> permet l'annulation).</param>
        /// <param name="title">Titre de l'attente.</param>
        /// <param name="status">Message de l'attente.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void DownloadFile(Uri uri, string localFilePath, WaitOptions options, string title, string status)
        {
            DownloadSucces = false;
            DownloadCanceled = false;
            DownloadException = null;

            bool cancelable = (options & WaitOptions.Cancelable) == WaitOptions.Cancelable;
            Wait wait = new Wait();
            wait.Start(options, 100, title, status);
            try
            {
                WebRequest request = WebRequest.Create(uri);
                using (WebResponse response = request.GetResponse())
                using (Stream input = response.GetResponseStream())
                using (FileStream output = new FileStream(localFilePath, FileMode.Create, FileAccess.Write))
                {
                    long length = response.ContentLength;
                    long received = 0;
                    byte[] buffer = new byte[BufferSize];
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        if (cancelable && Wait.DefaultWaitService.CheckCancel())
                        {
                            DownloadCanceled = true;
                            break;
                        }
                        output.Write(buffer, 0, read);
                        received += read;
                        if (length > 0)
                        {
                            wait.Position = (int)Math.Min(100, received * 100 / length);
                        }
                    }
                }
                DownloadSucces = !DownloadCanceled;
            }
            catch (Exception e)
            {
                DownloadException = e;
            }
            finally
            {
                wait.Stop();
            }

            if (!DownloadSucces && File.Exists(localFilePath))
            {
                try
                {
                    File.Delete(localFilePath);
                }
                catch (IOException)
                {
                    // le fichier partiel reste dans le dossier temporaire
                }
                catch (UnauthorizedAccessException)
                {
                    // le fichier partiel reste dans le dossier temporaire
                }
            }
        }
    }
}
