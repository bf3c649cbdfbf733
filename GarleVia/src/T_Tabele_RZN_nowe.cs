/*
 * Builds in-memory schema descriptions for six database tables, one static CreateTable factory per
 * class. Each factory creates a DBTable, names it, and fills it in a fixed sequence: columns, then
 * indexes, then foreign keys, and returns it. Nothing here touches a database, and no state is
 * shared between the factories, so every call yields a fresh object. Several tables point at one
 * another. ROT_RZNID refers to RZN_RezerwacjeNaglowki, RZN_RSGID refers to RSG_RezerwacjeSegmenty,
 * and both RZN and RXL reference ROP_RodzajePobytu, so column types on both sides of those links
 * must stay in step.
 */
using System.Data.SqlClient;
using TortaDor;
using System.Windows.Forms;
using System.Data.SqlTypes;

namespace GarleVia
{
    #region RZN_RezerwacjeNaglowki

    /// <summary>
    /// Holds only the static factory for RZN_RezerwacjeNaglowki; the class has no fields or
    /// instance members.
    /// </summary>
    public class T_RZN
    {
        /// <summary>
        /// Returns a new description of RZN_RezerwacjeNaglowki with 56 columns, four indexes and 19
        /// foreign keys. Each call builds an independent DBTable, so changing one result does not
        /// affect another.
        /// </summary>
        public static DBTable CreateTable()
        {
            // A fresh DBTable per call. The Add* calls below fill it in place, and it is handed
            // back at the end.
            DBTable tb = new DBTable();
            // The foreign key in T_ROT names this exact string as its _referenced_object
            // (ROT_RZNID -> RZN_RezerwacjeNaglowki). Renaming the table here alone would leave
            // that link pointing at a name that no longer exists in the described schema.
            tb._Name = "RZN_RezerwacjeNaglowki";
            // One variable is reused for every column. Each column gets a new DBColumn before its
            // properties are set, so the next column's settings never reach an object already
            // passed to AddColumn.
            DBColumn column;
            #region INSERT columns
            // Only columns that set _is_nullable = false are declared required here, among them
            // RZN_ID, RZN_Nr, RZN_Opis, RZN_Kontakt and RZN_DataWykonania; the rest keep
            // DBColumn's own default. Defaults use SQL Server's stored expression form: "((0))"
            // for flags such as RZN_CzyZakonczona, and "((1))" for
            // RZN_WypelnianiePokojuIlosciaOsob, whose friendly name lists codes 1, 2 and 3. RZN_ID
            // is BIGINT so that ROT_RZNID, also BIGINT, can reference it. RZN_Timestamp is the
            // single TIMESTAMP column, and SQL Server allows only one per table.
            column = new DBColumn(); column = new DBColumn(); column._name = "RZN_ID"; column._type = DBTypes.BIGINT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_STAID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RNNID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_SPRID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OPRIDWykonal"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_JEZID"; column._type = DBTypes.TINYINT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Nr"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Opis"; column._type = DBTypes.NVARCHAR_1000_; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Kontakt"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_KONID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_KONIDPosrednika"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OPRIDOdpowiedzialny"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyAwaria"; column._type = DBTypes.BIT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyMeldunekHotelowy"; column._type = DBTypes.TINYINT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_DataWykonania"; column._type = DBTypes.SMALLDATETIME; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_TerminPotwierdzenia"; column._type = DBTypes.SMALLDATETIME; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_DataAnulacji"; column._type = DBTypes.SMALLDATETIME; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OPRIDAnulowal"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyWyslane"; column._type = DBTypes.BIT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyRezerwacjaGrupowa"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyZakonczona"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyRezerwacjaZasobu"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyKontrahentPlaza"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_ISPID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_NumerWSystemieInternetowym"; column._type = DBTypes.NVARCHAR_50_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_ROPID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RAPID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Kolor"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_FRBID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OpisTajny"; column._type = DBTypes.NVARCHAR_1000_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyBlokowacScalanieAutomatyczne"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; column._friendly_name = "Ustawienie tej flagi blokuje automatyczne scalanie"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_POPID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_WypelnianiePokojuIlosciaOsob"; column._type = DBTypes.TINYINT; column._is_nullable = false; column._default_value = "((1))"; column._friendly_name = "Wypełnianie pokoju ilością osób 1 - po 1 2 - ilość standard 3 - ilość maksymalna"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_DataKursu"; column._type = DBTypes.SMALLDATETIME; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Blokada"; column._type = DBTypes.BIT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OPRIDProwizji"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_WyswietlacRachunkiNaTV"; column._type = DBTypes.TINYINT; column._is_nullable = false; column._default_value = "((1))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_NazwaGrupy"; column._type = DBTypes.NVARCHAR_50_; column._friendly_name = "Nazwa grupy"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RZRID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RKAID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RSGID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_RSTID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_UnikalnyIdentyfikator"; column._type = DBTypes.NVARCHAR_50_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_CzyZALTARENHotelOnline"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_LOKID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_PSOID"; column._type = DBTypes.TINYINT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_IndentyfikatorPlatnosciOnLine"; column._type = DBTypes.NVARCHAR_50_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_WartoscPlatnosciOnLine"; column._type = DBTypes.DECIMAL_9_2_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_LOKIDJakiegoDotyczy"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_AdresOnLineRezerwacji"; column._type = DBTypes.NVARCHAR_200_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_BlokadaEdycji"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_WyslanoDoSystemuZewnetrznego"; column._type = DBTypes.TINYINT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_KwotaProwizjiAgenta"; column._type = DBTypes.DECIMAL_19_2_; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_OpisBardzoTajny"; column._type = DBTypes.NVARCHAR_500_; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_FPLID"; column._type = DBTypes.TINYINT; tb.AddColumn(column); column = new DBColumn(); column._name = "RZN_Timestamp"; column._type = DBTypes.TIMESTAMP; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            // Indexes follow the same pattern as columns: one reused variable, a new DBIndex per
            // index, and each field added with its 1-based position as the first AddField
            // argument.
            DBIndex index;
            // IX_RZN_KONID covers two columns: RZN_KONID at position 1 and RZN_KONIDPosrednika at
            // position 2. In SQL Server it can serve searches on RZN_KONID alone or on both
            // columns, but not a seek on RZN_KONIDPosrednika alone. IX_RZN_STAID and IX_RZNNR are
            // single-column. PK_RZN_RezerwacjeNaglowki sets unique, primary key, clustered and
            // constraint together on RZN_ID. That column is declared non-nullable above, which a
            // primary key requires.
            index = new DBIndex(); index = new DBIndex(); index._name = "IX_RZN_KONID"; index.AddField(1,"RZN_KONID", false, false); index.AddField(2,"RZN_KONIDPosrednika", false, false); tb.AddIndex(index); index = new DBIndex(); index._name = "IX_RZN_STAID"; index.AddField(1,"RZN_STAID", false, false); tb.AddIndex(index); index = new DBIndex(); index._name = "IX_RZNNR"; index.AddField(1,"RZN_Nr", false, false); tb.AddIndex(index); index = new DBIndex(); index._name = "PK_RZN_RezerwacjeNaglowki"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"RZN_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            // Foreign keys use one reused variable. Each key needs its _name, the local
            // _parent_column, and the _referenced_object table and _referenced_column it points
            // to.
            DBForeignKey foreignkey;
            // KON_Kontrahenci is referenced twice and OPR_Operatorzy three times, from different
            // parent columns, so their key names carry suffixes 1 and 2 to stay distinct. SQL
            // Server requires constraint names to be unique within a schema, so a new key needs a
            // name used nowhere else. RZN_RNNID points at RNN_RezerwacjeNadrzedne.RNN_ID.
            // RZN_POPID, RZN_OPRIDProwizji, RZN_LOKID and RZN_LOKIDJakiegoDotyczy get no key here,
            // so nothing declared in this method checks their values against another table.
            foreignkey = new DBForeignKey(); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_FPL_FormyPlatnosci"; foreignkey._parent_column = "RZN_FPLID"; foreignkey._referenced_object = "FPL_FormyPlatnosci"; foreignkey._referenced_column = "FPL_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_FRB_FormyRabatowania"; foreignkey._parent_column = "RZN_FRBID"; foreignkey._referenced_object = "FRB_FormyRabatowania"; foreignkey._referenced_column = "FRB_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_ISP_InternetoweSystemyRezerwacjiPolaczenia"; foreignkey._parent_column = "RZN_ISPID"; foreignkey._referenced_object = "ISP_InternetoweSystemyRezerwacjiPolaczenia"; foreignkey._referenced_column = "ISP_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_JEZ_Jezyki"; foreignkey._parent_column = "RZN_JEZID"; foreignkey._referenced_object = "JEZ_Jezyki"; foreignkey._referenced_column = "JEZ_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_KON_Kontrahenci"; foreignkey._parent_column = "RZN_KONID"; foreignkey._referenced_object = "KON_Kontrahenci"; foreignkey._referenced_column = "KON_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_KON_Kontrahenci1"; foreignkey._parent_column = "RZN_KONIDPosrednika"; foreignkey._referenced_object = "KON_Kontrahenci"; foreignkey._referenced_column = "KON_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_OPR_Operatorzy"; foreignkey._parent_column = "RZN_OPRIDWykonal"; foreignkey._referenced_object = "OPR_Operatorzy"; foreignkey._referenced_column = "OPR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_OPR_Operatorzy1"; foreignkey._parent_column = "RZN_OPRIDOdpowiedzialny"; foreignkey._referenced_object = "OPR_Operatorzy"; foreignkey._referenced_column = "OPR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_OPR_Operatorzy2"; foreignkey._parent_column = "RZN_OPRIDAnulowal"; foreignkey._referenced_object = "OPR_Operatorzy"; foreignkey._referenced_column = "OPR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_PSO_PlatnosciStatusyOnLine"; foreignkey._parent_column = "RZN_PSOID"; foreignkey._referenced_object = "PSO_PlatnosciStatusyOnLine"; foreignkey._referenced_column = "PSO_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RAP_RezerwacjeAnulacjePrzyczyny"; foreignkey._parent_column = "RZN_RAPID"; foreignkey._referenced_object = "RAP_RezerwacjeAnulacjePrzyczyny"; foreignkey._referenced_column = "RAP_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RKA_RezerwacjeKanaly"; foreignkey._parent_column = "RZN_RKAID"; foreignkey._referenced_object = "RKA_RezerwacjeKanaly"; foreignkey._referenced_column = "RKA_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_ROP_RodzajePobytu"; foreignkey._parent_column = "RZN_ROPID"; foreignkey._referenced_object = "ROP_RodzajePobytu"; foreignkey._referenced_column = "ROP_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RSG_RezerwacjeSegmenty"; foreignkey._parent_column = "RZN_RSGID"; foreignkey._referenced_object = "RSG_RezerwacjeSegmenty"; foreignkey._referenced_column = "RSG_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RST_RezerwacjeStatusy"; foreignkey._parent_column = "RZN_RSTID"; foreignkey._referenced_object = "RST_RezerwacjeStatusy"; foreignkey._referenced_column = "RST_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RZN_RezerwacjeNaglowki"; foreignkey._parent_column = "RZN_RNNID"; foreignkey._referenced_object = "RNN_RezerwacjeNadrzedne"; foreignkey._referenced_column = "RNN_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_RZR_RezerwacjeZrodla"; foreignkey._parent_column = "RZN_RZRID"; foreignkey._referenced_object = "RZR_RezerwacjeZrodla"; foreignkey._referenced_column = "RZR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_SPR_SposobyPotwierdzeniaRezerwacji"; foreignkey._parent_column = "RZN_SPRID"; foreignkey._referenced_object = "SPR_SposobyPotwierdzeniaRezerwacji"; foreignkey._referenced_column = "SPR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RZN_RezerwacjeNaglowki_STA_Stanowiska"; foreignkey._parent_column = "RZN_STAID"; foreignkey._referenced_object = "STA_Stanowiska"; foreignkey._referenced_column = "STA_ID"; tb.AddForeignKey(foreignkey);
            #endregion

            // The table comes back with columns, indexes and keys in the order they were added. No
            // database work has happened at this point.
            return tb;

        }
    }
    #endregion

