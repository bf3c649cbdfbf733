
namespace GarleVia
{
  /// <summary>
  /// Builds the DBTable description of KAT_Kategorie. The table forms a hierarchy through
  /// KAT_KATIDNadrzednej, which references this same table's KAT_ID, and it belongs to
  /// KGR_KategorieGrupy through KAT_KGRID. CreateTable adds nineteen columns, then two lookup
  /// indexes and the clustered primary key. It ends with three foreign keys: the self reference,
  /// the group link, and KAT_ARTIDZastepczego pointing at ART_Artykuly. Most bit flags are
  /// non-nullable with a ((0)) default, so an insert that names none of them still produces a valid
  /// row.
  /// </summary>
  public class T_KAT
  {
    public static DBTable CreateTable()
    {
      DBTable Structure = new DBTable();
      Structure._Name = "KAT_Kategorie"; // name of the table
      
      DBColumn one_column = new DBColumn();
      one_column = new DBColumn();
      one_column._name = "KAT_ID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      // KAT_ID is one of two columns given DBColumnPrefixes.HIDE. The other is
      // KAT_CzyNaWynosDlaSystemowZewnetrznych.
      one_column._column_prefix = DBColumnPrefixes.HIDE;
      one_column._friendly_name = " Indeks";
      one_column._description = "Identyfikator kategorii.";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Nr"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      // Unlike the flag columns, KAT_Nr defaults to 1 rather than 0 when an insert omits it. It
      // has no uniqueness rule, so several rows may share a number.
      one_column._default_value = "((1))"; //6
      one_column._friendly_name = "Numer";
      one_column._description = "Numer porządkowy kategorii"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Skrot"; //1
      one_column._type = DBTypes.NCHAR_10_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Symbol";
      one_column._description = "Symbol/skrót nazwy kategorii."; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Nazwa"; //1
      one_column._type = DBTypes.NVARCHAR_50_; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Nazwa";
      one_column._description = "Domyślna nazwa kategorii."; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // This column references KAT_ID in the same table through the FK_KAT_Kategorie_KAT_Kategorie
      // key below. A row whose parent id is set must therefore point at an existing category row.
      // Its nullability is left at the DBColumn default.
      one_column._name = "KAT_KATIDNadrzednej"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Kategoria nadrzędna";
      one_column._description = "Identyfikator kategorii nadrzędnej w stosunku do danej kategorii."; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // KAT_KGRID is non-nullable and has a foreign key, so every row must name an existing
      // KGR_ID.
      one_column._name = "KAT_KGRID"; //1
      one_column._type = DBTypes.INT; //2
      one_column._is_nullable = false; //3
      one_column._friendly_name = "Grupa kategorii";
      one_column._description = "Identyfikator grupy kategorii, do której jest przypisana dana kategoria."; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Kolor"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Kolor";
      one_column._description = "Kolor przycisku"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Opis"; //1
      one_column._type = DBTypes.NVARCHAR_1000_; //2
      one_column._friendly_name = "Opis";
      one_column._description = "Opis kategorii."; //4
      Structure.AddColumn(one_column);
      
      // This column and the following INT columns up to KAT_NumerExperta leave _is_nullable at the
      // DBColumn default and set no default value.
      one_column = new DBColumn();
      one_column._name = "KAT_NumeryTowarowOd"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Numery artykułów od";
      one_column._description = " Od tej wartości zaczynają się numery artykyłów"; //4
      Structure.AddColumn(one_column);
      
      // KAT_ARTIDZastepczego is the parent column of the FK_NV_KAT_Kategorie_ART_Artykuly foreign
      // key, but no index is added for it here.
      one_column = new DBColumn();
      one_column._name = "KAT_ARTIDZastepczego"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Artykuł zastępczy grupy";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_NumerExperta"; //1
      one_column._type = DBTypes.INT; //2
      one_column._friendly_name = "Numer experta systemu zakupowego";
      one_column._description = "Numer experta systemu zakupowego przypisanego do danej kategorii"; //4
      Structure.AddColumn(one_column);
      
      // Every bit column from here to KAT_CzyDostepnaDoOgraniczonejEdycjiPromocji is non-nullable
      // with a ((0)) default. An insert that omits them therefore stores 0 in each.
      one_column = new DBColumn();
      one_column._name = "KAT_CzyBlokowacRabat"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy blokować rabat?";
      one_column._description = "Czy artykułom przypisanym do danej kategorii uniemożliwić naliczanie rabatu "; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyCechaP"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy obsługuje cechę P?";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyCechaR"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy obsługuje cechę R?";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyCechaK"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy obsługuje cechę K?";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyNaWynosDlaSystemowZewnetrznych"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._column_prefix = DBColumnPrefixes.HIDE;
      one_column._friendly_name = "Czy na wynos dla systemów zewnętrznych";
      one_column._description = "Czy na wynos dla systemów zewnętrznych";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyWymuszacOpisDoKuchni"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy wymuszać opis do kuchni?";
      one_column._description = " Czy pytać o opis do kuchni w czasie bonowania na POS artykułów należących do danej kategorii"; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_CzyDostepnaDoOgraniczonejEdycjiPromocji"; //1
      one_column._type = DBTypes.BIT; //2
      one_column._is_nullable = false; //3
      one_column._default_value = "((0))"; //6
      one_column._friendly_name = "Czy dostępna dla ograniczonej edycji promocji ?";
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      // TINYINT holds 0 to 255, so the default serving order can take at most 256 distinct values.
      one_column._name = "KAT_DomyslnaKolejnoscPodawania"; //1
      one_column._type = DBTypes.TINYINT; //2
      one_column._friendly_name = "Kolejność";
      one_column._description = "Domyślna kolejność podawania jaka jest wprowadzana w przypadku gdy operator nie poda innej."; //4
      Structure.AddColumn(one_column);
      
      one_column = new DBColumn();
      one_column._name = "KAT_Timestamp"; //1
      one_column._type = DBTypes.TIMESTAMP; //2
      one_column._is_nullable = false; //3
      Structure.AddColumn(one_column);
      
      // Both non-primary indexes cover a single foreign-key column: the parent-category column and
      // the group column.
      DBIndex one_index = new DBIndex();
 one_index = new DBIndex();
      one_index._name = "IX_KATIDNADRZENDEJ";
      one_index.AddField(1, "KAT_KATIDNadrzednej");
      Structure.AddIndex(one_index);
      
      one_index = new DBIndex();
      one_index._name = "KAT_pomoc";
      one_index.AddField(1, "KAT_KGRID");
      Structure.AddIndex(one_index);
      
      // The clustered primary key on KAT_ID is also the column that the self-referencing foreign
      // key targets.
      one_index = new DBIndex();
      one_index._name = "PK_KAT_Kategorie";
      one_index._is_unique = true;
      one_index._is_primary_key = true;
      one_index._is_clustered = true;
      one_index._is_constraint = true;
      one_index.AddField(1, "KAT_ID");
      Structure.AddIndex(one_index);
      
      DBCheckConstraint one_check = new DBCheckConstraint();
 one_check = new DBCheckConstraint();
      DBForeignKey one_foreign = new DBForeignKey();
      one_foreign = new DBForeignKey();
      // The referenced object is this same table, so parent and child rows live in KAT_Kategorie.
      // A parent row cannot be removed while another row still names it, unless the key's unshown
      // delete behaviour allows it.
      one_foreign._name = "FK_KAT_Kategorie_KAT_Kategorie";
      one_foreign._parent_column = "KAT_KATIDNadrzednej";
      one_foreign._referenced_object = "KAT_Kategorie";
      one_foreign._referenced_column = "KAT_ID";
      Structure.AddForeignKey(one_foreign);
      
      one_foreign = new DBForeignKey();
      one_foreign._name = "FK_KAT_Kategorie_KGR_KategorieGrupy";
      one_foreign._parent_column = "KAT_KGRID";
      one_foreign._referenced_object = "KGR_KategorieGrupy";
      one_foreign._referenced_column = "KGR_ID";
      Structure.AddForeignKey(one_foreign);
      
      // This key references ART_Artykuly, so any non-null substitute-article id must exist there.
      one_foreign = new DBForeignKey();
      one_foreign._name = "FK_NV_KAT_Kategorie_ART_Artykuly";
      one_foreign._parent_column = "KAT_ARTIDZastepczego";
      one_foreign._referenced_object = "ART_Artykuly";
      one_foreign._referenced_column = "ART_ID";
      Structure.AddForeignKey(one_foreign);
      
      return Structure;
    }
  }
}
