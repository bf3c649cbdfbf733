/*
 * Builds the in-memory description of FEP_FunkcjeEkranuPos: five non-nullable columns, namely a
 * TINYINT key, an internal and a friendly name, and a default X/Y position pair. It has a
 * clustered primary key and no foreign keys.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_FEP
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "FEP_FunkcjeEkranuPos";
            DBColumn c;

            c = new DBColumn();
            // With SQL Server's TINYINT the key range is 0 to 255, which caps the number of rows.
            c._name = "FEP_ID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            // The internal name is VARCHAR while the friendly name below is NVARCHAR, so only the
            // latter holds Unicode text.
            c._name = "FEP_NazwaFunkcji";
            c._type = DBTypes.VARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "FEP_NazwaPrzyjaznaFunkcji";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "FEP_DomyslnaPozycjaX";
            c._type = DBTypes.SMALLINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "FEP_DomyslnaPozycjaY";
            c._type = DBTypes.SMALLINT;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i;

            i = new DBIndex();
            // The key name omits the FEP_ segment that the other tables place after PK_; the
            // string is used verbatim.
            i._name = "PK_FunkcjeEkranuPos";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "FEP_ID", false, false);

            t.AddIndex(i);

            return t;
        }
    }
}
