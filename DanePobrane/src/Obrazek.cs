/*
 * Holds one picture together with its database id, display name and source file name, and moves it
 * between the database, image files and resized copies. Pobierz loads by ID and decodes the stored
 * bytes, Zapisz encodes the picture as PNG and stores it, and Usun deletes the record, with each
 * of them putting the database result back into ID. Files come in through an open dialog with a
 * size limit and go out through a save dialog. Methods that replace the picture raise
 * OnImageChanged, and Puste is the shared reset used for empty ids and failures.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Narzedzia;
using SQLDostep;
using System.IO;
using DevExpress.XtraPrinting;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DevExpress.XtraPivotGrid.Printing;
using DevExpress.XtraPivotGrid.Localization;

namespace DanePobrane
{
  public class Obrazek
  {
    /// <summary>
    /// Holds the message of the last exception caught while loading from the database or a file,
    /// and is not cleared by a later success.
    /// </summary>
    public string m_strOpisBledu = "";
    private string m_strNazwaPliku = string.Empty;
    private string m_strNazwaObrazka = string.Empty;
    private bool m_bCzyZmieniacNazwe = true;

    public bool CzyZmieniacNazwe
    {
      get { return m_bCzyZmieniacNazwe; }
      set { m_bCzyZmieniacNazwe = value; }
    }

    public Obrazek()
    {
    }

    public Obrazek(int IDObrazka)
    {
      Pobierz(IDObrazka);
    }

    public bool Pobierz(int IDObrazka)
    {
      ID = IDObrazka;
      return Pobierz();
    }

    /// <summary>
    /// NazwaPliku is kept, so a later read of NazwaObrazka derives the name again from the last
    /// file.
    /// </summary>
    public void Puste()
    {
      ID = 0;
      NazwaObrazka = string.Empty;
      Obraz = null;
      mOnImageChanged();
    }

    public bool CzyPuste()
    {
      return (Obraz == null);
    }

    public bool Pobierz()
    {      
      // An id of 0 means no picture: the object is cleared and the load counts as a success.
      if (ID == 0)
      {
        Puste();
        return true;
      }

      DataSet dsTemp = SqlKomendy.PobierzObrazek(new SqlPolaczenie(),ID);
      // Column 1 of the first row is the name and column 2 holds the image bytes. The method
      // returns true when a row exists, even with empty bytes, and false when there is no row or
      // decoding fails.
      if (dsTemp.Tables[0].Rows.Count > 0)
      {

        if (((byte[])(dsTemp.Tables[0].Rows[0].ItemArray[2])).Length > 0)
        {
          // Rekord bywa zapisany z rozmiarem obrazka 0 - takiego nie da się skonwertować przez FromStream
          try
          {
            MemoryStream EleMemStream = new MemoryStream((byte[])(dsTemp.Tables[0].Rows[0].ItemArray[2]));   
            NazwaObrazka = Convert.ToString(dsTemp.Tables[0].Rows[0].ItemArray[1]);
            // The stream is disposed right after loading, so the picture is copied into a
            // bitmap that no longer depends on it.
            using (Image EleObraz = Image.FromStream(EleMemStream))
            {
              Obraz = new Bitmap(EleObraz);
            }
            EleMemStream.Dispose();
            mOnImageChanged();
          }
          catch (Exception ex)
          {
            Puste();
            m_strOpisBledu = ex.Message;
            dsTemp.Dispose();
            return false;
          }
        }
        else
        {
          Puste();
        }
        dsTemp.Dispose();
        return true;
      }
      dsTemp.Dispose();
      return false;
    }

    public void Resize(int Szerokosc, int Wysokosc)
    {
      Obraz = ResizeObraz(Szerokosc, Wysokosc);
      mOnImageChanged();
    }

    /// <summary>
    /// The copy is stretched to exactly the given size without keeping the aspect ratio, so 400x200
    /// drawn into 100x100 is squeezed horizontally. An empty picture yields a blank bitmap of that
    /// size.
    /// </summary>
    public Image ResizeObraz(int Szerokosc, int Wysokosc)
    {
      Bitmap outputimage = new Bitmap(Szerokosc, Wysokosc);
      if (!CzyPuste())
      {
        using (System.Drawing.Graphics graphics = Graphics.FromImage(outputimage))
        {
          graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
          graphics.DrawImage(Obraz, 0, 0, Szerokosc, Wysokosc);
          graphics.Dispose();
        }
      }
      return outputimage;
    }

    public byte[] ObrazekJakoBajty()
    {
      #region Zapis obrazka w bazie       
      MemoryStream stream = new MemoryStream();
      // Obraz must not be null here; the picture is always encoded as PNG.
      Obraz.Save(stream, ImageFormat.Png);
      byte[] ImageBytes = stream.GetBuffer();
      stream.Dispose();
      return ImageBytes;
      #endregion
    }

    public bool Zapisz()
    {

      #region Zapis obrazka w bazie       
      MemoryStream stream = new MemoryStream();
      Obraz.Save(stream, ImageFormat.Png);
      byte[] ImageBytes = stream.GetBuffer();
      stream.Dispose();
      #endregion

      // The database result replaces ID, and only a positive value counts as success, so after a
      // failure ID holds whatever was returned.
      ID  = SqlKomendy.EdytujObrazek(new SqlPolaczenie(), ID, ImageBytes, NazwaObrazka);

      ImageBytes = null;

      if (ID > 0) return true;
      return false;
    }

    public bool Usun()
    { 

      // On success Puste resets ID to 0, and on failure ID keeps the returned value.
      ID = SqlKomendy.UsunObrazek(new SqlPolaczenie(), ID);

      if (ID > 0)
      {
        Puste();
        return true;
      }
      return false;
    }

    public bool Usun(int IDObrazka)
    {

      // The given id is deleted regardless of the current ID, but success still clears this
      // instance.
      ID = SqlKomendy.UsunObrazek(new SqlPolaczenie(), IDObrazka);

      if (ID > 0)
      {
        Puste();
        return true;
      }
      return false;
    }

    public bool PobierzZPliku(string NazwaPlikuZOBrazkiem)
    {
      Puste();

      try
      {
        // The picture is loaded before its file size is checked, so an oversized file is decoded
        // and then cleared.
        m_Obraz = Image.FromFile(NazwaPlikuZOBrazkiem);

        long lenSrc = new System.IO.FileInfo(NazwaPlikuZOBrazkiem).Length;
        long lenDst = 0;
        // The limit comes from the OBRMAXSIZE semaphore, and a missing, unparsable or zero value
        // falls back to 2097152 bytes. For example, a 3,000,000-byte file exceeds 2,097,152 and is
        // rejected with a message.
        long.TryParse(Semafory._WartoscSemafora("OBRMAXSIZE"), out lenDst);
        if (lenDst == 0)
        {
          lenDst = 2097152; // Domyslnie 2MB (2097152B)
        }

        if (lenSrc > lenDst)
        {
          MBoxPOSChef.Show(
            string.Format(
              Napisy.Napis("Rozmiar pliku {0} przekracza dopuszczalny rozmiar {1}"),
              lenSrc,
              lenDst),
            MessageBoxIcon.Error
            );
          Puste();
          return false;
        }

        mOnImageChanged();
      }
      catch (Exception ex)
      {
        Puste();
        m_strOpisBledu = ex.Message;
        return false;
      }
      // NazwaPliku is set only after a successful load.
      NazwaPliku = NazwaPlikuZOBrazkiem;

      return true;
    }

    /// <summary>
    /// Pobieranie obrazka z pliku, wybieranego przez uzytkownika.
    /// </summary>
    public bool PobierzZPliku()
    {
      // Obsługa pobierania pliku
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.InitialDirectory = DaneStale.DomyslnaSciezkaDoPlikow;
      openFileDialog.RestoreDirectory = true;
      openFileDialog.Filter = Napisy.Napis("Pliki obrazów") +
        " (*.BMP;*.JPG;*.GIF;*.PNG;)" +
        " |*.BMP;*.JPG;*.GIF;*.PNG;" +
        " |" + Napisy.Napis("Wszystkie pliki") +
        " (*.*) |*.*";

      DialogResult dr = openFileDialog.ShowDialog();
      openFileDialog.Dispose();

      // Cancelling returns false and leaves the current picture untouched.
      if (dr == DialogResult.OK)
      {
        // Jest obsługa sprawdzenia istnienia pliku.
        string NazwaPlikuZOBrazkiem = openFileDialog.FileName;
        return PobierzZPliku(NazwaPlikuZOBrazkiem);
      }
      return false;
    }

    public bool ZapiszDoPliku(out string NazwaPlikuZOBrazkiem)
    {
      NazwaPlikuZOBrazkiem = "";
      // Without a picture the method returns false before any dialog is shown.
      if (Obraz == null) return false;

      // Obsługa wyboru pliku
      SaveFileDialog saveFileDialog = new SaveFileDialog();
      saveFileDialog.InitialDirectory = DaneStale.DomyslnaSciezkaDoPlikow;
      saveFileDialog.RestoreDirectory = true;
      saveFileDialog.Filter = Napisy.Napis("Pliki obrazów") +
        " (*.BMP;*.JPG;*.GIF) |*.BMP;*.JPG;*.GIF" +
        " |" + Napisy.Napis("Wszystkie pliki") +
        " (*.*) |*.*";

      DialogResult dr = saveFileDialog.ShowDialog();
      saveFileDialog.Dispose();

      if (dr == DialogResult.OK)
      {
        NazwaPlikuZOBrazkiem = saveFileDialog.FileName;
        if (File.Exists(NazwaPlikuZOBrazkiem))
        {
          try
          {
            // A failed delete is ignored, and the save below then tries to overwrite the file.
            File.Delete(NazwaPlikuZOBrazkiem);
          }
          catch
          {
          }
        }
        // The file is always written in BMP format, whatever extension was chosen.
        Obraz.Save(NazwaPlikuZOBrazkiem, ImageFormat.Bmp);
        return true;
      }
      return false;
    }

    public event EventHandler OnImageChanged;

    /// <summary>
    /// Handlers run synchronously on the calling thread before the changing method returns.
    /// </summary>
    protected void mOnImageChanged()
    {
      // Sprawdź, czy ktokolwiek nasłuchuje naszego zdarzenie
      if (OnImageChanged != null)
      {
        // Zdarzenie zostało stworzone - wołamy je, dostarczając niezbędne informacje
        OnImageChanged(this, EventArgs.Empty);
      }
    }

    public void Copy(Obrazek source)
    {
      m_ID = source.m_ID;
      m_strNazwaObrazka = source.m_strNazwaObrazka;
      m_strNazwaPliku = source.m_strNazwaPliku;
      m_bCzyZmieniacNazwe = source.m_bCzyZmieniacNazwe;
      // The picture is cloned, so the two instances do not share one Image object. The event is
      // raised on this instance, not on the source.
      m_Obraz = ((source.m_Obraz == null) ? null : (Image)source.m_Obraz.Clone());
      mOnImageChanged();
    }

    private int m_ID;
    public int ID
    {
      get { return m_ID; }
      set { m_ID = value; }
    }

    public string NazwaObrazka
    {
      get
      {
        // An empty name is derived once from the file name and stored, e.g. "C:\Obrazy\logo.png"
        // gives "logo". With no file name it stays empty.
        if (m_strNazwaObrazka.Length == 0)
        {
          m_strNazwaObrazka = Path.GetFileNameWithoutExtension(NazwaPliku);
        }
        return m_strNazwaObrazka;
      }
      set { m_strNazwaObrazka = value; }
    }

    public string NazwaPliku
    {
      get { return m_strNazwaPliku; }
      set { m_strNazwaPliku = value; }
    }

    Image m_Obraz;
    public Image Obraz
    {
      get { return m_Obraz; }
      set { m_Obraz = value; }
    }
  }
}
