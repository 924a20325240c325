/*
 * Column that reports one setting stored in the encoded userParameters attribute. GetValue passes
 * the first attribute value to UserParameters.Parse, which decodes every property it recognizes.
 * GetValue then uses the configured Property to choose a single field and returns it as text.
 * Numeric fields become decimal strings, and text fields pass through unchanged. Flag settings
 * become "True" or "False" by masking CtxCfgFlags1. There is no constructor, so the column keeps
 * the base defaults: string data exported as a string column.
 */
using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class UserParametersColumn : Column
    {
        /// <summary>
        /// Selects which decoded field or CtxCfgFlags1 bit GetValue returns; it is stored as an XML
        /// attribute by its enum name.
        /// </summary>
        [XmlAttribute]
        public UserParametersProperty Property { get; set; }

        /// <summary>
        /// The whole attribute is decoded on every call, even though only one field is returned. A
        /// Property value with no case below leaves the result null.
        /// </summary>
        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;

            // Parse throws when the signature character is missing, and that exception leaves
            // GetValue uncaught. Data that is cut short yields only the fields decoded before the
            // end.
            UserParameters userParameters = UserParameters.Parse(ldapProperty[0].ToString());
            // Null is the result whenever the chosen field was absent from the decoded data.
            string value = null;
            switch (this.Property)
            {
                // Nullable integer fields are formatted only when present, so an absent field
                // gives null rather than "0".
                case UserParametersProperty.Callback:
                    value = userParameters.CtxCallBack.HasValue ? userParameters.CtxCallBack.ToString() : null;
                    break;
                case UserParametersProperty.KeyboardLayout:
                    value = userParameters.CtxKeyboardLayout.HasValue ? userParameters.CtxKeyboardLayout.ToString() : null;
                    break;
                case UserParametersProperty.MinEncryptionLevel:
                    value = userParameters.CtxMinEncryptionLevel.HasValue ? userParameters.CtxMinEncryptionLevel.ToString() : null;
                    break;
                case UserParametersProperty.NWLogonServer:
                    value = userParameters.CtxNWLogonServer.HasValue ? userParameters.CtxNWLogonServer.ToString() : null;
                    break;
                // String fields are returned as decoded and may be null when the property was not
                // in the data.
                case UserParametersProperty.WFHomeDir:
                    value = userParameters.CtxWFHomeDir;
                    break;
                // This case reads the field that Parse fills from the property named
                // CtxWFHomeDirDrive.
                case UserParametersProperty.WFHomeDirDrive:
                    value = userParameters.CtxWFHomeDrive;
                    break;
                case UserParametersProperty.InitialProgram:
                    value = userParameters.CtxInitialProgram;
                    break;
                // The time limits are returned as the raw decoded numbers, with no unit conversion
                // applied.
                case UserParametersProperty.MaxConnectionTime:
                    value = userParameters.CtxMaxConnectionTime.HasValue ? userParameters.CtxMaxConnectionTime.ToString() : null;
                    break;
                case UserParametersProperty.MaxDisconnectionTime:
                    value = userParameters.CtxMaxDisconnectionTime.HasValue ? userParameters.CtxMaxDisconnectionTime.ToString() : null;
                    break;
                case UserParametersProperty.MaxIdleTime:
                    value = userParameters.CtxMaxIdleTime.HasValue ? userParameters.CtxMaxIdleTime.ToString() : null;
                    break;
                case UserParametersProperty.WFProfilePath:
                    value = userParameters.CtxWFProfilePath;
                    break;
                case UserParametersProperty.Shadow:
                    value = userParameters.CtxShadow.HasValue ? userParameters.CtxShadow.ToString() : null;
                    break;
                case UserParametersProperty.WorkDirectory:
                    value = userParameters.CtxWorkDirectory;
                    break;
                case UserParametersProperty.CallbackNumber:
                    value = userParameters.CtxCallbackNumber;
                    break;
                // Each flag case ANDs one mask with CtxCfgFlags1 and turns a nonzero result into
                // "True". When CtxCfgFlags1 was absent, the lifted AND yields null, and
                // Convert.ToBoolean(object) turns null into false, so the result is "False".
                case UserParametersProperty.fInheritInitialProgram:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITINITIALPROGRAM & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritCallback:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITCALLBACK & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritCallbackNumber:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITCALLBACKNUMBER & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritShadow:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITSHADOW & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxSessionTime:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITMAXSESSIONTIME & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxDisconnectionTime:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITMAXDISCONNECTIONTIME & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxIdleTime:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITMAXIDLETIME & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritAutoClient:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITAUTOCLIENT & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritSecurity:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_INHERITSECURITY & userParameters.CtxCfgFlags1)).ToString();
                    break;
                // Only a single bit is tested here, so other bits set in CtxCfgFlags1 do not
                // affect this answer.
                case UserParametersProperty.fPromptForPassword:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_PROMPTFORPASSWORD & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fResetBroken:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_RESETBROKEN & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fReconnectSame:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_RECONNECTSAME & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fLogonDisabled:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_LOGONDISABLED & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fAutoClientDrives:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_AUTOCLIENTDRIVES & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fAutoClientLpts:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_AUTOCLIENTLPTS & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fForceClientLptDef:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_FORCECLIENTLPTDEF & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableEncryption:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_DISABLEENCRYPTION & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fHomeDirectoryMapRoot:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_HOMEDIRECTORYMAPROOT & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fUseDefaultGina:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_USEDEFAULTGINA & userParameters.CtxCfgFlags1)).ToString();
                    break;
                // The last three cases follow the same pattern; adding a flag needs a new enum
                // member, a mask and a case here.
                case UserParametersProperty.fDisableCpm:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_DISABLECPM & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableCdm:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_DISABLECDM & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableCcm:
                    value = Convert.ToBoolean(((uint)CtxCfgFlags1Masks.F1MSK_DISABLECCM & userParameters.CtxCfgFlags1)).ToString();
                    break;
            }

            return value;
        }
    }
}
