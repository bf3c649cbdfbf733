/*
 * Wraps the Ionic.Zip library to unpack and build zip archives, reporting failure through a false
 * or empty-array result instead of throwing. Error text from caught exceptions goes into the
 * public OpisBledu field, which the shown code never clears, so it is only meaningful right after
 * a failed call. The stream-based Wypakuj does not set OpisBledu at all. Both Pakuj overloads
 * replace the shared zip field with a fresh ZipFile on each call, so concurrent calls on one
 * instance share that field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Ionic.Zip;

namespace Narzedzia
{
    public class PlikZip
    { 
        ZipFile zip = new ZipFile();
        public string OpisBledu = string.Empty;
        public PlikZip()
        {
            
            

        }

        /// <summary>
        /// The file NazwaPliku is created or truncated before the archive is read, so an empty
        /// archive leaves an empty file behind. Any exception yields false without setting
        /// OpisBledu.
        /// </summary>
        public bool Wypakuj(MemoryStream S,string NazwaPliku)
        {
            try
            {
                // This knows how to decompress the file.
                FileStream fout = new FileStream(NazwaPliku, FileMode.Create);
                ZipFile ZF = ZipFile.Read(S);
                ZipEntry[] Wpisy = new ZipEntry[0];
                if (ZF.Entries.Count > 0)
                {
                    Wpisy = new ZipEntry[ZF.Count];
                    ZF.Entries.CopyTo(Wpisy, 0);
                    // Only entry 0 is extracted; in an archive of three entries the other two are
                    // ignored.
                    Wpisy[0].Extract(fout);
                    Wpisy = new ZipEntry[0];
                }
                fout.Close();
                ZF.Dispose();
            }
            catch (Exception)
            {
                return false;
            }
            return true;

        }
        /// <summary>
        /// Katalog is passed by ref so the caller learns the folder actually used, including the
        /// default chosen when it is blank or whitespace.
        /// </summary>
        public bool Wypakuj(string NazwaPliku, ref string Katalog)
        {
            Katalog = Katalog.Trim();
            if (Katalog.Length == 0)
            {
                // The default is an Extract subfolder of Narzedzia.Katalogi.Temp, joined with a
                // backslash.
                Katalog=Narzedzia.Katalogi.Temp + "\\Extract";
                
            }
            //Sprawdzenie czy katalog istnieje
            if (!Directory.Exists(Katalog))
            {
                try
                {
                    Directory.CreateDirectory(Katalog);

                }
                catch (Exception E)
                {
                    OpisBledu = E.Message;
                    return false;
                }
                
            }
            //Czyszczenie plikow w tym katalogu
            foreach (string s in System.IO.Directory.GetFiles(Katalog))
            {
                // Existing files are deleted first so the folder holds only this archive's
                // content; a file that cannot be deleted is kept without error, and subfolders are
                // not touched.
                try
                {
                    File.Delete(s);
                }
                catch { }
            }
            //extract the files
            string[] Plik = new string[0];
                ZipEntry e; 
                ZipEntry[] adentry = new ZipEntry[0];          
                using (ZipFile zip = ZipFile.Read(NazwaPliku)) 
                {
                    adentry = new ZipEntry[zip.Count];
                    zip.Entries.CopyTo(adentry, 0);
                    for (int i = 0; i < adentry.Length; i++)
                    {
                        e = adentry[i];
                        // This test skips every entry whose attributes include the Directory flag,
                        // whatever other attribute flags it carries.
                        if ((e.Attributes & System.IO.FileAttributes.Directory) != System.IO.FileAttributes.Directory)
                        {

                            try
                            {
                                // Only the part after the last '/' is kept, so "docs/a/readme.txt"
                                // lands as readme.txt directly in Katalog. Two entries with the
                                // same name in different folders overwrite each other, and the
                                // later one wins.
                                Plik = e.FileName.Split('/');
                                e.FileName = Plik[Plik.Length - 1];
                                e.Extract(Katalog, ExtractExistingFileAction.OverwriteSilently);

                            }
                            catch (Exception E)
                            {
                                // A failure on one entry stops the loop, and entries already
                                // extracted stay on disk.
                                OpisBledu = E.Message;
                                adentry = null;
                                return false;
                            }
                        }

                    }
                   
                }

                adentry = null;
                return true;
        }

        /// <summary>
        /// Each existing source file goes to the archive root because of the empty directory path;
        /// missing paths are skipped silently. An empty or all-missing list still saves an archive
        /// with no entries.
        /// </summary>
        public bool Pakuj(List<string> NazwaZrodla,string NazwaWyniku)
        {
            zip = new ZipFile();
            foreach (string s in NazwaZrodla)
            {
                if (File.Exists(s))
                {
                    try
                    {
                        zip.AddFile(s, "");
                    }
                    catch (Exception E)
                    {
                        OpisBledu = E.Message;
                        return false;
                    }
                }
            }

            try
            {
                if (File.Exists(NazwaWyniku))
                {
                    // Any earlier file at NazwaWyniku is removed before saving.
                    File.Delete(NazwaWyniku);
                }
                zip.Save(NazwaWyniku);
            }
            catch (Exception E)
            {
                OpisBledu = E.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Unlike the other overload, AddFile gets no directory path, so the library's default path
        /// is used for each entry instead of the root. On any error an empty array is returned.
        /// </summary>
        public byte[] Pakuj(List<string> NazwaZrodla)
        {
            zip = new ZipFile();
            foreach (string s in NazwaZrodla)
            {
                if (File.Exists(s))
                {
                    try
                    {
                        zip.AddFile(s);
                    }
                    catch (Exception E)
                    {
                        OpisBledu = E.Message;
                        return new byte[0];
                    }
                }
            }
            // Best compression is set only here; the file-saving overload keeps the library's
            // default level.
            zip.CompressionLevel = Ionic.Zlib.CompressionLevel.BestCompression;
            byte[] Wynik = new byte[0];
            try
            {
                using (System.IO.MemoryStream ms1 = new System.IO.MemoryStream())
                {
                    zip.Save(ms1);
                    // ToArray copies the content out before the using block disposes the stream.
                    Wynik = ms1.ToArray();
                  
                }
                
            }
            catch (Exception E)
            {
                OpisBledu = E.Message;
                return new byte[0];
            }
            return Wynik;
                
        }
    }
}
