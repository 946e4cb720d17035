/*
 * Chooses the XAML string table for the UI language, loads it and reads strings from it.
 * GetUICulture folds a Windows LCID into one of a fixed set of cultures.
 * InitStringResourcesForUICulture builds a relative URI from a path prefix plus that culture's
 * name and merges the loaded dictionary into the application's resources. GetLocalizedString then
 * looks keys up in those resources. Loading needs an existing Application object, since it writes
 * to Application.Current.Resources, and it must come before lookups, because a key that is not yet
 * loaded only yields an empty string.
 */
using System;
using System.Globalization;
using System.Windows;
using System.IO;
using System.Resources;
using System.Reflection;

namespace MelraRen
{
    class LocalizationUtil
    {
        /// <summary>
        /// Folds an LCID into the LCID of the culture whose string table is loaded, with several
        /// inputs sharing one result. For example, 0x801 and 0x2001 both return the culture for
        /// 0x3801, and 0x1004 returns the culture for 0x804. Any value that matches no case,
        /// including 0 or a negative number, returns the culture for 0x409. Results come from
        /// CultureInfo.GetCultureInfo, which returns cached read-only instances.
        /// </summary>
        internal static CultureInfo GetUICulture(int lcid)
        {
            switch (lcid)
            {
                case 0x401:   //1025
                case 0x801:   //2049
                case 0xC01:   //3073
                case 0x1001:  //4097
                case 0x1401:  //5121
                case 0x1801:  //6145
                case 0x1C01:  //7169
                case 0x2001:  //8193
                case 0x2401:  //9217
                case 0x2801:  //10241
                case 0x2C01:  //11265
                case 0x3001:  //12289
                case 0x3401:  //13313
                case 0x3801:  //14337
                case 0x3C01:  //15361
                case 0x4001:  //16385
                    return CultureInfo.GetCultureInfo(0x3801); // 14337

                case 0x804:  //2052
                case 0x1004: //4100
                    return CultureInfo.GetCultureInfo(0x804); // 2052

                case 0x404:  //1028
                    return CultureInfo.GetCultureInfo(0x404); // 1028

                case 0xC04:  //3076
                case 0x1404: //5124
                case 0x7C04: //31748
                    return CultureInfo.GetCultureInfo(0xC04); // 3076

                case 0x41A:  //1050
                case 0x101A: //4122
                    return CultureInfo.GetCultureInfo(0x41A); // 1050

                case 0x405: //1029
                    return CultureInfo.GetCultureInfo(0x405); // 1029

                case 0x406: //1030
                    return CultureInfo.GetCultureInfo(0x406); // 1030

                case 0x413: //1043
                case 0x813: //2067
                    return CultureInfo.GetCultureInfo(0x413); // 1043

                case 0x40B: //1035
                    return CultureInfo.GetCultureInfo(0x40B); // 1035

                case 0xC0C: //3084
                    return CultureInfo.GetCultureInfo(0xC0C); // 3084

                case 0x40C:  //1036
                case 0x80C:  //2060
                case 0x100C: //4108
                case 0x140C: //5132
                case 0x180C: //6156
                    return CultureInfo.GetCultureInfo(0x40C); // 1036

                case 0x407:  //1031
                case 0x807:  //2055
                case 0xC07:  //3079
                case 0x1007: //4103
                case 0x1407: //5127
                    return CultureInfo.GetCultureInfo(0x407); // 1031

                case 0x408: //1032
                    return CultureInfo.GetCultureInfo(0x408); // 1032

                case 0x40D: //1037
                    return CultureInfo.GetCultureInfo(0x40D); // 1037

                case 0x40E: //1038
                    return CultureInfo.GetCultureInfo(0x40E); // 1038

                case 0x421: //1057
                    return CultureInfo.GetCultureInfo(0x421); // 1057

                case 0x410: //1040
                case 0x810: //2064
                    return CultureInfo.GetCultureInfo(0x410); // 1040

                case 0x411: //1041
                    return CultureInfo.GetCultureInfo(0x411); // 1041

                case 0x412: //1042
                    return CultureInfo.GetCultureInfo(0x412); // 1042

                case 0x414: //1044
                case 0x814: //2068
                    return CultureInfo.GetCultureInfo(0x414); // 1044

                case 0x415: //1045
                    return CultureInfo.GetCultureInfo(0x415); // 1045

                case 0x816: //2070
                    return CultureInfo.GetCultureInfo(0x816); // 2070

                case 0x416: //1046
                    return CultureInfo.GetCultureInfo(0x416); // 1046

                case 0x418: //1048
                    return CultureInfo.GetCultureInfo(0x418); // 1048

                case 0x419: //1049
                    return CultureInfo.GetCultureInfo(0x419); // 1049

                case 0x41B: //1051
                    return CultureInfo.GetCultureInfo(0x41B); // 1051

                case 0x424: //1060
                    return CultureInfo.GetCultureInfo(0x424); // 1060

                case 0x80A: //2058
                    return CultureInfo.GetCultureInfo(0x80A); // 2058

                case 0xC0A:  //3082
                case 0x100A: //4106
                case 0x140A: //5130
                case 0x180A: //6154
                case 0x1C0A: //7178
                case 0x200A: //8202
                case 0x240A: //9226
                case 0x280A: //10250
                case 0x2C0A: //11274
                case 0x300A: //12298
                case 0x340A: //13322
                case 0x380A: //14346
                case 0x3C0A: //15370
                case 0x400A: //16394
                case 0x440A: //17418
                case 0x480A: //18442
                case 0x4C0A: //19466
                case 0x500A: //20490
                case 0x540A: //21514
                    return CultureInfo.GetCultureInfo(0xC0A); // 3082

                case 0x41D: //1053
                case 0x81D: //2077
                    return CultureInfo.GetCultureInfo(0x41D); // 1053

                case 0x41E: //1054
                    return CultureInfo.GetCultureInfo(0x41E); // 1054

                case 0x41F: //1055
                    return CultureInfo.GetCultureInfo(0x41F); // 1055

                // Every LCID not listed in the cases above lands here.
                default:
                    return CultureInfo.GetCultureInfo(0x409); //1033
            }
        }

