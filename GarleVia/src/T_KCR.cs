/*
 * Builds a description of the KCR_KategorieCechaR table as a DBTable object: five columns, a
 * unique index over KCR_KATID and KCR_CechaR, a clustered primary key on KCR_ID, and a foreign key
 * to KAT_Kategorie. CreateTable makes a new DBTable on every call, adds each part in turn and
 * returns it. Calls share no state, and no other call has to come first. The method only fills the
 * object and returns it; the caller decides what is done with it.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_KCR
    {
        #region Prototypy
        /// <summary>
        /// Each part is built in its own brace block, so the same local name can be reused. The
        /// returned table is a fresh instance, so a caller may change it without affecting later
        /// calls.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "KCR_KategorieCechaR";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KCR_ID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._column_prefix = DBColumnPrefixes.HIDE;
                column1._friendly_name = " ID"; ;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KCR_KATID";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                column1._friendly_name = "Kategoria";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KCR_Kolejnosc";
                column1._type = DBTypes.INT;
                column1._is_nullable = false;
                // The default is held as SQL text, so a row inserted without KCR_Kolejnosc gets
                // the value 1.
                column1._default_value = "((1))";
                column1._friendly_name = "Kolejność";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KCR_CechaR";
                column1._type = DBTypes.NVARCHAR_25_;
                column1._is_nullable = false;
                column1._friendly_name = "Określenie";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "KCR_Timestamp";
                column1._type = DBTypes.TIMESTAMP;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "IX_KCR_Unikalny";
                index1._is_unique = true;
                // The field numbers set the key order, with KCR_KATID first. Because the index is
                // unique, a category can hold a given KCR_CechaR only once. For example, category
                // 5 with "A" twice is rejected, while "A" under categories 5 and 6 is accepted.
                index1.AddField(1, "KCR_KATID", false, false);
                index1.AddField(2, "KCR_CechaR", false, false);
                table1.AddIndex(index1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_KCR_KategorieCechaR";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // KCR_ID alone forms the clustered primary key, so it must differ on every row. It
                // was already marked non-nullable above.
                index1.AddField(1, "KCR_ID", false, false);
                table1.AddIndex(index1);
            }

            {
                DBCheckConstraint check1 = new DBCheckConstraint();
            }

            {
                DBForeignKey fk1 = new DBForeignKey();
                fk1 = new DBForeignKey();
                fk1._name = "FK_KCR_KategorieCechaR_KAT_Kategorie";
                // Each KCR_KATID must equal an existing KAT_Kategorie.KAT_ID. Since the column is
                // non-nullable, every row needs a category.
                fk1._parent_column = "KCR_KATID";
                fk1._referenced_object = "KAT_Kategorie";
                fk1._referenced_column = "KAT_ID";
                table1.AddForeignKey(fk1);
            }

            return table1;
        }
        #endregion
    }
}
