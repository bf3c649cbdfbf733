using System.Linq;
using System.Reflection;
using Xunit;

namespace BackEnd.Tests
{
    public class ZasobyTests
    {
        // Every resource property of Zasoby.Properties.Resources returns its object
        // (bitmaps, icons and the Alarm sound stream), door_32 included.
        [Fact]
        public void KazdaWlasciwoscZasobuZwracaObiekt()
        {
            var wlasciwosci = typeof(Zasoby.Properties.Resources)
                .GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.Name != "ResourceManager" && p.Name != "Culture").ToList();

            Assert.Contains(wlasciwosci, p => p.Name == "door_32");
            var puste = wlasciwosci.Where(p => p.GetValue(null) == null).Select(p => p.Name).ToList();
            Assert.Empty(puste);
        }
    }
}
