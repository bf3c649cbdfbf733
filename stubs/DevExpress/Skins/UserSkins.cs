// Stand-in for DevExpress BonusSkins/OfficeSkins (outside UI suite, not served here): registering the skin libraries does nothing here.
namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }

    public static class OfficeSkins
    {
        public static void Register() { }
    }
}
