/*
 * Sends one HTML mail from one sender to one recipient through the given SMTP server, logging in
 * with the given account and password.
 */
using System;
using System.Net.Mail;

namespace General
{
    //发送邮件处理
    public class Email
    {
        //邮件发送
        public void E_MailSend(string str_SendFrom, string str_SendTo, string str_EmailTitle, string str_EmailContent,string str_EmailServer,string str_EmailLoginID,string str_EmailLoginPWD)
        {
            // MailAddress rejects a malformed or empty address with its own exception, which is
            // not SmtpException and so leaves this method as thrown; the using declarations
            // dispose the message and client when the try block ends.
            try
            {
                //创建发件人地址
                MailAddress from = new MailAddress(str_SendFrom);

                //创建发送地址
                MailAddress to = new MailAddress(str_SendTo);

                //根据发送和接收方建立一个MailMessage
                using MailMessage mailMess = new MailMessage(from, to);

                //标题
                mailMess.Subject = str_EmailTitle;

                //格式可用html格式
                mailMess.IsBodyHtml = true;

                //内容
                mailMess.Body = str_EmailContent;

                //初始化SmptClient类的新实例，使用指定的SMTP服务器
                using SmtpClient smtp = new SmtpClient(str_EmailServer);

                smtp.Credentials = new System.Net.NetworkCredential(str_EmailLoginID, str_EmailLoginPWD);
                smtp.Send(mailMess);

            }
            catch (SmtpException E)
            {
                // The new exception's message is the whole text of the SMTP error, stack trace
                // included, and the original is not kept as its inner exception.
                throw new Exception(E.ToString());
            }
        }

    }    

    
}
