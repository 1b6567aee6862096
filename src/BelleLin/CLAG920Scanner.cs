/*
 * Maps the accepting states reported by the inherited lexical automaton to token names, mostly
 * copying the matched text from lexbuf into yyoval. Test drives the scanner over a file, calling
 * lexan repeatedly and printing each non-whitespace token with its text. The mode field counts
 * Delim tokens and decides whether state 30 yields DefName or Action. The symbol-table helpers
 * return the index of an existing entry or of a newly added one.
 */
using System;

namespace BelleLin
{
	using static BelleLin.Lib;

    public partial class CLAG920Scanner : GALRENORLexicalAnalyzer
    {
        /// <summary>
        /// Starts at zero and is raised by one for each Delim token; state 30 checks it, so text
        /// before the first Delim scans as DefName and text after it as Action.
        /// </summary>
        private int mode;

        public void Test(String fn)
        {
            install(fn);
            do
            {
                // Cleared before each token so that an action which leaves yyoval unset, such as
                // Delim, prints empty brackets rather than the previous token's text.
                yyoval = "";
                String a;
                a = (String)lexan();
                // Whitespace tokens are consumed but not printed; the do-while runs the body at
                // least once before IsDone is checked.
                if (a != "WS")
                {
                    Console.Write(a + "\t[" + yyoval + "]");
                    Console.WriteLine();
                }
            } while (!IsDone());
        }

        // For Symbol Table
        private int Install_SymbolTable(String token, String lexeme, String re)
        {
            int s=0;
            // Look_Up returns -1 when the pair is absent; the new entry's index is then taken as
            // Count - 1, e.g. a table of 3 entries gives index 3 after the Add.
            if ((s = SymbolTable.Look_Up(token, lexeme)) == -1)
            {
                SymbolTable.Add(token, lexeme, re);
                s=SymbolTable.Count - 1;
            }
            
            return s;
        }

        private int Install_SymbolTable(String token, String lexeme)
        {
            // Installs the entry with a null third argument.
            return Install_SymbolTable(token, lexeme, null);
        }

        #region Scanner Actions
        /// <summary>
        /// States 3 to 11 return the matched text itself as the token name; any state not listed
        /// here falls through to null.
        /// </summary>
        protected override Object Actions(int state)
        {
            switch (state)
            {
                case 1:
                    yyoval = lexbuf;
                    return "OR";

                case 2:
                    yyoval = lexbuf;
                    return "CR";

                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    yyoval = lexbuf;
                    return lexbuf;

                case 93:
                    // Comment -> ( <!><!> <.>+ <!>)?<!>
                    yyoval = lexbuf;
                    return "Comment";

                case 18:
                case 39:
                    // CmtLine -> ( <:>)(#<.>*| <!> [ '#' <.>+ ($ <$>)?]?)*($ <$>)?
                    yyoval = lexbuf;
                    return "CmtLine";

                case 34:
                    // Delim -> <!><%> | <%><!>
                    mode++;
                    return "Delim";

                case 59:
                    // DefName -> <!><;>
                    yyoval = lexbuf;
                    return "DefName";

                case 111:
                    // Omnibus -> <*>
                    yyoval = lexbuf;
                    return "OmnC";

                case 30:
                    yyoval = lexbuf;
                    if (mode == 0) return "DefName";
                    return "Action";

                case 13:
                case 35:
                    // ID     -> <$>
                    yyoval = lexbuf;
                    return "ID";

                case 36:
                case 37:
                case 38:
                    // Escape -> <\><^> | <\><A-Z> | <\><a-z> | <\><0-9>
                    yyoval = lexbuf;
                    return "Escape";

                case 74:
                case 79:
                case 115:
                case 119:
                case 127:
                case 138:
                    // ChClass0 -> <[><:><^> <:>*<:><]>
                    yyoval = lexbuf;
                    return "ChClass0";

                case 41:
                case 49:
                case 103:
                case 108:
                case 135:
                    // ChClass -> <[><^>?(<->|<\\>? <.>)+<]>
                    yyoval = lexbuf;
                    return "ChClass";

                case 121:
                    // ChH1 -> <\><x><0-9a-zA-Z><0-9a-zA-z>
                    yyoval = lexbuf;
                    return "ChH1";

                case 109:
                    // ChH0 -> <\><0-9a-zA-Z><0-9a-zA-Z>?
                    yyoval = lexbuf;
                    return "ChH0";

                case 53:
                case 56:
                    // Ch  -> <\\>? <.>
                    yyoval = lexbuf;
                    return "Ch";

                case 83:
                    yyoval = lexbuf;
                    return "ChEsc";

                case 24:
                    yyoval = lexbuf;
                    return "Str";

                case 12:
                case 14:
                case 15:
                    // Alpha -> <:><0-9A-Za-z_#>+
                    yyoval = lexbuf;
                    return "Alpha";

                case 70:
                    // Aux -> <\{> [^\}]* <\}>
                    LexbufTrim(2, 1);
                    yyoval = lexbuf;
                    return "Aux";

                case 16:
                case 17:
                    yyoval = lexbuf;
                    return "WS";
            }

            // A null result marks a state with no token action.
            return null;
        }
        #endregion
    }

}
