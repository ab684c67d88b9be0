/*
 * Checks that the files of BeeBuilder project components match no entry on encrypted lists of
 * protected files, and records a decrypted error message when one does. VerifyUpgrade first reads
 * installed codebases from the registry into myCodebases. It then sends each component to
 * VerifyMyComponent when its codebase is registered, or to VerifyOtherComponent otherwise, and
 * after that to VerifyGalmevanUpgradedName. Each list file is read by ProcessFile, which checks a
 * header and then decrypts with Rijndael, and buildFileList parses it into name and SHA-512
 * entries that checkExportedFiles compares with the component's files. Embedded file names,
 * headers and messages are decrypted when used, through GetUpgradeText, with the key the
 * constructor builds.
 */
using System;
using Microsoft.Win32;
using Microsoft.ApplicationBlocks.ExceptionManagement;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using Galmevan.BeeKit.CodeBaseAdaptation;

namespace Galmevan.BeeKit.Business
{
    /// <summary>
    /// One instance keeps errorMessage and myCodebases between calls: errorMessage is reset by each
    /// VerifyUpgrade call, so read it through GetLastErrorMessage before verifying again.
    /// </summary>
    public sealed class UpgradeSolutionDialog
    {
        /// <summary>
        /// Chunk size for feeding ciphertext into the CryptoStream in GetUpgradeText and
        /// ProcessFile; any positive size gives the same output.
        /// </summary>
        private const int BUFFERSIZE = 4096;
        /// <summary>
        /// Static, so every instance shares one Rijndael object; with library defaults it uses CBC
        /// mode, PKCS7 padding and a 128-bit block, which fits the 16-byte IV in secondPart and the
        /// 32-byte key in upgradeRef3.
        /// </summary>
        private static RijndaelManaged rijndael = new RijndaelManaged();
        /// <summary>
        /// Static SHA-512 hasher used by checkExportedFiles and checkUpgradeFileCode; its 64-byte
        /// digest is what buildFileList reads per entry and what every 128-character hex code in
        /// this class stands for.
        /// </summary>
        private static SHA512Managed hasher = new SHA512Managed();
        /// <summary>
        /// Encrypted name of the protected-list file that is looked up inside a component or _Info
        /// directory.
        /// </summary>
        private byte[] defaultSystemPreference = new byte[] { 218, 22, 164, 142, 5, 32, 56, 65, 36, 174, 194, 182, 113, 170, 236, 228 };
        /// <summary>
        /// Encrypted name of the global protected-list file that is looked up in the application's
        /// startup directory.
        /// </summary>
        private byte[] defaultGlobalSystemPreference = new byte[] { 179, 33, 111, 28, 238, 174, 179, 122, 235, 167, 9, 70, 70, 106, 155, 236, 200, 124, 210, 230, 132, 206, 142, 130, 97, 195, 78, 141, 126, 203, 84, 156 };
        /// <summary>
        /// The constructor copies these 10 bytes into upgradeRef3 at offset phaseBitTwo[2];
        /// together with the 22 bytes of upgradeRef2 they fill the 32-byte key exactly.
        /// </summary>
        private byte[] upgradeRef1 = new byte[10];
        /// <summary>
        /// Encrypted form of the bytes a list file must start with; ProcessFile decrypts it and
        /// compares the first newHeader bytes.
        /// </summary>
        private byte[] header = new byte[] { 154, 203, 216, 165, 93, 117, 111, 71, 180, 186, 56, 18, 185, 177, 253, 72 };
        /// <summary>
        /// Number of header bytes ProcessFile compares against the decrypted header.
        /// </summary>
        private int newHeader = 7;
        /// <summary>
        /// Total header bytes ProcessFile consumes before the ciphertext: the compared bytes plus
        /// one skipped byte. Files shorter than this are rejected.
        /// </summary>
        private int headerLength = 8;
        /// <summary>
        /// Copied into upgradeRef3 at offset phaseBitTwo[1] by the constructor.
        /// </summary>
        private byte[] upgradeRef2 = new byte[22];
        /// <summary>
        /// 32-byte Rijndael key, written only by the constructor and then used for every decryption
        /// in this class.
        /// </summary>
        private byte[] upgradeRef3 = new byte[32];
        /// <summary>
        /// 16-byte IV, passed with upgradeRef3 to every decryptor.
        /// </summary>
        private byte[] secondPart = new byte[16];
        /// <summary>
        /// phaseBitTwo[0] is the XOR mask applied to every key byte, and phaseBitTwo[1] and
        /// phaseBitTwo[2] are the key offsets of upgradeRef2 and upgradeRef1. With offsets 10 and
        /// 0, the copies cover key bytes 10–31 and 0–9 with no overlap.
        /// </summary>
        private byte[] phaseBitTwo = new byte[] { 133, 10, 0, 32 };
        private byte[] libName = new byte[] { 205, 203, 60, 194, 207, 122, 37, 220, 137, 129, 244, 68, 22, 83, 178, 151, 216, 76, 126, 60, 29, 152, 168, 32, 92, 116, 188, 122, 188, 237, 0, 75, 18, 153, 45, 110, 183, 37, 121, 13, 92, 17, 74, 142, 203, 163, 187, 0, 39, 50, 0, 72, 190, 228, 119, 193, 175, 29, 82, 3, 45, 147, 249, 241, 236, 217, 62, 104, 218, 4, 222, 237, 14, 45, 177, 166, 28, 33, 135, 189 };
        private byte[] error1 = new byte[] { 108, 53, 234, 156, 159, 78, 51, 226, 60, 204, 19, 112, 188, 111, 226, 54, 120, 78, 47, 93, 54, 147, 219, 49, 214, 72, 23, 97, 27, 67, 105, 187, 140, 163, 201, 240, 159, 90, 117, 245, 161, 158, 24, 154, 139, 180, 227, 130 };
        private byte[] error2 = new byte[] { 167, 164, 255, 160, 206, 160, 23, 100, 47, 136, 33, 4, 237, 133, 93, 96, 34, 142, 160, 181, 255, 44, 193, 72, 238, 128, 199, 201, 182, 101, 19, 50, 217, 42, 235, 80, 123, 156, 162, 115, 11, 15, 5, 234, 44, 19, 96, 91 };
        private byte[] error3 = new byte[] { 56, 130, 80, 223, 57, 114, 46, 28, 206, 93, 179, 132, 185, 169, 180, 71, 239, 106, 221, 203, 12, 46, 25, 6, 141, 208, 125, 3, 83, 179, 67, 96, 23, 67, 45, 105, 174, 128, 177, 96, 70, 203, 1, 182, 213, 229, 94, 100 };
        private byte[] error4 = new byte[] { 34, 151, 59, 213, 130, 188, 99, 48, 126, 186, 252, 70, 12, 204, 97, 181, 215, 215, 184, 179, 165, 95, 236, 16, 245, 69, 128, 76, 92, 26, 86, 113, 227, 43, 219, 13, 219, 18, 208, 152, 226, 238, 82, 80, 158, 98, 25, 76 };
        /// <summary>
        /// Encrypted text that is set as the error whenever a component file matches a protected
        /// hash or name; GetLastErrorMessage also compares against it.
        /// </summary>
        private byte[] error5 = new byte[] { 127, 202, 119, 60, 32, 77, 151, 230, 86, 235, 43, 116, 234, 186, 74, 50, 19, 63, 14, 180, 229, 17, 9, 73, 232, 79, 119, 234, 182, 15, 207, 61, 18, 136, 19, 39, 40, 172, 92, 196, 170, 9, 253, 71, 75, 140, 225, 116, 176, 12, 88, 24, 241, 176, 116, 233, 229, 73, 229, 81, 94, 65, 146, 11, 92, 214, 60, 22, 23, 244, 12, 85, 231, 233, 202, 4, 113, 255, 72, 63, 58, 101, 101, 202, 185, 14, 180, 57, 235, 185, 26, 178, 100, 113, 196, 58 };
        private byte[] error6 = new byte[] { 186, 96, 232, 253, 138, 64, 118, 68, 88, 90, 178, 89, 118, 159, 30, 10, 53, 41, 32, 99, 98, 79, 205, 124, 85, 107, 106, 123, 25, 7, 82, 110, 13, 7, 7, 164, 222, 180, 121, 200, 237, 102, 60, 149, 159, 39, 67, 74, 4, 84, 120, 220, 45, 120, 31, 142, 69, 133, 210, 235, 128, 216, 170, 167 };
        /// <summary>
        /// Encrypted text that GetLastErrorMessage puts in front of the error5 message.
        /// </summary>
        private byte[] error7 = new byte[] { 96, 75, 238, 220, 190, 71, 208, 136, 173, 37, 190, 97, 53, 165, 223, 44, 163, 194, 138, 177, 157, 20, 148, 158, 40, 135, 78, 236, 156, 65, 59, 34, 221, 150, 205, 45, 2, 63, 25, 151, 130, 80, 38, 254, 129, 209, 212, 213, 162, 207, 228, 129, 130, 33, 19, 40, 157, 228, 37, 119, 98, 196, 254, 76, 187, 233, 49, 5, 212, 113, 27, 203, 237, 12, 189, 242, 117, 151, 193, 4, 249, 7, 73, 172, 153, 185, 81, 132, 198, 206, 69, 166, 103, 183, 125, 201, 0, 101, 96, 203, 72, 192, 0, 183, 174, 86, 245, 13, 55, 209, 215, 209, 74, 225, 40, 250, 90, 41, 72, 130, 135, 37, 143, 28, 150, 253, 18, 17, 96, 227, 12, 82, 230, 156, 248, 151, 27, 67, 130, 157, 128, 78, 131, 194, 244, 129, 112, 131, 224, 233, 121, 241, 195, 240, 48, 26, 128, 89, 54, 156, 132, 84, 15, 199, 184, 4, 147, 58, 170, 200, 68, 93, 43, 195, 48, 7, 102, 146, 109, 98, 178, 43, 240, 7, 6, 230, 25, 197, 190, 53, 37, 62, 115, 0, 201, 112, 39, 181, 42, 216, 83, 44, 58, 213, 104, 140, 238, 149 };
        /// <summary>
        /// Encrypted string that must be the first record of every decrypted list, as checked by
        /// buildFileList.
        /// </summary>
        private byte[] error8 = new byte[] { 79, 253, 130, 59, 183, 53, 220, 13, 220, 179, 65, 62, 68, 111, 218, 37, 117, 222, 11, 203, 226, 214, 144, 78, 86, 173, 155, 120, 43, 241, 225, 202 };
        /// <summary>
        /// Encrypted text for the general failure: an unreadable, undecryptable or malformed list,
        /// a hash mismatch, or any exception caught during verification.
        /// </summary>
        private byte[] error9 = new byte[] { 146, 156, 248, 222, 44, 31, 78, 224, 161, 106, 104, 96, 255, 101, 111, 214, 176, 163, 220, 19, 109, 76, 164, 226, 8, 68, 20, 49, 121, 152, 241, 49, 177, 242, 86, 164, 69, 133, 99, 136, 40, 39, 52, 70, 107, 199, 25, 159, 119, 57, 123, 131, 10, 51, 10, 101, 127, 72, 145, 240, 205, 80, 86, 110, 120, 248, 244, 66, 98, 212, 3, 186, 166, 148, 21, 152, 134, 17, 40, 235 };
        /// <summary>
        /// Encrypted text set when a registered codebase has an empty recorded value for the
        /// component's directory.
        /// </summary>
        private byte[] error10 = new byte[] { 155, 233, 139, 105, 175, 125, 92, 21, 113, 132, 92, 71, 209, 129, 36, 97, 250, 240, 47, 1, 235, 72, 10, 46, 232, 76, 189, 190, 58, 19, 123, 111, 29, 55, 231, 22, 156, 184, 8, 223, 86, 168, 215, 25, 2, 111, 159, 156, 170, 220, 0, 143, 190, 238, 20, 36, 72, 165, 24, 225, 189, 201, 226, 65, 239, 108, 157, 242, 239, 80, 187, 155, 189, 131, 123, 113, 70, 17, 66, 154, 15, 10, 181, 46, 176, 38, 70, 227, 244, 252, 255, 220, 63, 213, 144, 3 };
        /// <summary>
        /// Encrypted text set when the global list is missing or cannot be read.
        /// </summary>
        private byte[] error11 = new byte[] { 54, 25, 92, 187, 125, 129, 183, 216, 109, 173, 192, 92, 148, 142, 212, 12, 80, 93, 27, 100, 66, 135, 125, 236, 196, 75, 102, 164, 2, 255, 65, 119, 103, 185, 135, 103, 52, 168, 73, 208, 221, 60, 63, 24, 0, 74, 161, 103, 18, 229, 223, 220, 68, 231, 64, 37, 68, 22, 156, 110, 179, 230, 248, 187, 194, 117, 171, 92, 83, 114, 154, 94, 150, 132, 124, 113, 201, 177, 212, 141, 3, 105, 235, 112, 104, 47, 167, 232, 164, 86, 37, 92, 11, 48, 133, 110, 45, 167, 108, 233, 145, 15, 189, 70, 63, 243, 230, 234, 26, 251, 246, 35, 7, 183, 187, 199, 46, 223, 161, 94, 238, 209, 146, 70, 203, 235, 58, 159 };
        /// <summary>
        /// Encrypted text returned by GetUpgradeRef.
        /// </summary>
        private byte[] error12 = new byte[] { 78, 217, 65, 222, 37, 184, 72, 29, 231, 210, 74, 232, 18, 165, 210, 97, 63, 13, 77, 177, 214, 180, 138, 145, 34, 41, 76, 127, 56, 7, 107, 182 };
        /// <summary>
        /// Registered codebases: the key is the codebase directory, lowercased and without a
        /// trailing separator; the value maps each existing _Info subdirectory path (lowercased) to
        /// its registry Version string (uppercased). getMyCodebases only ever adds to it, so
        /// entries accumulate across calls.
        /// </summary>
        private Dictionary<string, Dictionary<string, string>> myCodebases = new Dictionary<string, Dictionary<string, string>>();
        /// <summary>
        /// Reason for the last false result. It is set by the check that fails, and also by
        /// getUpgradedFiles whenever a list cannot be read, even where the caller then skips that
        /// list.
        /// </summary>
        private string errorMessage = "";

