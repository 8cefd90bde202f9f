// Replacement for the ArabicSupport text shaper: ArabicFixer.Fix, written from the game's calls to it.
// The engine draws text left to right with no shaping, so each Arabic letter is given its contextual
// form from Unicode's Arabic Presentation Forms-B and each line is turned around for left-to-right drawing.
using System.Collections.Generic;
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// Letter, its first presentation form (isolated, then final, initial, medial) and how many it has:
		// 1 joins nothing, 2 joins only the letter before it, 4 joins on both sides.
		static readonly int[] letters =
		{
			0x0621, 0xFE80, 1, 0x0622, 0xFE81, 2, 0x0623, 0xFE83, 2, 0x0624, 0xFE85, 2, 0x0625, 0xFE87, 2,
			0x0626, 0xFE89, 4, 0x0627, 0xFE8D, 2, 0x0628, 0xFE8F, 4, 0x0629, 0xFE93, 2, 0x062A, 0xFE95, 4,
			0x062B, 0xFE99, 4, 0x062C, 0xFE9D, 4, 0x062D, 0xFEA1, 4, 0x062E, 0xFEA5, 4, 0x062F, 0xFEA9, 2,
			0x0630, 0xFEAB, 2, 0x0631, 0xFEAD, 2, 0x0632, 0xFEAF, 2, 0x0633, 0xFEB1, 4, 0x0634, 0xFEB5, 4,
			0x0635, 0xFEB9, 4, 0x0636, 0xFEBD, 4, 0x0637, 0xFEC1, 4, 0x0638, 0xFEC5, 4, 0x0639, 0xFEC9, 4,
			0x063A, 0xFECD, 4, 0x0640, 0x0640, 4, 0x0641, 0xFED1, 4, 0x0642, 0xFED5, 4, 0x0643, 0xFED9, 4,
			0x0644, 0xFEDD, 4, 0x0645, 0xFEE1, 4, 0x0646, 0xFEE5, 4, 0x0647, 0xFEE9, 4, 0x0648, 0xFEED, 2,
			0x0649, 0xFEEF, 2, 0x064A, 0xFEF1, 4
		};

		// Alef forms after lam, and the isolated form of the lam-alef ligature they make.
		static readonly Dictionary<char, char> lamAlef = new Dictionary<char, char>
		{
			{ '\u0622', '\uFEF5' }, { '\u0623', '\uFEF7' }, { '\u0625', '\uFEF9' }, { '\u0627', '\uFEFB' }
		};

		class Unit
		{
			public StringBuilder text = new StringBuilder();
			public int first, count;
			public bool leftToRight;
		}

		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			string[] lines = (str ?? string.Empty).Split('\n');
			for (int i = 0; i < lines.Length; i++) lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
			return string.Join("\n", lines);
		}

		static int Find(char c)
		{
			for (int i = 0; i < letters.Length; i += 3)
				if (letters[i] == c) return i;
			return -1;
		}

		static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			if (useHinduNumbers)
			{
				StringBuilder digits = new StringBuilder(line);
				for (int i = 0; i < digits.Length; i++)
					if (digits[i] >= '0' && digits[i] <= '9') digits[i] = (char)(digits[i] - '0' + '\u0660');
				line = digits.ToString();
			}
			bool arabic = false;
			foreach (char c in line) arabic |= Find(c) >= 0;
			if (!arabic) return line;
			List<Unit> units = new List<Unit>();
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (Mark(c))
				{
					if (showTashkeel) (units.Count > 0 ? units[units.Count - 1] : Add(units, c)).text.Append(c);
					continue;
				}
				int letter = Find(c);
				Unit unit = Add(units, c);
				// Marks between lam and alef go after the ligature.
				int alef = i + 1;
				while (alef < line.Length && Mark(line[alef])) alef++;
				if (c == '\u0644' && alef < line.Length && lamAlef.ContainsKey(line[alef]))
				{
					unit.first = lamAlef[line[alef]];
					unit.count = 2;
					if (showTashkeel) unit.text.Append(line, i + 1, alef - i - 1);
					i = alef;
				}
				else if (letter >= 0)
				{
					unit.first = letters[letter + 1];
					unit.count = letters[letter + 2];
				}
				else unit.leftToRight = char.IsDigit(c) || (c < 0x250 && char.IsLetter(c));
			}
			for (int i = 0; i < units.Count; i++)
			{
				Unit unit = units[i];
				if (unit.count < 2 || unit.first == 0x0640)
				{
					if (unit.count == 1) unit.text[0] = (char)unit.first;
					continue;
				}
				bool joinsBefore = i > 0 && units[i - 1].count == 4;
				bool joinsAfter = unit.count == 4 && i + 1 < units.Count && units[i + 1].count >= 2;
				int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
				unit.text[0] = (char)(unit.first + form);
			}
			// Right to left becomes left to right; runs of digits and Latin letters keep their own order.
			StringBuilder drawn = new StringBuilder();
			for (int end = units.Count - 1; end >= 0; end--)
			{
				int start = end;
				while (units[end].leftToRight && start > 0 && units[start - 1].leftToRight) start--;
				for (int i = start; i <= end; i++) drawn.Append(units[i].text);
				end = start;
			}
			return drawn.ToString();
		}

		static bool Mark(char c) { return c >= '\u064B' && c <= '\u0652'; }

		static Unit Add(List<Unit> units, char c)
		{
			Unit unit = new Unit();
			unit.text.Append(c);
			units.Add(unit);
			return unit;
		}
	}
}
