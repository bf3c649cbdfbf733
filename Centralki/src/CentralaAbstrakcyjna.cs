/*
 * Defines a base class for exchange connections, with shared file logging and database-saving
 * helpers, and one subclass that imports records from text files dropped into a folder. Ustaw must
 * run first: in the subclass it checks the folder, picks an archive folder and keeps the
 * connection that ZapiszRozmowe uses. Each OdczytajRozmowy call claims one file by renaming it
 * with a timestamp, parses each long enough line into numbers, start and end times, pulses and
 * cost, saves each record and then moves the file to the archive folder. The other operations in
 * the subclass only write a log line.
 */
using System;
using System.IO;

using Narzedzia;

namespace Centralki
{
  /// <summary>
  /// Subclasses implement the abstract operations; the protected helpers all go through
  /// m_sqlPolaczenie, so Ustaw has to assign it before any of them is called.
  /// </summary>
  public abstract class CentralaAbstrakcyjna
  {
    protected SqlPolaczenie m_sqlPolaczenie;
    protected string m_strAdresIPCentrali = string.Empty;
    protected string m_strHasloCentrali = string.Empty;

    #region operacje
    public abstract void Ustaw(string p_strAdresIP, string p_strHaslo, SqlPolaczenie p_sqlPolaczenie);
    public abstract void Zakoncz();
    public abstract bool OdczytajRozmowy();
    public abstract bool Zablokuj(int p_iTelefon);
    public abstract bool Odblokuj(int p_iTelefon);
    public abstract bool UstawLimit(int p_iTelefon, decimal p_decLimit);
    public abstract bool UstawBudzik(int p_iTelefon, DateTime p_dtCzasBudzenia);
    public abstract bool WylaczBudzik(int p_iTelefon);
    public abstract string PodajStan(int p_iTelefon); 
    #endregion

    #region atrybuty

    #region zapis do loga
    /// <summary>
    /// Set on the first log write from that day's date and never recomputed, so a long-running
    /// process keeps writing to the first day's file.
    /// </summary>
    static string m_strPlikLogu = string.Empty;
    static string m_strNumerZapisuDoLogu = string.Empty;
    /// <summary>
    /// Month and day are not zero-padded, so month 3, day 5 gives a name ending "_3_5.TXT".
    /// </summary>
    static string NazwaPlikuLogu(DateTime DataLogu)
    {
      return System.IO.Path.Combine(Katalogi.DebugLog, "LOG_OC_" + DataLogu.Year + "_" + DataLogu.Month + "_" + DataLogu.Day + ".TXT");
    }

    /// <summary>
    /// Makes up to five open attempts in append mode, sleeping 250 ms after each failure, so a
    /// locked file delays the caller by about 1.25 s before the message is silently dropped.
    /// </summary>
    protected static void ZapiszDoLogu(string p_strKomunikat)
    {
      System.IO.StreamWriter fs;
      bool bLocked = false;
      string strLocker = string.Empty;

      try
      {
        // The lock is taken on the object currently held by the field, and that same object is
        // kept in strLocker because the field is reassigned below.
        System.Threading.Monitor.Enter(strLocker = m_strNumerZapisuDoLogu, ref bLocked);
        if (m_strPlikLogu.Length == 0)
        {
          m_strPlikLogu = CentralaAbstrakcyjna.NazwaPlikuLogu(DateTime.Today);
        }
        m_strNumerZapisuDoLogu = "gsfdasfdas";

        fs = null;

        for (int i = 5; fs == null && i > 0; i--)
        {
          try
          {
            fs = new System.IO.StreamWriter(m_strPlikLogu, true);
          }
          catch
          {
            fs = null;
            System.Threading.Thread.Sleep(250); 
          }
        }

        // Returning here still runs the finally block, so the monitor is released.
        if (fs == null)
          return;

        try
        {
          fs.WriteLine(DateTime.Now.ToString("dd-MM HH:mm:ss.fff") + " -> " + p_strKomunikat);

          fs.Close();
					
        }
        catch (Exception)
        {
          ;
        }

      }
      finally
      {
        if (bLocked)
        {
          // Exits on strLocker, the object actually entered, not on the reassigned field.
          System.Threading.Monitor.Exit(strLocker);
        }
      }
    }
 
    #endregion

    #region atrybut okreslajacy dzien poczatku odczytu

    /// <summary>
    /// Static, so one value is shared by every instance; it stays DateTime.MinValue until set.
    /// </summary>
    static DateTime m_dtOdczytajOdDnia = DateTime.MinValue;

