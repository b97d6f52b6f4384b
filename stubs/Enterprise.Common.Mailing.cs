// Stand-in for the maker's Enterprise.Common.Mailing (not available here): plain; the e-mail template and the sender contract (no mail server here).
namespace Enterprise.Common.Mailing
{
    using System.Net.Mail;

    public interface IEmailSender
    {
        void Send(MailMessage message);
    }

    public sealed class EmailTemplate
    {
        public EmailTemplate(string subject, string body)
        {
            Subject = subject;
            Body = body;
        }

        public string Subject { get; }

        public string Body { get; }
    }
}
