/*
 * Builds localized HTML invitation emails that carry a tracking code, and sends one message per
 * recipient through EmailHelper.Send. Each send method calls a private builder that produces a
 * format string in two passes. The builder fills a fixed HTML skeleton with one language's
 * sentences, and those sentences still contain placeholders that the caller fills with the sender
 * name, code, recipient address, language and site address. The short overloads supply the mail
 * server from the instance field plus fixed language and site defaults. The FleetCenter path uses
 * the pro template, while the Live Web and buddy paths share the consumer template.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Text;

namespace ELTADOR.Utilities
{
    /// <summary>
    /// EmailHelper class to send out tracking invitations.
    /// </summary>
    public class LiveEmailHelper : EmailHelper
    {
        /// <summary>
        /// Default mail server host, passed as the emailServer argument by the overloads that take
        /// no server; the url constructor replaces it for this instance.
        /// </summary>
        private string _emailUrl = "mail2.eltador.example";

        /// <summary>
        /// Constructor for ELTADOR.Utilities.LiveEmailHelper
        /// </summary>
        public LiveEmailHelper()
        {
        }

        /// <summary>
        /// Constructor for ELTADOR.Utilities.LiveEmailHelper that takes the mail url
        /// </summary>
        public LiveEmailHelper(string url)
        {
            // Only the mail server changes here; the language and site defaults used by the short
            // overloads stay fixed.
            _emailUrl = url;
        }

        /// <summary>
        /// Sends out a tracking invitation to a list of email addresses
        /// </summary>
        public void SendFleetCenterTrackingNumber(string[] emails, string sender, string companyName, string senderName, string tracking, string expir, string optionalMessage)
        {
            SendFleetCenterTrackingNumber(_emailUrl, emails, sender, companyName, senderName, tracking, expir, optionalMessage, "en-US", "fleetcenter.eltador.example");
        }

        /// <summary>
        /// Sends out a tracking invitation to a list of email addresses
        /// </summary>
        public void SendFleetCenterTrackingNumber(string emailServer, string[] emails, string sender, string companyName, string senderName, string tracking, string expir, string optionalMessage, string language, string url)
        {
            // One message per address, each with its own body because the address is embedded in
            // the login link; an empty array sends nothing, and if Send throws for one address the
            // remaining addresses are not processed.
            foreach (string email in emails)
            {
                StringBuilder emailBody = new StringBuilder();
                // Second formatting pass: the template from _buildProEmail holds {0} to {5},
                // filled with the HTML-encoded sender name ({0}), HTML-encoded company name ({1}),
                // tracking code ({2}), recipient address ({3}), language ({4}) and site host
                // ({5}); tracking, address, language and url are inserted as given. For example
                // the English greeting '{1} has sent you...' becomes the company name followed by
                // that sentence.
                emailBody.AppendFormat(_buildProEmail(language, optionalMessage), WebUtility.HtmlEncode(senderName), WebUtility.HtmlEncode(companyName), tracking, email, language, url);
                // The subject is the same English text for every language; only the body is
                // localized.
                EmailHelper.Send(emailServer, sender, email, "FleetCenter Tracking Invitation", emailBody.ToString(), true, MailPriority.Normal);
            }
        }
        #region Live Web Tracking

        /// <summary>
        /// Sends out a web only Live Tracking number
        /// </summary>
        public void SendLiveWebTrackingNumber(string[] emails, string sender, string senderName, string trackingCode, string expir, string optionalMessage)
        {
            SendLiveWebTrackingNumber(_emailUrl, emails, sender, senderName, trackingCode, expir, optionalMessage, "en-US", "http://live.eltador.example");
        }

        /// <summary>
        /// Sends out a web only Live Tracking number
        /// </summary>
        public void SendLiveWebTrackingNumber(string emailServer, string[] emails, string sender, string senderName, string trackingCode, string expir, string optionalMessage, string language, string url)
        {
            // Same per-address loop as the FleetCenter send, so a Send failure also stops the
            // remaining addresses here.
            foreach (string email in emails)
            {
                StringBuilder emailBody = new StringBuilder();
                // Consumer placeholders differ from the pro ones: {0} encoded sender name, {1}
                // tracking code, {2} address, {3} language, {4} site address; no company name is
                // used.
                emailBody.AppendFormat(_buildConsumerEmail(language, optionalMessage), WebUtility.HtmlEncode(senderName), trackingCode, email, language, url);
                EmailHelper.Send(emailServer, sender, email, "CoPilot Live Web Tracking Invitation", emailBody.ToString(), true, MailPriority.Normal);
            }
        }

        /// <summary>
        /// Sends to a single address with no optional message; the caller supplies both the mail
        /// server and the full site address, and the consumer template is reused under a different
        /// subject.
        /// </summary>
        public void SendBuddyInvitation(string email, string senderName, string sender, string trackingCode, string language, string mailServer, string url)
        {
            StringBuilder emailBody = new StringBuilder();
            // Passing string.Empty makes the builder skip the optional-message block, since its
            // trimmed length is zero.
            emailBody.AppendFormat(_buildConsumerEmail(language, string.Empty), WebUtility.HtmlEncode(senderName), trackingCode, email, language, url);
            EmailHelper.Send(mailServer, sender, email, "CoPilot Live Link Invitation", emailBody.ToString(), true, MailPriority.Normal);

        }

        #endregion

        /// <summary>
        /// Returns a format string, not finished text: the string.Format below fills the skeleton's
        /// {0} to {12} with one language's sentences, which still carry {0} to {5} for the caller's
        /// second pass. language and optionalMessage must not be null, as ToLower and Trim are
        /// called on them.
        /// </summary>
        private string _buildProEmail(string language, string optionalMessage)
        {
            StringBuilder emailBody = new StringBuilder();
            // Skeleton slots map to: {0} greeting, {1} call to action, {2} login link, {3}
            // empty-list note, {4} fallback intro, {5} to {7} the three fallback steps, {8}
            // more-info line, {9} and {10} regional labels, {11} disclaimer, {12} site host.
            emailBody.Append("<table bordercolor=#000000 cellspacing=0 cellpadding=0 width=600 border=1><tr valign=top><td>");
            emailBody.Append("<table cellspacing=\"0\" cellpadding=\"0\" width=\"644\" align=\"center\" border=\"0\"><tr><td>");
            emailBody.Append("<a href=\"http://live.eltador.example\" target=\"_blank\"><img src=\"http://www.eltador.example/email/liveweb/images/fc_header.gif\" alt=\"CoPilot Live\" width=\"644\" height=\"70\" border=\"0\" nosend=\"1\"><br>");
            emailBody.Append("<img src=\"http://www.eltador.example/email/liveweb/images/fc_header2.gif\" alt=\"CoPilot Live\" width=\"644\" height=\"77\" border=\"0\" nosend=\"1\"></a></td></tr></table>");
            emailBody.Append("<div align=left><br><table width=\"95%\" border=\"0\" align=\"center\"><tr><td><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{0}");
            // The message is HTML-encoded and each brace quadrupled so it survives both formatting
            // passes: 'a{b}' becomes 'a{{{{b}}}}', the first Format turns it into 'a{{b}}', and
            // the caller's AppendFormat into 'a{b}'. Without this a brace in the message would be
            // read as a placeholder or raise a FormatException.
            if (optionalMessage.Trim().Length > 0) { emailBody.Append(WebUtility.HtmlEncode(optionalMessage).Replace("{", "{{{{").Replace("}", "}}}}") + "<br><br>"); }
            emailBody.Append("{1}<br><br>\n{2}<br><br>\n{3}<br><br>");
            emailBody.Append(@"{4}");
            emailBody.Append("</font><ol><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{5}");
            emailBody.Append("<a href=http://{12}/ target=\"_blank\">http://{12}/</a></font></li><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{6}");
            emailBody.Append("</font></li><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{7}");
            emailBody.Append("</font></li></font></ol><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\"><p>");
            emailBody.Append(@"{8}<br><br>");
            emailBody.Append("{9}\n");
            emailBody.Append("<a href=\"http://www.eltador.example/copilot/fleetcenter\" target=\"_blank\">http://www.eltador.example/copilot/fleetcenter</a><br>");
            emailBody.Append(@"{10}");
            emailBody.Append("<a href=\"http://www.eltador.eu.example/fleetcenter\" target=\"_blank\">http://www.eltador.eu.example/fleetcenter</a><br>");
            emailBody.Append("</p></font></td></tr></table><hr><p align=center><font size=\"1\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{11}");
            emailBody.Append("<a href=\"http://www.eltador.example/privacy.asp\" target=\"_blank\">http://www.eltador.example/privacy.asp</a>");
            emailBody.Append("</font></p><p align=\"center\">&nbsp;</p></div></td></tr></table>");


            string emailContent = string.Empty;

            // Matching is case-insensitive but needs the full culture name: 'DE-de' selects
            // German, while a bare 'de' falls through to English here, unlike in the consumer
            // builder.
            if (language.ToLower() == "de-de")
            {
                // Each branch passes thirteen arguments, one per skeleton slot {0} to {12}; fewer
                // would throw FormatException because the skeleton references {12}. The German
                // empty-list note uses {0}, the sender name, where the English one uses {1}, the
                // company name.
                emailContent = string.Format(emailBody.ToString(),
                    @"Hallo!<br><br>{1} hat Ihnen eine CoPilot Live | FleetCenter Tracking-Einladung geschickt!<br><br>",
                    "Bitte klicken Sie auf folgenden Link, um in Echtzeit die Position der GPS-fähigen Geräte über Ihren Webbrowser zu verfolgen.",
                    "<a href=http://{5}/login.aspx?InviteCode={2}&Email={3}&Language={4} target=\"_blank\">http://{5}/login.aspx?InviteCode={2}&Language={4}&Email={3}</a>",
                    @"Sollten Sie nichts in der Fahrzeugliste sehen, beachten Sie bitte, dass in diesem Moment {0} nicht mit dem CoPilot Live | FleetCenter Netzwerk verbunden ist.",
                    @"Sollte sich der Link nicht öffnen, folgen Sie bitte diesen wenigen Schritten:",
                    @"Klicken Sie (oder kopieren Sie diesen in die Adresszeile Ihres Browsers) auf diesen Link: ",
                    @"Klicken Sie auf den Reiter ""Tracking"" überhalb des Log-In-Bereichs.",
                    @"Geben Sie die Trackingnummer ein: {2} und die E-Mail-Adresse an welche die Einladung geschickt wurde.",
                    @"Finden Sie mehr über diesen Service auf unseren Webseiten heraus:",
                    @"Für Nordamerika: ",
                    @"Für Europa: ",
                    @"Rechtlicher Hinweis: ELTADOR Technologies überprüft nicht die Authentizität einer E-Mail-Adresse. Datenschutz Hinweis: Ihre persönlichen Informationen haben höchste Priorität für uns. Bitte lessen Sie online unsere Datenschutz -und Sicherheitshinweise:",
                    "{5}"
                    );
            }
            else if (language.ToLower() == "fr-fr")
            {
                // French keeps the same slot order; its disclaimer argument is the English text.
                emailContent = string.Format(emailBody.ToString(),
                    @"Bienvenue!<br><br>{1} vous a envoyé une Invitation Tracking CoPilot Live | FleetCenter web!<br><br>",
                    @"Veuillez cliquer sur le lien ci-dessous afin d’observer les appareils connectés-GPS en mouvement en temps réel depuis votre navigateur internet.",
                    @"<a href=http://{5}/login.aspx?InviteCode={2}&Email={3}&Language={4} target=""_blank"">http://{5}/login.aspx?InviteCode={2}&Language={4}&Email={3}</a>",
                    "Veuillez noter que si la liste des appareils apparaît vide, cela signifie que {0} n’est pas actuellement connecté au réseau Internet CoPilot Live | FleetCenter.",
                    "Si vous avez des difficultés à utiliser le lien fourni ci-dessus, veuillez suivre les étapes suivantes:",
                    "Cliquez sur (ou copiez et collez dans la barre d’entrée d’adresse de votre navigateur Internet) le lien suivant: ",
                    "Cliquez sur l’onglet \"Tracking\" en haut du formulaire de Login",
                    "Insérez ce numéro de Tracking:  {2} ainsi que l’adresse e-mail destinataire de cette invitation.",
                    "Pour obtenir plus d’informations sur ce service, nous vous invitions à visiter nos sites Internet",
                    "Aux Etats-Unis: ",
                    "En Europe: ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    "{5}"
                    );
            }
            else if (language.ToLower() == "da-dk")
            {
                // The Danish call to action and empty-list note both refer to {1}, so they show
                // the company name.
                emailContent = string.Format(emailBody.ToString(),
                    @"Hilsen fra CoPilot!<br><br>{1} har sendt dig en CoPilot Live | FleetCenter sporings invitation!<br><br>",
                    "Ved aktivering af nedenstående link, kan du spore bevægelserne af {1} via GPS – I live udsendelse via Internettet. ",
                    @"<a href=http://{5}/login.aspx?InviteCode={2}&Email={3}&Language={4} target=""_blank"">http://{5}/login.aspx?InviteCode={2}&Language={4}&Email={3}</a>",
                    "[Såfremt intet fremvises i kørsels listen, er der ingen aktive enheder fra {1} aktive med CoPilot / FleetCenter på nuværende tidspunkt.]",
                    "Hvis du har problemer med ovenstående link, så prøv venligst følgende: ",
                    "4.\tIndsæt følgende i din Internet Explorer: ",
                    "5.\tKlik på \"Sporing\" fanen I toppen af login billedet.",
                    "6.\tIndsæt venligst: {2} og den email adresse denne email er sent til. .",
                    "Hvis du vil vide med, så log ind på vores webside",
                    "I USA og Canada: ",
                    "I Europa: ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    "{5}"
                    );
            }
            else
            {
                // Default for every other language value, including the en-US passed by the short
                // overload.
                emailContent = string.Format(emailBody.ToString(),
                    @"Greetings!<br><br>{1} has sent you a CoPilot Live | FleetCenter web trackingCode invitation!<br><br>",
                    "Please click on the link below to observe the real-time movements of our GPS-enabled devices from your web browser.",
                    @"<a href=http://{5}/login.aspx?InviteCode={2}&Email={3}&Language={4} target=""_blank"">http://{5}/login.aspx?InviteCode={2}&Language={4}&Email={3}</a>",
                    "Please note that, if nothing appears in the vehicle list, nobody from {1} is currently connected to the CoPilot Live | FleetCenter network.",
                    "If you have trouble using the link provided, please use the following steps:",
                    "Click (or copy and paste into the browser address line) the link: ",
                    "Click on the \"Tracking\" tab at the top of the login form.",
                    "Enter this trackingCode number: {2} and the email address this invite was sent to.",
                    "To find out more about this service go to one of our websites",
                    "In North America: ",
                    "In Europe: ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    "{5}");
            }


            // The returned string still contains {0} to {5} and the doubled braces of the optional
            // message, so it must go through one more Format call before sending.
            return emailContent;

        }

        /// <summary>
        /// Same two-pass scheme as _buildProEmail with ten skeleton slots: {0} greeting, {1} call
        /// to action, {2} login link, {3} fallback intro, {4} to {6} steps, {7} more-info text, {8}
        /// disclaimer, {9} site address; there is no empty-list note and there are no regional
        /// links.
        /// </summary>
        private string _buildConsumerEmail(string language, string optionalMessage)
        {
            StringBuilder emailBody = new StringBuilder();
            emailBody.Append("<table bordercolor=#000000 cellspacing=0 cellpadding=0 width=600 border=1><tr valign=top><td><table cellspacing=\"0\" cellpadding=\"0\" width=\"600\" align=\"center\" border=\"0\">");
            // {9} is filled with '{4}', so after the second pass the header images link to the
            // caller's full site address; the href is unquoted, so the address must not contain
            // spaces.
            emailBody.Append("<tr><td><a href={9} target=\"_blank\">");
            emailBody.Append("<img src=\"http://www.eltador.example/email/liveweb/images/copilot_header.gif\" alt=\"CoPilot Live\" width=\"644\" height=\"70\" border=\"0\" nosend=\"1\"><br>");
            emailBody.Append("<img src=\"http://www.eltador.example/email/liveweb/images/copilot_header2.gif\" alt=\"CoPilot Live\" width=\"644\" height=\"77\" border=\"0\" nosend=\"1\">");
            emailBody.Append("</a></td></tr></table>");
            emailBody.Append("<div align=left><br><table width=\"95%\" border=\"0\" align=\"center\"><tr><td>");
            emailBody.Append("<font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            // Here the optional message comes before the greeting, whereas the pro template puts
            // it after; the brace quadrupling works the same way.
            if (optionalMessage.Trim().Length > 0) { emailBody.Append(WebUtility.HtmlEncode(optionalMessage).Replace("{", "{{{{").Replace("}", "}}}}") + "<br><br>"); }
            emailBody.Append(@"{0}");
            emailBody.Append(@"{1}");
            emailBody.Append("<br><br>\n{2}\n");
            emailBody.Append(@"<br><br>{3}");
            emailBody.Append("<ol><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            // Step one shows the site address as both link target and link text through two uses
            // of {9}.
            emailBody.Append(@"{4}<a href={9} target=""_blank"">{9}</a>");
            emailBody.Append("</font></li><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{5}");
            emailBody.Append("</font></li><li><font size=\"2\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{6}");
            emailBody.Append("</font></li></ol><p>");
            emailBody.Append("{7}\n");
            emailBody.Append("<a href=\"http://www.copilotlive.example\" target=\"_blank\">http://www.copilotlive.example/</a>");
            emailBody.Append("</p></font></td></tr></table><hr><p align=center><font size=\"1\" face=\"Verdana, Arial, Helvetica, sans-serif\">");
            emailBody.Append(@"{8}");
            emailBody.Append("<a href=\"http://www.eltador.example/privacy.asp\" target=\"_blank\">http://www.eltador.example/privacy.asp</a>");
            emailBody.Append("</font></p><p align=\"center\">&nbsp;</p></div></td></tr></table>");


            string emailContent = string.Empty;

            // Accepts both the bare and the region-qualified codes for French and German, but only
            // da-dk for Danish.
            if (language.ToLower() == "fr" || language.ToLower() == "fr-fr")
            {
                // Ten arguments here, matching slots {0} to {9}; the inner placeholders use the
                // consumer numbering, so {1} is the tracking code and {4} the site address.
                emailContent = string.Format(emailBody.ToString(),
                    @"{0} vous a envoyé une Invitation Tracking CoPilot Live<br><br>",
                    @"Veuillez cliquer sur le lien ci-dessous afin d’observer le véhicule de {0} en mouvement depuis votre navigateur internet. Vous pourrez même lui envoyer des messages textes ainsi que de nouvelles destinations.",
                    @"<a href={4}/login.aspx?InviteCode={1}&Email={2}&Language={3} target=""_blank"">{4}/login.aspx?InviteCode={1}&Language={3}&Email={2}</a>",
                    "Si vous avez des difficultés à utiliser le lien fourni ci-dessus, veuillez suivre les étapes suivantes: ",
                    "Cliquez sur (ou copiez et collez dans la barre d’entrée d’adresse de votre navigateur Internet) le lien suivant: ",
                    "Cliquez sur l’onglet \"Tracking\" en haut du formulaire de Login",
                    "Insérez ce numéro de Tracking: {1} ainsi que l’adresse e-mail destinataire de cette invitation.",
                    @"Enfin, nous vous invitons à venir découvrir notre gamme complète de produits de navigation GPS en cliquant sur le lien: ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    @"{4}"
                    );
            }
            else if (language.ToLower() == "de" || language.ToLower() == "de-de")
            {
                // German also localizes the disclaimer, while the French and Danish branches keep
                // the English one.
                emailContent = string.Format(emailBody.ToString(),
                    @"{0} hat Ihnen eine Tracking-Einladung geschickt!<br><br>",
                    @"Bitte klicken Sie auf folgenden Link, um in Echtzeit die Position des GPRS-fähigen Gerätes von {0} über Ihren Webbrowser zu verfolgen.  Sie können {0} sogar eine Nachricht oder ein neues Ziel senden.",
                    @"<a href={4}/login.aspx?InviteCode={1}&Email={2}&Language={3} target=""_blank"">{4}/login.aspx?InviteCode={1}&Language={3}&Email={2}</a>",
                    @"Sollte sich der Link nicht öffnen, folgen Sie bitte diesen wenigen Schritten:",
                    @"Klicken Sie (oder kopieren Sie diesen in die Adresszeile Ihres Browsers) auf diesen Link: ",
                    @"Klicken Sie auf den Reiter ""Tracking"" oberhalb des Log-In-Bereichs.",
                    @"Geben Sie die Trackingnummer ein: {1} und die E-Mail-Adresse an welche die Einladung geschickt wurde.",
                    @"Während Sie unsere Webseite besuchen, können Sie sich über unsere GPS-Navigations-Produkte informieren:  ",
                    "Rechtlicher Hinweis: ELTADOR Technologies überprüft nicht die Authentizität einer E-Mail-Adresse.<br>Datenschutz Hinweis: Ihre persönlichen Informationen haben höchste Priorität für uns. Bitte lesen Sie online unsere Datenschutz -und Sicherheitshinweise:",
                    "{4}"
                    );
            }
            else if (language.ToLower() == "da-dk")
            {
                emailContent = string.Format(emailBody.ToString(),
                    @"{0} har sendt dig en CoPilot Live sporings invitation!<br><br>",
                    "Ved aktivering af nedenstående link, kan du spore bevægelserne af {0} via GPS via Internettet. Du kan også sende {0} tekst meddelelser eller en ny ruteplan. ",
                    @"<a href={4}/login.aspx?InviteCode={1}&Email={2}&Language={3} target=""_blank"">{4}/login.aspx?InviteCode={1}&Language={3}&Email={2}</a>",
                    @"Hvis du har problemer med ovenstående link, så prøv venligst følgende:",
                    @"Indsæt følgende i din Internet Explorer: ",
                    @"Klik på ""Sporing"" fanen I toppen af login billedet.",
                    @"Indsæt venligst: {1} og den email adresse denne email er sent til.",
                    @"Hvis du vil vide med, så log ind på vores webside:  ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    "{4}"
                    );
            }
            else
            {
                // Fallback for every other language value; its call to action is an HTML list that
                // repeats the sender name three times.
                emailContent = string.Format(emailBody.ToString(),
                    @"{0} has sent you a CoPilot Live Tracking Invitation!<br><br>",
                    "Please click on the link below to:<ul><li>observe {0}'s vehicle movements from your web browser.<li>Send {0} text messages<li>Send {0} a new itinerary.</ul>",
                    @"<a href={4}/login.aspx?InviteCode={1}&Email={2}&Language={3} target=""_blank"">{4}/login.aspx?InviteCode={1}&Language={3}&Email={2}</a>",
                    "If you have trouble using the link provided, please use the following steps:",
                    "Click (or copy and paste into the browser address line) the link: ",
                    "Click on the \"Tracking\" tab at the top of the login form.",
                    "Enter this trackingCode number: {1} and the email address this invite was sent to.",
                    @"CoPilot Live is full-featured sat nav for smartphones.  It helps make every journey easier, in-car or on foot.  Find out more at ",
                    "Disclaimer:  ELTADOR Technologies has not validated the authenticity of any email address.<br>Privacy:  Your privacy is our priority.  Please see our online Privacy and Security statement at this link:",
                    "{4}"
                    );
            }


            // The caller must still fill {0} to {4} with the encoded sender name, code, address,
            // language and site address.
            return emailContent;
        }
    }
}
