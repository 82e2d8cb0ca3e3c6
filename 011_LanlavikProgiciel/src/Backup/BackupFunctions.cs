/*
 * Declares the backup rights as string keys and exposes one Function object per right, each built
 * by FunctionHelper.CreateFunction from a key and a French label. Every property creates its
 * Function the first time it is read, keeps it in a private static field and returns that same
 * instance afterwards. No call order is needed, and all callers share one object per right.
 */
using Lanlavik.Rights;

namespace Lanlavik.Progiciel.Backup
{
	public static class BackupFunctions
	{
		/// <summary>
		/// Keys are public static fields rather than constants, and a property reads its key only
		/// when it first builds its Function. Assigning a new key after that first read leaves the
		/// cached Function on the old key.
		/// </summary>
		public static string RightBackup = "RightBackup";
		public static string RightGenerateBackup = "RightGenerateBackup";
		public static string RightRestoreBackup = "RightRestoreBackup";
		public static string RightRestoreBackupNewDomain = "RightRestoreBackupNewDomain";
		public static string RightManageBackupSettings = "RightManageBackupSettings";
		public static string RightGenerateBackupToExtranet = "RightGenerateBackupToExtranet";
		/// <summary>
		/// Labels are private and reach callers only through the Function objects built below.
		/// </summary>
		private const string RightGenerateBackupLabel = "Génération de sauvegarde";
		private const string RightRestoreBackupLabel = "Remontée de sauvegarde";
		private const string RightRestoreBackupNewDomainLabel = "Remontée d'un nouveau domaine";
		private const string RightManageBackupSettingsLabel = "Gestion du paramétrage sauvegarde";
		private const string RightGenerateBackupToExtranetLabel = "Génération de sauvegarde pour le support";
		/// <summary>
		/// Each cache starts as null and is filled by its property on first access. None is ever
		/// reset, so a Function lasts as long as the process.
		/// </summary>
		private static Function _backupFunction = null;
		private static Function _rightGenerateBackupFunction = null;
		private static Function _rightRestoreBackupFunction = null;
		private static Function _rightRestoreBackupNewDomainFuntion = null;
		private static Function _rightManageBackupSettingsFunction = null;
		private static Function _rightGenerateBackupToExtranetFunction = null;

		/// <summary>
		/// Built from the RightBackup key but with the same label as RightGenerateBackupFunction,
		/// so these two Functions differ only by key.
		/// </summary>
		public static Function BackupFunction
		{
			get
			{
				if (_backupFunction == null)
				{
					_backupFunction = FunctionHelper.CreateFunction(RightBackup, RightGenerateBackupLabel);
				}
				return _backupFunction;
			}
		}

		public static Function RightGenerateBackupFunction
		{
			get
			{
				if (_rightGenerateBackupFunction == null)
				{
					_rightGenerateBackupFunction = FunctionHelper.CreateFunction(RightGenerateBackup, RightGenerateBackupLabel);
				}
				return _rightGenerateBackupFunction;
			}
		}

		public static Function RightRestoreBackupFuntion
		{
			get
			{
				if (_rightRestoreBackupFunction == null)
				{
					_rightRestoreBackupFunction = FunctionHelper.CreateFunction(RightRestoreBackup, RightRestoreBackupLabel);
				}
				return _rightRestoreBackupFunction;
			}
		}

		public static Function RightRestoreBackupNewDomainFunction
		{
			get
			{
				if (_rightRestoreBackupNewDomainFuntion == null)
				{
					_rightRestoreBackupNewDomainFuntion = FunctionHelper.CreateFunction(RightRestoreBackupNewDomain, RightRestoreBackupNewDomainLabel);
				}
				return _rightRestoreBackupNewDomainFuntion;
			}
		}

		public static Function RightManageBackupSettingsFunction
		{
			get
			{
				if (_rightManageBackupSettingsFunction == null)
				{
					_rightManageBackupSettingsFunction = FunctionHelper.CreateFunction(RightManageBackupSettings, RightManageBackupSettingsLabel);
				}
				return _rightManageBackupSettingsFunction;
			}
		}

		public static Function RightGenerateBackupToExtranetFunction
		{
			get
			{
				if (_rightGenerateBackupToExtranetFunction == null)
				{
					_rightGenerateBackupToExtranetFunction = FunctionHelper.CreateFunction(RightGenerateBackupToExtranet, RightGenerateBackupToExtranetLabel);
				}
				return _rightGenerateBackupToExtranetFunction;
			}
		}
	}
}