    public static DateTime _OdczytajOdDnia
    {
      get { return CentralaAbstrakcyjna.m_dtOdczytajOdDnia; }
      set { CentralaAbstrakcyjna.m_dtOdczytajOdDnia = value; }
    }

    #endregion

    public string _AdresIPCentrali
    {
      get
      {
        return m_strAdresIPCentrali;
      }
    }

    public string _HasloCentrali
    {
      get
      {
        return m_strHasloCentrali;
      }
    }


    
    #region odwolanie do bazy danych

    public SqlPolaczenie _SqlPolaczenie
    {
      get
      {
        return m_sqlPolaczenie;
      }
    }

    /// <summary>
    /// The dialed number comes first and the calling number second, matching the order
    /// OdczytajRozmowy passes them.
    /// </summary>
    protected bool ZapiszRozmowe(string p_strROT_NumerWybierany, string p_strROT_NumerDzwoniacy, DateTime p_dtROT_RozpoczecieRozmowy, DateTime p_dtROT_KoniecRozmowy, int p_iROT_IloscImpulsow, decimal p_decROT_Koszt)
    {
      return SQLDostep.SqlKomendy.ZapiszRozmoweTelefoniczna(_SqlPolaczenie, -1, p_strROT_NumerWybierany, p_strROT_NumerDzwoniacy, p_dtROT_RozpoczecieRozmowy, p_dtROT_KoniecRozmowy, p_iROT_IloscImpulsow, p_decROT_Koszt, 0, 0, false);
    }

    protected bool ZapiszZmianeStatusu(int p_iZST_ID, int p_iOPR_PIN, string p_strTelefon, DateTime p_dtCzasZmiany)
    {
      return SQLDostep.SqlKomendy.spZAS_ZapiszZmianeStatusuZCentrali(_SqlPolaczenie, p_iZST_ID, p_iOPR_PIN, p_strTelefon, p_dtCzasZmiany);
    }

    protected DateTime DataOstaniejRozmowy()
    {
      return SQLDostep.SqlKomendy.DataOstaniejRozmowy(_SqlPolaczenie);
    }


    #endregion


    #endregion
  }

  public class CentralaAlcatelPlik : CentralaAbstrakcyjna
  {
    string m_strPlikZapisu = string.Empty;
    string m_strPlikOdczytu = string.Empty;
    string m_strFolderArchiwizacji = string.Empty;

    string strFolderKomunikacji = string.Empty;

    /// <summary>
    /// p_strAdresIP is used as the path of the folder the record files arrive in; any failure is
    /// logged and then rethrown to the caller.
    /// </summary>
    public override void Ustaw(string p_strAdresIP, string p_strHaslo, SqlPolaczenie p_sqlPolaczenie)
    {
      m_sqlPolaczenie = p_sqlPolaczenie;

      try
      {

        strFolderKomunikacji = p_strAdresIP;
        if (strFolderKomunikacji.Length == 0)
        {
          throw new Exception("Nie podano folderu komunikacji");
        }

        if (!Directory.Exists(strFolderKomunikacji))
        {
          throw new Exception("Folder komunikacyjny nie istnieje: " + strFolderKomunikacji);
        }

        // A configured archive folder takes precedence; otherwise an "ARC" subfolder of the
        // communication folder is used and created if missing.
        if (Parametry.DomyslnyKatalogArchiwizacjiDanych.Length > 0)
        {
          m_strFolderArchiwizacji = Parametry.DomyslnyKatalogArchiwizacjiDanych;
        }
        else
        {
          m_strFolderArchiwizacji = Path.Combine(strFolderKomunikacji, "ARC");
        }

        if (!Directory.Exists(m_strFolderArchiwizacji))
        {
          Directory.CreateDirectory(m_strFolderArchiwizacji);
        }
      }
      catch (Exception ex)
      {
        ZapiszDoLogu(ex.Message);
        throw ex;
      }
    }

    public override void Zakoncz()
    {
    }

