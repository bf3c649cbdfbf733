/*
 * Builds a new DBTable definition for PRN_PromocjeNaglowki on each call. Besides a type and
 * nullability, each column carries display metadata that travels with the schema: a
 * _friendly_name, a _description and sometimes a _column_prefix. Most BIT flags and all INT
 * counters have default expressions, so inserts can omit them. After the columns the method adds
 * the clustered primary key on PRN_ID and one foreign key, from PRN_KOGID to KOG_KontrahenciGrupy.
 */
using TortaDor;

namespace GarleVia
{
    public class T_PRN
    {
        public static DBTable CreateTable()
        {
            DBTable _table = new DBTable();

            _table._Name = "PRN_PromocjeNaglowki";

            DBColumn _column = new DBColumn();
			
			_column = new DBColumn();
			_column._name = "PRN_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			// PRN_ID is the only column in this table with the HIDE prefix; the sole other
			// prefixed columns, PRN_OdGodz and PRN_DoGodz, use TIME.
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = "Id";
			_column._description = "Index tabeli promocje nagłówki";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_Nr is a required INT separate from PRN_ID. Nothing in this definition makes it
			// unique, since the only index is the primary key on PRN_ID.
			_column._name = "PRN_Nr";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
            _column._friendly_name = "Nr";
            _column._description = "Numer porządkowy ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Skrot";
			// NCHAR_10_ is fixed-length, so a shorter value is padded with trailing spaces. For
			// example, 'ABC' comes back as 'ABC' followed by seven spaces, and code comparing
			// symbols may need to trim them.
			_column._type = DBTypes.NCHAR_10_;
			_column._is_nullable = false;
			_column._friendly_name = "Symbol";
			_column._description = " Symbol promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Nazwa";
			_column._type = DBTypes.NVARCHAR_50_;
			_column._is_nullable = false;
			_column._friendly_name = "Nazwa";
			_column._description = "Nazwa promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_DataOd and PRN_DataDo leave _is_nullable at DBColumn's default and have no
			// default value. SMALLDATETIME keeps whole minutes only.
			_column._name = "PRN_DataOd";
			_column._type = DBTypes.SMALLDATETIME;
			_column._friendly_name = "Od dnia";
			_column._description = "Promocja obowiązuje od dnia";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_DataDo";
			_column._type = DBTypes.SMALLDATETIME;
			_column._friendly_name = "Do dnia";
			_column._description = "Promocja obowiązuje do dnia";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// This column has the same SMALLDATETIME type as the date columns above. The TIME
			// prefix is the only setting that sets PRN_OdGodz and PRN_DoGodz apart from PRN_DataOd
			// and PRN_DataDo.
			_column._name = "PRN_OdGodz";
			_column._type = DBTypes.SMALLDATETIME;
			_column._column_prefix = DBColumnPrefixes.TIME;
			_column._friendly_name = "Od godziny";
			_column._description = "Promocja obowiązuje od godziny";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_DoGodz";
			_column._type = DBTypes.SMALLDATETIME;
			_column._column_prefix = DBColumnPrefixes.TIME;
			_column._friendly_name = "Do godziny";
			_column._description = "Promocja obowiązuje do godziny";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// The seven day flags, PRN_Pn through PRN_Nd, are required and each defaults to ((1)).
			// A row inserted without any day values therefore has all seven set to 1.
			_column._name = "PRN_Pn";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Pn.";
            _column._description = "Czy promocja obowiązuje w poniedziałek";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Wt";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Wt.";
            _column._description = "Czy promocja obowiązuje we wtorek";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Sr";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Śr.";
            _column._description = "Czy promocja obowiązuje w środę";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Cz";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Cz.";
            _column._description = "Czy promocja obowiązuje w czwartek";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Pt";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Pt.";
            _column._description = "Czy promocja obowiązuje w piątek";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_So";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "So.";
            _column._description = "Czy promocja obowiązuje w sobotę";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Nd";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
            _column._friendly_name = "Nd.";
            _column._description = "Czy promocja obowiązuje w niedzielę";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_CzyZablokowana and PRN_CzyAutomatyczne default to ((0)). The operator and
			// channel flags that follow them default to ((1)), so a new row starts with this pair
			// at 0 and those flags at 1.
			_column._name = "PRN_CzyZablokowana";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Zablok.";
			_column._description = "Czy promocja jest zablokowana";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyAutomatyczne";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Autom.";
			_column._description = "Czy promocja działa automatycznie - nie wymaga wskazania ";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyMoznaWylaczyc";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "Wł/Wył";
			_column._description = "Czy operator może wskazać, że dana promocja nie jest pożądana";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyMoznaSterowac";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "Prior+/-";
			_column._description = "Czy operator może zmieniać priorytet dla danej promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_CzyWDostawie, PRN_CzyWLokalu and PRN_CzyNaWynos are three independent required
			// flags, each defaulting to 1. The schema has no check linking them, so a row with all
			// three at 0 is accepted.
			_column._name = "PRN_CzyWDostawie";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "dostawa";
			_column._description = "Czy promocja jest aktywna dla rachunków w dostawie";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyWLokalu";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "lokal";
			_column._description = "Czy promocja jest aktywna dla rachunków prowadzonych w lokalu";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyNaWynos";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "wynos";
			_column._description = "Czy promocja jest aktywna dla rachunków na wynos (nie w dostawie)";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// DECIMAL_19_2_ keeps two decimal places and up to 17 digits before the point. Neither
			// _is_nullable nor a default is set here.
			_column._name = "PRN_MinimalnaWartoscRachunku";
			_column._type = DBTypes.DECIMAL_19_2_;
			_column._friendly_name = "Min.wart.";
			_column._description = "Mininmalna wartość rachunku przy której promocja działa";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_KOGID is the referencing side of the foreign key added at the end of this
			// method, so a non-null value must match an existing KOG_ID.
			_column._name = "PRN_KOGID";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Klienci";
			_column._description = "Grupa kontrahentów, dla której promocja jest aktywna";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Opis";
			_column._type = DBTypes.NVARCHAR_1000_;
			_column._friendly_name = "Opis";
			_column._description = "Opis promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_CzyNaliczacPunkty";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((1))";
			_column._friendly_name = "Naliczać punkty";
			_column._description = "Czy naliczać punkty za zakup promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// PRN_OR defaults to ((0)). Its description string states that when it is set, the
			// promotion's lines act independently under OR logic.
			_column._name = "PRN_OR";
			_column._type = DBTypes.BIT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "OR logic";
			_column._description = "Między linijkami w promocji istnieje logika LUB, każda linijka promocji działa niezależnie";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// The five PRN_Krotnosc* counters are required INTs defaulting to ((0)). This
			// definition adds no check constraint on them, so the schema places no range on their
			// values.
			_column._name = "PRN_KrotnoscWRachunku";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Max.krotn.";
			_column._description = "Ile razy promocja może być użyta w jednym rachunku";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_KrotnoscDziennieKlient";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Krotność dziennie";
			_column._description = "Ile razy klient może skorzystać z promocji tego samego dnia";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_KrotnoscDziennieTotal";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Ilość dziennie";
			_column._description = "Ile razy można użyć promocji we wszystkich rachunkach z tego samego dnia";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_KrotnoscOkresowoKlient";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Krotność w okresie";
			_column._description = "Ile razy klient może skorzystać z promocji w okresie trwania promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_KrotnoscOkresowoTotal";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._default_value = "((0))";
			_column._friendly_name = "Ilość w okresie";
			_column._description = "Ile razy można użyć promocji we wszystkich rachunkach w okresie trwania promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			// Unlike PRN_KOGID, PRN_PRGID gets no foreign key in this definition, so its values
			// are stored without a referential check.
			_column._name = "PRN_PRGID";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Grupa";
			_column._description = "Grupa promocji";
			_table.AddColumn(_column);
			
			_column = new DBColumn();
			_column._name = "PRN_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

            DBIndex _index = new DBIndex();

            // This is the table's only index: a unique, clustered primary key, so rows are stored
            // in PRN_ID order.
            _index = new DBIndex();
			_index._name = "PK_PRN_PromocjeNaglowki";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "PRN_ID");
			_table.AddIndex(_index);
			

            DBCheckConstraint _check_constraint = new DBCheckConstraint();

            DBForeignKey _foreign_key = new DBForeignKey();
            
			// Tables and columns are named by string here, so renaming PRN_KOGID or KOG_ID means
			// updating these strings too. The constraint can be created only once
			// KOG_KontrahenciGrupy exists with a KOG_ID column.
			_foreign_key = new DBForeignKey();
			_foreign_key._name = "FK_PRN_PromocjeNaglowki_KOG_KontrahenciGrupy";
			_foreign_key._parent_column = "PRN_KOGID";
			_foreign_key._referenced_object = "KOG_KontrahenciGrupy";
			_foreign_key._referenced_column = "KOG_ID";
			_table.AddForeignKey(_foreign_key);
			
            return _table;
        }
    }
}
