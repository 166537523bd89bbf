namespace Autodesk.Belretec
{
    class AssemblyInformation
    {
        public const string BuildTag = "C3D_628_20260228_0612";
        public const string Comments = "";
        public const string CompanyName = "Example Vendor, Inc.";
        public const string ProductName = "Example Vendor Civil 3D";
        /// <summary>
        /// ProductVersion and FileVersion carry the same value here.
        /// </summary>
        public const string ProductVersion = "13.9.628.0";
        public const string LegalTrademarks = "";
        public const string CopyrightNotice = "©Example Vendor, Inc. 1998-2026. All rights reserved.";
        public const string FileVersion = "13.9.628.0";
        public const string ReleaseYear = "2027";
    }
}