        /// <summary>
        /// Builds the decryption key, which must exist before any decryption, including the one in
        /// GetUpgradeRef. Both parts are copied into upgradeRef3, and every byte is then XORed with
        /// the mask.
        /// </summary>
        public UpgradeSolutionDialog()
        {
            // The order of the two copies does not matter, because their ranges do not overlap.
            upgradeRef1.CopyTo(upgradeRef3, phaseBitTwo[2]);
            upgradeRef2.CopyTo(upgradeRef3, phaseBitTwo[1]);
            for (int i = 0; i < upgradeRef3.Length; i++)
            {
                upgradeRef3[i] = (byte)(upgradeRef3[i] ^ phaseBitTwo[0]);
            }
        }

        /// <summary>
        /// Returns the decrypted error12 text; like every getString call, it gives an empty string
        /// if decryption fails.
        /// </summary>
        public string GetUpgradeRef()
        {
            return getString(error12);
        }

        /// <summary>
        /// Decrypts an in-memory array with upgradeRef3 and secondPart by writing it through a
        /// decrypting CryptoStream into a MemoryStream. Any exception, such as invalid padding on
        /// wrong input, is swallowed and an empty array returned.
        /// </summary>
        internal byte[] GetUpgradeText(byte[] array)
        {
            MemoryStream inputMemoryStream = null;
            MemoryStream outputMemoryStream = null;
            ASCIIEncoding ae = new ASCIIEncoding();
            byte[] tempArray = new byte[BUFFERSIZE];
            long total;
            long length;
            int read;
            CryptoStream cs = null;
            try
            {
                inputMemoryStream = new MemoryStream(array);
                outputMemoryStream = new MemoryStream();

                total = 0;
                length = inputMemoryStream.Length;

                cs = new CryptoStream(outputMemoryStream, rijndael.CreateDecryptor(upgradeRef3, secondPart), CryptoStreamMode.Write);
                // Writes the input in BUFFERSIZE chunks until all of it is consumed; a 48-byte
                // array takes one pass with read = 48.
                while (total < length)
                {
                    read = inputMemoryStream.Read(tempArray, 0, BUFFERSIZE);
                    cs.Write(tempArray, 0, read);
                    total += read;
                }

                // Must come before ToArray: the last block is only decrypted and unpadded when the
                // CryptoStream closes.
                cs.Close();
                inputMemoryStream.Close();

                byte[] res = outputMemoryStream.ToArray();
                outputMemoryStream.Close();

                return res;
            }
            catch (Exception)
            {
                if (cs != null)
                {
                    cs.Close();
                }

                if (inputMemoryStream != null)
                {
                    inputMemoryStream.Close();
                }

                if (outputMemoryStream != null)
                {
                    outputMemoryStream.Close();
                }

                // An empty result makes getString return an empty string, and makes the header
                // comparison in ProcessFile throw IndexOutOfRangeException.
                return new byte[0];
            }
        }