    /// <summary>
    /// Returns true when no file is found, false when the file cannot be claimed or processing
    /// throws, and true after a full import and archive.
    /// </summary>
    public override bool OdczytajRozmowy()
    {
      bool bWynikOdczytu = false;
      bool bZapisanoRozmowy = false;

      #region znajdz plik do odczytu

      string [] strNazwyPlikowFolder = Directory.GetFiles(strFolderKomunikacji);

      // Only the first entry returned by GetFiles is taken; the loop breaks at once.
      foreach (string strNazwaPliku in strNazwyPlikowFolder)
      {
        m_strPlikOdczytu = strNazwaPliku;
        CentralaAbstrakcyjna.ZapiszDoLogu("Alcatel file " + strNazwaPliku);
        break;
      }

      // With an empty folder m_strPlikOdczytu keeps its earlier value, which no longer exists
      // after that file was renamed, so this returns true with nothing to do.
      if (!File.Exists(m_strPlikOdczytu))
      {
        return true;
      }

      #endregion

      #region przerzut pliku do archiwum

      // A timestamp is inserted before the extension, e.g. "calls.txt" becomes "calls" +
      // yyMMddHHmmss + ".txt", so repeated imports get distinct names.
      string strArchiwalnaNazwaPliku = Path.GetFileNameWithoutExtension(m_strPlikOdczytu) + DateTime.Now.ToString("yyMMddHHmmss") + Path.GetExtension(m_strPlikOdczytu);
      try
      {
        // The rename stays in the communication folder; if it fails, for example while the file is
        // still open elsewhere, nothing has been read and false is returned.
        File.Move(m_strPlikOdczytu, Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku));
      }
      catch (Exception ex)
      {
        ZapiszDoLogu("Kopiowanie pliku alcatel " + ex.Message);
        return false;
      }

      #endregion

      #region zapisz rozmowy z pliku do bazy danych

      try
      {
        ZapiszDoLogu("Odczyt rozmow >>>");

        string[] strDaneOdczytuSurowe = File.ReadAllLines(Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku));

        ZapiszDoLogu("Ilość odczytanych linii: " + strDaneOdczytuSurowe.Length);

        #region zmienne pomocnicze

        DateTime dtPoczatekRozmowy = DateTime.Now;
        DateTime dtKoniecRozmowy = DateTime.Now;
        string strNumerTelefonuDzwoniacego = string.Empty;
        string strNumerTelefonuWybieranego = string.Empty;
        string strAux = string.Empty;
        string []strDaneRozmowy = new string[0];
        string[] strAux1 = new string[0];
        // Splitting on both "-->" and a space with empty entries removed turns each run of spaces
        // into one separator.
        string [] strSeparatory = new string[2] { "-->", " " };
        decimal decKosztRozmowy;
        int iLiczbaImpulsow = 0;
        int iPom;

        #endregion

        foreach (string strLinia in strDaneOdczytuSurowe)
        {
          if (strLinia.Trim().Length > 20)
          {
            strDaneRozmowy = strLinia.Split(strSeparatory, StringSplitOptions.RemoveEmptyEntries);
            
            // At least ten fields are needed because indexes 0 to 9 are read; shorter lines are
            // skipped without logging.
            if (strDaneRozmowy.Length > 9)
            {
              #region dane telefonu dzwoniacego

              iLiczbaImpulsow = 0;

              // The letter 'A' is replaced by a space and the ends are trimmed.
              strNumerTelefonuDzwoniacego = strDaneRozmowy[0].Replace('A', ' ').Trim();

              dtPoczatekRozmowy = DateTime.Now;
              dtKoniecRozmowy = DateTime.Now;

              #region data

              strAux = strDaneRozmowy[2];
              strAux1 = strAux.Split('/');
              if (strAux1.Length > 2)
              {
                // A "d/m/yy" field is rebuilt as "20yy.mm.dd" with padded month and day, then the
                // time from field 3 is appended; if the field has fewer than three parts or
                // parsing fails, the start stays at the current time.
                strAux = "20" + strAux1[2] + "." + strAux1[1].Trim().PadLeft(2, '0') + "."+ strAux1[0].Trim().PadLeft(2, '0');
                strAux = strAux + " " + strDaneRozmowy[3];
                if (!DateTime.TryParse(strAux, out dtPoczatekRozmowy))
                {
                  dtPoczatekRozmowy = DateTime.Now;
                }
              }

              #endregion

              #region czas trwania rozmowy

              strAux = strDaneRozmowy[5];
              if (!int.TryParse(strAux, out iLiczbaImpulsow))
              {
                iLiczbaImpulsow = 0;
              }

              #endregion

              #region czas rozmowy

              // An "h:m:s" duration is added to the start, e.g. "0:02:15" adds 15 seconds and 2
              // minutes; parts that fail to parse are skipped, and with fewer than three parts the
              // end equals the start.
              strAux = strDaneRozmowy[4];
              strAux1 = strAux.Split(':');
              dtKoniecRozmowy = dtPoczatekRozmowy;
              if (strAux1.Length > 2)
              {
                if (int.TryParse(strAux1[2], out iPom))
                {
                  dtKoniecRozmowy = dtKoniecRozmowy.AddSeconds(iPom);
                }
                if (int.TryParse(strAux1[1], out iPom))
                {
                  dtKoniecRozmowy = dtKoniecRozmowy.AddMinutes(iPom);
                }
                if (int.TryParse(strAux1[0], out iPom))
                {
                  dtKoniecRozmowy = dtKoniecRozmowy.AddHours(iPom);
                }
              }

              #endregion

              #region numer wybierany

              // Dots become spaces; Trim only removes them at the ends, so inner dots remain as
              // spaces.
              strNumerTelefonuWybieranego = strDaneRozmowy[8].Replace('.', ' ').Trim();

              #endregion
              #region koszt rozmowy

              // The decimal point is replaced by a comma before parsing with the current culture;
              // an unparsable cost is stored as 0.
              strAux = strDaneRozmowy[9].Replace('.', ',');

              if (!decimal.TryParse(strAux, out decKosztRozmowy))
              {
                decKosztRozmowy = 0;
              }

              #endregion

              if (!ZapiszRozmowe(strNumerTelefonuWybieranego, strNumerTelefonuDzwoniacego, dtPoczatekRozmowy, dtKoniecRozmowy, iLiczbaImpulsow, decKosztRozmowy))
              {
                ZapiszDoLogu("Błąd zapisu rozmowy do bazy " + strNumerTelefonuDzwoniacego + " -> " + strNumerTelefonuWybieranego + " " + Narzedzia.SqlKonw.Dat(dtPoczatekRozmowy) + " imp." + iLiczbaImpulsow + " koszt " + Narzedzia.SqlKonw.Dec(decKosztRozmowy));
              }
              // Set even when the save failed, so it records that at least one record was
              // attempted, which decides the cleanup in the catch below.
              bZapisanoRozmowy = true;

              #endregion

            }
          } // if (strLinia.Trim().Length > 20)
        } // foreach (string strLinia in strDaneOdczytuSurowe)

