/*
 * Int-backed line result codes, with Brak as the zero default and Innyblad at 255.
 */
namespace DrukarkaFiskalna
{
    public enum EnumWynikLinijki
    {
		Brak = 0,
        Poprawnie = 1,
		SchodekPodatkowy = 2,
        Innyblad = 255

    }
}