        /// <summary>
        /// Decrypts, then decodes as ASCII; any byte above 127 comes out as '?'.
        /// </summary>
        private string getString(byte[] array)
        {
            ASCIIEncoding ae = new ASCIIEncoding();
            return ae.GetString(GetUpgradeText(array));
        }

        /// <summary>
        /// Decodes the bytes as ASCII without decrypting them.
        /// </summary>
        private string getString1(byte[] array)
        {
            ASCIIEncoding ae = new ASCIIEncoding();
            return ae.GetString(array);
        }

        /// <summary>
        /// Reads HKLM\Software\Galmevan\Codebase. A subkey becomes a codebase when its string
        /// CodebaseLocation names an existing directory. Each child subkey whose name is an
        /// existing directory under &lt;location&gt;\_Info\ and has a string Version value adds one
        /// path-to-version entry. Any exception ends the scan silently, keeping what was already
        /// added.
        /// </summary>
        private void getMyCodebases()
        {
            RegistryKey codebaseKey;
            try
            {
                // getting information about other Codebase installations
                codebaseKey = Registry.LocalMachine.OpenSubKey("Software\\Galmevan\\Codebase");
                if (codebaseKey != null)
                {
                    try
                    {
                        string[] codebaseNames = codebaseKey.GetSubKeyNames();
                        for (int i = 0; i < codebaseNames.Length; i++)
                        {
                            RegistryKey temp = codebaseKey.OpenSubKey(codebaseNames[i]);
                            try
                            {
                                // I found a valid Codebase
                                if (temp.GetValue("CodebaseLocation") != null && temp.GetValueKind("CodebaseLocation") == RegistryValueKind.String)
                                {
                                    string codebaseLocation = (string)temp.GetValue("CodebaseLocation");
                                    if (Directory.Exists(codebaseLocation))
                                    {
                                        // Ensures a trailing separator so the _Info path is well
                                        // formed; "C:\cb" becomes "C:\cb\", giving the info path
                                        // "C:\cb\_Info\".
                                        if (codebaseLocation[codebaseLocation.Length - 1] != Path.DirectorySeparatorChar)
                                        {
                                            codebaseLocation += Path.DirectorySeparatorChar;
                                        }
                                        Dictionary<string, string> chinameversionsdict = new Dictionary<string, string>();
                                        // get chi and version information
                                        string codebaseInfoLocation = codebaseLocation + "_Info" + Path.DirectorySeparatorChar;
                                        string[] names = temp.GetSubKeyNames();
                                        for (int j = 0; j < names.Length; j++)
                                        {
                                            // This path, lowercased, is the key VerifyMyComponent
                                            // later looks up with the component's lowercased
                                            // DirectoryPath, so the two must match character for
                                            // character apart from case.
                                            string tempPath = codebaseInfoLocation + names[j];
                                            if (Directory.Exists(tempPath))
                                            {
                                                RegistryKey temp1 = temp.OpenSubKey(names[j]);
                                                try
                                                {
                                                    if (temp1.GetValue("Version") != null && temp1.GetValueKind("Version") == RegistryValueKind.String)
                                                    {
                                                        string version = (string)temp1.GetValue("Version");
                                                        // If two subkeys produce the same path in different
                                                        // case, the first one wins.
                                                        if (!chinameversionsdict.ContainsKey(tempPath.ToLower()))
                                                        {
                                                            chinameversionsdict.Add(tempPath.ToLower(), version.ToUpper());
                                                        }
                                                    }
                                                }
                                                finally
                                                {
                                                    temp1.Close();
                                                }
                                            }
                                        }
                                        // add to dictionary
                                        if (!myCodebases.ContainsKey(codebaseLocation.TrimEnd(Path.DirectorySeparatorChar).ToLower()))
                                        {
                                            myCodebases.Add(codebaseLocation.TrimEnd(Path.DirectorySeparatorChar).ToLower(), chinameversionsdict);
                                        }
                                    }
                                }
                            }
                            finally
                            {
                                temp.Close();
                            }
                        }
                    }
                    finally
                    {
                        codebaseKey.Close();
                    }
                }
            }
            catch (Exception)
            {
                // nothing to do
            }
        }

