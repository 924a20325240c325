/*
 * Stand-in for the Portable.Licensing library (not served): only the calls Utilities.IsLicensedVersion
 * makes. It reads the licence text, but no signature ever verifies, so every licence is refused and the
 * programs run in trial mode.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Portable.Licensing
{
    public enum LicenseType { Trial = 1, Standard = 2 }

    public class License
    {
        public LicenseType Type { get; private set; }

        public static License Load(string xmlData)
        {
            var type = (string)XElement.Parse(xmlData).Element("Type");
            return new License { Type = (LicenseType)Enum.Parse(typeof(LicenseType), type ?? "Trial", true) };
        }
    }
}

namespace Portable.Licensing.Validation
{
    public interface IValidationFailure
    {
        string Message { get; }
    }

    public class LicenseValidationChain
    {
        public LicenseValidationChain When(Func<License, bool> predicate)
        {
            return this;
        }

        /// <summary>No signature verifies in this stand-in: every licence gets a failure.</summary>
        public IEnumerable<IValidationFailure> AssertValidLicense()
        {
            return new IValidationFailure[] { new LicenseValidationExtensions.Failure { Message = "The licence signature could not be verified." } };
        }
    }

    public static class LicenseValidationExtensions
    {
        internal class Failure : IValidationFailure
        {
            public string Message { get; set; }
        }

        public static LicenseValidationChain Validate(License license)
        {
            return new LicenseValidationChain();
        }

        public static LicenseValidationChain Signature(LicenseValidationChain chain, string publicKey)
        {
            return chain;
        }
    }
}
