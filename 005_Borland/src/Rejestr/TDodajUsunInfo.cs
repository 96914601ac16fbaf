/*
 * Holds one program's details as twenty string fields and five integer fields, with no behavior of
 * its own; a default value has every string null and every integer zero.
 */
using Borland.Delphi;
using System.Runtime.InteropServices;
using Rejestr;
using Borland.Vcl.Units;

namespace Rejestr
{
    /// <summary>
    /// Auto layout lets the runtime order the fields in memory, so the struct cannot be marshaled
    /// to native code.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TDodajUsunInfo
    {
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
        public int VersionMajor;
        public int VersionMinor;
        public int NoRemove;
        public int NoRepair;
        public int Language;
    }
}