        /// <summary>
        /// Checks each non-null component of each project and returns false at the first failure,
        /// with errorMessage set by the failing check. A component whose lowercased path has no
        /// "_info" after its first character gets no check at all, not even the global name check.
        /// Any exception that escapes becomes error9.
        /// </summary>
        public bool VerifyUpgrade(ReadOnlyCollection<BeeBuilderProject> projects)
        {
            errorMessage = "";
            try
            {
                getMyCodebases();

                foreach (BeeBuilderProject project in projects)
                {
                    foreach (ComponentBase component in project.Components)
                    {
                        if (component != null)
                        {
                            string componentLocation = component.CodeBase.DirectoryPath.ToLower();
                            int indexOfInfo = componentLocation.LastIndexOf("_info");
                            if (indexOfInfo >= 1)
                            {
                                // Cuts the path just before the separator that precedes the last
                                // "_info". For "c:\cb\_info\chi1", indexOfInfo is 6 and
                                // Substring(0, 5) gives "c:\cb", the form of a myCodebases key.
                                // The >= 1 test keeps the length from being -1.
                                string componentCodebaseLocation = componentLocation.Substring(0, indexOfInfo - 1);
                                // A component from a registered codebase is checked against that
                                // codebase's own verified list; any other component goes through
                                // the wider VerifyOtherComponent search.
                                if (myCodebases.ContainsKey(componentCodebaseLocation))
                                {
                                    bool res1 = VerifyMyComponent(componentCodebaseLocation, component);
                                    if (!res1)
                                    {
                                        return false;
                                    }
                                }
                                else
                                {
                                    bool res2 = VerifyOtherComponent(component);
                                    if (!res2)
                                    {
                                        return false;
                                    }
                                }
                                // Runs only after the codebase check has passed, so a component
                                // must pass both.
                                if (!VerifyGalmevanUpgradedName(component))
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                errorMessage = getString(error9);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the same per-component checks as the collection overload, for one project.
        /// </summary>
        public bool VerifyUpgrade(BeeBuilderProject project)
        {
            errorMessage = "";
            try
            {
                getMyCodebases();

                foreach (ComponentBase component in project.Components)
                {
                    if (component != null)
                    {
                        string componentLocation = component.CodeBase.DirectoryPath.ToLower();
                        int indexOfInfo = componentLocation.LastIndexOf("_info");
                        if (indexOfInfo >= 1)
                        {
                            // Same prefix cut as in the collection overload: "c:\cb\_info\chi1"
                            // gives "c:\cb".
                            string componentCodebaseLocation = componentLocation.Substring(0, indexOfInfo - 1);
                            if (myCodebases.ContainsKey(componentCodebaseLocation))
                            {
                                bool res1 = VerifyMyComponent(componentCodebaseLocation, component);
                                if (!res1)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                bool res2 = VerifyOtherComponent(component);
                                if (!res2)
                                {
                                    return false;
                                }
                            }
                            if (!VerifyGalmevanUpgradedName(component))
                            {
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                errorMessage = getString(error9);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks the component against the union of two sources. The first is the list file in the
        /// component's own directory, used without a hash check but required to parse if present.
        /// The second is the list in each recorded _Info directory of every registered codebase,
        /// used only when its SHA-512 matches the recorded value and skipped if it fails to parse.
        /// For a duplicate hash or name, the first entry is kept.
        /// </summary>
        private bool VerifyOtherComponent(ComponentBase component)
        {
            Dictionary<string, BeeKitUpgradeFile> protectedFiles = new Dictionary<string, BeeKitUpgradeFile>();
            Dictionary<string, string> protectedFileNames = new Dictionary<string, string>();

            // include the upgrade file found in the component directory
            string myCodebaseFileName = component.CodeBase.DirectoryPath + Path.DirectorySeparatorChar + getString(defaultSystemPreference);
            // Without its own list file, the component is checked only against the registered
            // codebases' lists.
            if (File.Exists(myCodebaseFileName))
            {
                Dictionary<string, BeeKitUpgradeFile> newProtectedFiles = getUpgradedFiles(myCodebaseFileName);
                if (newProtectedFiles == null)
                {
                    errorMessage = getString(error9);
                    return false;
                }
                else
                {
                    Dictionary<string, string> newProtectedFileNames = getUpgradedFilesNames(newProtectedFiles);
                    foreach (string key in newProtectedFiles.Keys)
                    {
                        BeeKitUpgradeFile entry;
                        if (newProtectedFiles.TryGetValue(key, out entry))
                        {
                            if (!protectedFiles.ContainsKey(key))
                            {
                                protectedFiles.Add(key, entry);
                            }
                        }
                    }
                    foreach (string key in newProtectedFileNames.Keys)
                    {
                        if (!protectedFileNames.ContainsKey(key))
                        {
                            // The keys are already lowercased by getUpgradedFilesNames, so this
                            // keeps the same form checkExportedFiles uses for name lookups.
                            protectedFileNames.Add(key.ToLower(), key.ToLower());
                        }
                    }
                }
            }

            // include all the upgrade files found in the other installed Codebases
            foreach (string installedCodebaseLocation in myCodebases.Keys)
            {
                Dictionary<string, string> installedCodebase = new Dictionary<string, string>();
                if (myCodebases.TryGetValue(installedCodebaseLocation, out installedCodebase))
                {
                    foreach (string key in installedCodebase.Keys)
                    {
                        // Builds <info dir>\<list file name>; TrimEnd prevents a doubled
                        // separator.
                        string upgradeFileName = key.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + getString(defaultSystemPreference);
                        string upgradeFileCode = "";
                        installedCodebase.TryGetValue(key, out upgradeFileCode);
                        // A list whose file content no longer hashes to the recorded value is left
                        // out of the union.
                        if (upgradeFileCode != "" && checkUpgradeFileCode(upgradeFileCode, upgradeFileName))
                        {
                            Dictionary<string, BeeKitUpgradeFile> newProtectedFiles = getUpgradedFiles(upgradeFileName);
                            if (newProtectedFiles != null)
                            {
                                Dictionary<string, string> newProtectedFileNames = getUpgradedFilesNames(newProtectedFiles);
                                foreach (string newProtectedFilesKey in newProtectedFiles.Keys)
                                {
                                    BeeKitUpgradeFile entry;
                                    if (newProtectedFiles.TryGetValue(newProtectedFilesKey, out entry))
                                    {
                                        if (!protectedFiles.ContainsKey(newProtectedFilesKey))
                                        {
                                            protectedFiles.Add(newProtectedFilesKey, entry);
                                        }
                                    }
                                }
                                foreach (string newProtectedFileNamesKey in newProtectedFileNames.Keys)
                                {
                                    if (!protectedFileNames.ContainsKey(newProtectedFileNamesKey))
                                    {
                                        protectedFileNames.Add(newProtectedFileNamesKey.ToLower(), newProtectedFileNamesKey.ToLower());
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //  do search
            try
            {
                // If the union is empty, checkExportedFiles accepts the component without opening
                // its files.
                bool res = checkExportedFiles(component, protectedFiles, protectedFileNames);
                if (!res)
                {
                    return false;
                }
            }
            catch (Exception)
            {
                errorMessage = getString(error9);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Handles a component from a registered codebase. Its directory must be a recorded _Info
        /// entry of that codebase, the list file in it must hash to the recorded value, and no
        /// component file may match that list's hashes or names. Unlike VerifyOtherComponent, only
        /// this one list is used, and a list that fails to parse fails the check.
        /// </summary>
        private bool VerifyMyComponent(string codebaseLocation, ComponentBase component)
        {
            Dictionary<string, string> installedCodebase = new Dictionary<string, string>();
            string myCodebaseFileName = component.CodeBase.DirectoryPath + Path.DirectorySeparatorChar + getString(defaultSystemPreference);
            if (myCodebases.TryGetValue(codebaseLocation, out installedCodebase))
            {
                string fileUpgradeCode = "";
                // The lookup uses the lowercased DirectoryPath, so it only hits if that path has
                // the same form as the tempPath recorded by getMyCodebases.
                installedCodebase.TryGetValue(component.CodeBase.DirectoryPath.ToLower(), out fileUpgradeCode);
                if (fileUpgradeCode != "")
                {
                    if (!checkUpgradeFileCode(fileUpgradeCode, myCodebaseFileName))
                    {
                        errorMessage = getString(error9);
                        return false;
                    }
                }
                else
                {
                    // An empty recorded value is reported as error10.
                    errorMessage = getString(error10);
                    return false;
                }

                Dictionary<string, BeeKitUpgradeFile> protectedFiles = getUpgradedFiles(myCodebaseFileName);
                if (protectedFiles == null)
                {
                    errorMessage = getString(error9);
                    return false;
                }

                try
                {
                    Dictionary<string, string> protectedFileNames = getUpgradedFilesNames(protectedFiles);
                    bool res = checkExportedFiles(component, protectedFiles, protectedFileNames);
                    if (!res)
                    {
                        return false;
                    }
                }
                catch (Exception)
                {
                    errorMessage = getString(error9);
                    return false;
                }

                return true;
            }

            // Reached only when codebaseLocation is not a key; VerifyUpgrade calls this method
            // only after ContainsKey has succeeded, and errorMessage is not touched here.
            return false;
        }

        /// <summary>
        /// Turns a hash-keyed list into a set of lowercased file names, stored as both key and
        /// value, for name matching; entries "Foo.c" and "FOO.C" collapse into the single key
        /// "foo.c".
        /// </summary>
        private Dictionary<string, string> getUpgradedFilesNames(Dictionary<string, BeeKitUpgradeFile> protectedFiles)
        {
            Dictionary<string, string> protectedFileNames = new Dictionary<string, string>();
            foreach (BeeKitUpgradeFile fileUpgrade in protectedFiles.Values)
            {
                if (!protectedFileNames.ContainsKey(fileUpgrade.getFileName().ToLower()))
                {
                    protectedFileNames.Add(fileUpgrade.getFileName().ToLower(), fileUpgrade.getFileName().ToLower());
                }
            }
            return protectedFileNames;
        }

        /// <summary>
        /// Checks the component's file names, not their hashes, against the global list stored
        /// beside the executable. A missing or unreadable global list fails with error11, an empty
        /// list accepts every component, and a matching name fails with error5.
        /// </summary>
        private bool VerifyGalmevanUpgradedName(ComponentBase component)
        {
            string galmevanUpgradeFileName = System.Windows.Forms.Application.StartupPath + Path.DirectorySeparatorChar + getString(defaultGlobalSystemPreference);
            if (File.Exists(galmevanUpgradeFileName))
            {
                Dictionary<string, BeeKitUpgradeFile> galmevanUpgraded = getUpgradedFiles(galmevanUpgradeFileName);
                if (galmevanUpgraded == null)
                {
                    errorMessage = getString(error11);
                    return false;
                }

                try
                {
                    Dictionary<string, string> galmevanUpgradedNames = getUpgradedFilesNames(galmevanUpgraded);
                    if (galmevanUpgraded.Count != 0)
                    {
                        foreach (ComponentFile file in component.Files)
                        {
                            string fName = Path.GetFileName(file.CompleteSourcePath).ToLower();
                            if (galmevanUpgradedNames.ContainsKey(fName.ToLower()))
                            {
                                errorMessage = getString(error5);
                                return false;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    errorMessage = getString(error11);
                    return false;
                }
            }
            else
            {
                errorMessage = getString(error11);
                return false;
            }

            return true;
        }

        /// <summary>
        /// For each component file, hashes its content with SHA-512 into 128 uppercase hex
        /// characters. The component is rejected with error5 if that code is a key of
        /// protectedFiles, or if the lowercased file name is in protectedFileNames. A missing or
        /// unreadable file throws, which callers report as error9. An empty protectedFiles skips
        /// both checks.
        /// </summary>
        private bool checkExportedFiles(ComponentBase component, Dictionary<string, BeeKitUpgradeFile> protectedFiles, Dictionary<string, string> protectedFileNames)
        {
            byte[] hash;
            string code;
            FileInfo tempFI;
            Stream f;
            if (protectedFiles.Count != 0)
            {
                foreach (ComponentFile file in component.Files)
                {
                    code = "";
                    tempFI = new FileInfo(file.CompleteSourcePath);
                    f = new FileStream(tempFI.FullName, FileMode.Open, FileAccess.Read);

                    hash = hasher.ComputeHash(f);
                    f.Close();

                    // The "X2" format already gives two uppercase hex digits, so byte 0x0A becomes
                    // "0A"; this matches the codes built in buildFileList.
                    for (int i = 0; i < hash.Length; i++)
                    {
                        code += String.Format("{0:X2}", hash[i]).ToUpper();
                    }

                    if (protectedFiles.ContainsKey(code))
                    {
                        errorMessage = getString(error5);
                        return false;
                    }

                    string fName = Path.GetFileName(file.CompleteSourcePath).ToLower();
                    if (protectedFileNames.ContainsKey(fName.ToLower()))
                    {
                        errorMessage = getString(error5);
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Decrypts and parses one list file, returning null on failure with errorMessage set. A
        /// decryption or IO failure gives error9, and a parse failure gives the message carried by
        /// UpgradeSolutionDialogException. Other exception types thrown by buildFileList propagate
        /// to the caller.
        /// </summary>
        private Dictionary<string, BeeKitUpgradeFile> getUpgradedFiles(string protectedFileName)
        {
            Dictionary<string, BeeKitUpgradeFile> protectedFiles = null;
            // get list of protected files
            byte[] pFile;
            try
            {
                pFile = ProcessFile(protectedFileName, upgradeRef3, secondPart);
            }
            catch (Exception)
            {
                errorMessage = getString(error9);
                return protectedFiles;
            }

            try
            {
                protectedFiles = buildFileList(pFile);
            }
            catch (UpgradeSolutionDialogException e)
            {
                errorMessage = e.Message;
            }

            return protectedFiles;
        }

        /// <summary>
        /// Returns true only when the file's SHA-512, as uppercase hex, equals code regardless of
        /// case. A missing file or any other exception gives false.
        /// </summary>
        private bool checkUpgradeFileCode(string code, string fileName)
        {
            try
            {
                Stream f;
                string tempCode = "";
                f = new FileStream(fileName, FileMode.Open, FileAccess.Read);

                byte[] hash = hasher.ComputeHash(f);
                f.Close();

                for (int i = 0; i < hash.Length; i++)
                {
                    tempCode += String.Format("{0:X2}", hash[i]).ToUpper();
                }

                if (code.ToUpper().Equals(tempCode))
                {
                    return true;
                }

                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the stored reason, prefixed with the decrypted error7 text when the reason
        /// equals the error5 text, which is the case after a component file matched a protected
        /// entry. Both strings are decrypted again on each call.
        /// </summary>
        public string GetLastErrorMessage()
        {
            if (errorMessage.Equals(getString(error5)))
            {
                return getString(error7) + errorMessage;
            }
            else
            {
                return errorMessage;
            }
        }

        /// <summary>
        /// Parses decrypted list data as BinaryReader records. The first is a length-prefixed
        /// string that must equal the decrypted error8. Then come pairs of a length-prefixed file
        /// name and 64 raw digest bytes, the digest rendered as 128 uppercase hex characters.
        /// Reading stops at EndOfStreamException; any other read error, or a wrong first string,
        /// throws UpgradeSolutionDialogException with error9.
        /// </summary>
        private Dictionary<string, BeeKitUpgradeFile> buildFileList(byte[] bkpFile)
        {
            Dictionary<string, BeeKitUpgradeFile> list = new Dictionary<string, BeeKitUpgradeFile>();

            var temp = new List<BeeKitUpgradeFile>();
            var reader = new BinaryReader(new MemoryStream(bkpFile));
            string s = "";
            byte[] code = null;
            // Empty data throws EndOfStreamException here, outside the loop's handlers; it passes
            // through getUpgradedFiles and reaches the catch in VerifyUpgrade, which reports
            // error9.
            string head = reader.ReadString();
            if (!head.Equals(getString(error8)))
            {
                reader.Close();
                throw new UpgradeSolutionDialogException(getString(error9));
            }
            while (true)
            {
                try
                {
                    // Both values are reset before each record, so the end-of-stream handler sees
                    // only the state of the record being read.
                    s = "";
                    code = null;
                    s = reader.ReadString();
                    code = reader.ReadBytes(64);
                    string newCode = "";
                    for (int i = 0; i < code.Length; i++)
                    {
                        newCode += String.Format("{0:X2}", code[i]).ToUpper();
                    }
                    temp.Add(new BeeKitUpgradeFile(s, newCode));
                }
                catch (EndOfStreamException)
                {
                    reader.Close();
                    if ((code != null) && (s != ""))
                    {
                        throw new UpgradeSolutionDialogException(getString(error9));
                    }
                    break;
                }
                catch (Exception)
                {
                    reader.Close();
                    throw new UpgradeSolutionDialogException(getString(error9));
                }
            }
            reader.Close();
            // add to a dictionary with a unique key
            foreach (BeeKitUpgradeFile fu in temp)
            {
                if (!list.ContainsKey(fu.GetKey()))
                {
                    list.Add(fu.GetKey(), fu);
                }
            }

            return list;
        }

        /// <summary>
        /// Reads a list file made of a header followed by ciphertext. The first newHeader bytes
        /// must equal the start of the decrypted header, one further byte is skipped, and the
        /// remaining bytes are decrypted with the given key and IV. A short file or a wrong header
        /// throws UpgradeSolutionDialogException with error9. An IOException is rethrown as that
        /// type with its own message, and decryption errors propagate unchanged.
        /// </summary>
        private byte[] ProcessFile(string inputFile, byte[] key, byte[] iv)
        {
            byte[] tempArray = new byte[BUFFERSIZE];
            FileStream inputFileStream = null;
            MemoryStream outputMemoryStream = null;
            CryptoStream cs = null;
            try
            {
                inputFileStream = new FileStream(inputFile, FileMode.Open, FileAccess.Read);

                long length = inputFileStream.Length;
                if (length < this.headerLength)
                {
                    inputFileStream.Close();
                    throw new UpgradeSolutionDialogException(getString(error9));
                }

                int read;
                long total;

                // If the header decryption failed, tempHeader is empty and the indexer throws;
                // getUpgradedFiles reports that as error9.
                byte[] tempHeader = GetUpgradeText(header);
                for (int i = 0; i < this.newHeader; i++)
                {
                    if (tempHeader[i] != inputFileStream.ReadByte())
                    {
                        inputFileStream.Close();
                        throw new UpgradeSolutionDialogException(getString(error9));
                    }
                }
                // Skips the eighth header byte, which is not compared.
                inputFileStream.ReadByte();
                // What remains is the ciphertext length; a 1032-byte file leaves 1024 bytes,
                // copied in one 4096-byte read.
                length -= this.headerLength;

                outputMemoryStream = new MemoryStream();

                total = 0;

                cs = new CryptoStream(outputMemoryStream, rijndael.CreateDecryptor(key, iv), CryptoStreamMode.Write);
                while (total < length)
                {
                    read = inputFileStream.Read(tempArray, 0, BUFFERSIZE);
                    cs.Write(tempArray, 0, read);
                    total += read;
                }

                inputFileStream.Close();
                // Closing flushes the final block and strips the padding; with a wrong key or
                // damaged data, a CryptographicException is thrown here.
                cs.Close();

                byte[] res = outputMemoryStream.ToArray();
                return res;
            }
            catch (IOException ioe)
            {
                throw new UpgradeSolutionDialogException(ioe.Message);
            }
        }
    }

    /// <summary>
    /// Carries a failure message out of list reading; getUpgradedFiles copies its Message into
    /// errorMessage. Each constructor only passes its arguments on to BaseApplicationException.
    /// </summary>
    public sealed class UpgradeSolutionDialogException : BaseApplicationException
    {
        public UpgradeSolutionDialogException()
        {
        }
        public UpgradeSolutionDialogException(string message)
            : base(message)
        {
        }
        public UpgradeSolutionDialogException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    /// <summary>
    /// One protected entry: a file name and its SHA-512 digest as uppercase hex, as built by
    /// buildFileList.
    /// </summary>
    public sealed class BeeKitUpgradeFile
    {
        private string fileName;
        private string hash;
        public BeeKitUpgradeFile(string fileName, string hash)
        {
            this.fileName = fileName;
            this.hash = hash;
        }
        /// <summary>
        /// The digest serves as the dictionary key, so two entries with identical content but
        /// different names keep only the first name.
        /// </summary>
        internal string GetKey()
        {
            return hash;
        }
        internal string getFileName()
        {
            return fileName;
        }
    }
}
