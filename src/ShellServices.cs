/*
 * Wraps the Windows shell's SHGetFileInfo call to look up a file's type name and its associated
 * icon. Both public methods fill a marshalled SHFILEINFO struct and pass its size, so the shell
 * knows how much it may write. The icon lookup clones the shell-returned handle into a managed
 * Icon and then releases the native handle with DestroyIcon.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace Vector.ODXStudio.ProjectModel
{
    public static class ShellServices
    {
        /// <summary>
        /// Field order and the fixed string sizes must match the native structure, or the
        /// marshalled fields would be read from the wrong offsets.
        /// </summary>
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public int dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const int SHGFI_ICON = 0x000000100;
        private const int SHGFI_SMALLICON = 0x000000001;
        private const int SHGFI_LARGEICON = 0x000000000;
        private const int SHGFI_OPENICON = 0x000000002;
        private const int SHGFI_LINKOVERLAY = 0x000008000;
        private const int SHGFI_SELECTED = 0x000010000;
        private const int SHGFI_TYPENAME = 0x000000400;
        private const int SHGFI_USEFILEATTRIBUTES = 0x000000010;

        [DllImport("user32")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        [DllImport("shell32.dll")]
        private static extern Int32 SHGetFileInfo(string pszPath, Int32 dwAttributes, ref SHFILEINFO psfi, Int32 cbSizeFileInfo, Int32 uFlags);

        public static string GetFileType(string path)
        {
            SHFILEINFO info = new SHFILEINFO();
            // Trim below strips any padding spaces left around the returned type name.
            info.szTypeName = new string(' ', 80);

            // With SHGFI_USEFILEATTRIBUTES the shell answers from the name and extension alone, so
            // the file need not exist.
            Int32 retVal = SHGetFileInfo(path, 0, ref info, Marshal.SizeOf(info), SHGFI_TYPENAME | SHGFI_USEFILEATTRIBUTES);

            // A zero return means the lookup failed, and an empty string is returned instead.
            if (retVal != 0)
            {
                return info.szTypeName.Trim();
            }

            return string.Empty;
        }
        #region Methods
        public static Icon GetAssociatedIcon(string strFilePath, bool bLargeIcon, bool extensionOnly)
        {
            SHFILEINFO fileinfo;
            fileinfo = new SHFILEINFO();
            int iFlags;

            // SHGFI_LARGEICON is zero, so choosing a large icon simply leaves out the small-icon
            // flag.
            iFlags = SHGFI_ICON | (bLargeIcon ? SHGFI_LARGEICON : SHGFI_SMALLICON);
            if (extensionOnly)
                iFlags |= SHGFI_USEFILEATTRIBUTES;

            Icon icon = null;
            Int32 retVal;
            IntPtr hIconPointer;

            // The 128 is passed as the file attributes, which the shell consults only when
            // SHGFI_USEFILEATTRIBUTES is set.
            retVal = SHGetFileInfo(strFilePath, 128, ref fileinfo, Marshal.SizeOf(fileinfo), iFlags);

            if (retVal != 0)
            {
                hIconPointer = fileinfo.hIcon;

                if (!hIconPointer.Equals(IntPtr.Zero))
                {
                    icon = (Icon)Icon.FromHandle(hIconPointer).Clone();
                }

                // The copy owns its own handle, so the shell's handle is released here.
                DestroyIcon(hIconPointer);
            }

            // Null when the call fails or the shell returns no icon handle.
            return icon;
        }
        #endregion Methods
    }
}
