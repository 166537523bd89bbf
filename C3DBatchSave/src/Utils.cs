/*
 * Gathers small helpers for the batch-save tool: plain records for an installed product and a UI
 * language, a reader that turns a configuration section's raw XML into a name/value collection, a
 * case-insensitive string comparer, and a recursive search for drawing and template files.
 * GetDWGVersion reads a fixed window of a drawing's bytes, drops NUL and space characters, and
 * pulls a release tag and a 13-character product id out of the XML text found there.
 * VersionComparer orders dotted numeric version strings and falls back to ordinal text order when
 * a part is not a number. No static fields are kept, so each call stands alone.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

namespace C3D_BatchSave
{
    /// <summary>
    /// Plain settable record of one installed product; it does no checking of the values put into
    /// it.
    /// </summary>
    class ProductInfo
    {
        public string AcadVersion { get; set; }
        public string AcadLocation { get; set; }
        public string SPNum { get; set; }
        public string Version { get; set; }
    }
    static class ConfigurationSectionEx
    {
        /// <summary>
        /// Parses the section as a name/value section whatever T is: the handler builds a
        /// NameValueCollection from the raw XML, so T must be a type that result casts to, or the
        /// final cast throws InvalidCastException. A section with no raw XML gives default(T),
        /// which is null for reference types.
        /// </summary>
        public static T GetAs<T>( this ConfigurationSection section)
        {
            SectionInformation info = section.SectionInformation;
            // Activator.CreateInstance here only runs the parameterless constructor of
            // NameValueSectionHandler; the result is used through its interface.
            IConfigurationSectionHandler handler = (IConfigurationSectionHandler)Activator.CreateInstance(typeof(NameValueSectionHandler));
            string xml = info.GetRawXml();

            if (xml == null)
                return default(T);

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);
            // Create gets no parent object and no context, so nothing from a parent section is
            // merged in; only the keys in this XML end up in the result.
            return (T)handler.Create(null, null, doc.DocumentElement);
        }
    }
    /// <summary>
    /// Read-only description of one UI language: the four values are fixed by the constructor and
    /// exposed only through getters.
    /// </summary>
    class LanguageInfo
    {
        private string cultureName;
        private int cultureCode;
        private string displayName;
        private string isoValue;

        public string CultureName { get => cultureName; }
        public int CultureCode { get => cultureCode; }
        public string DisplayName { get => displayName; }
        public string ISOValue { get => isoValue; }

        public LanguageInfo(string cultureName, int cultureCode, string displayName, string isoValue)
        {
            this.cultureName = cultureName;
            this.cultureCode = cultureCode;
            this.displayName = displayName;
            this.isoValue = isoValue;
        }
    }
    /// <summary>
    /// Compares strings ignoring case by lowering both with the current culture, so "Drawing.DWG"
    /// equals "drawing.dwg". GetHashCode lowers the same way, so equal strings hash alike and the
    /// comparer can key a dictionary or set; both arguments must be non-null, since ToLower is
    /// called on them.
    /// </summary>
    class MyCaseInSensitiveComparer : System.Collections.Generic.IEqualityComparer<string>
    {
        public bool Equals(string x, string y)
        {
            if (string.Equals(x.ToLower(), y.ToLower()))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public int GetHashCode(string obj)
        {
            return obj.ToLower().GetHashCode();
        }
    }
    class Utils // Thực hiện các hành động về IO
    {
        /// <summary>
        /// Collects every .dwg path, then every .dwt path, under each listed folder and all its
        /// subfolders, in the order the folders are listed. Folders that do not exist are skipped
        /// without error, and unreadable subfolders are passed over. AttributesToSkip = 0 keeps
        /// hidden and system files, which the default options leave out. A folder listed twice, or
        /// nested in another listed folder, contributes its files twice.
        /// </summary>
        public static List<string> GetDWGDWTFromFolders(List<string> folders)
        {
            List<string> lstOut = new List<string>();
            foreach (var folder in folders)
            {
                if (Directory.Exists(folder))
                {
                    lstOut.AddRange(Directory.GetFiles(folder, "*.dwg", new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = 0, MatchType = MatchType.Win32 }).ToList());
                    lstOut.AddRange(Directory.GetFiles(folder, "*.dwt", new EnumerationOptions { RecurseSubdirectories = true, IgnoreInaccessible = true, AttributesToSkip = 0, MatchType = MatchType.Win32 }));
                }
            }
            return lstOut;
        }
        // Get DWG version
        public static string GetDWGVersion(string path, out string prod)
        {
            // Returns the release tag found in the drawing's embedded registry XML and sets prod
            // to the 13 characters after install_id_string=\" when present. An empty path, a
            // missing file, no tag, or any exception while reading or cutting substrings gives
            // null; prod stays null unless the product id is found.
            prod = null;
            if (String.IsNullOrEmpty(path) || !File.Exists(path)) return null;
            try
            {
                using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.Read))
                {
                    if (fs != null)
                    {
                        // Reads 9000 bytes starting at offset 2000, so the searches below only see
                        // text inside this window; a shorter file leaves the rest of the buffer as
                        // zeros, which the compaction step drops.
                        int n = 600 * 3 * 5;
                        byte[] buffer = new byte[n];
                        fs.Seek(2000, SeekOrigin.Begin);
                        fs.Read(buffer, 0, n);

                        // The ASCII decoder turns each byte into one char, replacing bytes above
                        // 127 with '?', so charCount equals n.
                        Decoder decoder = Encoding.ASCII.GetDecoder();
                        int charCount = decoder.GetCharCount(buffer, 0, buffer.Length);
                        char[] chars = new char[charCount];
                        decoder.GetChars(buffer, 0, n, chars, 0);

                        // Remove khoang trong
                        int j = 0;
                        // Compacts the array in place, keeping every char that is neither NUL nor
                        // a space; j ends as the count kept. Removing spaces joins attributes, so
                        // xsd" registry_version="R193" becomes xsd"registry_version="R193".
                        for (int i = 0; i < chars.Length; i++)
                        {
                            if (chars[i] != 0x00 && chars[i] != 0x20)
                            {
                                chars[j] = chars[i];
                                j++;
                            }
                        }
                        StringBuilder str = new StringBuilder(j + 1);
                        str.Append(chars, 0, j);
                        string header = str.ToString();
                        string version = null;

                        // <AppList xmlns="urn:RegServices.xsd" registry_version="R193" schema_version="1">
                        {
                            const string xmlReleaseAttr = "\"registry_version=\"";
                            // Matches the unescaped form: the leading quote is the closing quote
                            // of the attribute before it, which only touches registry_version once
                            // the spaces are gone. The four characters after the pattern are taken
                            // as the release, e.g. R193.
                            var indexReleaseStart = header.IndexOf(xmlReleaseAttr, StringComparison.Ordinal);
                            if (indexReleaseStart >= 0)
                            {
                                version = header.Substring(indexReleaseStart + xmlReleaseAttr.Length, 4);
                            }
                            else
                            {
                                // AEC/AutoCAD MAP: <AppList xmlns="urn:RegServices.xsd" registry_version="R182" schema_version="1">
                                // MEP/Structure: <AppList xmlns=\"urn:RegServices.xsd\" registry_version=\"R20\" schema_version=\"1\">
                                const string xmlReleaseAttr2 = "registry_version=\\\""; // C3D 2022: <AppList xmlns=\"urn:RegServices.xsd\" registry_version=\"R24\" schema_version=\"1\">
                                // Second form, with backslash-escaped quotes. When the tag occurs
                                // at least twice, the first two occurrences are compared and the
                                // ordinally greater four-character value wins; otherwise the
                                // single occurrence is used. Occurrences after the second are not
                                // looked at.
                                var indexReleaseStart2 = header.IndexOf(xmlReleaseAttr2, StringComparison.Ordinal); // vị trí bắt đầu chuỗi "registry_version=\\\""
                                var indexReleaseStart3 = -1;
                                if (indexReleaseStart2 >= 0)
                                {
                                    indexReleaseStart3 = header.IndexOf(xmlReleaseAttr2, indexReleaseStart2 + xmlReleaseAttr2.Length, StringComparison.Ordinal); // Tồn tại hai chuỗi
                                }
                                if (indexReleaseStart2 < 0 && indexReleaseStart3 < 0)
                                {
                                    return version;
                                }

                                if (indexReleaseStart2 >= 0 && indexReleaseStart3 >= 0 && indexReleaseStart2 != indexReleaseStart3)
                                {
                                    string version1 = header.Substring(indexReleaseStart2 + xmlReleaseAttr2.Length, 4);
                                    string version2 = header.Substring(indexReleaseStart3 + xmlReleaseAttr2.Length, 4);
                                    version = string.Compare(version1, version2, StringComparison.Ordinal) > 0 ? version1 : version2;
                                }
                                else
                                {
                                    var indexVersion = indexReleaseStart3 >= 0 ? indexReleaseStart3 : indexReleaseStart2;
                                    version = header.Substring(indexVersion + xmlReleaseAttr2.Length, 4);
                                }
                            }
                        }

                        // get product version
                        {
                            const string xmlProdAttr = "install_id_string=\\\""; // "install_id_string=\"2010000100005\"";
                            int idxInstanceId = header.IndexOf(xmlProdAttr, StringComparison.Ordinal);
                            // The product id is read only when the pattern is found and at least
                            // 13 characters follow it; otherwise the release already found is
                            // returned with prod still null.
                            if (idxInstanceId < 0 || idxInstanceId + xmlProdAttr.Length + 13 > header.Length)
                            {
                                return version;
                            }
                            prod = header.Substring(idxInstanceId + xmlProdAttr.Length, 13);
                        }
                        return version;
                    }
                }
            }
            catch (Exception)
            {
            }
            // Reached after any caught exception, e.g. the file cannot be opened or a Substring
            // runs past the end of the header.
            return null;
        }
    }
    class VersionComparer : IComparer<string>
    {
        /// <summary>
        /// Compares dotted versions part by part as integers over the shorter length: "1.2.10" vs
        /// "1.2.9" gives 1 at the third part. When all shared parts are equal, the one with more
        /// parts is greater, so "1.2" sorts below "1.2.0". Empty parts are dropped by the split, so
        /// "1..2" equals "1.2".
        /// </summary>
        public int Compare(string version1, string version2)
        {
            try
            {
                string[] version1Parts = version1.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                string[] version2Parts = version2.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);

                int length = version1Parts.Length <= version2Parts.Length ? version1Parts.Length : version2Parts.Length;

                for (int i = 0; i < length; i++)
                {
                    if (int.Parse(version1Parts[i]) > int.Parse(version2Parts[i]))
                    {
                        return 1;
                    }
                    else if (int.Parse(version1Parts[i]) < int.Parse(version2Parts[i]))
                    {
                        return -1;
                    }

                    continue;
                }

                if (version1Parts.Length == version2Parts.Length)
                {
                    return 0;
                }
                if (version1Parts.Length > version2Parts.Length)
                {
                    return 1;
                }
                return -1;
            }
            catch (Exception)
            {
                // A null argument, a non-numeric part such as "2b", or a part too big for int
                // throws inside the try and lands here: the whole strings are compared as ordinal
                // text, with null sorting first.
                return String.Compare(version1, version2, StringComparison.Ordinal);
            }
        }
    }
}
