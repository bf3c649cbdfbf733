/*
 * Builds a description of the KOM_Komunikaty table: six columns and a clustered primary key on the
 * BIGINT column KOM_ID, with no foreign keys and no check constraints added. CreateTable returns a
 * new DBTable on each call and keeps no state between calls.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_KOM //Komunikaty
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "KOM_Komunikaty";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KOM_ID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // KOM_Tresc and KOM_Adresaci are both non-nullable and have no default, so every
                // insert must give values for both.
                column1._name = "KOM_Tresc";
                column1._type = DBTypes.NVARCHAR_1000_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KOM_Adresaci";
                column1._type = DBTypes.NVARCHAR_1000_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KOM_Operacja";
                // KOM_Operacja and KOM_DataWyslania leave _is_nullable unset, so they take
                // DBColumn's default. The columns around them are explicitly marked non-nullable.
                column1._type = DBTypes.INT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KOM_TerminWysylki";
                // KOM_TerminWysylki is required and has no default, so each row must carry this
                // SMALLDATETIME value when it is written.
                column1._type = DBTypes.SMALLDATETIME;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KOM_DataWyslania";
                column1._type = DBTypes.SMALLDATETIME;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_KOM_Komunikaty";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // The primary key covers KOM_ID alone and is clustered, so rows are ordered by
                // that ID and each ID may appear only once.
                index1.AddField(1, "KOM_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
            }

            return table1;
        }
        #endregion
    }
}
