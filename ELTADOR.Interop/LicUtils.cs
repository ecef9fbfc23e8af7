/*
 * Declares P/Invoke bindings to two native licensing libraries: an older one and a license-server
 * one, each found by file name when one of its functions is first called. Encode functions take
 * plain integers and write a product key, activation code or deactivation code into a
 * caller-supplied StringBuilder. The matching decode functions read that text back and fill ref
 * integers. Managed code holds no state, and each int result comes straight from the native side.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace ELTADOR.Interop
{
    /// <summary>
    /// Every member is static, so no instance is needed to call anything.
    /// </summary>
    public class LicUtils
    {
        /// <summary>
        /// Functions with the _Legacy suffix, plus the network-license calls, bind to this library.
        /// </summary>
        private const string _licutilPath_Legacy = @"ELTADORLic.dll";
        /// <summary>
        /// If this file cannot be found, the exception is raised by the first call into it, not
        /// when the class is loaded.
        /// </summary>
        private const string _licensePath = @"licserver8_license.dll";


        /// <summary>
        /// Create the StringBuilder with enough capacity before the call, because the native side
        /// writes the key into its buffer.
        /// </summary>
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_EncodeProductKeyCover")]
        public static extern int LicUtils_EncodeProductKeyCover_Legacy(StringBuilder prodKey, int prodID, int unlockLevel, int serialNum, int multiUserFlag, int numUsers, int licType, int limitType, int limitVal, int prodKeyVersion);

        /// <summary>
        /// Compared with the legacy encoder, this also takes a second unlock level, a key type and
        /// an enterprise flag.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_EncodeProductKey")]
        public static extern int LicenseServer_EncodeProductKey(StringBuilder key, int prodID, int unlockLevel, int unlockLevel2, int serialNum, int multiUser, int numUsers, int licType, int keyType, int limitType, int limitVal, int keyVersion, int enterprise);

        /// <summary>
        /// This decoder reports a keyType, although the legacy encoder takes none.
        /// </summary>
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_DecodeProductKeyCover")]
        public static extern int LicUtils_DecodeProductKeyCover_Legacy(StringBuilder prodKey, ref int prodID, ref int unlockLevel, ref int serialNum, ref int multiUserFlag, ref int numUsers, ref int licType, ref int keyType, ref int limitType, ref int limitVal, ref int prodKeyVersion);

        /// <summary>
        /// Returns the same fields as LicenseServer_EncodeProductKey takes, in the same order,
        /// through ref ints that C# requires to be initialized first.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_DecodeProductKey")]
        public static extern int LicenseServer_DecodeProductKey(StringBuilder key, ref int prodID, ref int unlockLevel, ref int unlockLevel2, ref int serialNum, ref int multiUser, ref int numUsers, ref int licType, ref int keyType, ref int limitType, ref int limitVal, ref int keyVersion, ref int enterpriseKey);

        /// <summary>
        /// Reads the device ID text and writes the unmutated form into outputDeviceID, whose
        /// capacity the caller sets.
        /// </summary>
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_ExtractUnmutatedID")]
        public static extern int LicUtils_ExtractUnmutatedID_Legacy(StringBuilder inputDeviceID, StringBuilder outputDeviceID);

        /// <summary>
        /// Works on integers and returns the result directly instead of through a buffer.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_GetUnmutatedLicenseNumber")]
        public static extern int LicenseServer_GetUnmutatedLicenseNumber(int lMutatedLicenseNumber);

        /// <summary>
        /// The license number and key are passed as text, unlike the integer-based calls in the
        /// newer library.
        /// </summary>
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_EncodeUnlock")]
        public static extern int LicUtils_EncodeUnlock_Legacy(StringBuilder unlockCode, StringBuilder licNum, StringBuilder licKey, Int32 limitType, Int32 limitVal, Int32 currStatus, Int32 currLevel, Int32 enterpriseFlag);

        /// <summary>
        /// Inverse of LicenseServer_EncodeActivationCode: recovers the same four values from the
        /// code text.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_DecodeActivationCode")]
        public static extern int LicenseServer_DecodeActivationCode(StringBuilder activationCode, ref Int32 licNum, ref Int32 serialNum, ref Int32 limitType, ref Int32 limitVal);

        [DllImport(_licensePath, EntryPoint = "LicenseServer_EncodeActivationCode")]
        public static extern int LicenseServer_EncodeActivationCode(StringBuilder activationCode, Int32 licNum, Int32 serialNum, Int32 limitType, Int32 limitVal);

        /// <summary>
        /// Builds the code from integers, where the legacy variant below uses license number and
        /// key strings.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_MakeDeactivationCode")]
        public static extern int LicenseServer_MakeDeactivationCode(StringBuilder deactivateCode, int licenseNumber, int serialNum);

        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_MakeDeactivateCode")]
        public static extern int LicUtils_MakeDeactivateCode_Legacy(StringBuilder deactivationCode, StringBuilder licenseNumber, StringBuilder licenseKey);

        /// <summary>
        /// Takes file and UNC paths instead of an output buffer for the code.
        /// </summary>
        [DllImport(_licensePath, EntryPoint = "LicenseServer_EncodeActivationCode_Net")]
        public static extern int LicenseServer_EncodeActivationCode_Net(StringBuilder pNetFilePath, StringBuilder pUNCPath, Int32 lLicenseNumber, Int32 serialNum, Int32 limitType, Int32 limitVal);


        //
        // network license support
        //
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicUtils_MakeNetworkID")]
        public static extern int LicUtils_MakeNetworkID(StringBuilder netID, int mutationIndex, StringBuilder UNCPath);

        /// <summary>
        /// fileVersion is passed through unchanged to the native installer.
        /// </summary>
        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicFile_InstallNetFile")]
        public static extern int LicFile_InstallNetFile(StringBuilder UNCPath, StringBuilder location, int fileVersion);

        [DllImport(_licutilPath_Legacy, EntryPoint = "iLicFile_AddNetLicense")]
        public static extern int LicFile_AddNetLicense(StringBuilder licName, int numLics, StringBuilder location);




        //
        //  Lic Server Utilities
        //
        [DllImport(_licensePath, EntryPoint = "LicenseServer_IsFeatureOn")]
        public static extern int LicenseServer_IsFeatureOn(int bitFlag, int unlockLevel, int unlockLevel2);

    }
}
