/*
 * Reads and writes Windows registry entries through TRegistry: a form's position and size under a
 * per-user key, Run-key autostart values, Uninstall-key entries, shell folder paths, and
 * context-menu commands for file extensions. Two internal workers, KonfigurujAutostart and
 * KonfigurujDodajUsun, take an action enum, and their public wrappers only choose the action. Each
 * method that opens the registry creates its own TRegistry and frees it on each of its own return
 * and throw paths. The form and autostart methods report failure by returning false, optionally
 * with a message box, while the Uninstall, shell-folder and context-menu methods throw Exception.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Rejestr.Units
{
    public sealed class Rejestr
   {
      /// <summary>
      /// Runs the class constructors of the units used here before Inicjalizacja.
      /// </summary>
      static Rejestr()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Registry).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
         RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
         Inicjalizacja();
      }

      /// <summary>
      /// Reads the Left, Top, Width and Height integers stored under klucz in HKEY_CURRENT_USER
      /// into okno; a value missing from the key leaves the matching form property unchanged.
      /// Returns true only when the key existed and could be opened, otherwise false, with a
      /// message box when komunikaty is true.
      /// </summary>
      public static bool CzytajUstawieniaOkna(TForm okno, string klucz, bool komunikaty)
      {
         bool CzytajUstawieniaOkna_result = default;
         TRegistry REg = default;

         REg = new TRegistry();
         REg.Access = 131097;
         REg.RootKey = Windows.HKEY_CURRENT_USER;
         // The key's existence is checked before opening it, so a missing key gets its own
         // message, separate from a failure to open it.
         if (REg.KeyExists(klucz))
         {
            if (REg.OpenKey(klucz, false))
            {
               if (REg.ValueExists("Left"))
               {
                  okno.Left = REg.ReadInteger("Left");
               }
               if (REg.ValueExists("Top"))
               {
                  okno.Top = REg.ReadInteger("Top");
               }
               if (REg.ValueExists("Width"))
               {
                  okno.Width = REg.ReadInteger("Width");
               }
               if (REg.ValueExists("Height"))
               {
                  okno.Height = REg.ReadInteger("Height");
               }
               REg.CloseKey();
               CzytajUstawieniaOkna_result = true;
            }
            else
            {
               if (komunikaty)
               {
                  Dialogs.ShowMessage(string.Concat("Klucz \"", klucz, "\" nie może być otwarty."));
               }
            }
         }
         else
         {
            if (komunikaty)
            {
               Dialogs.ShowMessage(string.Concat("Klucz \"", klucz, "\" nie istnieje."));
            }
         }
         REg.Free();
         return CzytajUstawieniaOkna_result;
      }

      /// <summary>
      /// Stores the form's Left, Top, Width and Height as integers under klucz in
      /// HKEY_CURRENT_USER, creating the key when it is absent. Returns true only after all four
      /// values have been written.
      /// </summary>
      public static bool ZapiszUstawieniaOkna(TForm okno, string klucz, bool komunikaty)
      {
         bool ZapiszUstawieniaOkna_result = default;
         TRegistry REg = default;

         REg = new TRegistry();
         REg.Access = 131078;
         REg.RootKey = Windows.HKEY_CURRENT_USER;
         // CreateKey is tried only when the key is absent; if that fails, the method returns false
         // and shows a message when komunikaty is true.
         if (!REg.KeyExists(klucz) && !REg.CreateKey(klucz))
         {
            if (komunikaty)
            {
               Dialogs.ShowMessage(string.Concat("Klucz \"", klucz, "\" nie może być utworzony."));
            }
            REg.Free();
         }
         else
         {
            // OpenKey is called with create set to false because at this point the key has either
            // been found or just been created.
            if (REg.OpenKey(klucz, false))
            {
               REg.WriteInteger("Left", okno.Left);
               REg.WriteInteger("Top", okno.Top);
               REg.WriteInteger("Width", okno.Width);
               REg.WriteInteger("Height", okno.Height);
               REg.CloseKey();
               ZapiszUstawieniaOkna_result = true;
            }
            else
            {
               if (komunikaty)
               {
                  Dialogs.ShowMessage(string.Concat("Klucz \"", klucz, "\" nie może być otwarty."));
               }
            }
            REg.Free();
         }
         return ZapiszUstawieniaOkna_result;
      }

      /// <summary>
      /// Shared worker for the three autostart wrappers: it opens the Run key below kluczGlowny
      /// without creating it, then checks, writes or deletes the value named nazwa. For acSprawdz
      /// the result is whether the value exists; for acZapisz and acUsun it is true once the key
      /// has been opened, so it does not report whether there was a value to delete. If the Run key
      /// cannot be opened, a message is shown and false is returned.
      /// </summary>
      internal static bool KonfigurujAutostart(string nazwa, [HKEY] uint kluczGlowny, string plikEXE, TAutostartCzynnosci czynnosc)
      {
         bool KonfigurujAutostart_result = default;
         TRegistry REg = default;

         REg = new TRegistry();
         REg.Access = 2;
         // A check only reads, so it gets its own Access value, set before RootKey and OpenKey use
         // it.
         if (czynnosc == TAutostartCzynnosci.acSprawdz)
         {
            REg.Access = 1;
         }
         REg.RootKey = kluczGlowny;
         // The leading backslash makes the path start at the root of kluczGlowny instead of at a
         // current key.
         if (REg.OpenKey("\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", false))
         {
            switch (czynnosc)
            {
               case TAutostartCzynnosci.acSprawdz:
                  KonfigurujAutostart_result = REg.ValueExists(nazwa);
                  break;
               case TAutostartCzynnosci.acZapisz:
                  // Stores the executable path exactly as given, as string data under nazwa.
                  REg.WriteString(nazwa, plikEXE);
                  break;
               case TAutostartCzynnosci.acUsun:
                  REg.DeleteValue(nazwa);
                  break;
            }
            REg.CloseKey();
            if (czynnosc != TAutostartCzynnosci.acSprawdz)
            {
               KonfigurujAutostart_result = true;
            }
         }
         else
         {
            Dialogs.ShowMessage("Klucz \"\\SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run\" nie istnieje lub nie może być otwarty.");
         }
         REg.Free();
         return KonfigurujAutostart_result;
      }

      public static bool CzyIstniejeZapisAutostart(string nazwa, [HKEY] uint kluczGlowny)
      {
         bool CzyIstniejeZapisAutostart_result = default;

         // plikEXE is passed as empty because only acZapisz reads it.
         CzyIstniejeZapisAutostart_result = Rejestr.KonfigurujAutostart(nazwa, kluczGlowny, "", TAutostartCzynnosci.acSprawdz);
         return CzyIstniejeZapisAutostart_result;
      }

      /// <summary>
      /// Writes the Run value nazwa with plikEXE as its data. True means the Run key could be
      /// opened.
      /// </summary>
      public static bool ZapiszAutostart(string nazwa, [HKEY] uint kluczGlowny, string plikEXE)
      {
         bool ZapiszAutostart_result = default;

         ZapiszAutostart_result = Rejestr.KonfigurujAutostart(nazwa, kluczGlowny, plikEXE, TAutostartCzynnosci.acZapisz);
         return ZapiszAutostart_result;
      }

      /// <summary>
      /// Deletes the Run value nazwa. True means the Run key could be opened.
      /// </summary>
      public static bool UsunAutostart(string nazwa, [HKEY] uint kluczGlowny)
      {
         bool UsunAutostart_result = default;

         UsunAutostart_result = Rejestr.KonfigurujAutostart(nazwa, kluczGlowny, "", TAutostartCzynnosci.acUsun);
         return UsunAutostart_result;
      }

      /// <summary>
      /// Shared worker for the uninstall-entry wrappers; it works on the sub-key nazwaKlucza under
      /// the Uninstall key in HKEY_LOCAL_MACHINE. If the Uninstall key is missing, the result is
      /// false with no message. A check returns whether the sub-key exists. A save over an existing
      /// sub-key returns false and writes nothing. Deleting an existing sub-key returns DeleteKey's
      /// result, and deleting a missing one returns false. Saving a missing sub-key creates it and
      /// writes the record.
      /// </summary>
      internal static bool KonfigurujDodajUsun(string nazwaKlucza, TDodajUsunInfo rekord, TDodajUsunCzynnosci czynnosc)
      {
         bool KonfigurujDodajUsun_result = default;
         TRegistry REg = default;

         REg = new TRegistry();
         REg.Access = 983103;
         REg.RootKey = Windows.HKEY_LOCAL_MACHINE;
         if (REg.KeyExists("\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall"))
         {
            bool Exists = default;
            string Klucz = default;

            Klucz = string.Concat("\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\", nazwaKlucza);
            Exists = REg.KeyExists(Klucz);
            if (czynnosc == TDodajUsunCzynnosci.ducSprawdz)
            {
               KonfigurujDodajUsun_result = Exists;
               REg.Free();
               return KonfigurujDodajUsun_result;
            }
            else
            {
               if (Exists)
               {
                  switch (czynnosc)
                  {
                     case TDodajUsunCzynnosci.ducSprawdz:
                        KonfigurujDodajUsun_result = Exists;
                        REg.Free();
                        return KonfigurujDodajUsun_result;
                     case TDodajUsunCzynnosci.ducZapisz:
                        KonfigurujDodajUsun_result = false;
                        REg.Free();
                        return KonfigurujDodajUsun_result;
                     case TDodajUsunCzynnosci.ducUsun:
                        KonfigurujDodajUsun_result = REg.DeleteKey(Klucz);
                        REg.Free();
                        return KonfigurujDodajUsun_result;
                  }
               }
               else
               {
                  if (czynnosc == TDodajUsunCzynnosci.ducUsun)
                  {
                     KonfigurujDodajUsun_result = false;
                     REg.Free();
                     return KonfigurujDodajUsun_result;
                  }
               }
            }
            // Only a save of a sub-key that does not exist yet reaches this point. Create is true,
            // so OpenKey makes the key.
            if (REg.OpenKey(Klucz, true))
            {
               // DisplayName and UninstallString are required. If either is empty the key this call
               // created is deleted again before the exception is thrown, so no partial entry is
               // left.
               if (!string.IsNullOrEmpty(rekord.DisplayName))
               {
                  REg.WriteString("DisplayName", rekord.DisplayName);
               }
               else
               {
                  REg.CloseKey();
                  REg.DeleteKey(Klucz);
                  REg.Free();
                  throw new Exception("Pole \"DisplayName\" musi zawierać nazwę aplikacji.");
               }
               if (!string.IsNullOrEmpty(rekord.UninstallString))
               {
                  REg.WriteString("UninstallString", rekord.UninstallString);
               }
               else
               {
                  REg.CloseKey();
                  REg.DeleteKey(Klucz);
                  REg.Free();
                  throw new Exception("Pole \"UninstallString\" musi zawierać ścieżkę do pliku instalatora.");
               }
               // Each optional string is written only when it is non-empty; null and "" are both
               // skipped.
               if (!string.IsNullOrEmpty(rekord.DisplayIcon))
               {
                  REg.WriteString("DisplayIcon", rekord.DisplayIcon);
               }
               if (!string.IsNullOrEmpty(rekord.DisplayVersion))
               {
                  REg.WriteString("DisplayVersion", rekord.DisplayVersion);
               }
               if (!string.IsNullOrEmpty(rekord.Contact))
               {
                  REg.WriteString("Contact", rekord.Contact);
               }
               if (!string.IsNullOrEmpty(rekord.Publisher))
               {
                  REg.WriteString("Publisher", rekord.Publisher);
               }
               if (!string.IsNullOrEmpty(rekord.Comments))
               {
                  REg.WriteString("Comments", rekord.Comments);
               }
               if (!string.IsNullOrEmpty(rekord.URLUpdateInfo))
               {
                  REg.WriteString("URLUpdateInfo", rekord.URLUpdateInfo);
               }
               if (!string.IsNullOrEmpty(rekord.URLInfoAbout))
               {
                  REg.WriteString("URLInfoAbout", rekord.URLInfoAbout);
               }
               if (!string.IsNullOrEmpty(rekord.InstallLocation))
               {
                  REg.WriteString("InstallLocation", rekord.InstallLocation);
               }
               if (!string.IsNullOrEmpty(rekord.InstallSource))
               {
                  REg.WriteString("InstallSource", rekord.InstallSource);
               }
               if (!string.IsNullOrEmpty(rekord.ProductID))
               {
                  REg.WriteString("ProductID", rekord.ProductID);
               }
               if (!string.IsNullOrEmpty(rekord.UninstallPath))
               {
                  REg.WriteString("UninstallPath", rekord.UninstallPath);
               }
               if (!string.IsNullOrEmpty(rekord.ModifyPath))
               {
                  REg.WriteString("ModifyPath", rekord.ModifyPath);
               }
               if (!string.IsNullOrEmpty(rekord.Readme))
               {
                  REg.WriteString("Readme", rekord.Readme);
               }
               if (!string.IsNullOrEmpty(rekord.HelpLink))
               {
                  REg.WriteString("HelpLink", rekord.HelpLink);
               }
               if (!string.IsNullOrEmpty(rekord.HelpTelephone))
               {
                  REg.WriteString("HelpTelephone", rekord.HelpTelephone);
               }
               if (!string.IsNullOrEmpty(rekord.RegCompany))
               {
                  REg.WriteString("RegCompany", rekord.RegCompany);
               }
               if (!string.IsNullOrEmpty(rekord.RegOwner))
               {
                  REg.WriteString("RegOwner", rekord.RegOwner);
               }
               if (!string.IsNullOrEmpty(rekord.LogFile))
               {
                  REg.WriteString("LogFile", rekord.LogFile);
               }
               // A value of -1 marks an integer field as unset. A default-initialised record holds
               // 0 in every integer, so a caller who wants to omit one must set it to -1
               // explicitly, or 0 is written.
               if (rekord.VersionMajor != -1)
               {
                  REg.WriteInteger("VersionMajor", rekord.VersionMajor);
               }
               if (rekord.VersionMinor != -1)
               {
                  REg.WriteInteger("VersionMinor", rekord.VersionMinor);
               }
               if (rekord.NoRemove != -1)
               {
                  REg.WriteInteger("NoRemove", rekord.NoRemove);
               }
               if (rekord.NoRepair != -1)
               {
                  REg.WriteInteger("NoRepair", rekord.NoRepair);
               }
               if (rekord.Language != -1)
               {
                  REg.WriteInteger("Language", rekord.Language);
               }
               REg.CloseKey();
               KonfigurujDodajUsun_result = true;
            }
            else
            {
               REg.Free();
               throw new Exception("Klucz informacji o instalacji nie może być stworzony lub otwarty.");
            }
         }
         REg.Free();
         return KonfigurujDodajUsun_result;
      }

      /// <summary>
      /// Passes a default record, which the check path never reads.
      /// </summary>
      public static bool CzyIstniejeZapisDodajUsun(string nazwaKlucza)
      {
         bool CzyIstniejeZapisDodajUsun_result = default;
         TDodajUsunInfo pasRekord = default;

         CzyIstniejeZapisDodajUsun_result = Rejestr.KonfigurujDodajUsun(nazwaKlucza, pasRekord, TDodajUsunCzynnosci.ducSprawdz);
         return CzyIstniejeZapisDodajUsun_result;
      }

      /// <summary>
      /// Returns false without writing anything when the entry already exists, so an existing entry
      /// has to be removed before it can be replaced.
      /// </summary>
      public static bool ZapiszDodajUsun(string nazwaKlucza, TDodajUsunInfo rekord)
      {
         bool ZapiszDodajUsun_result = default;

         ZapiszDodajUsun_result = Rejestr.KonfigurujDodajUsun(nazwaKlucza, rekord, TDodajUsunCzynnosci.ducZapisz);
         return ZapiszDodajUsun_result;
      }

      /// <summary>
      /// Returns false when the entry does not exist. The record passed along is never read on the
      /// delete path.
      /// </summary>
      public static bool UsunDodajUsun(string nazwaKlucza)
      {
         bool UsunDodajUsun_result = default;
         TDodajUsunInfo pasRekord = default;

         UsunDodajUsun_result = Rejestr.KonfigurujDodajUsun(nazwaKlucza, pasRekord, TDodajUsunCzynnosci.ducUsun);
         return UsunDodajUsun_result;
      }

      /// <summary>
      /// Returns the string stored under the value wartosc of the Shell Folders key in
      /// HKEY_CURRENT_USER. It throws Exception when the key cannot be opened or the value is
      /// absent, so failure never yields a default result.
      /// </summary>
      public static string PobierzSciezkeDoKataloguSpecjalnego(string wartosc)
      {
         string PobierzSciezkeDoKataloguSpecjalnego_result = default;
         TRegistry REg = default;

         PobierzSciezkeDoKataloguSpecjalnego_result = "";
         REg = new TRegistry();
         REg.Access = 131097;
         REg.RootKey = Windows.HKEY_CURRENT_USER;
         if (REg.OpenKey("\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders", false))
         {
            if (REg.ValueExists(wartosc))
            {
               PobierzSciezkeDoKataloguSpecjalnego_result = REg.ReadString(wartosc);
            }
            else
            {
               REg.Free();
               throw new Exception(string.Concat("Wartosc ", wartosc, " nie istnieje"));
            }
            REg.CloseKey();
         }
         else
         {
            REg.Free();
            throw new Exception("Klucz \"\\Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\Shell Folders\" nie istnieje lub nie może być otwarty.");
         }
         REg.Free();
         return PobierzSciezkeDoKataloguSpecjalnego_result;
      }

      public static string PobierzSciezkeDoMojeDokumenty()
      {
         string PobierzSciezkeDoMojeDokumenty_result = default;

         // Looks up the value named "Personal" and throws, just as
         // PobierzSciezkeDoKataloguSpecjalnego does, when the key or value is missing.
         PobierzSciezkeDoMojeDokumenty_result = Rejestr.PobierzSciezkeDoKataloguSpecjalnego("Personal");
         return PobierzSciezkeDoMojeDokumenty_result;
      }

      /// <summary>
      /// Adds a shell verb named polecenie to the file class that the extension rozszerzenie (given
      /// without its dot) maps to in HKEY_CLASSES_ROOT. The verb's caption is opis, and its command
      /// runs this executable with the selected file.
      /// </summary>
      public static void RozszerzMenuKontekstoweIstniejacegoTypuPliku(string rozszerzenie, string polecenie, string opis)
      {
         TRegistry REg = default;
         string klucz = default;

         REg = new TRegistry();
         REg.RootKey = Windows.HKEY_CLASSES_ROOT;
         if (REg.OpenKey(string.Concat("\\.", rozszerzenie), false))
         {
            // The default value of the extension key names the file class, and the new verb goes
            // under that class, not under the extension key itself.
            klucz = REg.ReadString("");
            REg.CloseKey();
         }
         else
         {
            REg.Free();
            throw new Exception(string.Concat("Rozszerzenie \"", rozszerzenie, "\" nie jest zarejestrowane"));
         }
         klucz = string.Concat("\\", klucz, "\\shell\\", polecenie);
         // An existing verb with the same name is never overwritten; the method throws instead.
         if (REg.KeyExists(klucz))
         {
            REg.Free();
            throw new Exception(string.Concat("Polecenie \"", polecenie, "\" jest już zdefiniowane dla rozszerzenia \".", rozszerzenie, "\""));
         }
         if (REg.OpenKey(klucz, true))
         {
            REg.WriteString("", opis);
            REg.CloseKey();
            if (REg.OpenKey(string.Concat(klucz, "\\Command"), true))
            {
               // The executable path and %1 are each quoted so that paths containing spaces reach
               // the program as single arguments; the shell replaces %1 with the selected file.
               REg.WriteString("", string.Concat("\"", Forms.Application.ExeName, "\" \"%1\""));
               REg.CloseKey();
            }
            else
            {
               REg.Free();
               throw new Exception(string.Concat("Utworzenie klucza ", klucz, "\\Command nie jest możliwe"));
            }
         }
         else
         {
            REg.Free();
            throw new Exception(string.Concat("Utworzenie klucza ", klucz, " nie jest możliwe"));
         }
         REg.Free();
      }

      #region TDodajUsunInfo

      /// <summary>
      /// Each field maps to the Uninstall registry value of the same name. KonfigurujDodajUsun
      /// requires DisplayName and UninstallString and skips empty strings and integers equal to -1.
      /// </summary>
      public struct TDodajUsunInfo
      {
         public string DisplayName;
         public string UninstallString;
         public string DisplayIcon;
         public string DisplayVersion;
         public string Contact;
         public string Publisher;
         public string Comments;
         public string URLUpdateInfo;
         public string URLInfoAbout;
         public string InstallLocation;
         public string InstallSource;
         public string ProductID;
         public string UninstallPath;
         public string ModifyPath;
         public string Readme;
         public string HelpLink;
         public string HelpTelephone;
         public string RegCompany;
         public string RegOwner;
         public string LogFile;
         public int VersionMajor;
         public int VersionMinor;
         public int NoRemove;
         public int NoRepair;
         public int Language;
      }
      #endregion

      public static void Inicjalizacja()
      {
      }
   }
}

namespace Rejestr
{
   /// <summary>
   /// Selects what KonfigurujAutostart does with the Run value: check, write or delete.
   /// </summary>
   internal enum TAutostartCzynnosci : byte
   {
      acSprawdz = 0,
      acZapisz = 1,
      acUsun = 2
   }

   /// <summary>
   /// Selects what KonfigurujDodajUsun does with the Uninstall sub-key: check, save or delete.
   /// </summary>
   internal enum TDodajUsunCzynnosci : byte
   {
      ducSprawdz = 0,
      ducZapisz = 1,
      ducUsun = 2
   }
}
