/*
 * Creates, checks for or deletes one program entry under the machine-wide Uninstall registry key,
 * which lists installed programs. The caller picks the entry by key name and the work by an action
 * number: 1 checks whether the entry exists, 2 creates it and fills it from a TDodajUsunInfo
 * record, and 3 deletes it. The record's values are written only in the create case, where empty
 * strings and integers equal to -1 are left out of the entry.
 */
using System;
using Microsoft.Win32;

namespace WinForm
{
    /// <summary>
    /// Each field is written as the registry value of the same name. Strings go in as text values
    /// and integers as DWORD values.
    /// </summary>
    public struct TDodajUsunInfo
    {
        /// <summary>
        /// DisplayName and UninstallString must not be null or empty when creating an entry, or an
        /// Exception is thrown.
        /// </summary>
        public string DisplayName;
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
        public string UninstallString;
        public string UninstallPath;
        public string ModifyPath;
        public string Readme;
        public string HelpLink;
        public string HelpTelephone;
        public string RegCompany;
        public string RegOwner;
        public string LogFile;
        /// <summary>
        /// These integer fields use -1 to mean "do not write". A record made with new gets 0 in
        /// each of them, so create would write 0 unless the caller sets -1.
        /// </summary>
        public int VersionMajor;
        public int VersionMinor;
        public int NoRemove;
        public int NoRepair;
        public int Language;
    }
    namespace Units
    {
        /// <summary>
        /// Only static members are used. The class keeps no state between calls, and every call
        /// opens and closes its own registry keys.
        /// </summary>
        public sealed class WinForm
        {
            static WinForm()
            {
            }

            /// <summary>
            /// Returns true when the named entry exists under the Uninstall key.
            /// The empty record is ignored by action 1.
            /// </summary>
            public static bool CzyIstniejeZapisDodajUsun(string nazwaKlucza)
            {
                TDodajUsunInfo pustyRekord = new TDodajUsunInfo();

                return KonfigurujDodajUsun(nazwaKlucza, pustyRekord, 1);
            }


