/*
 * Reads and edits the suffix at the end of an object name that encodes its tier, type and special
 * symbol, for example Tier2TileL. NameSuffixRegex, built once when the class loads from the
 * keyword and symbol arrays, does the matching. The Get methods return its groups, the Is methods
 * compare those groups or search the name text, and SetTier rewrites the tier digits in place.
 * TranslateToSymbol and TranslateToName map between the parallel symbol and name arrays.
 */
using System;
using System.Text.RegularExpressions;
using System.Text;
using System.Globalization;

namespace SollaRix.Client.CityBuilder.TilesRandomizer
{
    public static class TileNameParser
    {
        public static string TierKeyword = "Tier";
        /// <summary>
        /// Order matters here: IsTile reads entry 0 and IsTrap reads entry 1. The array goes into
        /// NameSuffixRegex only once, when the class loads, so later edits change those two checks
        /// but not the pattern.
        /// </summary>
        public static string[] ObjectTypeKeywords = new[] { "Tile", "Trap", "Building", "RoadBlock", "ResourceSack", "ChampionGrave" };
        /// <summary>
        /// IsRotatableTrap searches for these as case-sensitive substrings anywhere in a name.
        /// </summary>
        public static string[] RotatableTraps = new[] { "Ballista", "Diskthrower", "WallMines", "FloorMines", "Treadmill" };
        /*
         * B - прямой
         * L - угол
         * X - крест
         * T - трипод
         * S - старт
         * G - resource sack
         * M - champion grave
         * O - other
         * */
        public static char[] ObjectSpecialSymbols = new[] { 'B', 'L', 'X', 'T', 'S', 'G', 'M', 'O'};
        /// <summary>
        /// Becomes the upper bound in {0,N}, so the special symbol is optional and at most one
        /// character long.
        /// </summary>
        public static ushort MaxSpecialSymbols = 1;
        public static readonly String[] TileSpecialSymbols = { "B", "L", "X", "T", "S" };
        /// <summary>
        /// Parallel to TileSpecialSymbols by index: Straight goes with B, Turn with L, Cross with
        /// X, T with T and Start with S.
        /// </summary>
        public static readonly String[] TileSpecialNames = { "Straight", "Turn", "Cross", "T", "Start" };
        /// <summary>
        /// Declared after the fields it reads, because static initializers run in text order;
        /// placed earlier, it would see their default values. With the current values the pattern
        /// is Tier(\d+)(Tile|Trap|Building|RoadBlock|ResourceSack|ChampionGrave)([BLXTSGMO]{0,1})$,
        /// ignoring case.
        /// </summary>
        public static readonly Regex NameSuffixRegex = ConstructNameSuffixRegex(TierKeyword, ObjectTypeKeywords, ObjectSpecialSymbols, MaxSpecialSymbols);
        /// <summary>
        /// A separate, case-sensitive pattern that accepts only the Tile type followed by exactly
        /// one of B, S, L, T or X, and captures the tier and the symbol.
        /// </summary>
        public static readonly Regex TileNameRegex = new Regex(@"Tier(\d+)Tile([BSLTX]{1})$");
        public static bool IsObjectNameValid(this string name)
        {
            return NameSuffixRegex.IsMatch(name);
        }

        public static string GetObjectNameSuffix(this string name)
        {
            // The pattern is anchored only at the end, so any prefix is allowed, and group 0 is
            // the whole matched suffix. For example, ForestTier2TileL yields Tier2TileL.
            Match match = NameSuffixRegex.Match(name);
            // Groups.Count reflects the number of groups in the pattern, so this count check and
            // the ones below hold whenever the match succeeds.
            if (match.Success && match.Groups.Count >= 1)
            {
                return match.Groups[0].Value;
            }
            return String.Empty;
        }

        public static short GetObjectTier(this string name)
        {
            Match match = NameSuffixRegex.Match(name);
            if (match.Success && match.Groups.Count >= 2)
            {
                string tierString = match.Groups[1].Value;
                short tier;
                // Returns -1 when there is no match, and also when the digits exceed the short
                // range, as in Tier40000Tile.
                if (Int16.TryParse(tierString, out tier))
                {
                    return tier;
                }
                return -1;
            }
            return -1;
        }

        public static string GetObjectType(this string name)
        {
            Match match = NameSuffixRegex.Match(name);
            if (match.Success && match.Groups.Count >= 3)
            {
                // Returns the type as written in the name, because matching ignores case. A name
                // ending in tier1tile gives tile, which the ordinal compares in IsTile and IsTrap
                // do not accept.
                return match.Groups[2].Value;
            }
            return String.Empty;
        }

