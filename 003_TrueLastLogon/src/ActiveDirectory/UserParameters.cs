/*
 * Decodes the binary userParameters attribute text into named settings. Parse re-encodes the
 * string as UTF-16 bytes and skips a fixed header. It checks a signature character, then reads a
 * count of property records. Each record carries name and value lengths, a UTF-16 name and a value
 * made of ASCII hex digits. Recognized names are decoded as integers or strings into the matching
 * nullable property. Unknown names are skipped, and data that ends early stops parsing without an
 * error.
 */
using System;
using System.IO;
using System.Text;

namespace TrueLastLogon.ActiveDirectory
{
    public class UserParameters
    {
        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/windows/desktop/cc248453.aspx
        /// Contains the Terminal server User Configuration information 'P' (0x0050)
        /// </summary>
        private const Char VALID_SIGNATURE_CHAR = 'P';

        /// <summary>
        /// Properties are nullable or reference types, so a setting absent from the data stays
        /// null.
        /// </summary>
        public uint? CtxCfgPresent { get; set; }
        public uint? CtxCfgFlags1 { get; set; }
        /// <summary>
        /// Contains the phone number for callback when using a modem. If the flag that specifies that callback is disabled is set 
        /// in the CtxCfgFlags1, this value is ignored. http://msdn.microsoft.com/en-us/library/windows/desktop/cc248479.aspx
        /// </summary>
        public uint? CtxCallBack { get; set; }
        public uint? CtxKeyboardLayout { get; set; }
        public uint? CtxMinEncryptionLevel { get; set; }
        public uint? CtxNWLogonServer { get; set; }
        public string CtxWFHomeDir { get; set; }
        public string CtxWFHomeDrive { get; set; }
        public string CtxInitialProgram { get; set; }
        public uint? CtxMaxConnectionTime { get; set; }
        public uint? CtxMaxDisconnectionTime { get; set; }
        public uint? CtxMaxIdleTime { get; set; }
        public string CtxWFProfilePath { get; set; }
        public uint? CtxShadow { get; set; }
        public string CtxWorkDirectory { get; set; }
        /// <summary>
        /// Contains a user-definable phone number that can be replaced with a phone number retrieved from a services database,
        /// which is searched during callback configuration. If the flag that specifies that callback is disabled is set 
        /// in the CtxCfgFlags1, this value is ignored. http://msdn.microsoft.com/en-us/library/windows/desktop/cc248479.aspx
        /// </summary>
        public string CtxCallbackNumber { get; set; }

        private UserParameters()
        {
        }

