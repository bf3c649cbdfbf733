/*
 * Fills a selection list with every payment form read from the database. Start loads only while
 * the list is still empty, so later calls leave it unchanged.
 */
using SQLDostep;
using System.Data;
using DevExpress.XtraEditors;
using Narzedzia;
using DanePobrane;
using Zestawienia;


namespace DanePobrane
{
  public class ListaWyboruFormPlatnosci : ListaWyboruBazowa
  {
    public ListaWyboruFormPlatnosci()
    {
      Naglowek = Napisy.Napis("Wybrane formy płatności");
    }

    public void Start()
    {
      if (dSProsteWyswietlanieCombo.ListaWartosci.Rows.Count > 0) return;

      DataSet dsTemp = SqlKomendy.ListaFormPlatnosciWszystkich(new SqlPolaczenie());

      foreach (DataRow drKras in dsTemp.Tables[0].Rows)
      {
        // Each row becomes one list entry built from the FPL_ID and FPL_Nazwa columns.
        dSProsteWyswietlanieCombo.ListaWartosci.AddListaWartosciRow(
          WalkaZNullami.Int2Int(drKras["FPL_ID"]), WalkaZNullami.String2String(drKras["FPL_Nazwa"]), false, 0);
      }
    }
  }
}
