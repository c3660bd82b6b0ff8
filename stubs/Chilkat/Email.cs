// Stand-in for Chilkat.Email (outside code): a mail held as a MimeKit message. Each user of the
// stand-in adds the members it calls in a part of its own (Email.*.cs).
namespace Chilkat
{
    public partial class Email
    {
        internal MimeKit.MimeMessage m_objMessage = new MimeKit.MimeMessage();
    }
}
