/*
 * Holds the string keys that callers use to name the app's built-in icons and shapes. Each
 * constant's value is its own identifier through nameof, so the key text and the member name
 * always match.
 */
namespace NorteNor.OBVIZA
{
    /// <summary>
    /// Because these are const, their values are copied into calling assemblies at build time. A
    /// renamed key only reaches another assembly after that assembly is rebuilt.
    /// </summary>
    public static class BuiltInIcons
    {
        #region built-in icons

        /// <summary>
        /// Renaming any constant here also changes its string value because of nameof. Every place
        /// that matches the key as literal text, rather than through this member, must change with
        /// it.
        /// </summary>
        public const string AppBarHideIcon    = nameof(AppBarHideIcon);
        public const string AppBarCloseIcon   = nameof(AppBarCloseIcon);
        public const string AppBarFullIcon    = nameof(AppBarFullIcon);
        public const string AppBarMinimizeIcon = nameof(AppBarMinimizeIcon);
        /// <summary>
        /// Member names are unique within the class and each value equals its name, so no two keys
        /// here can share a string.
        /// </summary>
        public const string CardIcon                 = nameof(CardIcon);
        public const string DeviceSecurityIcon       = nameof(DeviceSecurityIcon);
        public const string FingerPrintIcon          = nameof(FingerPrintIcon);
        public const string HPCSIcon                 = nameof(HPCSIcon);
        public const string IdentitySecurityIcon     = nameof(IdentitySecurityIcon);
        public const string PasswordIcon             = nameof(PasswordIcon);
        public const string PinIcon                  = nameof(PinIcon);
        public const string RSAIcon                  = nameof(RSAIcon);
        public const string SpareKeyIcon             = nameof(SpareKeyIcon);
        public const string WindowsPasswordIcon      = nameof(WindowsPasswordIcon);
        public const string UserIcon                 = nameof(UserIcon);
        public const string User2Icon                = nameof(User2Icon);
        public const string UserManagementIcon       = nameof(UserManagementIcon);
        public const string SearchIcon       = nameof(SearchIcon);
        public const string BluetoothIcon    = nameof(BluetoothIcon);
        public const string ContactlessCardIcon = nameof(ContactlessCardIcon);
        public const string DeleteIcon          = nameof(DeleteIcon);
        public const string DevicePermissionsIcon = nameof(DevicePermissionsIcon);
        public const string DriveEncryptionIcon   = nameof(DriveEncryptionIcon);
        public const string AdministratorIcon     = nameof(AdministratorIcon);
        public const string IntelBluetoothIcon    = nameof(IntelBluetoothIcon);
        public const string IntelFingerprintIcon  = nameof(IntelFingerprintIcon);
        public const string IntelPinIcon          = nameof(IntelPinIcon);
        public const string IntelIcon             = nameof(IntelIcon);
        public const string SettingsIcon          = nameof(SettingsIcon);
        public const string AddCredentialIcon     = nameof(AddCredentialIcon);
        public const string EditIcon              = nameof(EditIcon);

        /// <summary>
        /// The critical and warning alert sets are each three separate keys, Shape, Border and
        /// Mark, each with its own distinct string rather than one combined key.
        /// </summary>
        public const string CriticalAlertShapeIcon  = nameof(CriticalAlertShapeIcon);
        public const string CriticalAlertBorderIcon = nameof(CriticalAlertBorderIcon);
        public const string CriticalAlertMarkIcon   = nameof(CriticalAlertMarkIcon);

        public const string WarningAlertMarkIcon    = nameof(WarningAlertMarkIcon);
        public const string WarningAlertShapeIcon   = nameof(WarningAlertShapeIcon);
        public const string WarningAlertBorderIcon  = nameof(WarningAlertBorderIcon);

        /// <summary>
        /// CheckboxOuterBorder and CheckboxTickMark, like the radio, circle, Add and Close keys
        /// below, have no Icon suffix in their names, so their string values have none either.
        /// </summary>
        public const string CheckboxOuterBorder     = nameof(CheckboxOuterBorder);
        public const string CheckboxTickMark        = nameof(CheckboxTickMark);

        public const string ArrowBackIcon           = nameof(ArrowBackIcon);
        public const string ArrowRightIcon          = nameof(ArrowRightIcon);

        /// <summary>
        /// The Carrot keys are spelled as shown, and their string values are spelled the same way,
        /// so a lookup written with any other spelling will not match.
        /// </summary>
        public const string CarrotDownIcon         = nameof(CarrotDownIcon);
        public const string CarrotLeftIcon         = nameof(CarrotLeftIcon);
        public const string CarrotRightIcon        = nameof(CarrotRightIcon);
        public const string CarrotUpIcon           = nameof(CarrotUpIcon);
        
        /// <summary>
        /// CircleShape2 is a separate key from CircleShape, and the digit is part of its string,
        /// giving "CircleShape2".
        /// </summary>
        public const string CircleShape            = nameof(CircleShape);                 
        public const string CircleShape2           = nameof(CircleShape2);
        /// <summary>
        /// Add and Close are short keys whose values are exactly "Add" and "Close".
        /// </summary>
        public const string Add                    = nameof(Add);
        public const string CircleTickMark         = nameof(CircleTickMark);

        public const string CircleDelete           = nameof(CircleDelete);
        public const string Close                  = nameof(Close);
        public const string BackupIcon             = nameof(BackupIcon);
        public const string BackupRestoreIcon      = nameof(BackupRestoreIcon);
        public const string CalendarIcon           = nameof(CalendarIcon);
        public const string HamburgerIcon          = nameof(HamburgerIcon);
        public const string HelpIcon               = nameof(HelpIcon);
        public const string LogonIcon              = nameof(LogonIcon);
        public const string PolicyAdminIcon        = nameof(PolicyAdminIcon);
        public const string MyPolicyIcon           = nameof(MyPolicyIcon);
        public const string UserPolicyIcon         = nameof(UserPolicyIcon);
        public const string RemoteCardIcon         = nameof(RemoteCardIcon);
        public const string RadioOuterBorder       = nameof(RadioOuterBorder);
        public const string RadioInnerBorder       = nameof(RadioInnerBorder);
        public const string RestoreIcon            = nameof(RestoreIcon);
        public const string SaveIcon               = nameof(SaveIcon);
        public const string ShareIcon              = nameof(ShareIcon);
        public const string SmartCardIcon          = nameof(SmartCardIcon);
        /// <summary>
        /// Letter case is part of every key, so an ordinal comparison treats "passwordeye" as a
        /// different key from PasswordEye.
        /// </summary>
        public const string PasswordEye            = nameof(PasswordEye);
        public const string ConfigurationIcon      = nameof(ConfigurationIcon);
        public const string IntelPolicyIcon        = nameof(IntelPolicyIcon);
        public const string IntelFaceIcon          = nameof(IntelFaceIcon);
        #endregion
    }
}
