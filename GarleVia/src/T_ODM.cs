/*
 * Produces the DBTable for ODM_OdczytaneMaile, with one row per e-mail read, keyed by a BIGINT
 * ODM_ID. Every column is declared non-nullable, and none carries a friendly name, description or
 * HIDE prefix. Only ODM_STAID and the primary key get indexes, and no foreign key is added, so
 * this description does not tie ODM_STAID to any other table.
 */
namespace GarleVia
{
    public class T_ODM
    {
        public static DBTable CreateTable()
        {
            var table = new DBTable();
            table._Name = "ODM_OdczytaneMaile";
            DBColumn column = new DBColumn();
            column = new DBColumn();
            column._name = "ODM_ID";
            column._type = DBTypes.BIGINT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ODM_STAID";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // ODM_MailID is stored as NVARCHAR_500_ text, not as a number, and no index here makes
            // it unique, so one message identifier can appear in several rows.
            column._name = "ODM_MailID";
            column._type = DBTypes.NVARCHAR_500_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ODM_Data";
            column._type = DBTypes.SMALLDATETIME;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // The sender and the subject are required text columns of the same NVARCHAR_500_ type
            // as the mail identifier.
            column._name = "ODM_Od";
            column._type = DBTypes.NVARCHAR_500_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ODM_Temat";
            column._type = DBTypes.NVARCHAR_500_;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            // The attachment count is required, so a mail with no attachments stores 0 rather than
            // leaving the value empty.
            column._name = "ODM_IloscZalacznikow";
            column._type = DBTypes.INT;
            column._is_nullable = false;
            table.AddColumn(column);
            column = new DBColumn();
            column._name = "ODM_Timestamp";
            column._type = DBTypes.TIMESTAMP;
            column._is_nullable = false;
            table.AddColumn(column);
            DBIndex index = new DBIndex();
            index = new DBIndex();
            // IX_ODM_STAID is a one-field index on ODM_STAID, registered before the clustered
            // primary key on ODM_ID.
            index._name = "IX_ODM_STAID";
            index.AddField(1, "ODM_STAID", false, false);
            table.AddIndex(index);
            index = new DBIndex();
            index._name = "PK_ODM_OdczytaneMaile";
            index._is_unique = true;
            index._is_primary_key = true;
            index._is_clustered = true;
            index._is_constraint = true;
            index.AddField(1, "ODM_ID", false, false);
            table.AddIndex(index);
            DBCheckConstraint constraint = new DBCheckConstraint();
            DBForeignKey key = new DBForeignKey();
            return table;
        }
    }
}
