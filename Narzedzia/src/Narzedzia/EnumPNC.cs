namespace Narzedzia {
	/// <summary>
	/// Definicja predykatów dla typów nagród: Cena
	/// </summary>
	public enum EnumPNC {
		/// <summary>
		/// Standardowa cena produktu. 
		/// </summary>
		StandardowaCenaProduktu = 1,
		/// <summary>
		/// Cena produktu z określonym rabatem (procentowym).
		/// </summary>
		CenaProduktuZOkreslonymRabatemProcentowym = 2,
		/// <summary>
		/// Określona cena produktu.
		/// </summary>
		OkreslonaCena = 3,
		/// <summary>
		/// Cena produktu z następnego bloku.
		/// </summary>
		CeneProduktuZNastepnegoBloku = 4,
		/// <summary>
		/// Cena produktu z określonym rabatem (kwotowym).
		/// </summary>
		CenaProduktuZOkreslonymRabatemKwotowym = 5
	}
}