    #region RXL_RopXLok

    /// <summary>
    /// Holds only the static factory for RXL_RopXLok, a table whose rows pair one RXL_ROPID with
    /// one RXL_LOKID.
    /// </summary>
    public class T_RXL
    {
        /// <summary>
        /// Builds RXL_RopXLok: four required columns, a clustered primary key on RXL_ID and two
        /// foreign keys.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tb = new DBTable();
            tb._Name = "RXL_RopXLok";
            DBColumn column;
            #region INSERT columns
            // Every column sets _is_nullable = false, so a row always carries both a ROPID and a
            // LOKID. Here RXL_Timestamp is marked non-nullable explicitly, unlike RZN_Timestamp.
            // No unique index covers the RXL_ROPID and RXL_LOKID pair, so the same pair can be
            // stored twice under different RXL_ID values.
            column = new DBColumn(); column = new DBColumn(); column._name = "RXL_ID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RXL_ROPID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RXL_LOKID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RXL_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            DBIndex index;
            // RXL_ID is the only indexed column, and the clustered primary key orders the rows by
            // it.
            index = new DBIndex(); index = new DBIndex(); index._name = "PK_RXL_RopXLok"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"RXL_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            DBForeignKey foreignkey;
            // RXL_LOKID must match an existing LOK_Lokale.LOK_ID, and RXL_ROPID an existing
            // ROP_RodzajePobytu.ROP_ID. Both columns are required, so neither check can be
            // bypassed with NULL. RXL_ROPID is INT, like RZN_ROPID, which references the same
            // ROP_ID.
            foreignkey = new DBForeignKey(); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RXL_RopXLok_LOK_Lokale"; foreignkey._parent_column = "RXL_LOKID"; foreignkey._referenced_object = "LOK_Lokale"; foreignkey._referenced_column = "LOK_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RXL_RopXLok_ROP_RodzajePobytu"; foreignkey._parent_column = "RXL_ROPID"; foreignkey._referenced_object = "ROP_RodzajePobytu"; foreignkey._referenced_column = "ROP_ID";tb.AddForeignKey(foreignkey); 
            #endregion
            return tb;

        }
    }
    #endregion

    #region RSG_RezerwacjeSegmenty

    /// <summary>
    /// Holds only the static factory for RSG_RezerwacjeSegmenty, the table that RZN_RSGID
    /// references.
    /// </summary>
    public class T_RSG
    {
        /// <summary>
        /// Builds a three-column table with a primary key and no foreign keys of its own.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tb = new DBTable();
            tb._Name = "RSG_RezerwacjeSegmenty";
            DBColumn column;
            #region INSERT columns
            // RSG_ID is INT to match RZN_RSGID. It is the only column in this document that sets
            // _column_prefix, here to DBColumnPrefixes.HIDE, and it also gets the friendly name
            // "ID".
            column = new DBColumn(); column = new DBColumn(); column._name = "RSG_ID"; column._type = DBTypes.INT; column._is_nullable = false; column._column_prefix = DBColumnPrefixes.HIDE; column._friendly_name = "ID";tb.AddColumn(column); 
            // RSG_Nazwa is required and typed NVARCHAR_50_. Its _friendly_name "Nazwa" travels
            // with the column inside the DBTable.
            column = new DBColumn();column._name = "RSG_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; column._friendly_name = "Nazwa";tb.AddColumn(column); 
            // The required TIMESTAMP column; SQL Server allows one per table.
            column = new DBColumn();column._name = "RSG_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            DBIndex index;
            // The key's name is PK_RSE_RezerwacjeSegment, spelled differently from the table name.
            // Anything that finds this constraint by name must use this exact string.
            index = new DBIndex(); index = new DBIndex(); index._name = "PK_RSE_RezerwacjeSegment"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"RSG_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            DBForeignKey foreignkey = new DBForeignKey();
            #endregion
            // No foreign keys are added, so the returned table holds only its columns and primary
            // key.
            return tb;

        }
    }
    #endregion

    #region ROT_RozmowyTelefoniczne

    /// <summary>
    /// Holds only the static factory for ROT_RozmowyTelefoniczne.
    /// </summary>
    public class T_ROT
    {
        /// <summary>
        /// Builds ROT_RozmowyTelefoniczne: 17 columns, a clustered primary key on ROT_ID and six
        /// foreign keys.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tb = new DBTable();
            tb._Name = "ROT_RozmowyTelefoniczne";
            DBColumn column;
            #region INSERT columns
            // The two phone numbers are VARCHAR_50_ rather than NVARCHAR, and both are required.
            // The start and end times are also required and use DATETIME, which is finer than the
            // minute-precision SMALLDATETIME used in RZN. ROT_RZNID, ROT_RZLID, ROT_RZMID and
            // ROT_DSLID are BIGINT, matching RZN_ID's BIGINT on the RZN link. ROT_IloscImpulsow
            // and ROT_Koszt don't set _is_nullable and keep DBColumn's default. ROT_CzyZawieszona
            // is required and defaults to "((0))", so an insert that omits it stores 0.
            column = new DBColumn(); column = new DBColumn(); column._name = "ROT_ID"; column._type = DBTypes.BIGINT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_NumerWybierany"; column._type = DBTypes.VARCHAR_50_; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_NumerDzwoniacy"; column._type = DBTypes.VARCHAR_50_; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_RozpoczecieRozmowy"; column._type = DBTypes.DATETIME; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_KoniecRozmowy"; column._type = DBTypes.DATETIME; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_IloscImpulsow"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_Koszt"; column._type = DBTypes.DECIMAL_9_2_; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_RZNID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_OPRID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_RZLID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_RZMID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_CzySluzbowa"; column._type = DBTypes.BIT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_DSLID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_CzyWyslane"; column._type = DBTypes.BIT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_STAID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_CzyZawieszona"; column._type = DBTypes.BIT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "ROT_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            DBIndex index;
            // ROT_ID, a BIGINT, is the sole primary-key field and the clustered index.
            index = new DBIndex(); index = new DBIndex(); index._name = "PK_ROT_RozmowyTelefoniczne"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"ROT_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            DBForeignKey foreignkey;
            // ROT_RZNID references RZN_RezerwacjeNaglowki.RZN_ID, the table built by T_RZN in this
            // document. The other keys tie ROT_DSLID, ROT_OPRID, ROT_RZLID, ROT_RZMID and
            // ROT_STAID to their tables' ID columns. In SQL Server a key can be created only after
            // its referenced table exists, so RZN_RezerwacjeNaglowki has to be in place before
            // this key.
            foreignkey = new DBForeignKey(); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_DSL_DokumentySprzedazyLinijki"; foreignkey._parent_column = "ROT_DSLID"; foreignkey._referenced_object = "DSL_DokumentySprzedazyLinijki"; foreignkey._referenced_column = "DSL_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_OPR_Operatorzy"; foreignkey._parent_column = "ROT_OPRID"; foreignkey._referenced_object = "OPR_Operatorzy"; foreignkey._referenced_column = "OPR_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_RZL_RezerwacjeLinijki"; foreignkey._parent_column = "ROT_RZLID"; foreignkey._referenced_object = "RZL_RezerwacjeLinijki"; foreignkey._referenced_column = "RZL_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_RZM_RezerwacjeMeldunki"; foreignkey._parent_column = "ROT_RZMID"; foreignkey._referenced_object = "RZM_RezerwacjeMeldunki"; foreignkey._referenced_column = "RZM_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_RZN_RezerwacjeNaglowki"; foreignkey._parent_column = "ROT_RZNID"; foreignkey._referenced_object = "RZN_RezerwacjeNaglowki"; foreignkey._referenced_column = "RZN_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_ROT_RozmowyTelefoniczne_STA_Stanowiska"; foreignkey._parent_column = "ROT_STAID"; foreignkey._referenced_object = "STA_Stanowiska"; foreignkey._referenced_column = "STA_ID"; tb.AddForeignKey(foreignkey);
            #endregion

            // Returns the finished description; the caller decides how it is applied.
            return tb;

        }
    }
    #endregion

    #region ROC ROCZAJE CEN

    /// <summary>
    /// Holds only the static factory for ROC_RodzajeCen.
    /// </summary>
    public class T_ROC
    {
        /// <summary>
        /// Builds ROC_RodzajeCen with just an ID and a name, a primary key and no foreign keys.
        /// Unlike the other tables here, it declares no TIMESTAMP column.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tb = new DBTable();
            tb._Name = "ROC_RodzajeCen";
            DBColumn column;
            #region INSERT columns
            // Both columns are required: ROC_ID as INT and ROC_Nazwa as NVARCHAR_50_.
            column = new DBColumn(); column = new DBColumn(); column._name = "ROC_ID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "ROC_Nazwa"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            DBIndex index;
            // The clustered primary key on ROC_ID is the table's only index.
            index = new DBIndex(); index = new DBIndex(); index._name = "PK_ROC_RodzajeCen"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"ROC_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            DBForeignKey foreignkey = new DBForeignKey();
            #endregion
            return tb;

        }
    }
    #endregion

    #region RAW_RaportyDlaWWWHotelowego

    /// <summary>
    /// Holds only the static factory for RAW_RaportyDlaWWWHotelowego.
    /// </summary>
    public class T_RAW
    {
        /// <summary>
        /// Builds RAW_RaportyDlaWWWHotelowego: nine columns, a clustered primary key on RAW_ID and
        /// five foreign keys.
        /// </summary>
        public static DBTable CreateTable()
        {
            DBTable tb = new DBTable();
            tb._Name = "RAW_RaportyDlaWWWHotelowego";
            DBColumn column;
            #region INSERT columns
            // RAW_JEZID is TINYINT, like RZN_JEZID; both point at JEZ_Jezyki.JEZ_ID, and here it
            // is required. RAW_RADID is also required. RAW_ROZID, RAW_OHNID and RAW_TKNID keep
            // DBColumn's default nullability, and RAW_TKNID is BIGINT while the other two are INT.
            // RAW_Rodzaj is required with default "((0))", so an insert that leaves it out stores
            // 0.
            column = new DBColumn(); column = new DBColumn(); column._name = "RAW_ID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_JEZID"; column._type = DBTypes.TINYINT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_ROZID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_OHNID"; column._type = DBTypes.INT; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_TKNID"; column._type = DBTypes.BIGINT; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_RADID"; column._type = DBTypes.INT; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_Rodzaj"; column._type = DBTypes.INT; column._is_nullable = false; column._default_value = "((0))"; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_NazwaRaportu"; column._type = DBTypes.NVARCHAR_50_; column._is_nullable = false; tb.AddColumn(column); column = new DBColumn(); column._name = "RAW_Timestamp"; column._type = DBTypes.TIMESTAMP; column._is_nullable = false; tb.AddColumn(column); 
            #endregion

            #region INSERT indexes
            DBIndex index;
            // RAW_ID is the sole primary-key field.
            index = new DBIndex(); index = new DBIndex(); index._name = "PK_RAW_RaportyDlaWWWHotelowego"; index._is_unique = true; index._is_primary_key = true; index._is_clustered = true; index._is_constraint = true; index.AddField(1,"RAW_ID", false, false); tb.AddIndex(index); 
            #endregion

            #region INSERT check constraints
            DBCheckConstraint cc = new DBCheckConstraint(); 
            #endregion

            #region INSERT foreign keys
            DBForeignKey foreignkey;
            // RAW_TKNID points at TKN_TurnusyKolonijneNaglowki.TKN_ID, under the key name
            // FK_RAW_RaportyDlaWWWHotelowego_RAW_RaportyDlaWWWHotelowego, which must be used as
            // written when looking the constraint up. RAW_RADID references RAD_RaportyDevEx and,
            // being required, every row needs a matching RAD_ID.
            foreignkey = new DBForeignKey(); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RAW_RaportyDlaWWWHotelowego_JEZ_Jezyki"; foreignkey._parent_column = "RAW_JEZID"; foreignkey._referenced_object = "JEZ_Jezyki"; foreignkey._referenced_column = "JEZ_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RAW_RaportyDlaWWWHotelowego_OHN_OfertyHoteloweNaglowki"; foreignkey._parent_column = "RAW_OHNID"; foreignkey._referenced_object = "OHN_OfertyHoteloweNaglowki"; foreignkey._referenced_column = "OHN_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RAW_RaportyDlaWWWHotelowego_RAD_RaportyDevEx"; foreignkey._parent_column = "RAW_RADID"; foreignkey._referenced_object = "RAD_RaportyDevEx"; foreignkey._referenced_column = "RAD_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RAW_RaportyDlaWWWHotelowego_RAW_RaportyDlaWWWHotelowego"; foreignkey._parent_column = "RAW_TKNID"; foreignkey._referenced_object = "TKN_TurnusyKolonijneNaglowki"; foreignkey._referenced_column = "TKN_ID"; tb.AddForeignKey(foreignkey); foreignkey = new DBForeignKey(); foreignkey._name = "FK_RAW_RaportyDlaWWWHotelowego_ROZ_RodzajeZasobow"; foreignkey._parent_column = "RAW_ROZID"; foreignkey._referenced_object = "ROZ_RodzajeZasobow"; foreignkey._referenced_column = "ROZ_ID";tb.AddForeignKey(foreignkey); 
            #endregion
            // Returns the description with its five keys; none of the referenced tables are built
            // in this class.
            return tb;

        }
    }
    #endregion

}
