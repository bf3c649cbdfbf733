/*
 * Builds the in-memory description of KJP_KategorieJPK: a TINYINT key, a required name, an
 * NVARCHAR_1000_ description and two required visibility flags. It has a clustered primary key on
 * KJP_ID and no foreign keys.
 */
using System.Data.SqlClient;
using TortaDor;

namespace GarleVia
{
    public class T_KJP
    {
        public static DBTable CreateTable()
        {
            DBTable t = new DBTable();
            t._Name = "KJP_KategorieJPK";
            DBColumn c;

            c = new DBColumn();
            c._name = "KJP_ID";
            c._type = DBTypes.TINYINT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KJP_Nazwa";
            c._type = DBTypes.NVARCHAR_50_;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KJP_Opis";
            // The description is the only column that leaves _is_nullable unset.
            c._type = DBTypes.NVARCHAR_1000_;

            t.AddColumn(c);

            c = new DBColumn();
            // Both flags are required BITs with no default. In the described schema every insert
            // must supply them, unlike the KMS flags, which all carry defaults.
            c._name = "KJP_CzyWidocznyWSprzedazy";
            c._type = DBTypes.BIT;
            c._is_nullable = false;

            t.AddColumn(c);

            c = new DBColumn();
            c._name = "KJP_CzyWidocznyWZakupie";
            c._type = DBTypes.BIT;
            c._is_nullable = false;

            t.AddColumn(c);

            DBIndex i;

            i = new DBIndex();
            // The single index is the clustered primary key on KJP_ID.
            i._name = "PK_KJP_KategorieJPK";
            i._is_unique = true;
            i._is_primary_key = true;
            i._is_clustered = true;
            i._is_constraint = true;

            i.AddField(1, "KJP_ID", false, false);

            t.AddIndex(i);

            return t;
        }
    }
}
