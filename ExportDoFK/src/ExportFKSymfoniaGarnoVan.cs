/*
 * Symfonia export variant with a fixed limit of 120000 lines regardless of semaphore and "4" as
 * default register ABC. It writes no header, and each file's counter starts at 1.
 */
namespace ExportDoFK
{
    public class ExportFKSymfoniaGarnoVan:ExportFKSymfonia3
    {
        protected override int MaksymalnaIloscLiniiSymfonia
        {
            get
            {
                return 120000;
            }
        }

        protected override string ABC
        {
            get
            {
                return "4";
            }
        }
        public ExportFKSymfoniaGarnoVan() { }

        protected override void WpiszNaglowek()
        {
            IloscLinii = 1;
        }
    }
}