        /// <summary>
        /// Loads one string table and merges it into Application.Current.Resources. The file name
        /// is pathToResourceXaml + culture name + ".xaml", so the prefix
        /// "/MelraRen;component/res/lang/StringResources." with a culture named fr-FR gives
        /// "/MelraRen;component/res/lang/StringResources.fr-FR.xaml". Assigning Source loads the
        /// XAML at once, and the catches rely on a missing file surfacing there as IOException.
        /// </summary>
        public static void InitStringResourcesForUICulture(int iLangID, string pathToResourceXaml, string neutralCultureName)
        {
            ResourceDictionary rd = new ResourceDictionary();
            Application app = Application.Current;
            Assembly ass = Assembly.GetExecutingAssembly();
            CultureInfo langSel = LocalizationUtil.GetUICulture(iLangID);

            // With no neutral culture named, this tries the exact culture, then its parent, then
            // en-US, and merges the first dictionary that loads. If en-US also fails, the
            // IOException leaves the method and nothing is merged.
            if (string.IsNullOrEmpty(neutralCultureName))
            {
                try
                {
                    rd.Source = new Uri(pathToResourceXaml + langSel.Name + ".xaml", UriKind.Relative);
                }
                catch (IOException) // The specified culture's xaml does not exist
                {
                    try
                    {
                        //try in the parent culture
                        rd.Source = new Uri(pathToResourceXaml + langSel.Parent.Name + ".xaml", UriKind.Relative);
                    }
                    catch (IOException) //The parent culture's xaml does not exist
                    {
                        //fall back to English (US)
                        rd.Source = new Uri(pathToResourceXaml + "en-US.xaml", UriKind.Relative);
                    }
                }

                app.Resources.MergedDictionaries.Add(rd);
            }
            else
            {
                // The assembly's NeutralResourcesLanguageAttribute, when present, replaces the
                // caller's neutral name, and only the first such attribute found is used.
                Object[] arr = ass.GetCustomAttributes(typeof(NeutralResourcesLanguageAttribute), true);
                if (arr.Length > 0)
                {
                    NeutralResourcesLanguageAttribute atti = (NeutralResourcesLanguageAttribute)arr[0];
                    neutralCultureName = atti.CultureName;
                }

                // When the selected culture is the neutral one, no string table is loaded, and
                // GetLocalizedString returns empty strings for keys not defined elsewhere.
                if (!langSel.Name.Equals(neutralCultureName))
                {
                    // Walks up the parent chain until a table loads. The loop stops at the first
                    // successful merge, or when langSel is the same object as
                    // CultureInfo.InvariantCulture (a reference comparison).
                    while (langSel != CultureInfo.InvariantCulture)
                    {
                        try
                        {
                            try
                            {
                                // A missing culture file is replaced by en-US in the same pass, so
                                // the outer catch and the move to the parent are reached when the
                                // en-US load also throws IOException.
                                rd.Source = new Uri(pathToResourceXaml + langSel.Name + ".xaml",
                                    UriKind.Relative);
                            }
                            catch (IOException) // The specified culture's xaml does not exist
                            {
                                //fall back to English (US)
                                rd.Source = new Uri(pathToResourceXaml + "en-US.xaml",
                                    UriKind.Relative);
                            }
                            app.Resources.MergedDictionaries.Add(rd);
                            // langSel is unchanged on success, so without this exit the same load
                            // and merge would run again.
                            break; // stringtable is found 
                        }
                        catch (IOException) //the stringtable of the language does not exist
                        {
                            // fall back to its parent language
                            langSel = langSel.Parent;
                        }
                    }
                }
            }

        } //end of method InitStringResourcesForUICulture
        
        /// <summary>
        /// Searches application resources, merged dictionaries included, through TryFindResource. A
        /// missing key gives string.Empty rather than null. A found value is returned through
        /// ToString, so a non-string resource comes back as its ToString text. Application.Current
        /// must exist before this is called.
        /// </summary>
        public static string GetLocalizedString(string resourceKey)
        {
            Object o = Application.Current.TryFindResource(resourceKey);

            if (o != null)
            {
                return o.ToString();
            }
            else
            {
                return string.Empty;
            }
        }
    }
}
