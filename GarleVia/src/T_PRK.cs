/*
 * Builds a description of the PRK_PrzywolaniaKelnerow table. Each row has a required STO_Stoliki
 * reference, references to OPR_Operatorzy and DSR_DokumentySprzedazyRachunki that are not marked
 * non-nullable, a type code, and send and receive times. CreateTable fills a new DBTable with
 * eight columns, a clustered primary key on PRK_ID and three foreign keys, then returns it. Calls
 * share no state.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_PRK //PrzywolaniaKelnerow
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "PRK_PrzywolaniaKelnerow";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PRK_ID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PRK_STOID is required, so through the foreign key below every row is tied to a
                // row of STO_Stoliki.
                column1._name = "PRK_STOID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PRK_OPRID and PRK_DSRID leave _is_nullable unset, so they take DBColumn's
                // default, unlike PRK_STOID. PRK_DSRID is a BIGINT, while the other ID columns
                // here are INT.
                column1._name = "PRK_OPRID";
                column1._type = DBTypes.INT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PRK_DSRID";
                column1._type = DBTypes.BIGINT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PRK_Typ is a required TINYINT with no default, so each insert must give a type
                // code.
                column1._name = "PRK_Typ";
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PRK_CzasWyslania is required and has no default. PRK_CzasOdebrania below leaves
                // _is_nullable unset. Both use DATETIME rather than the SMALLDATETIME used in
                // KOM_Komunikaty and PSL_PrintSpoolerLinijki.
                column1._name = "PRK_CzasWyslania";
                column1._type = DBTypes.DATETIME;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PRK_CzasOdebrania";
                column1._type = DBTypes.DATETIME;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PRK_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_PRK_PrzywolaniaKelnerow";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // PRK_ID alone is the clustered primary key, so each ID appears only once and rows
                // are ordered by it.
                index1.AddField(1, "PRK_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_CD_PRK_PrzywolaniaKelnerow_DSR_DokumentySprzedazyRachunki";
                // When PRK_DSRID holds a value, it must match an existing
                // DSR_DokumentySprzedazyRachunki.DSR_ID.
                fk1._parent_column = "PRK_DSRID";
                fk1._referenced_object = "DSR_DokumentySprzedazyRachunki";
                fk1._referenced_column = "DSR_ID";
                table1.AddForeignKey(fk1);
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_CD_PRK_PrzywolaniaKelnerow_OPR_Operatorzy";
                // When PRK_OPRID holds a value, it must match an existing OPR_Operatorzy.OPR_ID.
                fk1._parent_column = "PRK_OPRID";
                fk1._referenced_object = "OPR_Operatorzy";
                fk1._referenced_column = "OPR_ID";
                table1.AddForeignKey(fk1);
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_CD_PRK_PrzywolaniaKelnerow_STO_Stoliki";
                // PRK_STOID must match an existing STO_Stoliki.STO_ID. The three key names here
                // begin with FK_CD_ rather than the FK_ pattern used in the other tables, so any
                // lookup by constraint name must use this exact text.
                fk1._parent_column = "PRK_STOID";
                fk1._referenced_object = "STO_Stoliki";
                fk1._referenced_column = "STO_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
