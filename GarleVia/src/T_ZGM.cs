/*
 * Builds the definition of ZGM_ZestawyGrupyModyfikacji, a modification group of a set. Each group
 * has a short code, a name, a source category, count limits, content limits with a tolerance, a
 * voucher flag and a description. Two check constraints keep the id positive and the maximum count
 * at or above the minimum count. A foreign key checks the category against KAT_Kategorie, and
 * ZGM_ID is the clustered primary key.
 */
using TortaDor;

namespace GarleVia
{
public class T_ZGM
{
    public static DBTable CreateTable()
    {
        DBTable table = new DBTable();
        table._Name ="ZGM_ZestawyGrupyModyfikacji";
        DBColumn col=new DBColumn();
		col = new DBColumn();
		col._name = "ZGM_ID";
		col._type = DBTypes.INT;
		col._is_nullable = false;
		col._column_prefix =DBColumnPrefixes.HIDE;
		col._friendly_name ="Indeks";
		col._description = "Identyfikator grupy modyfikacji zestawu.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_Skrot";
		col._type = DBTypes.NCHAR_10_;
		col._is_nullable = false;
		col._friendly_name ="skrót";
		col._description = "Skrót nazwy grupy modyfikacji zestawu.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_Nazwa";
		col._type = DBTypes.NVARCHAR_50_;
		col._is_nullable = false;
		col._friendly_name ="Nazwa";
		col._description = "Nazwa grupy modyfikacji zestawu.";
        table.AddColumn(col);
		// ZGM_KATID does not set _is_nullable. Its description says that goods of this category
		// belong to the group, and the foreign key below checks the value against
		// KAT_Kategorie.KAT_ID.
		col = new DBColumn();
		col._name = "ZGM_KATID";
		col._type = DBTypes.INT;
		col._friendly_name ="Kategoria zawierająca składniki";
		col._description = "Identyfikator kategorii, z której towary należą do grupy modyfikacji";
        table.AddColumn(col);
		col = new DBColumn();
		// Both count limits are TINYINT and non-nullable, and
		// CK_ZGM_IloscMaxCoNajmniejRownaIloscMin keeps the maximum count at or above the minimum.
		col._name = "ZGM_MinIloscDoWybrania";
		col._type = DBTypes.TINYINT;
		col._is_nullable = false;
		col._friendly_name ="Min";
		col._description = "Minimalna ilość składników danej grupy modyfikacji, jaką trzeba wybrać.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_MaxIloscDoWybrania";
		col._type = DBTypes.TINYINT;
		col._is_nullable = false;
		col._friendly_name ="Max";
		col._description = "Maksymalna ilość składników danej grupy modyfikacji, jaką trzeba wybrać.";
        table.AddColumn(col);
		// The content limits set no nullability and no check links them to each other, so unlike
		// the counts, a minimum content above the maximum is not rejected by this table.
		col = new DBColumn();
		col._name = "ZGM_MinZawartoscDoWybrania";
		col._type = DBTypes.DECIMAL_9_3_;
		col._friendly_name ="Min zawartości";
		col._description = "Minimalna suma zawartości produktów jaką trzeba wybrać.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_MaxZawartoscDoWybrania";
		col._type = DBTypes.DECIMAL_9_3_;
		col._friendly_name ="Max zawartości";
		col._description = "Maksymalna suma zawartości produktów jaką można wybrać.";
        table.AddColumn(col);
		col = new DBColumn();
		// The tolerance defaults to "((0))"; this definition stores it but attaches no constraint
		// to it.
		col._name = "ZGM_TolerancjaZawartosci";
		col._type = DBTypes.DECIMAL_9_3_;
		col._default_value = "((0))";
		col._friendly_name ="Tolerancja zawartości";
		col._description ="O jaką wartość może różnić się wydanie  w stosunku do zakładanej zawartości minimalnej i maksymalnej";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_CzyBonyDlaZawartosci";
		col._type = DBTypes.BIT;
		col._is_nullable = false;
		col._default_value = "((0))";
		col._friendly_name ="Czy bony dla zawartości";
		col._description ="Czy umożliwić podanie bonów konsumpcyjnych zmieniających zawartość.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_Opis";
		col._type = DBTypes.NVARCHAR_1000_;
		col._friendly_name ="Opis";
		col._description = "Opis grupy modyfikacji zestawu.";
        table.AddColumn(col);
		col = new DBColumn();
		col._name = "ZGM_Timestamp";
		col._type = DBTypes.TIMESTAMP;
		col._is_nullable = false;
        table.AddColumn(col);
		DBIndex index=new DBIndex();
		index = new DBIndex();
		index._name = "PK_ZGM_ZestawyGrupyModyfikacji";
		index._is_unique = true;
		index._is_primary_key = true;
		index._is_clustered = true;
		index._is_constraint = true;
		index.AddField(1, "ZGM_ID", false, false);
		table.AddIndex(index);
        DBCheckConstraint chk=new DBCheckConstraint();
		chk = new DBCheckConstraint();
		// Only positive ids pass this check: 1 is accepted, while 0 or -3 fail.
		chk._name = "CK_ZGM_IDwiekszeOdZera";
		chk._text = "([ZGM_ID]>(0))";
		table.AddCheckConstraint(chk);
		chk = new DBCheckConstraint();
		// Equal limits are allowed, so Min 2 with Max 2 passes, while Min 3 with Max 2 fails.
		chk._name = "CK_ZGM_IloscMaxCoNajmniejRownaIloscMin";
		chk._text = "([ZGM_MaxIloscDoWybrania]>=[ZGM_MinIloscDoWybrania])";
		table.AddCheckConstraint(chk);
        DBForeignKey fk=new DBForeignKey();
		fk = new DBForeignKey();
		fk._name = "FK_ZGM_ZestawyGrupyModyfikacji_KAT_Kategorie";
		fk._parent_column ="ZGM_KATID";
		fk._referenced_object = "KAT_Kategorie";
		fk._referenced_column ="KAT_ID";
		table.AddForeignKey(fk);


        return table;
    }
}

}
