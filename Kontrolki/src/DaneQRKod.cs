/*
 * Holds a square QR module grid as one BitArray per row, sized from the version number, and drops
 * the grid on Dispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Kontrolki
{
    public class DaneQRKod : IDisposable
    {
        public List<BitArray> MacierzModulowa = new List<BitArray>();
        public DaneQRKod(int Wersja)
        {
            // Each version adds 4 modules per side, so version 1 gives 21 and version 3 gives 29.
            int Rozmiar = 21 + (Wersja - 1) * 4;
            MacierzModulowa = new List<BitArray>();
            for (int i = 0; i < Rozmiar; i++)
                MacierzModulowa.Add(new BitArray(Rozmiar));
        }

        private void KopiowanieStrumieni(Stream Wejscie, Stream Wyjscie)
        {
            byte[] Bufor = new byte[16384];
            int Dane;
            // Read returns 0 only at the end of the stream, so the loop copies in chunks of at
            // most 16384 bytes until the input is exhausted.
            while ((Dane = Wejscie.Read(Bufor, 0, Bufor.Length)) > 0)
                Wyjscie.Write(Bufor, 0, Dane);
        }

        public void Dispose()
        {
            MacierzModulowa = null;
        }
    }
}
