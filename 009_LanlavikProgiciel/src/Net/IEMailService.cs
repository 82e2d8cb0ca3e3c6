/*
 * Declares an internal contract for sending a MailMessage, reporting success as bool.
 */
namespace Lanlavik.Progiciel.Net
{
    using System.Net.Mail;

    internal interface IEMailService
    {
        bool SendEMail(MailMessage mail);
    }
}
