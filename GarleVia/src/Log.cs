/*
 * Application-wide logger: Get lazily creates one shared instance, Zlog passes each message to
 * eventOnInfo subscribers and appends it to a monthly text file, and Finish only raises
 * eventOnFinished for whoever listens.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;

using TortaDor;

namespace GarleVia
{
  public class Log
  {
    public delegate void OnFinished(object sender, EventArgs ea);
    public event OnFinished eventOnFinished;
    public delegate void OnInfo(object sender, EventArgs ea);
    public event OnInfo eventOnInfo;

    protected static Log m_Log;

    public static Log Get()
    {
      if (m_Log == null)
      {
        m_Log = new Log();
      }
      return m_Log;
    }

    public void Zlog(string p_str)
    {
      if (eventOnInfo != null)
      {
        // The formatted message itself is passed as sender, so handlers must cast sender to
        // string; because p_str is reassigned, the file line also carries this prefix.
        p_str = "\r\n" + System.DateTime.Now.ToShortDateString() + " " + System.DateTime.Now.ToLongTimeString() + " -> " + p_str;
        eventOnInfo(p_str, EventArgs.Empty);
      }

      // An empty LogFolder turns off file output but not the event.
      if (Wspolne.LogFolder.Length == 0) return;

      StreamWriter sw = null;

      System.DateTime n = DateTime.Now;
      // Year 812, month 4 give dbLOG081204.TXT, so each month gets its own file.
      string fn = "dbLOG" + n.Year.ToString("D4") + n.Month.ToString("D2") + ".TXT";
      string ffn = System.IO.Path.Combine(Wspolne.LogFolder, fn);

      try
      {
        sw = new StreamWriter(ffn, true);
        sw.WriteLine(n.ToString() + " -> " + p_str);
        sw.Flush();
      }
      catch
      {
        // Write failures are dropped silently.
        return;
      }
      finally
      {
        if (sw != null) sw.Close();
      }
    } // public void Zlog (string p_str)

    public void Zlog(Exception p_ex)
    {
      Zlog(p_ex.Message);
    } // public void Zlog (Exception p_ex)

    public void Finish()
    {
      if (eventOnFinished != null)
      {
        eventOnFinished(this, EventArgs.Empty);
      }
    } // public void Finish ()
  } // public class Log
}
