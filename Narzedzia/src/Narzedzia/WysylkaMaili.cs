/*
 * Sends one e-mail over SMTP using the sender, server, port, user and password from Parametry, and
 * reports the outcome as a bool instead of throwing. Wyslij builds the message, adds attachments,
 * configures the client and sends. Any failure along the way lands in the single catch, which
 * shows a Wyjatki box unless p_bCzyBezKomunikatow silences it.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace Narzedzia
{
    /// <summary>
    /// Wysyłka poczty przez serwer SMTP z parametrów programu (MailSerwerSMTP, port, użytkownik, hasło, adres nadawcy).
    /// </summary>
    public class WysylkaMaili
    {
        /// <summary>
        /// Wysyła wiadomość z załącznikami; zwraca false, gdy się nie udało (komunikat, chyba że p_bCzyBezKomunikatow).
        /// </summary>
        public bool Wyslij(string p_strDo, string p_strTemat, string p_strTresc, string[] p_aZalaczniki,
                           bool p_bCzyHtml, bool p_bCzyPotwierdzenieDoreczenia, bool p_bCzyBezKomunikatow)
        {
            try
            {
                // A null subject or body becomes empty, and the using blocks release the message
                // and client on every path, including when Send throws.
                using (MailMessage wiadomosc = new MailMessage(Parametry.MailAdres, p_strDo, p_strTemat ?? string.Empty, p_strTresc ?? string.Empty))
                {
                    wiadomosc.IsBodyHtml = p_bCzyHtml;
                    if (p_bCzyPotwierdzenieDoreczenia)
                        wiadomosc.DeliveryNotificationOptions = DeliveryNotificationOptions.OnSuccess | DeliveryNotificationOptions.OnFailure;
                    // A null array means no attachments, and null or empty entries are skipped. A
                    // path that cannot be opened throws and ends in the catch below, so nothing is
                    // sent.
                    if (p_aZalaczniki != null)
                    {
                        foreach (string strPlik in p_aZalaczniki)
                        {
                            if (!string.IsNullOrEmpty(strPlik))
                                wiadomosc.Attachments.Add(new Attachment(strPlik));
                        }
                    }

                    // A port of zero or less falls back to 25. SSL is on unless
                    // PAR_MailSerwerDisableSSL is set, and credentials are attached only when a
                    // user name is configured.
                    using (SmtpClient klient = new SmtpClient(Parametry.MailSerwerSMTP, Parametry.MailSerwerPortSMTP > 0 ? Parametry.MailSerwerPortSMTP : 25))
                    {
                        klient.EnableSsl = !Parametry.PAR_MailSerwerDisableSSL;
                        if (Parametry.MailUzytkownik.Length > 0)
                            klient.Credentials = new NetworkCredential(Parametry.MailUzytkownik, Parametry.MailHaslo);
                        klient.Send(wiadomosc);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                if (!p_bCzyBezKomunikatow)
                    Wyjatki.Obsluz(ex, Napisy.Napis("Nie udało się wysłać wiadomości"));
                return false;
            }
        }
    }
}
