/*
 * Sends one HTML mail over SMTP. The server host and the login name are derived from the sender's
 * address. Attachments are loaded from file paths, and the message and the client are disposed on
 * both the success path and the failure path.
 */
using System;
using System.Text;

using System.Net;

using System.Net.Mail;
using System.Net.Mime;

using BrireRa.Util.Validate;

namespace BrireRa.Util.General
{
    public class EmailUtil
    {
        public static void SendEmail(string senderEmail,
            string senderPwd,
            string acceptEmail,
            string subject,
            string content,
            string[] attachmentPaths,
            MailPriority mailPriority)
        {
            // These checks throw on bad input before any client or message is created.
            CheckInput.CheckIsEmail("发件人邮箱", senderEmail);
            CheckInput.CheckIsNullOrEmpty("发件人邮箱密码", senderPwd);
            CheckInput.CheckIsEmail("收件人邮箱", acceptEmail);
            CheckInput.CheckIsNullOrEmpty("主题", subject);
            CheckInput.CheckIsNullOrEmpty("内容", content);

            #region 创建邮箱客户端

            // The address is split at '@'. The part after it gives the host (name@domain becomes
            // smtp.domain), and the part before it is the login name.
            string[] senderEmailArray = senderEmail.Split(new char[] { '@' });

            SmtpClient smtpClient = new SmtpClient();

            // Default credentials are turned off so that the NetworkCredential below is used for
            // login.
            smtpClient.UseDefaultCredentials = false; // 是否发送默认请求

            smtpClient.Host = "smtp." + senderEmailArray[1];

            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;

            // The login uses only the local part of the sender address, not the full address.
            smtpClient.Credentials = new NetworkCredential(senderEmailArray[0], senderPwd);

            #endregion

            #region 创建邮件

            MailMessage mailMsgObj = new MailMessage(new MailAddress(senderEmail), new MailAddress(acceptEmail));

            mailMsgObj.Subject = subject;

            mailMsgObj.SubjectEncoding = System.Text.Encoding.UTF8;

            mailMsgObj.Body = content;

            mailMsgObj.BodyEncoding = System.Text.Encoding.UTF8;

            mailMsgObj.IsBodyHtml = true;

            mailMsgObj.Priority = mailPriority;

            #endregion

            #region 发送附件

            if (attachmentPaths != null && attachmentPaths.Length > 0)
            {
                for (int i = 0; i < attachmentPaths.Length; i++)
                {
                    try
                    {
                        // Any attachment path that cannot be opened makes Attachment throw.
                        mailMsgObj.Attachments.Add((new Attachment(attachmentPaths[i])));
                    }
                    catch
                    {
                        // Disposing the message also releases the attachments already added before
                        // the failing one, and then the original exception is rethrown.
                        mailMsgObj.Dispose();
                        throw;
                    }
                }
            }

            #endregion

            #region 发送邮件

            try
            {
                smtpClient.Send(mailMsgObj);
            }
            finally
            {
                // Both objects are disposed whether Send succeeds or throws.
                mailMsgObj.Dispose();
                smtpClient.Dispose();
            }

            #endregion
        }
    }
}
