/*
 * Builds a description of the PSL_PrintSpoolerLinijki table as one flat record per row. Each row
 * holds a status and print number, ID columns for other records, seventeen BIT flags named after
 * line kinds, and bill, delivery and tip amounts. CreateTable adds 31 columns and a clustered
 * primary key, and no foreign keys or check constraints. It returns a new DBTable on each call.
 * PSL_ID is the only column in these tables marked as an identity.
 */
using System.Windows.Forms;
using TortaDor;

namespace GarleVia
{
    public class T_PSL //PrintSpoolerLinie
    {
        #region Prototypy
        /// <summary>
        /// Several columns end in ID, but no foreign key is added. Their values are therefore kept
        /// only as plain numbers, and removing a referenced row elsewhere is not blocked by this
        /// table.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable table1 = new DBTable();
            table1._Name = "PSL_PrintSpoolerLinijki";

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_ID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                // _is_identity marks PSL_ID as a database-generated identity column, so inserts do
                // not supply it.
                column1._is_identity = true;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_Status is a required TINYINT with no default, so every insert must set it.
                column1._name = "PSL_Status";
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_NrWydruku is a required BIGINT with no default. No index covers it, so a
                // search by print number cannot use an index and follows the clustered PSL_ID
                // order.
                column1._name = "PSL_NrWydruku";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_PSZID is required, while PSL_SSPID and PSL_OPRID below leave _is_nullable
                // unset. None of these ID columns has a foreign key, so the database does not
                // check them against other tables.
                column1._name = "PSL_PSZID";
                column1._type = DBTypes.TINYINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_SSPID";
                column1._type = DBTypes.INT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_OPRID";
                column1._type = DBTypes.INT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_DSRID and PSL_DSLID are required BIGINTs. PSL_DSLIDPowiazana has the same
                // type but leaves _is_nullable unset, so it takes DBColumn's default.
                column1._name = "PSL_DSRID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_DSLID";
                column1._type = DBTypes.BIGINT;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_DSLIDPowiazana";
                column1._type = DBTypes.BIGINT;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_DataCzasWydruku is required and has no default, so the writer must set the
                // print time explicitly on every insert.
                column1._name = "PSL_DataCzasWydruku";
                column1._type = DBTypes.SMALLDATETIME;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // From here to PSL_CzyZmianaPozycji there are 17 BIT flags. Each is non-nullable
                // with a SQL default of 0, so an insert need only name the flags it sets to 1. No
                // check constraint ties the flags together, so any mix is accepted; for example,
                // PSL_LiniaZestaw and PSL_LiniaPizza may both be 1.
                column1._name = "PSL_LiniaZwykla";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // The PSL_LiniaZestaw flags and the PSL_LiniaPizza flags that follow share one
                // name pattern of six each: a base flag, four Skladnik flags and a Stopka flag. A
                // change to one group's set of flags will usually need the same change in the
                // other group.
                column1._name = "PSL_LiniaZestaw";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaZestawSkladnikGlowny";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaZestawSkladnikDomyslny";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaZestawSkladnikUsuniety";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaZestawSkladnikDodany";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaZestawStopka";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizza";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizzaSkladnikGlowny";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizzaSkladnikDomyslny";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizzaSkladnikUsuniety";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizzaSkladnikDodany";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPizzaStopka";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // The two PSL_LiniaPolaczenia flags form a Naglowek and Stopka pair by name only;
                // the schema does not require one to accompany the other.
                column1._name = "PSL_LiniaPolaczeniaNaglowek";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_LiniaPolaczeniaStopka";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_CzyStorno and PSL_CzyZmianaPozycji follow the same rule as the line flags:
                // non-nullable, default 0, and set per row independently of the others.
                column1._name = "PSL_CzyStorno";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_CzyZmianaPozycji";
                column1._type = DBTypes.BIT;
                column1._is_nullable = false;
                column1._default_value = "((0))";
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // The three amounts are required and, unlike the flags, have no default. Every
                // insert must give PSL_KwotaRachunku, PSL_KosztDostawy and PSL_WartoscNapiwku,
                // even when a value is zero.
                column1._name = "PSL_KwotaRachunku";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_KosztDostawy";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                column1._name = "PSL_WartoscNapiwku";
                column1._type = DBTypes.DECIMAL_9_2_;
                column1._is_nullable = false;
                table1.AddColumn(column1);
            }

            {
                DBColumn column1 = new DBColumn();
                column1 = new DBColumn();
                // PSL_Kompletacja is the only text column in this table and leaves _is_nullable
                // unset.
                column1._name = "PSL_Kompletacja";
                column1._type = DBTypes.NVARCHAR_50_;
                table1.AddColumn(column1);
            }

            {
                DBIndex index1 = new DBIndex();
                index1 = new DBIndex();
                index1._name = "PK_PSL_PrintSpoolerLinijki";
                index1._is_unique = true;
                index1._is_primary_key = true;
                index1._is_clustered = true;
                index1._is_constraint = true;
                // The clustered primary key sits on the identity column PSL_ID, so rows are
                // ordered by the generated ID and each ID is unique.
                index1.AddField(1, "PSL_ID", false, false);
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