        #region przerzut pliku do archiwum

        // Copy and then delete, rather than a single move, because the archive folder may lie
        // elsewhere. If either step throws, the catch returns false and, once calls have been
        // saved, the renamed file is taken out of the communication folder into the archive folder.
        File.Copy(Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku), Path.Combine(m_strFolderArchiwizacji, strArchiwalnaNazwaPliku));
        File.Delete(Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku));
        bWynikOdczytu = true;

        #endregion

      }
      catch (Exception ex)
      {
        ZapiszDoLogu("Odczyt rozmow >>> bład " + ex.Message);
        // If no record was attempted, the renamed file stays in the communication folder and can
        // be picked up by a later call.
        if (bZapisanoRozmowy)
        {
          try
          {
            // When a file of that name is already in the archive, the copy succeeded before the
            // failure, so only the communication folder copy is deleted.
            if (!File.Exists(Path.Combine(m_strFolderArchiwizacji, strArchiwalnaNazwaPliku)))
            {
              File.Move(Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku), Path.Combine(m_strFolderArchiwizacji, strArchiwalnaNazwaPliku));
            }
            else
            {
              File.Delete(Path.Combine(strFolderKomunikacji, strArchiwalnaNazwaPliku));
            }
          }
          catch (Exception ex1)
          {
            ZapiszDoLogu("Przeniesienie pliku alcatel " + ex1.Message);
          }
        }
        // bWynikOdczytu only becomes true after the delete, so this path always returns false.
        return bWynikOdczytu;
      }

      #endregion

      return bWynikOdczytu;
    }

    /// <summary>
    /// Like the other operations below, it only writes a log line and reports success without doing
    /// anything else.
    /// </summary>
    public override bool Zablokuj(int p_iTelefon)
    {
      ZapiszDoLogu("Zablokuj - funkcja nieobslugiwana");
      return true;
    }

    public override bool Odblokuj(int p_iTelefon)
    {
      ZapiszDoLogu("Odblokuj - funkcja nieobslugiwana");
      return true;
    }

    public override bool UstawLimit(int p_iTelefon, decimal p_decLimit)
    {
      ZapiszDoLogu("Ustaw limit - funkcja nieobslugiwana");
      return true;
    }

    public override bool UstawBudzik(int p_iTelefon, DateTime p_dtCzasBudzenia)
    {
      ZapiszDoLogu("Ustaw budzik - funkcja nieobslugiwana");
      return true;
    }

    public override bool WylaczBudzik(int p_iTelefon)
    {
      ZapiszDoLogu("Wylacz budzik - funkcja nieobslugiwana");
      return true;
    }

    public override string PodajStan(int p_iTelefon)
    {
      ZapiszDoLogu("Podaj stan - funkcja nieobslugiwana");
      // A fixed placeholder is returned instead of a state.
      return "----";
    }
  }

}
