/*
 * Four byte-backed communication kinds: Brak (0), plus values named after the HTTP methods POST,
 * GET and DELETE.
 */
namespace DrukarkaFiskalna
{
    public enum EnumRodzajKomunikacji : byte
    {
        Brak = 0,
        POST = 1,
        GET = 2,
        DELETE = 3
    }
}
