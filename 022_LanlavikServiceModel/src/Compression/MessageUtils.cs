using System;
using System.Threading;

namespace Lanlavik.ServiceModel.Compression
{
    /// <summary>
    /// Limiteur de débit (réglage SpeedLimiter "descendant/montant" en Ko/s) : retient l'appel le temps qu'auraient
    /// pris l'envoi de la requête et la réception de la réponse à ces débits.
    /// </summary>
    internal static class MessageUtils
    {
        internal static void WaitForLimiter(long sizeRequest, long sizeResponse)
        {
            double milliseconds = 0;
            if (ServiceProvider.UploadLimiter > 0)
            {
                milliseconds += sizeRequest * 1000.0 / (ServiceProvider.UploadLimiter * 1024);
            }

            if (ServiceProvider.DownloadLimiter > 0)
            {
                milliseconds += sizeResponse * 1000.0 / (ServiceProvider.DownloadLimiter * 1024);
            }

            if (milliseconds >= 1)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(milliseconds));
            }
        }
    }
}