        public static string SetTier(this string name, short tier)
        {
            // An invalid name gives an empty string, not the input.
            if (!IsObjectNameValid(name))
                return String.Empty;
            Match match = NameSuffixRegex.Match(name);
            if (match.Success && match.Groups.Count >= 2)
            {
                Group tierGroup = match.Groups[1];
                string tierString = tierGroup.Value;
                short parsedTier;
                if (Int16.TryParse(tierString, out parsedTier))
                {
                    // The same tier returns the input unchanged.
                    if (parsedTier == tier)
                        return name;
                    // Replaces only the captured digits, at the group's index in the original
                    // string. For example, CaveTier2TrapX with tier 5 becomes CaveTier5TrapX, and
                    // tier 12 gives CaveTier12TrapX. A negative tier writes a minus sign, which
                    // \d+ does not match afterwards.
                    name = name.Remove(tierGroup.Index, tierGroup.Length);
                    var result = name.Insert(tierGroup.Index, tier.ToString(CultureInfo.InvariantCulture));
                    return result;
                }
            }
            // Reached when the tier digits overflow a short.
            return String.Empty;
        }

        public static bool IsTile(this string name)
        {
            return GetObjectType(name) == ObjectTypeKeywords[0];
        }

        public static string GetObjectSpecialSymbol(this string name)
        {
            Match match = NameSuffixRegex.Match(name);
            if (match.Success && match.Groups.Count >= 4)
            {
                return match.Groups[3].Value;
            }
            return String.Empty;
        }

        public static bool IsStraightTile(this string name)
        {
            // Matches only an upper-case B, even though the pattern itself ignores case.
            if (GetObjectSpecialSymbol(name) == "B") {
                return true;
            }
            return false;
        }

        public static bool IsStartTile(this string name)
        {
            // True for any valid name whose symbol is S, whatever its type, and for any name
            // containing start in any case, even one that fails the pattern.
            return GetObjectSpecialSymbol(name) == TileSpecialSymbols[4] || name.ToLower().Contains("start");
        }

        public static bool IsTrap(this string name)
        {
            return GetObjectType(name) == ObjectTypeKeywords[1];
        }

        public static bool IsBuilding(this string name)
        {
            return GetObjectType(name) == "Building";
        }

        public static bool IsTavern(this string name)
        {
            // Checks the building type first, then searches the whole lower-cased name.
            return IsBuilding(name) && name.ToLower().Contains("tavern");
        }

        public static bool IsMagicForge(this string name)
        {
            return IsBuilding(name) && name.ToLower().Contains("magicforge");
        }

        public static bool IsStraightTileSpecialSymbol(this string symbol)
        {
            return TileSpecialSymbols[0] == symbol;
        }

        public static bool IsStartTileSpecialSymbol(this string symbol)
        {
            return TileSpecialSymbols[4] == symbol;
        }

        public static bool IsRotatableTrap(this string trapName)
        {
            // A case-sensitive substring test against the whole name; it does not check that the
            // name is a trap.
            foreach (var rotatableTrapType in RotatableTraps)
            {
                if (trapName.Contains(rotatableTrapType))
                {
                    return true;
                }
            }
            return false;
        }

        public static string TranslateToSymbol(string name)
        {
            // An unknown name gives an empty string, and the length check keeps the index inside
            // the other array. For example, Turn gives L.
            var index = Array.IndexOf(TileSpecialNames, name);
            return index < 0 || index >= TileSpecialSymbols.Length ? String.Empty : TileSpecialSymbols[index];
        }

        public static string TranslateToName(string symbol)
        {
            var index = Array.IndexOf(TileSpecialSymbols, symbol);
            return index < 0 || index >= TileSpecialNames.Length ? String.Empty : TileSpecialNames[index];
        }

        /// <summary>
        /// Joins the tier keyword, a digits group, an alternation of the type keywords, and a
        /// character class repeated 0 to maxSpecialSymbolsCount times, anchored at the end.
        /// Keywords and symbols are appended unescaped, so they are read as regex syntax. An empty
        /// keyword list leaves the type group unclosed, and the Regex constructor throws.
        /// </summary>
        private static Regex ConstructNameSuffixRegex(String tierKeyword, string[] objectTypeKeywords, char[] specialSymbols, ushort maxSpecialSymbolsCount = 1)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(tierKeyword);
            sb.Append(@"(\d+)");
            sb.Append('(');
            {
                int i = 0;
                int count = objectTypeKeywords.Length;
                for (; i < count; i++)
                {
                    sb.Append(objectTypeKeywords[i]);
                    // Puts a separator after every keyword except the last, which closes the group
                    // instead.
                    sb.Append(i == count - 1 ? ')' : '|');
                }
            }
            sb.Append('(');
            sb.Append('[');
            for (int i = 0, count = specialSymbols.Length; i < count; i++)
            {
                sb.Append(specialSymbols[i]);
            }
            sb.Append(']');
            sb.Append("{0,");
            sb.Append(maxSpecialSymbolsCount);
            sb.Append('}');
            sb.Append(')');
            sb.Append('$');
            return new Regex(sb.ToString(), RegexOptions.IgnoreCase);
        }
    }
}
