/*
 * Builds a description of the PFP_ParagonyFiskalnePowiazania table. It has seven non-nullable
 * columns keyed by the BIGINT column PFP_ID, a plain index and a foreign key on PFP_PFLID, and a
 * clustered primary key. CreateTable builds a new DBTable on each call and returns it without
 * keeping any state.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_PFP //ParagonyFiskalnePowiazania
    {
        #region Prototypy
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "PFP_ParagonyFiskalnePowiazania";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PFP_ID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PFP_PFLID is the only column here tied to another table, through the foreign key
                // below to PFL_ParagonyFiskalneLinijki.PFL_ID.
                column1._name = "PFP_PFLID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PFP_DSLID is required but gets no foreign key in this definition, so the schema
                // does not check it against another table.
                column1._name = "PFP_DSLID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // Every column in this table is non-nullable and none has a default. Each insert
                // must therefore supply PFP_KtoraCzesc, PFP_Ilosc and PFP_CzyWyslane along with
                // the IDs.
                column1._name = "PFP_KtoraCzesc";
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PFP_Ilosc";
                column1._type = DBTypes.DECIMAL_9_3_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PFP_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PFP_CzyWyslane has no default, unlike PTM_CzyWyslane in
                // PTM_PartieTowarowMagazynowych, which defaults to 0.
                column1._name = "PFP_CzyWyslane";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "IX_PFP_PFLID";
                // _is_unique is not set on this index, so it keeps DBIndex's default. Its single
                // key, PFP_PFLID, serves lookups of all rows sharing one PFP_PFLID value.
                index1.AddField(1, "PFP_PFLID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_PFP_ParagonyFiskalnePowiazanie";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // The clustered primary key is PFP_ID alone, so each ID may appear only once and
                // rows are ordered by it.
                index1.AddField(1, "PFP_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_PFP_ParagonyFiskalnePowiazania_PFL_ParagonyFiskalneLinijki";
                fk1._parent_column = "PFP_PFLID";
                fk1._referenced_object = "PFL_ParagonyFiskalneLinijki";
                fk1._referenced_column = "PFL_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
