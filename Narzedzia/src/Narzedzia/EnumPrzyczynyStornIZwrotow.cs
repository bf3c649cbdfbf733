/*
 * Holds three levels numbered 0 to 2; NiePytac is zero, so it is the enum's default value.
 */
namespace Narzedzia {
	public enum EnumPrzyczynyStornIZwrotow {
		NiePytac = 0,
		Pytac = 1,
		PytacIWymagac = 2
	}
}
