// Stand-in for the ArabicSupport plugin (Arabic text fixing for Unity text, which neither joins
// Arabic letters nor lays text out right to left). Fix joins each Arabic letter into the
// presentation form its neighbours call for, makes lam-alef ligatures, and reverses each line so a
// left-to-right renderer shows it right: "سلام" becomes "ﻡﻼﺳ". Runs of Latin letters and digits
// keep their order. A line with no Arabic in it is returned unchanged.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        // letter, isolated, final, initial, medial (0: the letter has no such form).
        // Letters with no initial/medial form join only to the letter before them.
        static readonly int[,] Letters =
        {
            { 0x0621, 0xFE80, 0, 0, 0 },                   // hamza (joins neither side)
            { 0x0622, 0xFE81, 0xFE82, 0, 0 },              // alef with madda
            { 0x0623, 0xFE83, 0xFE84, 0, 0 },              // alef with hamza above
            { 0x0624, 0xFE85, 0xFE86, 0, 0 },              // waw with hamza
            { 0x0625, 0xFE87, 0xFE88, 0, 0 },              // alef with hamza below
            { 0x0626, 0xFE89, 0xFE8A, 0xFE8B, 0xFE8C },    // yeh with hamza
            { 0x0627, 0xFE8D, 0xFE8E, 0, 0 },              // alef
            { 0x0628, 0xFE8F, 0xFE90, 0xFE91, 0xFE92 },    // beh
            { 0x0629, 0xFE93, 0xFE94, 0, 0 },              // teh marbuta
            { 0x062A, 0xFE95, 0xFE96, 0xFE97, 0xFE98 },    // teh
            { 0x062B, 0xFE99, 0xFE9A, 0xFE9B, 0xFE9C },    // theh
            { 0x062C, 0xFE9D, 0xFE9E, 0xFE9F, 0xFEA0 },    // jeem
            { 0x062D, 0xFEA1, 0xFEA2, 0xFEA3, 0xFEA4 },    // hah
            { 0x062E, 0xFEA5, 0xFEA6, 0xFEA7, 0xFEA8 },    // khah
            { 0x062F, 0xFEA9, 0xFEAA, 0, 0 },              // dal
            { 0x0630, 0xFEAB, 0xFEAC, 0, 0 },              // thal
            { 0x0631, 0xFEAD, 0xFEAE, 0, 0 },              // reh
            { 0x0632, 0xFEAF, 0xFEB0, 0, 0 },              // zain
            { 0x0633, 0xFEB1, 0xFEB2, 0xFEB3, 0xFEB4 },    // seen
            { 0x0634, 0xFEB5, 0xFEB6, 0xFEB7, 0xFEB8 },    // sheen
            { 0x0635, 0xFEB9, 0xFEBA, 0xFEBB, 0xFEBC },    // sad
            { 0x0636, 0xFEBD, 0xFEBE, 0xFEBF, 0xFEC0 },    // dad
            { 0x0637, 0xFEC1, 0xFEC2, 0xFEC3, 0xFEC4 },    // tah
            { 0x0638, 0xFEC5, 0xFEC6, 0xFEC7, 0xFEC8 },    // zah
            { 0x0639, 0xFEC9, 0xFECA, 0xFECB, 0xFECC },    // ain
            { 0x063A, 0xFECD, 0xFECE, 0xFECF, 0xFED0 },    // ghain
            { 0x0640, 0x0640, 0x0640, 0x0640, 0x0640 },    // tatweel (joins both sides, one shape)
            { 0x0641, 0xFED1, 0xFED2, 0xFED3, 0xFED4 },    // feh
            { 0x0642, 0xFED5, 0xFED6, 0xFED7, 0xFED8 },    // qaf
            { 0x0643, 0xFED9, 0xFEDA, 0xFEDB, 0xFEDC },    // kaf
            { 0x0644, 0xFEDD, 0xFEDE, 0xFEDF, 0xFEE0 },    // lam
            { 0x0645, 0xFEE1, 0xFEE2, 0xFEE3, 0xFEE4 },    // meem
            { 0x0646, 0xFEE5, 0xFEE6, 0xFEE7, 0xFEE8 },    // noon
            { 0x0647, 0xFEE9, 0xFEEA, 0xFEEB, 0xFEEC },    // heh
            { 0x0648, 0xFEED, 0xFEEE, 0, 0 },              // waw
            { 0x0649, 0xFEEF, 0xFEF0, 0, 0 },              // alef maksura
            { 0x064A, 0xFEF1, 0xFEF2, 0xFEF3, 0xFEF4 },    // yeh
        };

        // alef kind, lam-alef isolated, lam-alef final.
        static readonly int[,] LamAlef =
        {
            { 0x0622, 0xFEF5, 0xFEF6 },
            { 0x0623, 0xFEF7, 0xFEF8 },
            { 0x0625, 0xFEF9, 0xFEFA },
            { 0x0627, 0xFEFB, 0xFEFC },
        };

        const char Lam = '\u0644';
        const int Isolated = 1, Final = 2, Initial = 3, Medial = 4;

        /// <summary>Fixes the text keeping its vowel marks and its digits as they are.</summary>
        public static string Fix(string str)
        {
            return Fix(str, true, false);
        }

        /// <summary>
        /// Fixes the text. showTashkeel false drops the vowel marks (tashkeel); useHinduNumbers true
        /// writes the digits 0-9 as Arabic-Indic digits (٠-٩).
        /// </summary>
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }
            string[] lines = str.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i];
                string end = "";
                if (line.EndsWith("\r"))
                {
                    line = line.Substring(0, line.Length - 1);
                    end = "\r";
                }
                if (HasArabic(line))
                {
                    lines[i] = Reorder(Shape(line, showTashkeel, useHinduNumbers)) + end;
                }
            }
            return string.Join("\n", lines);
        }

        // Shapes the line in reading order. Each item is one letter (or ligature, or other
        // character) followed by its vowel marks.
        static List<string> Shape(string line, bool showTashkeel, bool useHinduNumbers)
        {
            List<string> items = new List<string>();
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (IsMark(c))
                {
                    if (showTashkeel)
                    {
                        AddMark(items, c);
                    }
                    continue;
                }
                if (useHinduNumbers && c >= '0' && c <= '9')
                {
                    c = (char)(0x0660 + (c - '0'));
                }
                int row = Row(c);
                if (row < 0)
                {
                    items.Add(c.ToString());
                    continue;
                }

                int prev = Neighbour(line, i, -1);
                int next = Neighbour(line, i, 1);
                bool joinsPrev = row > 0 && prev >= 0 && JoinsNext(line[prev]);

                int ligature = c == Lam && next >= 0 ? LamAlefRow(line[next]) : -1;
                if (ligature >= 0)
                {
                    StringBuilder item = new StringBuilder();
                    item.Append((char)LamAlef[ligature, joinsPrev ? 2 : 1]);
                    for (int k = i + 1; k < next; k++)
                    {
                        if (showTashkeel)
                        {
                            item.Append(line[k]);
                        }
                    }
                    items.Add(item.ToString());
                    i = next;
                    continue;
                }

                bool joinsNext = Letters[row, Initial] != 0 && next >= 0 && Row(line[next]) > 0;
                int form = joinsPrev ? (joinsNext ? Medial : Final) : (joinsNext ? Initial : Isolated);
                items.Add(((char)Letters[row, form]).ToString());
            }
            return items;
        }

        // Gives the items in display order for a left-to-right renderer: right-to-left text is
        // reversed, a run of Latin letters and digits (with what lies between them) keeps its order.
        static string Reorder(List<string> items)
        {
            StringBuilder sb = new StringBuilder();
            int j = items.Count - 1;
            while (j >= 0)
            {
                if (IsLeftToRight(items[j][0]))
                {
                    int start = j;
                    for (int k = j - 1; k >= 0 && !IsArabic(items[k][0]); k--)
                    {
                        if (IsLeftToRight(items[k][0]))
                        {
                            start = k;
                        }
                    }
                    for (int k = start; k <= j; k++)
                    {
                        sb.Append(items[k]);
                    }
                    j = start - 1;
                }
                else
                {
                    sb.Append(Mirror(items[j]));
                    j--;
                }
            }
            return sb.ToString();
        }

        static void AddMark(List<string> items, char mark)
        {
            if (items.Count == 0)
            {
                items.Add(mark.ToString());
            }
            else
            {
                items[items.Count - 1] += mark;
            }
        }

        // Index of the nearest character before (step -1) or after (step 1) that is not a mark.
        static int Neighbour(string line, int i, int step)
        {
            for (int k = i + step; k >= 0 && k < line.Length; k += step)
            {
                if (!IsMark(line[k]))
                {
                    return k;
                }
            }
            return -1;
        }

        // Row of the letter in Letters, or -1. Row 0 is hamza, which joins to nothing.
        static int Row(char c)
        {
            for (int r = 0; r < Letters.GetLength(0); r++)
            {
                if (Letters[r, 0] == c)
                {
                    return r;
                }
            }
            return -1;
        }

        static bool JoinsNext(char c)
        {
            int row = Row(c);
            return row >= 0 && Letters[row, Initial] != 0;
        }

        static int LamAlefRow(char c)
        {
            for (int r = 0; r < LamAlef.GetLength(0); r++)
            {
                if (LamAlef[r, 0] == c)
                {
                    return r;
                }
            }
            return -1;
        }

        static bool IsMark(char c)
        {
            return (c >= '\u064B' && c <= '\u065F') || c == '\u0670';
        }

        static bool IsDigit(char c)
        {
            return (c >= '0' && c <= '9') || (c >= '\u0660' && c <= '\u0669') || (c >= '\u06F0' && c <= '\u06F9');
        }

        static bool IsArabic(char c)
        {
            if (IsDigit(c))
            {
                return false;
            }
            return (c >= '\u0600' && c <= '\u06FF') || (c >= '\u0750' && c <= '\u077F')
                || (c >= '\uFB50' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF');
        }

        static bool HasArabic(string s)
        {
            foreach (char c in s)
            {
                if (IsArabic(c))
                {
                    return true;
                }
            }
            return false;
        }

        static bool IsLeftToRight(char c)
        {
            return IsDigit(c) || (char.IsLetter(c) && !IsArabic(c));
        }

        // Brackets in right-to-left text face the other way once the text is reversed.
        static string Mirror(string item)
        {
            const string pairs = "()[]{}<>";
            int p = item.Length == 1 ? pairs.IndexOf(item[0]) : -1;
            return p < 0 ? item : pairs[p ^ 1].ToString();
        }
    }
}
