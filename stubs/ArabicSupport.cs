// Stand-in for the ArabicSupport plug-in (ArabicFixer.Fix): the engine's text widgets draw
// characters left to right without shaping, so Arabic text is handed to them already shaped and
// in visual order. Written from the Unicode joining rules: each Arabic letter takes its isolated,
// final, initial or medial form (Arabic Presentation Forms-B), lam + alef becomes the ligature,
// and each line is reversed for right-to-left display with runs of digits and Latin kept left to
// right. Text without Arabic letters passes unchanged.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport {
	public static class ArabicFixer {
		// Joining type of U+0621..U+064A: U joins to neither side (hamza), R only to the letter before,
		// D to both sides, C joins but has no forms (tatweel), - not a letter with forms.
		const string types = "URRRRDRDRDDDDDRRRRDDDDDDDD-----CDDDDDDDRRD";
		// Alefs that form the lam-alef ligatures U+FEF5.. (isolated, final pairs) in this order.
		const string alefs = "\u0622\u0623\u0625\u0627";
		const string mirrored = "()[]{}<>";
		// The forms of each letter follow each other from U+FE80: isolated, final, initial, medial.
		static readonly int[] first = new int[types.Length];

		static ArabicFixer() {
			int code = 0xFE80;
			for (int i = 0; i < types.Length; i++) {
				first[i] = code;
				code += types[i] == 'D' ? 4 : types[i] == 'R' ? 2 : types[i] == 'U' ? 1 : 0;
			}
		}

		public static string Fix(string text) {
			if (text == null) return null;
			string[] lines = text.Split('\n');
			for (int i = 0; i < lines.Length; i++) {
				string line = lines[i].TrimEnd('\r');
				lines[i] = Order(Shape(line)) + lines[i].Substring(line.Length);
			}
			return string.Join("\n", lines);
		}

		static char Type(char c) {
			if (c >= '\u0621' && c <= '\u064A') return types[c - 0x0621];
			if ((c >= '\u064B' && c <= '\u065F') || c == '\u0670') return 'T';	// marks: joining looks past them
			return '-';
		}

		static string Shape(string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i], t = Type(c);
				if (t == '-' || t == 'T' || t == 'C') { sb.Append(c); continue; }
				int p = i - 1, n = i + 1;
				while (p >= 0 && Type(s[p]) == 'T') p--;
				while (n < s.Length && Type(s[n]) == 'T') n++;
				char pt = p >= 0 ? Type(s[p]) : '-', nt = n < s.Length ? Type(s[n]) : '-';
				bool joinsPrev = t != 'U' && (pt == 'D' || pt == 'C');
				bool joinsNext = t == 'D' && (nt == 'D' || nt == 'R' || nt == 'C');
				int alef = n < s.Length && c == '\u0644' ? alefs.IndexOf(s[n]) : -1;
				if (alef >= 0) {
					sb.Append((char)(0xFEF5 + 2 * alef + (joinsPrev ? 1 : 0))).Append(s, i + 1, n - i - 1);
					i = n;
					continue;
				}
				int form = joinsPrev && joinsNext ? 3 : joinsNext ? 2 : joinsPrev ? 1 : 0;
				sb.Append((char)(first[c - 0x0621] + form));
			}
			return sb.ToString();
		}

		static bool Rtl(char c) {
			return !char.IsDigit(c) && ((c >= '\u0590' && c <= '\u08FF') || (c >= '\uFB1D' && c <= '\uFDFF') || (c >= '\uFE70' && c <= '\uFEFF'));
		}
		static bool Ltr(char c) { return char.IsLetterOrDigit(c) && !Rtl(c); }

		// Reverses the line; a left-to-right run stays as it is, and a letter keeps its marks after
		// it. A run from a Latin letter goes to its last letter or digit before Arabic, with what
		// lies between; a number after Arabic is a run of its own (digits, inner separators).
		static string Order(string s) {
			bool rtl = false;
			foreach (char c in s) rtl |= Rtl(c);
			if (!rtl) return s;
			var units = new List<string>();
			for (int i = 0, j; i < s.Length; i = j) {
				j = i + 1;
				if (Ltr(s[i])) {
					if (char.IsDigit(s[i]))
						while (j < s.Length && (char.IsDigit(s[j]) || (j + 1 < s.Length && ".,:/".IndexOf(s[j]) >= 0 && char.IsDigit(s[j + 1])))) j++;
					else
						for (int k = j; k < s.Length && !Rtl(s[k]); k++) if (Ltr(s[k])) j = k + 1;
					units.Add(s.Substring(i, j - i));
					continue;
				}
				while (j < s.Length && Type(s[j]) == 'T') j++;
				int m = mirrored.IndexOf(s[i]);
				units.Add(m >= 0 ? mirrored[m ^ 1].ToString() : s.Substring(i, j - i));
			}
			units.Reverse();
			return string.Concat(units);
		}
	}
}
