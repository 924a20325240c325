using System;
using System.DirectoryServices;
using System.Xml.Serialization;
using TrueLastLogon.Exporting.Database;

namespace TrueLastLogon.ActiveDirectory.Columns
{
    [Serializable]
    public class UserParametersColumn : Column
    {
        [XmlAttribute]
        public UserParametersProperty Property { get; set; }

        public override object GetValue(ResultPropertyValueCollection ldapProperty)
        {
            if (ldapProperty.Count == 0)
                return null;

            UserParameters userParameters = UserParameters.Parse(ldapProperty[0].ToString());
            string value = null;
            switch (this.Property)
            {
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
                case UserParametersProperty.WFHomeDir:
                    value = userParameters.CtxWFHomeDir;
                    break;
                case UserParametersProperty.WFHomeDirDrive:
                    value = userParameters.CtxWFHomeDrive;
                    break;
                case UserParametersProperty.InitialProgram:
                    value = userParameters.CtxInitialProgram;
                    break;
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
                case UserParametersProperty.fInheritInitialProgram:
                    value = Convert.ToBoolean(((uint)0x10000000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritCallback:
                    value = Convert.ToBoolean(((uint)0x08000000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritCallbackNumber:
                    value = Convert.ToBoolean(((uint)0x04000000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritShadow:
                    value = Convert.ToBoolean(((uint)0x02000000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxSessionTime:
                    value = Convert.ToBoolean(((uint)0x01000000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxDisconnectionTime:
                    value = Convert.ToBoolean(((uint)0x00800000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritMaxIdleTime:
                    value = Convert.ToBoolean(((uint)0x00400000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritAutoClient:
                    value = Convert.ToBoolean(((uint)0x00200000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fInheritSecurity:
                    value = Convert.ToBoolean(((uint)0x00100000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fPromptForPassword:
                    value = Convert.ToBoolean(((uint)0x00080000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fResetBroken:
                    value = Convert.ToBoolean(((uint)0x00040000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fReconnectSame:
                    value = Convert.ToBoolean(((uint)0x00020000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fLogonDisabled:
                    value = Convert.ToBoolean(((uint)0x00010000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fAutoClientDrives:
                    value = Convert.ToBoolean(((uint)0x00008000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fAutoClientLpts:
                    value = Convert.ToBoolean(((uint)0x00004000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fForceClientLptDef:
                    value = Convert.ToBoolean(((uint)0x00002000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableEncryption:
                    value = Convert.ToBoolean(((uint)0x00001000 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fHomeDirectoryMapRoot:
                    value = Convert.ToBoolean(((uint)0x00000800 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fUseDefaultGina:
                    value = Convert.ToBoolean(((uint)0x00000400 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableCpm:
                    value = Convert.ToBoolean(((uint)0x00000200 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableCdm:
                    value = Convert.ToBoolean(((uint)0x00000100 & userParameters.CtxCfgFlags1)).ToString();
                    break;
                case UserParametersProperty.fDisableCcm:
                    value = Convert.ToBoolean(((uint)0x00000080 & userParameters.CtxCfgFlags1)).ToString();
                    break;
            }

            return value;
        }
    }
}
