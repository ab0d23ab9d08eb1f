/*
 * Holds the registry locations used for registration. The add-in's own key sits under the current
 * user and is opened writable, and is created when it is missing. The machine GUID is read from
 * the local machine hive.
 */
namespace SyncedRecording
{
	using System;
	using System.Security;
	using System.Windows.Forms;
	using Microsoft.Win32;

	public static class RegistryConsts
	{
		public const string SynxKeysLocation = @"Software\Synx";
		public const string SynxRegistrationKeyName = "registrationKey";
		public const string SynxFirstRunKeyName = "firstRunCheck";
		//---------------------------------------------------------------------
		public const string MachineUidLocation = @"SOFTWARE\Microsoft\Cryptography";
		public const string MachieUidKeyName = "MachineGuid";
		//---------------------------------------------------------------------
		public static RegistryKey GetSynxKeys()
		{
			RegistryKey key;
			try
			{
				// Opened writable, because Register writes through the same key; callers must
				// close it.
				key = Registry.CurrentUser.OpenSubKey(SynxKeysLocation, true);
				if (key == null)
					key = Registry.CurrentUser.CreateSubKey(SynxKeysLocation, RegistryKeyPermissionCheck.ReadWriteSubTree);
				return key;
			}
			catch (Exception)
			{
				// Any failure is reported as null, which IsApplicationRegistered treats as not
				// registered.
				return null;
			}
		}
	}
}
