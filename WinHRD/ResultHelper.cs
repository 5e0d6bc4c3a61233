/*
 * Renders a packed board as ASCII text. n holds twenty 3-bit cell codes laid out row by row over a
 * 4-wide, 5-high grid, and each piece is drawn by a Mark helper that fills its cells in map and
 * blanks the inner borders in line and split. The piece whose code sits at cell index p is wrapped
 * in parentheses. Output goes to s[1] through s[11].
 */
namespace WinHRD
{
	public class ResultHelper
	{
		public static void MakeLayout(string[] s, long n, int p)
		{
			//窗口化
			string row = "";
			string[,] map = new string[4, 5];
			int[,] mark = new int[4, 5];
			string[] line = {"+---+---+---+---+", "+---+---+---+---+", 
								 "+---+---+---+---+", "+---+---+---+---+", 
									 "+---+---+---+---+"};
			string[] split = {"||||", "||||", "||||", "||||", "||||"};
			long mask = 7;
			long cellMask;
			int code;
			int x, y;
			string left, right;
			int i, j;
			//生成map
			for (i = 0;i <4;i ++)
				for (j = 0;j < 5;j ++)
				{
					map[i,j] = "   ";
				}
			for (i = 0;i < 20;i ++)
			{
				// For example, cell i 5 reads bits 15 to 17 of n and lands at x 1, y 1.
				cellMask = mask << (i * 3);
				code = (int) ((n & cellMask) >> (i * 3));
				x = i % 4;
				y = i / 4;
				if (i == p)
				{
					left = "(";
					right = ")";
				}
				else
				{
					left = " ";
					right = " ";
				}
				// Codes 1 to 4 draw a piece anchored at this cell; codes 0 and 5 to 7 leave it
				// blank.
				switch (code)
				{
					case 1:
						MarkAPosition(x, y, map, mark, left + "G" + right, line, split);
						break;
					case 2:
						MarkVPosition(x, y, map, mark, left + "V" + right, line, split);
						break;
					case 3:
						MarkHPosition(x, y, map, mark, left + "H" + right, line, split);
						break;
					case 4:
						MarkSPosition(x, y, map, mark, left + "S" + right, line, split);
						break;
					default:
						break;
				}
			}
			s[1] = "+---+---+---+---+";
			//生成line
			for (i = 0;i < 5;i ++)
			{
				row = "|";
				for (j = 0;j < 4;j ++)
				{
					// Builds a row from four 3-character cells, each followed by the matching
					// character of split[i].
					row = row + map[j, i] + split[i].Substring(j ,1);
				}
				s[i * 2 + 2] = row;
				s[i * 2 + 3] = line[i];
			}
		}

		private static void MarkAPosition(int x, int y, string[,] map, int[,] mark, string c,
									  string[] line, string[] split)
		{
			map[x, y] = c;
			map[x + 1, y + 1] = c;
			map[x + 1, y] = c;
			map[x, y + 1] = c;
			mark[x, y] = 1;
			mark[x + 1, y + 1] = 1;
			mark[x + 1, y] = 1;
			mark[x, y + 1] = 1;
			// Blanking seven characters from 4x+1 removes the dashes under both columns and the
			// plus sign between them; for x 1 the border becomes "+---+       +---+".
			string s = line[y].Remove(4 * x + 1, 7);
			line[y] = s.Insert(4 * x + 1, "       ");
			// split[y][x] is the bar right of column x, so clearing it in rows y and y+1 joins the
			// two columns.
			s = split[y].Remove(x, 1);
			split[y] = s.Insert(x, " ");
			s = split[y + 1].Remove(x, 1);
			split[y + 1] = s.Insert(x, " ");
		}

		private static void MarkHPosition(int x, int y, string[,] map, int[,] mark, string c,
										  string[] line, string[] split)
		{
			map[x, y] = c;
			map[x + 1, y] = c;
			mark[x, y] = 1;
			mark[x + 1, y] = 1;
			string s = split[y].Remove(x, 1);
			split[y] = s.Insert(x, " ");
		}

		private static void MarkVPosition(int x, int y, string[,] map, int[,] mark, string c,
										  string[] line, string[] split)
		{
			map[x, y] = c;
			map[x, y + 1] = c;
			mark[x, y] = 1;
			mark[x, y + 1] = 1;
			// Clears the dashes under column x in the border below row y, joining the two cells
			// vertically.
			string s = line[y].Remove(4 * x + 1, 3);
			line[y] = s.Insert(4 * x + 1, "   ");
		}

		private static void MarkSPosition(int x, int y, string[,] map, int[,] mark, string c,
										  string[] line, string[] split)
		{
			map[x, y] = c;
			mark[x, y] = 1;
		}

		private static void MarkBPosition(int x, int y, string[,] map, int[,] mark, string c,
										  string[] line, string[] split)
		{
			map[x, y] = c;
			mark[x, y] = 1;
		}

		/// <summary>
		/// Scans row by row for the first cell whose mark is 0; if every cell is marked, x and y
		/// keep their incoming values.
		/// </summary>
		private static void GetNextPosition(ref int x, ref int y, int[,] mark)
		{
			int i, j;
			for (i = 0; i < 5; i ++)
			{
				for (j = 0; j < 4; j ++)
				{
					if (mark[j,i] == 0)
					{
						x = j; 
						y = i;
						return;
					}
				}
			}
		}
	}
}
