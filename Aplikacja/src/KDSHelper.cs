/*
 * Formats quantities for display and sends notifications to one customer phone or to a list of
 * operators. Both notification methods read Parametry.Get().MPKID on every call to choose the
 * channel. The channel can be a modem call, an SMS by modem or SMSAPI, a stored-procedure message
 * or a pager. Modem and pager errors are swallowed, so one failed send never stops the rest.
 * SMSAPI and database errors are shown to the user in a message box, and the loop then goes on to
 * the next operator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Narzedzia;

namespace Aplikacja
{
    public class KDSHelper
    {
        #region Ogólne

        /// <summary>
        /// Formats a quantity without trailing fractional zeros. The text is split at the first
        /// DaneStale.KROPKA, and the tail (separator included) loses characters from its end while
        /// they are '0' or the separator. With '.' as separator, 12.500 gives 12.5 and 3.000 gives
        /// 3. Text with no separator, such as 7, is returned as ToString produced it. ToString uses
        /// the current culture, so trimming happens only when that culture's separator matches
        /// KROPKA.
        /// </summary>
        public static String PrezentujIlosc(Decimal p_decIlosc)
        {
            String strIlosc = p_decIlosc.ToString();
            Int32 i32Kropka = strIlosc.IndexOf(DaneStale.KROPKA);
            if (i32Kropka >= 0)
            {
                String strWilokropek = strIlosc.Substring(0, i32Kropka);
                String strPoKropce = strIlosc.Substring(i32Kropka);
                // Only the tail is trimmed, so zeros in the integer part, as in 100, are never
                // touched. The loop ends at the first other digit or when the tail is empty.
                while (strPoKropce.Length > 0)
                {
                    if (strPoKropce.Substring(strPoKropce.Length - 1, 1) == "0" 
                        || strPoKropce.Substring(strPoKropce.Length - 1, 1) == DaneStale.KROPKA)
                    {
                        strPoKropce = strPoKropce.Substring(0, strPoKropce.Length - 1);
                    }
                    else
                    {
                        break;
                    }
                }

                strIlosc = strWilokropek + strPoKropce;
            }
            return strIlosc;
        }

        /// <summary>
        /// Wysyła powiadomienie do klienta.
        /// </summary>
        public static void PowiadamiajKlienta(String p_strTelefon, String p_strTresc, String p_strNaglowekPowiadomienia)
        {
            // An empty number means no notification. A null one would throw here, before any
            // channel is chosen.
            if (p_strTelefon.Length == 0)
                return;

            // MPKID 1 only rings the number and 2 sends the text; any other value sends nothing to
            // the customer.
            switch (Parametry.Get().MPKID)
            {
                case 1:
                    if (Parametry.Get().PolaczenieModemu.Length > 0)
                    {
                        // Modem errors are ignored, so a modem failure never interrupts the
                        // caller.
                        try { Modem.Get().AsynDzwon(p_strTelefon); }
                        catch (Exception) { }
                    }
                    break;
                case 2:
                    if (Parametry.Get().PolaczenieModemu.Length > 0)
                    {
                        try { Aplikacja.Modem.Get().AsynSMS(p_strTelefon, p_strTresc); }
                        catch (Exception) { }
                    }
                    else
                    {
                        // With no modem connection configured, the text goes through SMSAPI, but
                        // only when it is active. Its errors are shown to the user instead of
                        // being swallowed.
                        if (SMSAPI.CzyAktywne)
                        {
                            try
                            {
                                SMSAPI.Wyslij(p_strTelefon, p_strTresc);
                            }
                            catch (Exception _e)
                            {
                                MessageBox.Show(_e.Message, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
  
                    }
                    break;
            }
        }

        /// <summary>
        /// Wysyła powiadomienia do listy pracowników.
        /// </summary>
        public static void PowiadamiajOperatorow(List<Int32> p_listOperatorzyDoPowiadomienia,
            Dictionary<Int32, String> p_dictTrescPowiadomien, String p_strNaglowekPowiadomienia)
        {
            // Nothing is sent unless there is at least one operator and at least one message body.
            // An operator missing from a non-empty dictionary still gets the header alone.
            if (p_listOperatorzyDoPowiadomienia.Count > 0 && p_dictTrescPowiadomien.Count > 0)
            {
                DataRow[] drTmp;
                String strTelefon;
                for (Int32 i32Idx = 0; i32Idx < p_listOperatorzyDoPowiadomienia.Count; i32Idx++)
                {
                    // Each operator ID is looked up in DanePobrane._OPR, and the operator is
                    // handled only when exactly one row matches. An ID that is repeated in the
                    // list is notified once per occurrence.
                    drTmp = DanePobrane._OPR.Select("OPR_ID = " + p_listOperatorzyDoPowiadomienia[i32Idx].ToString());
                    if (drTmp.Length == 1)
                    {
                        strTelefon = WalkaZNullami.String2String(drTmp[0]["OPR_Telefon"]);
                        switch (Parametry.Get().MPKID)
                        {
                            case 1:
                                // Ringing needs both a non-empty OPR_Telefon and a configured
                                // modem connection.
                                if (strTelefon.Length > 0 && Parametry.Get().PolaczenieModemu.Length > 0)
                                {
                                    try { Modem.Get().AsynDzwon(strTelefon); }
                                    catch (Exception) { }
                                }
                                break;
                            case 2:
                                if (strTelefon.Length > 0)
                                {
                                    // The message is the header, a CRLF, then the operator's own
                                    // body if the dictionary has one. For example, header "Order"
                                    // and body "Table 5" give "Order\r\nTable 5". Cases 3 and 4
                                    // build the text the same way.
                                    String strTresc = p_strNaglowekPowiadomienia + "\r\n";
                                    if (p_dictTrescPowiadomien.ContainsKey(p_listOperatorzyDoPowiadomienia[i32Idx]))
                                    {
                                        strTresc += p_dictTrescPowiadomien[p_listOperatorzyDoPowiadomienia[i32Idx]];
                                    }

                                    // As for customers, the modem takes priority over SMSAPI, and
                                    // only SMSAPI errors reach the user.
                                    if (Parametry.Get().PolaczenieModemu.Length > 0)
                                    {
                                        try { Modem.Get().AsynSMS(strTelefon, strTresc); }
                                        catch (Exception) { }
                                    }
                                    else
                                    {
                                        if (SMSAPI.CzyAktywne)
                                        {
                                            try
                                            {
                                                SMSAPI.Wyslij(strTelefon, strTresc);
                                            }
                                            catch (Exception _e)
                                            {
                                                MessageBox.Show(_e.Message, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                            }
                                        }
                                    }
                                }
                                break;
                            case 3:
                                {
                                    String strTresc = p_strNaglowekPowiadomienia + "\r\n";
                                    if (p_dictTrescPowiadomien.ContainsKey(p_listOperatorzyDoPowiadomienia[i32Idx]))
                                    {
                                        strTresc += p_dictTrescPowiadomien[p_listOperatorzyDoPowiadomienia[i32Idx]];
                                    }

                                    // Needs no phone number. The text is handed to
                                    // spWIA_WyslijWiadomosc on a new SqlPolaczenie, addressed by
                                    // operator ID, and a failure is shown to the user.
                                    try { SqlKomendy.spWIA_WyslijWiadomosc(new SqlPolaczenie(), strTresc, p_listOperatorzyDoPowiadomienia[i32Idx]); }
                                    catch (Exception _e)
                                    {
                                        MessageBox.Show(_e.Message, "SMS", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                break;
                            case 4:
                                {
                                    String strTresc = p_strNaglowekPowiadomienia + "\r\n";
                                    if (p_dictTrescPowiadomien.ContainsKey(p_listOperatorzyDoPowiadomienia[i32Idx]))
                                    {
                                        strTresc += p_dictTrescPowiadomien[p_listOperatorzyDoPowiadomienia[i32Idx]];
                                    }

                                    // Sends to the pager only when RodzajPrzywolywaczaKelnerow is
                                    // positive, using the operator's OPR_Telefon value as the
                                    // target. Pager errors are ignored.
                                    if (Parametry.Get().RodzajPrzywolywaczaKelnerow > 0)
                                    {
                                        try
                                        {
                                            Pager.Get().AsynWyslijWiadomosc(strTelefon, strTresc);
                                        }
                                        catch (Exception) { }
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        #endregion Ogólne
    }
}
