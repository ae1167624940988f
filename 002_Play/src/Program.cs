/*
 * Walks a digital cinema package folder by way of its asset map: assets flagged as packing lists
 * are opened, and each text/xml asset they list is resolved back through the asset map to a file
 * that is read as a composition playlist. The first reel's asset count is written to debug output.
 * The SMPTE form (ASSETMAP.xml) and the Interop form (ASSETMAP) are handled by two parallel blocks
 * that differ only in schema types. Each block builds an Id-to-chunks dictionary from the asset
 * map first, and its inner loops depend on it. CleanName and Match are string helpers for
 * normalizing and consuming names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using LinqKit;
using Utils;
using Utils.Schemas.SMPTE.AM;
using Utils.Schemas.SMPTE.CPL;
using Utils.Schemas.SMPTE.PKL;
using Utils.Schemas.SiteList;

namespace Play
{
    public static class Program
    {
        /// <summary>
        /// \W matches any character that is not a letter, digit or underscore, so CleanName removes
        /// spaces and punctuation through it.
        /// </summary>
        private static readonly Regex _reNotWord = new Regex(@"\W", RegexOptions.Compiled);
        /// <summary>
        /// Lookups go through the invariant-culture ignore-case comparer, so "vol" and "VOL" both
        /// match "Vol".
        /// </summary>
        private static readonly HashSet<string> _rgEpisodic = new HashSet<string>(new[]
                                                                                  {"Volume", "Volumes", "Vol", "Episode", "Episodes", "Chapter", "Chapters", "Part", "Parts", "Series"}, StringComparer.InvariantCultureIgnoreCase);
        /// <summary>
        /// A plain list with no comparer, so a Contains check on it is case-sensitive, unlike the
        /// set above.
        /// </summary>
        private static readonly List<string> _rgTV = new List<string>(new[] {"TV", "Television", "Adult", "Erotic", "Short", "Series"});

        private class TestClass
        {
            public int MyProperty { get; set; }
        }

        /// <summary>
        /// Each list property is written as a wrapper element named after the property, holding one
        /// DeliveryMethod element per item.
        /// </summary>
        [Serializable, XmlType, XmlRoot(IsNullable = true)]
        public class FacilityInfoType
        {
            [XmlArrayItem("DeliveryMethod", IsNullable = false)]
            public List<DeliveryMethodType> KDMDeliveryMethodList { get; set; }
            [XmlArrayItem("DeliveryMethod", IsNullable = false)]
            public List<DeliveryMethodType> Foo { get; set; }

            /// <summary>
            /// Both lists start empty rather than null, so callers can add to them at once and
            /// serialization emits empty wrappers instead of omitting them.
            /// </summary>
            public FacilityInfoType()
            {
                KDMDeliveryMethodList = new List<DeliveryMethodType>();
                Foo = new List<DeliveryMethodType>();
            }
        }

        [Serializable, XmlType, XmlRoot(IsNullable = true)]
        public class DeliveryMethodType
        {
            /// <summary>
            /// An element named Email is read into an EmailType instance stored here as object.
            /// </summary>
            [XmlElement("Email", typeof (EmailType))]
            public object Item { get; set; }
        }

        [Serializable, XmlType, XmlRoot(IsNullable = true)]
        public class EmailType
        {
            public string EmailName { get; set; }

            public string EmailAddress { get; set; }
        }

        public static void Main(string[] args)
        {
            if (args.Length > 0)
                DCP(args[0]);
            else
                DCP();
        }

        /// <summary>
        /// The argument must be the package folder itself, since the asset map and all chunk paths
        /// are joined directly onto it.
        /// </summary>
        public static void DCP(string packingListPath = @"\\fileserver.example\public\DCPs\BBB-VAR-CQJ2K_TST-2_C_EN-EN_INT-AA_51_2K_UPG_20111219_DSPL_OV")
        {
            // These schema types are handed to every serializer as extra known types. The null
            // check skips types in the global namespace, whose Namespace is null.
            Type[] rgTypes = typeof (Utils.Schemas.SiteList.SiteList).Assembly.GetTypes().Where(t => (t.Namespace != null) && t.Namespace.StartsWith("Utils.Schemas.")).ToArray();

            string path = Path.Combine(packingListPath, "ASSETMAP.xml");
            if (File.Exists(path))
            {
                using (FileStream fs = File.OpenRead(path))
                {
                    XmlSerializer<AssetMapType> xs = new XmlSerializer<AssetMapType>(rgTypes);
                    XmlSerializer<PackingListType> xsPkl = new XmlSerializer<PackingListType>(rgTypes);
                    XmlSerializer<CompositionPlaylistType> xsCpl = new XmlSerializer<CompositionPlaylistType>(rgTypes);
                    AssetMapType am = xs.Deserialize(fs);
                    // Maps each asset Id to where its file lives, so packing-list entries, which
                    // carry only Ids, can be located. A duplicate Id in the asset map makes
                    // ToDictionary throw.
                    Dictionary<string, List<ChunkType>> dictionary = am.AssetList.ToDictionary(a => a.Id, a => a.ChunkList);
                    // In the SMPTE schema PackingList is a boolean flag, whereas the Interop
                    // branch tests it against null.
                    foreach (Utils.Schemas.SMPTE.AM.AssetType assetType in am.AssetList.Where(a => a.PackingList))
                    {
                        foreach (ChunkType chunkType in assetType.ChunkList)
                        {
                            string pathPkl = chunkType.Path.TrimStart("file://", StringComparison.CurrentCulture).TrimStart("/", StringComparison.CurrentCulture);
                            string pathActualPkl = Path.Combine(packingListPath, pathPkl);
                            // A missing packing list is logged and skipped, so the rest of the
                            // package is still read.
                            if (!File.Exists(pathActualPkl))
                            {
                                Debug.WriteLine($"PackingList path missing: {pathPkl}");
                                continue;
                            }
                            using (FileStream fsPkl = File.OpenRead(pathActualPkl))
                            {
                                PackingListType pkl = xsPkl.Deserialize(fsPkl);
                                // An Id mismatch is only logged, and the packing list is processed
                                // anyway.
                                if (pkl.Id != assetType.Id)
                                {
                                    Debug.WriteLine($"PackingList {pathPkl} has wrong Id {pkl.Id}");
                                }
                                // Only the part before ";" is compared, so a type carrying MIME
                                // parameters such as "text/xml;asdcpKind=CPL" still counts as XML.
                                foreach (Utils.Schemas.SMPTE.PKL.AssetType asset in pkl.AssetList.Where(a => a.Type.TrimAfter(";", StringComparison.CurrentCulture) == "text/xml"))
                                {
                                    // Throws KeyNotFoundException if the packing list names an Id
                                    // the asset map does not contain.
                                    foreach (ChunkType chunkType1 in dictionary[asset.Id])
                                    {
                                        string pathCpl = chunkType1.Path.TrimStart("file://", StringComparison.CurrentCulture).TrimStart("/", StringComparison.CurrentCulture);
                                        // An XmlReader is used instead of the stream so
                                        // CanDeserialize can test the root element first, and XML
                                        // files that are not playlists are skipped.
                                        using (XmlReader reader = XmlReader.Create(Path.Combine(packingListPath, pathCpl)))
                                        {
                                            if (xsCpl.CanDeserialize(reader))
                                            {
                                                CompositionPlaylistType cpl = xsCpl.Deserialize(reader);
                                                // Throws if the playlist has no reels.
                                                List<GenericAssetType> okay = cpl.ReelList[0].AssetList;
                                                Debug.WriteLine($"CompositionPlaylist {cpl.Id}: {okay.Count} assets in the first reel");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Runs after the SMPTE block, not instead of it, so a folder holding both asset maps
            // is read twice.
            string path2 = Path.Combine(packingListPath, "ASSETMAP");
            if (File.Exists(path2))
            {
                using (FileStream fs = File.OpenRead(path2))
                {
                    XmlSerializer<Utils.Schemas.INTEROP.AM.AssetMapType> xs = new XmlSerializer<Utils.Schemas.INTEROP.AM.AssetMapType>(rgTypes);
                    XmlSerializer<Utils.Schemas.INTEROP.PKL.PackingListType> xsPkl = new XmlSerializer<Utils.Schemas.INTEROP.PKL.PackingListType>(rgTypes);
                    XmlSerializer<Utils.Schemas.INTEROP.CPL.CompositionPlaylistType> xsCpl = new XmlSerializer<Utils.Schemas.INTEROP.CPL.CompositionPlaylistType>(rgTypes);
                    Utils.Schemas.INTEROP.AM.AssetMapType am = xs.Deserialize(fs);
                    Dictionary<string, List<Utils.Schemas.INTEROP.AM.ChunkType>> dictionary = am.AssetList.ToDictionary(a => a.Id, a => a.ChunkList);
                    // The Interop asset map marks packing lists with a present PackingList element
                    // rather than a true flag.
                    foreach (Utils.Schemas.INTEROP.AM.AssetType assetType in am.AssetList.Where(a => a.PackingList != null))
                    {
                        foreach (Utils.Schemas.INTEROP.AM.ChunkType chunkType in assetType.ChunkList)
                        {
                            string pathPkl = chunkType.Path.TrimStart("file://", StringComparison.CurrentCulture).TrimStart("/", StringComparison.CurrentCulture);
                            string pathActualPkl = Path.Combine(packingListPath, pathPkl);
                            if (!File.Exists(pathActualPkl))
                            {
                                Debug.WriteLine($"PackingList path missing: {pathPkl}");
                                continue;
                            }
                            using (FileStream fsPkl = File.OpenRead(pathActualPkl))
                            {
                                Utils.Schemas.INTEROP.PKL.PackingListType pkl = xsPkl.Deserialize(fsPkl);
                                if (pkl.Id != assetType.Id)
                                {
                                    Debug.WriteLine($"PackingList {pathPkl} has wrong Id {pkl.Id}");
                                }
                                foreach (Utils.Schemas.INTEROP.PKL.AssetType asset in pkl.AssetList.Where(a => a.Type.TrimAfter(";", StringComparison.CurrentCulture) == "text/xml"))
                                {
                                    // Same Id lookup as the SMPTE block, with the same exception
                                    // for unknown Ids.
                                    foreach (Utils.Schemas.INTEROP.AM.ChunkType chunkType1 in dictionary[asset.Id])
                                    {
                                        string pathCpl = chunkType1.Path.TrimStart("file://", StringComparison.CurrentCulture).TrimStart("/", StringComparison.CurrentCulture);
                                        using (XmlReader reader = XmlReader.Create(Path.Combine(packingListPath, pathCpl)))
                                        {
                                            if (xsCpl.CanDeserialize(reader))
                                            {
                                                Utils.Schemas.INTEROP.CPL.CompositionPlaylistType cpl = xsCpl.Deserialize(reader);
                                                List<Utils.Schemas.INTEROP.CPL.GenericAssetType> okay = cpl.ReelList[0].AssetList;
                                                Debug.WriteLine($"CompositionPlaylist {cpl.Id}: {okay.Count} assets in the first reel");
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Order matters: non-word characters go first, then accents, then case. Example:
        /// "Café-Noir" loses the hyphen to "CaféNoir", then becomes "CafeNoir" and "cafenoir".
        /// ToLower uses the current culture.
        /// </summary>
        public static string CleanName(string str)
        {
            str = _reNotWord.Replace(str, "");
            str = str.RemoveDiacritics();
            str = str.ToLower();
            return str;
        }

        /// <summary>
        /// Returns the items whose key occurs in cd, ignoring case, in input order. Each hit
        /// replaces that first occurrence in cd with one space, so later keys cannot match the same
        /// text and the caller sees what is left. Example: cd "Tom Hanks Meg Ryan" with key "meg
        /// ryan" found at index 10 leaves "Tom Hanks  ". A key longer than the remaining cd is
        /// skipped without searching.
        /// </summary>
        private static IEnumerable<T> Match<T>(IEnumerable<T> list, Func<T, string> keyFunc, ref string cd)
        {
            List<T> rg = new List<T>();
            foreach (T person in list)
            {
                string key = keyFunc.Invoke(person);
                if (key.Length > cd.Length)
                {
                    continue;
                }
                int index = cd.IndexOf(key, StringComparison.InvariantCultureIgnoreCase);
                if (index < 0)
                    continue;
                rg.Add(person);
                cd = cd.Substring(0, index) + " " + cd.Substring(index + key.Length);
            }
            return rg;
        }
    }
}
