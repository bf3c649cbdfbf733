/*=============================================================================
Nazwa			: <Class>T_SXB</Class>
Tabela			: [dbo].[SXB_SspXFeb]
Plik			: T_SXB.cs
Przedrostek		: <Prefix>SXB</Prefix>
=============================================================================*/

namespace GarleVia {
	 /// <summary>
	 /// Describes the SXB_SspXFeb link table as data. The static method below builds it, and the
	 /// class keeps no state.
	 /// </summary>
	 public class T_SXB {
		#region Struktura tabeli
		/// <summary>
		/// Powiązania funkcji bonowania do stanowisk sprzedażowych. Konfiguracja dostępności funkcji do stanowiska sprzedażowego
		/// </summary>

		 public static DBTable CreateTable() {
            // Each call returns a new DBTable with five columns, three indexes and three foreign
            // keys.
            DBTable _table = new DBTable();
			_table._Name = "SXB_SspXFeb";

			DBColumn _column = new DBColumn();
			_column = new DBColumn();
			_column._name = "SXB_ID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._column_prefix = DBColumnPrefixes.HIDE;
			_column._friendly_name = "<H>";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SXB_SSPID and SXB_FEBID are both required, so each row links one
			// SSP_StanowiskaSprzedazy row with one FEB_FunkcjeEkranuBonowania row. No unique index
			// covers the pair, so the table itself does not reject a repeated pair.
			_column._name = "SXB_SSPID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._friendly_name = "Stanowisko sprzedaży";
			_column._description = "Identyfikator stanowiska sprzedaży, do którego przypisana jest funkcja bonowania";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXB_FEBID";
			_column._type = DBTypes.INT;
			_column._is_nullable = false;
			_column._friendly_name = "Funkcja bonowania";
			_column._description = "Identyfikator funkcji bonowania, która przypisana jest do stanowiska.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SXB_KSFID leaves _is_nullable unset. A row with no value skips the
			// KSF_KlawiszeSkrotuFunkcji check, and any value given must exist as KSF_ID.
			_column._name = "SXB_KSFID";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Klawisz skrótu";
			_column._description = "Klawisz skrótu uruchamiający funkcję w POS";
			_table.AddColumn(_column);

			_column = new DBColumn();
			// SXB_Kolejnosc has no default and no uniqueness, so two rows can share a number.
			// Their relative order is then not fixed by the table.
			_column._name = "SXB_Kolejnosc";
			_column._type = DBTypes.INT;
			_column._friendly_name = "Kolejność";
			_column._description = " Liczba porządkowa okreslająca kolejność wyświetlanych funkcji.";
			_table.AddColumn(_column);

			_column = new DBColumn();
			_column._name = "SXB_Timestamp";
			_column._type = DBTypes.TIMESTAMP;
			_column._is_nullable = false;
			_table.AddColumn(_column);

			DBIndex _index = new DBIndex();
			_index = new DBIndex();
			// One single-column index is added on each link column, so lookups starting from
			// either a function or a sales station can seek directly. These indexes set no unique
			// flag, leaving DBIndex's defaults.
			_index._name = "IX_SXB_FEBID";
			_index.AddField(1, "SXB_FEBID", false, false);
			_table.AddIndex(_index);

			_index = new DBIndex();
			_index._name = "IX_SXB_SSPID";
			_index.AddField(1, "SXB_SSPID", false, false);
			_table.AddIndex(_index);

			_index = new DBIndex();
			// The primary key is added after the other two indexes. Nothing in this method depends
			// on that order.
			_index._name = "PK_SXB_SspXFeb";
			_index._is_unique = true;
			_index._is_primary_key = true;
			_index._is_clustered = true;
			_index._is_constraint = true;
			_index.AddField(1, "SXB_ID", false, false);
			_table.AddIndex(_index);

			DBCheckConstraint _checkConstraint = new DBCheckConstraint();

			DBForeignKey _foreignKey = new DBForeignKey();
			_foreignKey = new DBForeignKey();
			// SXB_FEBID must match an existing FEB_ID, and both sides must be INT.
			_foreignKey._name = "FK_CD_SXB_SspXFeb_FEB_FunkcjeEkranuBonowania";
			_foreignKey._parent_column = "SXB_FEBID";
			_foreignKey._referenced_object = "FEB_FunkcjeEkranuBonowania";
			_foreignKey._referenced_column = "FEB_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			_foreignKey._name = "FK_CD_SXB_SspXFeb_KSF_KlawiszeSkrotuFunkcji";
			_foreignKey._parent_column = "SXB_KSFID";
			_foreignKey._referenced_object = "KSF_KlawiszeSkrotuFunkcji";
			_foreignKey._referenced_column = "KSF_ID";
			_table.AddForeignKey(_foreignKey);

			_foreignKey = new DBForeignKey();
			// Each required SXB_SSPID must match an SSP_ID already in SSP_StanowiskaSprzedazy.
			_foreignKey._name = "FK_CD_SXB_SspXFeb_SSP_StanowiskaSprzedazy";
			_foreignKey._parent_column = "SXB_SSPID";
			_foreignKey._referenced_object = "SSP_StanowiskaSprzedazy";
			_foreignKey._referenced_column = "SSP_ID";
			_table.AddForeignKey(_foreignKey);

			return _table;
		 }
		#endregion
    }
}
