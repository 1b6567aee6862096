/*
 * Maps the base scanner's accepting-state numbers to token names, copying the matched text into
 * yyoval for most of them. Test installs a file, then calls lexan until IsDone, printing each
 * non-WS token with its yyoval. A mode counter, raised by each Delim, decides how state 30 is
 * named.
 */
using System;
using BelleLin;
using static BelleLin.Lib;

namespace BelleLin
{
	public partial class CLAG92Scanner: GALRENORLexicalAnalyzer
	{
		public void Test(string fn)
		{
			install(fn);
			// The do-while calls lexan at least once, even if IsDone is already true.
			do
			{
				// This is cleared first so that tokens whose action leaves yyoval alone, such as
				// Delim, print empty brackets.
				yyoval = string.Empty;
				string it = (string)this.lexan();
				if (it != "WS")
				{
					Console.Write(it+"\t["+yyoval+"]");
					Console.WriteLine();
				}
			} while (false == this.IsDone());

		}

		private int Install_SymbolTable(string token, string lexeme, string re)
		{
			int index = 0;

			// Returns the existing index when Look_Up finds the pair; otherwise it adds the pair
			// and takes Count - 1 as its index.
			if( (index = SymbolTable.Look_Up(token, lexeme)) == -1)
			{
				SymbolTable.Add(token, lexeme, re);
				index = SymbolTable.Count - 1;
			}
			return index;
		}
		private int Install_SymbolTable(string token, string lexeme)
		{
			return Install_SymbolTable(token, lexeme, null);
		}

		protected override object Actions(int state)
		{
			switch(state)
			{
				case  1:
					yyoval = lexbuf;
				return	"OR";

				case  2:
					yyoval = lexbuf;
				return	"CR";

				case  3:
				case  4:
				case  5:
				case  6:
				case  7:
				case  8:
				case  9:
				case 10:
				case 11:
					// States 3 to 11 use the matched text itself as the token name.
					yyoval = lexbuf;
				return	lexbuf;


				case 93:
					yyoval = lexbuf;
				return	"Comment";

				case 18:
				case 39:
					yyoval = lexbuf;
				return	"CmtLine";

				case 34:
					mode+=	1;
				return	"Delim";

				case 59:
					yyoval = lexbuf;
				return	"DefName";

				case 111:
					yyoval = lexbuf;
				return	"OmnC";

				case 30:
					yyoval = lexbuf;
				// Mode is zero until the first Delim, so state 30 reads as DefName only before it.
				if(mode == 0)
return	"DefName";
return	"Action";

				case 35:
				case 13:
					yyoval = lexbuf;
				return	"ID";

				case 37:
				case 38:
				case 36:
					yyoval = lexbuf;
				return	"Escape";

				case 119:
				case 138:
				case 127:
				case  79:
				case  74:
				case 115:
					yyoval = lexbuf;
				return	"ChClass0";

				case 103:
				case 135:
				case 108:
				case  41:
				case  49:
					yyoval = lexbuf;
				return	"ChClass";

				case 121:
					yyoval = lexbuf;
				return	"ChH1";

				case 109:
					yyoval = lexbuf;
				return	"ChH0";

				case 56:
				case 53:
					yyoval = lexbuf;
				return	"Ch";

				case  83:
					yyoval = lexbuf;
				return	"ChEsc";

				case  24:
					yyoval = lexbuf;
				return	"Str";

				case 14:
				case 12:
				case  15:
					yyoval = lexbuf;
				return	"Alpha";

				case  70:
					// The buffer is trimmed before the copy, so Aux carries the shortened text.
					LexbufTrim(2,1);
					yyoval = lexbuf;
				return	"Aux";

				case 17:
				case 16:
					yyoval = lexbuf;
				return	"WS";

				// Any state not listed yields null.
				default:
					return null;
			}
		}
	}
}
