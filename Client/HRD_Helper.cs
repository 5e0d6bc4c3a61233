/*
 * Draws a packed board value as a 4-column, 5-row text grid on the console, and turns byte arrays
 * into dash-separated binary text. ShowLayout unpacks one code per cell and has a Mark helper fill
 * the labels. Those helpers also blank inner borders in the shared line and split arrays, which
 * are then printed row by row.
 */
using System;
using System.Text;

public class HRD_Helper
{
	/// <summary>
	/// n holds cell i, at x = i % 4 and y = i / 4, in bits 3i to 3i+2. The cell numbered p is
	/// wrapped in parentheses, and -1 marks none.
	/// </summary>
	public static void ShowLayout(long n, int p)
	{
		string[,] map = new string[4, 5];
		int[,] mark = new int[4, 5];
		string[] line = new string[]{
		"+---+---+---+---+",
		"+---+---+---+---+",
		"+---+---+---+---+",
		"+---+---+---+---+",
		"+---+---+---+---+"};
		string[] split = new string[]{
		"||||",
		"||||",
		"||||",
		"||||",
		"||||"};
		long mask = 7;
		for (int i = 0; i < 4; i++) {
			for (int j = 0; j < 5; j++) {
				map[i, j] = "   ";
			}
		}
		for (int i = 0; i < 20; i++) {
			long cellMask = mask << (i * 3);
			int code = (int)((n & cellMask) >> (i * 3));
			int x = i % 4;
			int y = i / 4;

			string left;
			string right;

			// 标记出当前操作的棋子
			if (i == p) {
				left = "(";
				right = ")";
			} else {
				left = " ";
				right = " ";
			}

			// Codes 1 to 4 draw a piece whose top-left cell is (x, y). Codes 0 and 5 to 7 draw
			// nothing.
			switch (code) {
				case 0: continue;
				case 1: MarkAPosition(x, y, map, mark, left + "G" + right, line, split);continue;
				case 2: MarkVPosition(x, y, map, mark, left + "V" + right, line, split); continue;
				case 3: MarkHPosition(x, y, map, mark, left + "H" + right, line, split); continue;
				case 4: MarkSPosition(x, y, map, mark, left + "S" + right, line, split);continue;
				default: continue;
			}
		}
		System.Console.WriteLine("+---+---+---+---+");
		for (int j = 0; j < 5; j++) {
			System.Console.Write("|");
			for (int i = 0; i < 4; i++) {
				System.Console.Write(map[i, j] + split[j].Substring(i, 1));
			}
			System.Console.WriteLine("\n" + line[j]);
		}
	}
	
	public static string ByteArrayToBinaryString(byte[] buff)
	{
		StringBuilder sb = new StringBuilder(buff.Length);
		// Bytes are written from the last index to the first, so {1, 255} gives
		// "11111111-00000001". An empty array makes the final Remove throw.
		for (int i = buff.Length-1; i >= 0; i--) {
			sb.Append(HexToBinary(buff[i]) + "-");
		}
		sb.Remove(sb.Length-1 , 1);
		return sb.ToString();
	}
	
	private static string HexToBinary(byte b)
	{
		int i = b;
		string s = "";
		// This prepends remainders of division by 2 and pads to eight digits, so 5 gives
		// "00000101".
		while (i >= 2) {
			s = i % 2 + s;
			i /= 2;
		}
		s = "00000000" + i + s;
		return s.Substring(s.Length - 8);
	}
	
	/// <summary>
	/// All four cells get the same label. x must be at most 2 and y at most 3, or the indexing
	/// fails.
	/// </summary>
	private static void MarkAPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
	{
		map[x, y] = c;
		map[x + 1, y + 1] = c;
		map[x + 1, y] = c;
		map[x, y + 1] = c;

		mark[x, y] = 1;
		mark[x + 1, y + 1] = 1;
		mark[x + 1, y] = 1;
		mark[x, y + 1] = 1;

		// This blanks seven characters at 4x+1. For x = 1 that is the "---+---" under both columns
		// of row y, which joins the piece's two rows.
		string s = line[y].Remove(4 * x + 1, 7);
		line[y] = s.Insert(4 * x + 1, "       ");
	
		s = split[y].Remove(x, 1);
		split[y] = s.Insert(x, " ");
		s = split[y + 1].Remove(x, 1);
		split[y + 1] = s.Insert(x, " ");
	}


	private static void MarkHPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
	{
		map[x, y] = c;
		map[x + 1, y] = c;

		mark[x, y] = 1;
		mark[x + 1, y] = 1;

		string s = split[y].Remove(x, 1);
		split[y] = s.Insert(x, " ");
	}

	private static void MarkVPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
	{
		map[x, y] = c;
		map[x, y + 1] = c;

		mark[x, y] = 1;
		mark[x, y + 1] = 1;

		// This blanks the three dashes under column x, which joins rows y and y+1.
		string s = line[y].Remove(4 * x + 1, 3);
		line[y] = s.Insert(4 * x + 1, "   ");
	}

	private static void MarkSPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
	{
		map[x, y] = c;
		mark[x, y] = 1;
	}

	private static void MarkBPosition(int x, int y, string[,] map, int[,] mark, string c, string[] line, string[] split)
	{
		map[x, y] = c;
		mark[x, y] = 1;
	}

	private static void GetNextPosition(ref int x, ref int y, int[,] mark)
	{
		for (int j = 0; j < 5; j++) {
			for (int i = 0; i < 4; i++) {
				if (mark[i, j] == 0) {
					x = i;
					y = j;
					return;
				}
			}
		}
	}
}
