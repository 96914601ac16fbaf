// Stand-in for the VCL's Registry unit (Borland.Vcl.Registry): TRegistry, which WM_ScreenSaver_NET
// (026) reads and writes its settings with, on the framework's Microsoft.Win32 registry (kept in
// files under ~/.mono/registry by Mono). Called members only.
namespace Borland.Vcl
{
	using System;
	using Microsoft.Win32;

	/// <summary>One open key under a root key; Bool values are kept as the integers 0 and 1.</summary>
	public partial class TRegistry
	{
		/// <summary>The access rights the keys are opened with (KEY_READ, KEY_WRITE, ...).</summary>
		public uint Access = 0xF003F;
		/// <summary>The root key handle: HKEY_CURRENT_USER (0x80000001, the default) or HKEY_LOCAL_MACHINE.</summary>
		public uint RootKey = 0x80000001u;
		RegistryKey FCurrentKey;

		RegistryKey Root()
		{
			return RootKey == 0x80000002u ? Registry.LocalMachine : Registry.CurrentUser;
		}

		/// <summary>Opens Key, creating it when CanCreate is set; false when it cannot be opened.</summary>
		public bool OpenKey(string Key, bool CanCreate)
		{
			CloseKey();
			string path = Key.TrimStart('\\');
			// KEY_SET_VALUE or KEY_CREATE_SUB_KEY asks for a key that can be written.
			bool writable = (Access & 0x6) != 0;
			try
			{
				FCurrentKey = CanCreate ? Root().CreateSubKey(path) : Root().OpenSubKey(path, writable);
			}
			catch (Exception)
			{
				FCurrentKey = null;
			}
			return FCurrentKey != null;
		}

		public void CloseKey()
		{
			if (FCurrentKey != null)
			{
				FCurrentKey.Close();
				FCurrentKey = null;
			}
		}

		public void Free()
		{
			CloseKey();
		}

		public string ReadString(string Name)
		{
			return (string)FCurrentKey.GetValue(Name, "");
		}

		public int ReadInteger(string Name)
		{
			return (int)FCurrentKey.GetValue(Name);
		}

		public bool ReadBool(string Name)
		{
			return ReadInteger(Name) != 0;
		}

		public void WriteString(string Name, string Value)
		{
			FCurrentKey.SetValue(Name, Value, RegistryValueKind.String);
		}

		public void WriteInteger(string Name, int Value)
		{
			FCurrentKey.SetValue(Name, Value, RegistryValueKind.DWord);
		}

		public void WriteBool(string Name, bool Value)
		{
			WriteInteger(Name, Value ? 1 : 0);
		}
	}
}
