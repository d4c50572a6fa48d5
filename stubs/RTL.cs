// Working replacement for RTLService.RTL: makes Arabic text displayable by a left-to-right label.
// Debian's libfribidi (package libfribidi0) shapes the letters to their joined forms and puts each
// line in visual order; digits, harakat and special characters are handled here first.
using System.Runtime.InteropServices;
using System.Text;

namespace RTLService
{
	public static class RTL
	{
		public enum NumberFormat { None, Arabic, ARABIC, eastern }

		public enum IgnoreCharacters { None, RemoveAllSpecialCharacters }

		// FRIBIDI_PAR_ON: the paragraph direction comes from the line's first strong letter.
		const uint AutoDirection = 0x40;

		[DllImport("libfribidi.so.0")]
		static extern sbyte fribidi_log2vis (uint[] text, int length, ref uint baseDirection, uint[] visual, int[] logicalToVisual, int[] visualToLogical, sbyte[] levels);

		/// <summary>
		/// Arabic and ARABIC digits become U+0660-U+0669, eastern ones U+06F0-U+06F9; the harakat
		/// (U+064B-U+0652) stay only when keepHarakat is true.
		/// </summary>
		public static string GetText (string text, NumberFormat numberFormat = NumberFormat.None, bool keepHarakat = true, IgnoreCharacters ignore = IgnoreCharacters.None)
		{
			StringBuilder kept = new StringBuilder();
			foreach (char c in text)
			{
				if (!keepHarakat && c >= '\u064B' && c <= '\u0652')
					continue;
				if (ignore == IgnoreCharacters.RemoveAllSpecialCharacters && !char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c))
					continue;
				if (c >= '0' && c <= '9' && numberFormat != NumberFormat.None)
					kept.Append((char) ((numberFormat == NumberFormat.eastern ? 0x06F0 : 0x0660) + c - '0'));
				else
					kept.Append(c);
			}
			string[] lines = kept.ToString().Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = Visual(lines[i]);
			return string.Join("\n", lines);
		}

		static string Visual (string line)
		{
			if (line.Length == 0)
				return line;
			byte[] utf32 = Encoding.UTF32.GetBytes(line);
			uint[] logical = new uint[utf32.Length / 4];
			System.Buffer.BlockCopy(utf32, 0, logical, 0, utf32.Length);
			uint[] visual = new uint[logical.Length];
			uint direction = AutoDirection;
			fribidi_log2vis(logical, logical.Length, ref direction, visual, null, null, null);
			byte[] output = new byte[utf32.Length];
			System.Buffer.BlockCopy(visual, 0, output, 0, output.Length);
			// A joined lam-alef leaves a filler (U+FEFF) where its alef stood.
			return Encoding.UTF32.GetString(output).Replace("\uFEFF", "");
		}
	}
}
