/*
 * Sends one email through SMTP with settings given at construction, optionally with a single file
 * attached. The extension method builds a sender from an EmailSettings section, taking its host,
 * port, logon, password and SSL flag. Each SendMessage call creates, uses and disposes its own
 * client and message.
 */
namespace Iris.BatchJobs
{
    using System.Net;
    using System.Net.Mail;
    using System.IO;

    public static class EmailExtensions
    {
        public static SendEmail SendMail(this EmailSettings obj)
        {
            return new SendEmail(obj.HostName, obj.Port, obj.LogonName, obj.Password, obj.SSLEncryption);
        }
    }

    public class SendEmail
    {
        private readonly string m_Host;
        private readonly string m_Login;
        private readonly string m_Password;
        private readonly int m_Port;
        private readonly bool m_SSL;

        public SendEmail(string host, int port, string login, string password, bool enableSSL)
        {
            m_Port = port;
            m_Host = host;
            m_Login = login;
            m_Password = password;
            m_SSL = enableSSL;
        }

        public void SendMessage(string from, string[] to, string subject, string message, string attachfilename)
        {
            // Both the client and the message are disposed when the method returns, after Send.
            using var client = new SmtpClient(m_Host, m_Port);
            var account = new NetworkCredential(m_Login, m_Password);

            using var mssg = new MailMessage();
            // Disposing the attachments releases the attached file; Mono's MailMessage.Dispose
            // leaves them open.
            using var attachments = mssg.Attachments;
            mssg.From = new MailAddress(from);
            // Null or empty entries, such as the one left by a trailing comma after splitting, are
            // skipped, and the others are trimmed before they are added.
            foreach (var recipient in to)
            {
                if (!string.IsNullOrEmpty(recipient))
                {
                    mssg.To.Add(recipient.Trim());
                }
            }
            mssg.Subject = subject;
            mssg.Body = message;
            // Asks the server to report only delivery failures.
            mssg.DeliveryNotificationOptions = DeliveryNotificationOptions.OnFailure;

            client.Credentials = account;
            client.EnableSsl = m_SSL;

            if (!string.IsNullOrEmpty(attachfilename))
            {
                // Sent as a generic binary type; the content-disposition dates, size and file name
                // are read from the file on disk.
                var attachment = new Attachment(attachfilename, "application/octet-stream");
                var disposition = attachment.ContentDisposition;
                disposition.CreationDate = File.GetCreationTime(attachfilename);
                disposition.ModificationDate = File.GetLastWriteTime(attachfilename);
                disposition.ReadDate = File.GetLastAccessTime(attachfilename);
                // Only the bare file name goes in the header, so the folder path is not sent.
                disposition.FileName = Path.GetFileName(attachfilename);
                disposition.Size = new FileInfo(attachfilename).Length;
                disposition.DispositionType = "attachment";

                mssg.Attachments.Add(attachment);
            }

            client.Send(mssg);
        }

    }
}