            /// <summary>
            /// Returns true when the action succeeded: for 1 when the entry exists, for 2 when a
            /// new entry was created, and for 3 when an existing entry was deleted. Any other
            /// action number, or an action that does not fit the entry's current state, returns
            /// false.
            /// </summary>
            public static bool KonfigurujDodajUsun(string nazwaKlucza, TDodajUsunInfo rekord, int czynnosc)
            {
                bool wynik = false;
                // The parent key is opened only to confirm that it exists. If it is missing,
                // nothing else runs and every action returns false.
                RegistryKey r = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
                if (r != null)
                {
                    bool istnieje;
                    string name = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\" + nazwaKlucza;
                    // The parent handle is no longer needed, because the entry is then opened by
                    // its full path from LocalMachine.
                    r.Close();
                    // The entry is opened writable only to be changed; the check opens it read-only.
                    r = Registry.LocalMachine.OpenSubKey(name, czynnosc != 1);
                    if (r != null)
                    {
                        istnieje = true;
                    }
                    else
                    {
                        istnieje = false;
                    }
                    // Action 1 only reports existence and closes the handle if one was opened.
                    if (czynnosc == 1)
                    {
                        wynik = istnieje;
                        if (istnieje)
                        {
                            r.Close();
                        }
                    }
                    else if (istnieje)
                    {
                        switch (czynnosc)
                        {
                            // Action 2 on an entry that already exists returns false and leaves
                            // the entry's values untouched.
                            case 2:
                                wynik = false;
                                r.Close();
                                break;

                            // The entry is deleted by its full path from LocalMachine.
                            // DeleteSubKey throws if the entry has child keys.
                            case 3:
                                Registry.LocalMachine.DeleteSubKey(name);
                                wynik = true;
                                r.Close();
                                break;

                            // Other action numbers on an existing entry do nothing and return
                            // false.
                            default:
                                wynik = false;
                                r.Close();
                                break;
                        }
                    }
                    else if (czynnosc == 2)
                    {
                        // CreateSubKey opens the new entry for writing, and the values below are
                        // written into it one by one.
                        r = Registry.LocalMachine.CreateSubKey(name);
                        if (r != null)
                        {
                            // The required values are checked in order. For example, a record with
                            // DisplayName set but UninstallString empty writes DisplayName and
                            // then throws before any optional value is written.
                            if (!string.IsNullOrEmpty(rekord.DisplayName))
                            {
                                r.SetValue("DisplayName", rekord.DisplayName);
                            }
                            else
                            {
                                throw new Exception("Pole \"DisplayName\" musi zawierać nawę aplikacji");
                            }
                            if (!string.IsNullOrEmpty(rekord.UninstallString))
                            {
                                r.SetValue("UninstallString", rekord.UninstallString);
                            }
                            else
                            {
                                throw new Exception("Pole \"UninstalString\" musi zawierać ścierzkę do instalatora aplikacji");
                            }
                            if (!string.IsNullOrEmpty(rekord.DisplayIcon))
                            {
                                r.SetValue("DisplayIcon", rekord.DisplayIcon);
                            }
                            if (!string.IsNullOrEmpty(rekord.DisplayVersion))
                            {
                                r.SetValue("DisplayVersion", rekord.DisplayVersion);
                            }
                            if (!string.IsNullOrEmpty(rekord.Contact))
                            {
                                r.SetValue("Contact", rekord.Contact);
                            }
                            if (!string.IsNullOrEmpty(rekord.Publisher))
                            {
                                r.SetValue("Publisher", rekord.Publisher);
                            }
                            if (!string.IsNullOrEmpty(rekord.Comments))
                            {
                                r.SetValue("Comments", rekord.Comments);
                            }
                            if (!string.IsNullOrEmpty(rekord.URLUpdateInfo))
                            {
                                r.SetValue("URLUpdateInfo", rekord.URLUpdateInfo);
                            }
                            if (!string.IsNullOrEmpty(rekord.URLInfoAbout))
                            {
                                // The value name here is spelled "UrlInfoAbout". Registry value
                                // names are not case-sensitive, so it still matches URLInfoAbout.
                                r.SetValue("UrlInfoAbout", rekord.URLInfoAbout);
                            }
                            if (!string.IsNullOrEmpty(rekord.InstallLocation))
                            {
                                r.SetValue("InstallLocation", rekord.InstallLocation);
                            }
                            if (!string.IsNullOrEmpty(rekord.InstallSource))
                            {
                                r.SetValue("InstallSource", rekord.InstallSource);
                            }
                            if (!string.IsNullOrEmpty(rekord.ProductID))
                            {
                                r.SetValue("ProductID", rekord.ProductID);
                            }
                            if (!string.IsNullOrEmpty(rekord.UninstallPath))
                            {
                                r.SetValue("UninstallPath", rekord.UninstallPath);
                            }
                            if (!string.IsNullOrEmpty(rekord.ModifyPath))
                            {
                                r.SetValue("ModifyPath", rekord.ModifyPath);
                            }
                            if (!string.IsNullOrEmpty(rekord.Readme))
                            {
                                r.SetValue("Readme", rekord.Readme);
                            }
                            if (!string.IsNullOrEmpty(rekord.HelpLink))
                            {
                                r.SetValue("HelpLink", rekord.HelpLink);
                            }
                            if (!string.IsNullOrEmpty(rekord.HelpTelephone))
                            {
                                r.SetValue("HelpTelephone", rekord.HelpTelephone);
                            }
                            if (!string.IsNullOrEmpty(rekord.RegCompany))
                            {
                                r.SetValue("RegCompany", rekord.RegCompany);
                            }
                            if (!string.IsNullOrEmpty(rekord.RegOwner))
                            {
                                r.SetValue("RegOwner", rekord.RegOwner);
                            }
                            if (!string.IsNullOrEmpty(rekord.LogFile))
                            {
                                r.SetValue("LogFile", rekord.LogFile);
                            }
                            // The -1 check lets the caller leave out any numeric value. For
                            // example, VersionMajor = 2 and VersionMinor = -1 writes only
                            // VersionMajor as the DWORD 2.
                            if (rekord.VersionMajor != -1)
                            {
                                r.SetValue("VersionMajor", rekord.VersionMajor);
                            }
                            if (rekord.VersionMinor != -1)
                            {
                                r.SetValue("VersionMinor", rekord.VersionMinor);
                            }
                            if (rekord.NoRemove != -1)
                            {
                                r.SetValue("NoRemove", rekord.NoRemove);
                            }
                            if (rekord.NoRepair != -1)
                            {
                                r.SetValue("NoRepair", rekord.NoRepair);
                            }
                            if (rekord.Language != -1)
                            {
                                r.SetValue("Language", rekord.Language);
                            }

                            // The create case is reported as successful only after every selected
                            // value has been written without an exception.
                            wynik = true;
                            r.Close();
                        }
                        else
                        {
                            throw new Exception("Klucz nie może być stworzony lub otwarty");
                        }
                    }
                }
                return wynik;
            }
        }
    }
}
