/*
 * Checks a file's embedded Authenticode signature by calling WinVerifyTrust in wintrust.dll.
 * VerifyEmbeddedSignature fills a WINTRUST_FILE_INFO with the path and copies it into unmanaged
 * memory. It then points a WINTRUST_DATA at that memory and passes it to the call. The unmanaged
 * block is released in every case. Where the library or its entry point cannot be loaded, the
 * method returns false rather than throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace DocuSign.BraroRia.Common
{
    /// <summary>
    /// Authenticode check of a file's embedded signature through WinVerifyTrust (wintrust.dll).
    /// Where the system has no WinVerifyTrust (e.g. under Mono) the file cannot be verified and is refused.
    /// </summary>
    public static class WinTrust
    {
        /// <summary>
        /// Passed to WinVerifyTrust as the action ID that selects the verification policy.
        /// </summary>
        private static readonly Guid WINTRUST_ACTION_GENERIC_VERIFY_V2 = new Guid("00AAC56B-CD44-11d0-8CC2-00C04FC295EE");
        private const uint WTD_UI_NONE = 2;
        /// <summary>
        /// Revocation of the signing certificates is not checked.
        /// </summary>
        private const uint WTD_REVOKE_NONE = 0;
        private const uint WTD_CHOICE_FILE = 1;
        /// <summary>
        /// No state handle is kept after the call, so no second call is needed to close one.
        /// </summary>
        private const uint WTD_STATEACTION_IGNORE = 0;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WINTRUST_FILE_INFO
        {
            /// <summary>
            /// Must hold the structure's own size, which the API reads from this field.
            /// </summary>
            public uint cbStruct;
            public string pcwszFilePath;
            public IntPtr hFile;
            public IntPtr pgKnownSubject;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct WINTRUST_DATA
        {
            public uint cbStruct;
            public IntPtr pPolicyCallbackData;
            public IntPtr pSIPClientData;
            public uint dwUIChoice;
            public uint fdwRevocationChecks;
            public uint dwUnionChoice;
            public IntPtr pFile;
            public uint dwStateAction;
            public IntPtr hWVTStateData;
            public IntPtr pwszURLReference;
            public uint dwProvFlags;
            public uint dwUIContext;
        }

        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        private static extern int WinVerifyTrust(IntPtr hwnd, [MarshalAs(UnmanagedType.LPStruct)] Guid pgActionID, ref WINTRUST_DATA pWVTData);

        /// <summary>
        /// True only when WinVerifyTrust confirms the file's embedded Authenticode signature.
        /// </summary>
        public static bool VerifyEmbeddedSignature(string fileName)
        {
            WINTRUST_FILE_INFO fileInfo = new WINTRUST_FILE_INFO();
            // Set from the marshalled size, so it matches the layout that StructureToPtr writes
            // below.
            fileInfo.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_FILE_INFO));
            fileInfo.pcwszFilePath = fileName;
            IntPtr pFile = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(WINTRUST_FILE_INFO)));
            try
            {
                // The false argument means nothing is freed at pFile first, because the block is
                // freshly allocated.
                Marshal.StructureToPtr(fileInfo, pFile, false);
                WINTRUST_DATA data = new WINTRUST_DATA();
                data.cbStruct = (uint)Marshal.SizeOf(typeof(WINTRUST_DATA));
                data.dwUIChoice = WTD_UI_NONE;
                data.fdwRevocationChecks = WTD_REVOKE_NONE;
                data.dwUnionChoice = WTD_CHOICE_FILE;
                data.pFile = pFile;
                data.dwStateAction = WTD_STATEACTION_IGNORE;
                // WinVerifyTrust returns 0 only when the signature is trusted; any other code,
                // such as for an unsigned file, gives false.
                return WinVerifyTrust(IntPtr.Zero, WINTRUST_ACTION_GENERIC_VERIFY_V2, ref data) == 0;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
            finally
            {
                // DestroyStructure releases the unmanaged copy of the path string that
                // StructureToPtr made, before the block itself is freed.
                Marshal.DestroyStructure(pFile, typeof(WINTRUST_FILE_INFO));
                Marshal.FreeHGlobal(pFile);
            }
        }
    }
}
