/*
 * Lists four bulk operations with explicit codes 1 to 4, declared in a different order from their
 * numeric values.
 */
namespace Narzedzia {
	public enum EnumOperacjeRozchodowania {
		UsunWszystkie = 3,
		ConfnijUsunWszystkie = 4,
		RozchodujWszystkie = 1,
		CofnijRozchodujWszystkie = 2
	}
}
