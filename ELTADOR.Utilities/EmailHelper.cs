using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace ELTADOR.Utilities
{
    public class EmailHelper
    {
        /// <summary>
        /// Both commas and semicolons separate addresses. Entries are not trimmed, so any space
        /// after a delimiter stays part of the entry that is checked.
        /// </summary>
        private static char[] DELIMS = { ',', ';' };
        /// <summary>
        /// Placeholders in order: log id, message, stack trace, method, user, time.
        /// SendExceptionEmail fills the user slot with the customer id.
        /// </summary>
        private const string FORMAT = "LogEntry #: {0}\n\nDescription: {1}\n\nStack:\n{2}\n\nFunction: {3}\n\nUser: {4}\n\nTime: {5}";
        public static bool ValidateEmailAddress(string emailAddress)
        {
            return RegexHelper.IsValidEmailFormat(emailAddress);
        }

        /// <summary>
        /// Null or empty text gives an empty array. Entries that fail the format check are dropped
        /// silently, and duplicates are kept.
        /// </summary>
        public static string[] ParseEmails(string text)
        {
            List<string> emails = new List<string>();
            if (!String.IsNullOrEmpty(text))
            {
                //Parse the string into an array
                string[] splitText = text.Split(DELIMS);

                //Collect all the valid email addresses
                foreach (string email in splitText)
                {
                    //If valid
                    if (RegexHelper.IsValidEmailFormat(email))
                    {
                        emails.Add(email);
                    } 
                }                
            }
            return emails.ToArray();
        }


        public static void Send(string mailServer, string from, string to, string subject, string body, bool isBodyHTML, MailPriority mailPriority)
        {
            // The body fills only one of the HTML or text slots and the other is empty, so exactly
            // one alternate view is added.
            if (isBodyHTML)
            {
                Send(mailServer, from, to, subject, body, String.Empty, mailPriority, null, null, null);
            }
            else
            {
                Send(mailServer, from, to, subject, String.Empty, body, mailPriority, null, null, null);
            }

        }

        public static void Send(string mailServer, string from, string to, string subject, string body, bool isBodyHTML, MailPriority mailPriority, Attachment[] attachments)
        {
            if (isBodyHTML)
            {
                Send(mailServer, from, to, subject, body, String.Empty, mailPriority, attachments, null, null);
            }
            else
            {
                Send(mailServer, from, to, subject, String.Empty, body, mailPriority, attachments, null, null);
            }

        }

        public static void Send(string mailserver, string from, string to, string subject, string htmlBody, string textBody, MailPriority mailPriority)
        {
            Send(mailserver, from, to, subject, htmlBody, textBody, mailPriority, null, null, null);
        }

        public static void Send(string mailserver, string from, string to, string subject, string htmlBody, string textBody, MailPriority mailPriority, Attachment[] attachments)
        {
            Send(mailserver, from, to, subject, htmlBody, textBody, mailPriority, attachments, null, null);
        }

        /// <summary>
        /// Emails the mail based on the given parameters.
        /// This will connect to a mail server instance using a fixed set of credentials
        /// and send an email to the user
        /// </summary>
        /// <param name="mailserver">Mail server URL</param>
        /// <param name="from">From address string</param>
        /// <param name="to">To address string</param>
        /// <param name="subject">Subject to be displayed with the email</param>
        /// <param name="htmlBody">Body of the email in HTML format</param>
        /// <param name="textBody">Body of the email in Text format</param>
        /// <param name="mailPriority">What priority is the email</param>
        /// <param name="attachments">An array of email attachments to include</param>
        /// <param name="CC">CC: recipient</param>
        /// <param name="Bcc">Bcc: recipient</param>
        public static void Send(string mailserver, string from, string to, string subject, string htmlBody, 
            string textBody, MailPriority mailPriority, Attachment[] attachments, string CC, string Bcc)
        {
            //Create reference to the client for mail transmission
            SmtpClient client = new SmtpClient(mailserver);
            
            //Create a message object
            MailMessage message = new MailMessage(from, to);

            // Set CC and Bcc line
            if (!String.IsNullOrEmpty(CC))
            {
                // MailAddressCollection.Add parses a comma-separated list, so several copy
                // recipients can be passed in one string.
                message.CC.Add(CC);
            }
            if (!String.IsNullOrEmpty(Bcc))
            {
                message.Bcc.Add(Bcc);
            }

            //Set the subject line
            message.Subject = subject;
            
            message.Priority = mailPriority;

            // Attachments are added to the message as given; a null element in the array is not
            // filtered here.
            if (attachments != null)
            {
                foreach (Attachment attachment in attachments)
                {
                    message.Attachments.Add(attachment);
                }
            }

            client.Credentials = new NetworkCredential("SMTP_USERNAME", "SMTP_PASSWORD");

            //Check for an html format message
            if (!String.IsNullOrEmpty(htmlBody))
            {
                //Create an alternative view for the message
                AlternateView htmlAltView =
                    AlternateView.CreateAlternateViewFromString(htmlBody, null, "text/html");

                //Add the alternative to the list of views
                message.AlternateViews.Add(htmlAltView);
            }

            //Check to see if text format is available
            if (!String.IsNullOrEmpty(textBody))
            {
                //Create an alternative view for the messages
                AlternateView textAltView =
                    AlternateView.CreateAlternateViewFromString(textBody, null, "text/plain");

                //Add the alternative to the list of views
                message.AlternateViews.Add(textAltView);
            }

            //Send the email
            client.Send(message);
        }


        /// <summary>
        /// ex must not be null, because its members are read directly. The report always goes out
        /// as plain text with normal priority.
        /// </summary>
        public static void SendExceptionEmail(string mailServer, string from, string to, string subject, long logId , long customerId, Exception ex)
        {

            System.Reflection.MethodBase method = null;

            // An exception that was never thrown has no TargetSite, so the inner exception's
            // method is used. This looks only one level deep.
            if (ex.TargetSite == null && ex.InnerException != null)
            {
                method = ex.InnerException.TargetSite;
            }
            else
            {
                method = ex.TargetSite;
            }

            // Empty when no method is found. A null DeclaringType concatenates as empty, giving
            // ".Name".
            string methodName = method != null ? method.DeclaringType + "." + method.Name : String.Empty;

            // The time is local and formatted with the current culture.
            EmailHelper.Send(mailServer, from, to, subject, String.Format(FORMAT, logId.ToString(), ex.Message, 
                                        ex.StackTrace, methodName, customerId, DateTime.Now.ToString()), 
                                        false, MailPriority.Normal);
        }
    }
}
