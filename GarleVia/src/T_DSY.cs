using TortaDor;

namespace GarleVia
{
    public class T_DSY
    {
        /// <summary>
        /// Builds the delivery details attached to a sales document.
        /// </summary>
        static public DBTable CreateTable()
        {
            DBTable q1 = new DBTable();
            q1._Name = "DSY_DokumentySprzedazyDowozy";


            DBColumn q3 = new DBColumn();
            q3 = new DBColumn();
            q3._name = "DSY_ID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // The unique index IX_DSY_DSRID allows at most one delivery row per sales document, a
            // one-to-one extension.
            q3._name = "DSY_DSRID";
            q3._type = DBTypes.BIGINT;
            q3._is_nullable = false;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_CzasOdebraniaZamowieniaPrzezKierowce";
            q3._type = DBTypes.SMALLDATETIME;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_IDDlaDelivery";
            q3._type = DBTypes.BIGINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_PowodNieodebrania";
            q3._type = DBTypes.NVARCHAR_255_;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Planned delivery time, kept next to the actual time so the two can be compared. Both
            // are nullable because neither is known when the order is taken.
            q3._name = "DSY_TerminDosterczenia";
            q3._type = DBTypes.SMALLDATETIME;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_RzeczywistyTerminDostarczenia";
            q3._type = DBTypes.SMALLDATETIME;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Both TINYINT columns are nullable and carry no foreign key, so their values are not
            // checked by the database.
            q3._name = "DSY_TrybDoreczenia";
            q3._type = DBTypes.TINYINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_FPLIDDoreczenia";
            q3._type = DBTypes.TINYINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_CzyWyslane";
            q3._type = DBTypes.BIT;
            q3._is_nullable = false;
            q3._default_value = "((0))";
            q1.AddColumn(q3);
            q3 = new DBColumn();
            q3._name = "DSY_GEOID";
            q3._type = DBTypes.INT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // A plain BIGINT, separate from DSY_Timestamp below. The server never maintains it, so
            // writers set it.
            q3._name = "DSY_MaxTimestamp";
            q3._type = DBTypes.BIGINT;
            q1.AddColumn(q3);
            q3 = new DBColumn();
            // Unlike the other tables this rowversion is not marked non-nullable, but the server
            // fills it on each write either way.
            q3._name = "DSY_Timestamp";
            q3._type = DBTypes.TIMESTAMP;
            q1.AddColumn(q3);


            DBIndex q4 = new DBIndex();
            q4 = new DBIndex();
            q4._name = "IX_DSY_DSRID";
            q4._is_unique = true;
            q4.AddField(1, "DSY_DSRID", false, false);
            q1.AddIndex(q4);
            q4 = new DBIndex();
            q4._name = "PK_DSY_DokumentySprzedazyDowozy";
            q4._is_unique = true;
            q4._is_primary_key = true;
            q4._is_clustered = true;
            q4._is_constraint = true;
            q4.AddField(1, "DSY_ID", false, false);
            q1.AddIndex(q4);


            // The table declares no foreign keys, so DSRID and GEOID are not checked against other
            // tables.
            DBCheckConstraint q6 = new DBCheckConstraint();


            DBForeignKey q7 = new DBForeignKey();



            return q1;


        }


    }
}