        /// <summary>
        /// Returns null for a null or empty input, and otherwise returns a new instance holding the
        /// fields found.
        /// </summary>
        public static UserParameters Parse(string userParametersAttribute)
        {
            if (String.IsNullOrEmpty(userParametersAttribute))
                return null;

            UserParameters userParameters = new UserParameters();
            Encoding encoding = Encoding.Unicode;
            // Encoding.Unicode writes each character as two little-endian bytes, which turns the
            // attribute text back into the byte stream the record layout describes.
            using (MemoryStream stream = new MemoryStream(encoding.GetBytes(userParametersAttribute)))
            {
                BinaryReader reader = new BinaryReader(stream, encoding);
                // An EndOfStreamException from data that is cut short is caught and ignored, so
                // the fields read so far are returned. The signature exception and any other error
                // propagate to the caller.
                try
                {
                    // The first 0x60 bytes are skipped without being read.
                    reader.BaseStream.Seek(0x60, SeekOrigin.Begin);
                    // ReadChar consumes two bytes under this encoding; anything other than 'P'
                    // stops parsing with an exception.
                    if (reader.ReadChar() != VALID_SIGNATURE_CHAR)
                    {
                        throw new Exception("TSPropertyCount and TSPropertyArray fields are invalid");
                    }
                    // The record count is read as a 16-bit value, so at most 65535 records are
                    // read.
                    UInt16 TSPropertyCount = reader.ReadUInt16();
                    for (UInt16 i = 0; i < TSPropertyCount; i++)
                    {
                        UInt16 nameLength = reader.ReadUInt16();
                        UInt16 valueLength = reader.ReadUInt16();
                        // This field is read only to move past it; its value is not used.
                        UInt16 cbkReserved = reader.ReadUInt16();
                        // The name length is a byte count, decoded as UTF-16, so "CtxShadow"
                        // occupies 18 bytes.
                        String propertyName = encoding.GetString(reader.ReadBytes(nameLength));
                        // The value bytes are consumed even for names the switch ignores, which
                        // keeps the stream positioned at the next record.
                        var value = reader.ReadBytes(valueLength);
                        switch (propertyName)
                        {
                            case "CtxCfgPresent":
                                userParameters.CtxCfgPresent = decodeBytesIntoInteger(value);
                                break;
                            case "CtxCfgFlags1":
                                userParameters.CtxCfgFlags1 = decodeBytesIntoInteger(value);
                                break;
                            case "CtxCallBack":
                                userParameters.CtxCallBack = decodeBytesIntoInteger(value);
                                break;
                            case "CtxKeyboardLayout":
                                userParameters.CtxKeyboardLayout = decodeBytesIntoInteger(value);
                                break;
                            case "CtxMinEncryptionLevel":
                                userParameters.CtxMinEncryptionLevel = decodeBytesIntoInteger(value);
                                break;
                            case "CtxNWLogonServer":
                                userParameters.CtxNWLogonServer = decodeBytesIntoInteger(value);
                                break;
                            case "CtxWFHomeDir":
                                userParameters.CtxWFHomeDir = decodeBytesIntoString(value);
                                break;
                            case "CtxWFHomeDirDrive":
                                userParameters.CtxWFHomeDrive = decodeBytesIntoString(value);
                                break;
                            case "CtxInitialProgram":
                                userParameters.CtxInitialProgram = decodeBytesIntoString(value);
                                break;
                            case "CtxMaxConnectionTime":
                                userParameters.CtxMaxConnectionTime = decodeBytesIntoInteger(value);
                                break;
                            case "CtxMaxDisconnectionTime":
                                userParameters.CtxMaxDisconnectionTime = decodeBytesIntoInteger(value);
                                break;
                            case "CtxMaxIdleTime":
                                userParameters.CtxMaxIdleTime = decodeBytesIntoInteger(value);
                                break;
                            case "CtxWFProfilePath":
                                userParameters.CtxWFProfilePath = decodeBytesIntoString(value);
                                break;
                            case "CtxShadow":
                                userParameters.CtxShadow = decodeBytesIntoInteger(value);
                                break;
                            case "CtxWorkDirectory":
                                userParameters.CtxWorkDirectory = decodeBytesIntoString(value);
                                break;
                            case "CtxCallbackNumber":
                                userParameters.CtxCallbackNumber = decodeBytesIntoString(value);
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                }
                finally
                {
                    // Closing the reader also closes the memory stream before the using block
                    // disposes it.
                    reader.Close();
                } 
            }

            return userParameters;
        }

        /// <summary>
        /// Reads the bytes as pairs of ASCII hex digits, and each pair becomes one character. The
        /// loop stops before the last pair, so ASCII "414200" gives "AB".
        /// </summary>
        private static String decodeBytesIntoString(byte[] bytes)
        {
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < bytes.Length - 2; i += 2)
            {
                Byte b = Convert.ToByte(Encoding.ASCII.GetString(bytes, i, 2), 16);
                output.Append((Char)b);
            }
            return output.ToString();
        }
        /// <summary>
        /// Reads pairs of ASCII hex digits and inserts each pair at the front, which reverses the
        /// byte order before the hex parse. For example, "10270000" becomes "00002710", which is
        /// 10000. More than eight digits overflows UInt32.
        /// </summary>
        private static UInt32 decodeBytesIntoInteger(byte[] bytes)
        {
            StringBuilder output = new StringBuilder();
            for (int i = 0; i < bytes.Length; i+=2)
            {
                string s = Encoding.ASCII.GetString(bytes, i, 2);
                output.Insert(0, s);
            }
            return Convert.ToUInt32(output.ToString(), 16);
        }
    }
}
