/*
 * Builds the definition of the ANO_AnkietyOdpowiedzi table and returns it as a new DBTable: ten
 * columns, five indexes and three foreign keys, with no CHECK constraint added. Columns, then
 * indexes, then keys are each created as new objects, filled in and added in turn. Fields left
 * unset keep DBColumn's defaults of false, zero or empty text.
 */
using System.Data.SqlClient;

namespace GarleVia
{
    public class T_ANO
    {
        public static DBTable CreateTable()
        {
            DBTable t_ANO = new DBTable();
            t_ANO._Name = "ANO_AnkietyOdpowiedzi";
            DBColumn t_Kol = new DBColumn();
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_ID";
            // The key column is BIGINT, as are ANO_RZMID and ANO_DSRID. SQL Server requires a
            // foreign-key column's type to match its referenced column, RZM_ID and DSR_ID here.
            t_Kol._type = DBTypes.BIGINT;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_NumerAnkiety";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            // The default is stored as SQL text with double parentheses and compared literally by
            // DBColumn.IsEqual.
            t_Kol._default_value = "((1))";
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_ANLID";
            t_Kol._type = DBTypes.INT;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_Odpowiedz";
            t_Kol._type = DBTypes.TINYINT;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_OdpowiedzOpisowa";
            t_Kol._type = DBTypes.NVARCHAR_200_;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_RZMID";
            t_Kol._type = DBTypes.BIGINT;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_DSRID";
            t_Kol._type = DBTypes.BIGINT;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_Data";
            t_Kol._type = DBTypes.SMALLDATETIME;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_CzyWyslane";
            t_Kol._type = DBTypes.BIT;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            t_Kol = new DBColumn();
            t_Kol._name = "ANO_Timestamp";
            t_Kol._type = DBTypes.TIMESTAMP;
            t_Kol._is_nullable = false;
            t_ANO.AddColumn(t_Kol);
            DBIndex t_Ind = new DBIndex();
            t_Ind = new DBIndex();
            // Four non-unique single-column indexes cover the three foreign-key columns and the
            // survey number, so many answers can share one ANO_NumerAnkiety.
            t_Ind._name = "IX_ANO_ANLID";
            t_Ind.AddField(1, "ANO_ANLID", false, false);
            t_ANO.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            t_Ind._name = "IX_ANO_DSRID";
            t_Ind.AddField(1, "ANO_DSRID", false, false);
            t_ANO.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            t_Ind._name = "IX_ANO_NR";
            t_Ind.AddField(1, "ANO_NumerAnkiety", false, false);
            t_ANO.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            t_Ind._name = "IX_ANO_RZMID";
            t_Ind.AddField(1, "ANO_RZMID", false, false);
            t_ANO.AddIndex(t_Ind);
            t_Ind = new DBIndex();
            // The clustered primary key on ANO_ID is the table's only unique index.
            t_Ind._name = "PK_ANO_AnkietyOdpowiedzi";
            t_Ind._is_unique = true;
            t_Ind._is_primary_key = true;
            t_Ind._is_clustered = true;
            t_Ind._is_constraint = true;
            t_Ind.AddField(1, "ANO_ID", false, false);
            t_ANO.AddIndex(t_Ind);
            DBCheckConstraint t_Chk = new DBCheckConstraint();
            DBForeignKey t_Fkey = new DBForeignKey();
            t_Fkey = new DBForeignKey();
            // Each foreign key ties one ANO column to one referenced ID column. The ANL key's name
            // uses an FK_CD_ prefix instead of FK_, and that prefix must be kept because IsEqual
            // compares names exactly.
            t_Fkey._name = "FK_ANO_AnkietyOdpowiedzi_DSR_DokumentySprzedazyRachunki";
            t_Fkey._parent_column = "ANO_DSRID";
            t_Fkey._referenced_object = "DSR_DokumentySprzedazyRachunki";
            t_Fkey._referenced_column = "DSR_ID";
            t_ANO.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_ANO_AnkietyOdpowiedzi_RZM_RezerwacjeMeldunki";
            t_Fkey._parent_column = "ANO_RZMID";
            t_Fkey._referenced_object = "RZM_RezerwacjeMeldunki";
            t_Fkey._referenced_column = "RZM_ID";
            t_ANO.AddForeignKey(t_Fkey);
            t_Fkey = new DBForeignKey();
            t_Fkey._name = "FK_CD_ANO_AnkietyOdpowiedzi_ANL_AnkietyLinijki";
            t_Fkey._parent_column = "ANO_ANLID";
            t_Fkey._referenced_object = "ANL_AnkietyLinijki";
            t_Fkey._referenced_column = "ANL_ID";
            t_ANO.AddForeignKey(t_Fkey);
            return t_ANO;
        }
    }
}
