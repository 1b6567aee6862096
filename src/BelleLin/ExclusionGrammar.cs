using System;
using System.Collections.Generic;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// Terminal 기본 클래스
    /// </summary>
    public class Terminal : IGrammarSymbol
    {
        public string name = "";

        public Terminal(string n)
        {
            name = n;
        }

        /// <summary>
        /// The 'new' modifier hides Object.ToString, so a call through object does not reach this
        /// method; a call through IGrammarSymbol does, since it implements that interface's member.
        /// </summary>
        public new string ToString()
        {
            return name;
        }

        public static explicit operator Terminal(String val)
        {
            return new Terminal(val);
        }
    }

    /// <summary>
    /// Nonterminal 기본 클래스
    /// </summary>
    public class Nonterminal : IGrammarSymbol
    {
        public string name = "";

        public Nonterminal(string n)
        {
            name = n;
        }

        public new string ToString()
        {
            return name;
        }

        public static explicit operator Nonterminal(String val)
        {
            return new Nonterminal(val);
        }
    }

    /// <summary>
    /// Pron Class
    /// Generation Production of grammar.
    /// </summary>
    public class Prod
    {
        public Nonterminal head;
        public List<IGrammarSymbol> body = new List<IGrammarSymbol>();

        public Prod(Nonterminal left, params Terminal[] list)
        {
            head = left;

            for (int i = 0; i < list.Length; i++)
            {
                body.Add(list[i]);
            }
        }

        public Prod(string sprod)
        {
            // Runs of spaces become one space. A trailing space, as in "A -> ", leaves the empty
            // symbol that marks an epsilon production.
            while (sprod.Contains("  ")) sprod = sprod.Replace("  ", " ");

            string[] strlist = sprod.Split(' ');

            head = new Nonterminal(strlist[0]);

            // Index 1 is skipped as the arrow. Every body symbol is stored as a Terminal, even
            // when it names a nonterminal.
            for (int i = 2; i < strlist.Length; i++)
            {
                this.body.Add(new Terminal(strlist[i]));
            }
        }
        
        public Prod() : base()
        {
        }

        /// <summary>
        /// 디버깅 모드에서 현재 Production이 들어 있는 Grammar 개체의
        /// Production.Dump()를 사용할 경우 Console창에 출력되도록 하며
        /// 결과는 (A -> abcdef 와 같은 문자열로 나온다.
        /// </summary>
        /// <returns>(head -> body(concatenated with whitespace))</returns>
        public override string ToString()
        {
            string s = "(" + head.name + "->";

            for (int i = 0; i < body.Count; i++)
            {
                // body[i] is typed as IGrammarSymbol, whose ToString the symbol's own method
                // implements, so the symbol name is printed.
                s += body[i].ToString() + " ";
            }

            s += ")";

            // Each symbol is followed by a space, so ",)" only occurs if a symbol itself ends with
            // a comma.
            s = s.Replace(",)", ")");

            return s;
        }
    }

    /// <summary>
    /// LR Parsing Table Class.
    /// </summary>
    public class LRParsingTable
    {
        private LRGrammar G;

        /// <summary>
        /// LR Action Class.
        /// </summary>
        public struct ActionItem
        {
            public int state;
            public Terminal symbol;
            /// <summary>
            /// 'e' is used by Action() to mean no entry.
            /// </summary>
            public char action;	// S : Shift :: R : Reduce :: A : Accept
            public int no;	// state number or Prod number.

            public ActionItem(int state, Terminal symbol, char action, int no)
            {
                this.state = state;
                this.symbol = symbol;
                this.action = action;
                this.no = no;
            }


            public override string ToString()
            {
                string s = "";
                if (symbol != null)
                {
                    s = String.Format(" A({0},{1},{2},{3})", state, symbol.name, action, no);
                }
                else
                {
                    s = string.Format(" A({0},ERROR)", state);
                }
                return s;
            }
        }

        public List<ActionItem> Actions = new List<ActionItem>();

        /// <summary>
        /// LR Goto Class.
        /// </summary>
        public struct GotoItem
        {
            public int state;
            public Nonterminal symbol;
            public int nextState;

            public GotoItem(int state, Nonterminal symbol, int nextState)
            {
                this.state = state;
                this.symbol = symbol;
                this.nextState = nextState;
            }


            public override string ToString()
            {
                string s = "";
                if (symbol != null)
                {
                    s = String.Format(" G({0},{1},{2})", state, symbol.name, nextState);
                }
                return s;
            }
        }

        public List<GotoItem> Gotos = new List<GotoItem>();
        public ParsingRule parsingRule = new ParsingRule();

        /// <summary>
        /// Create LRParsingTable with return input grammar.
        /// </summary>
        /// <param name="G"></param>
        /// <returns></returns>
        public LRParsingTable(LRGrammar G)
        {
            this.G = G;
        }

        /// <summary>
        /// Add LR Action.
        /// </summary>
        /// <param name="action"></param>
        public void ActionAdd(string action)
        {
            // cleansing invalid string format.
            action = action.Replace("  ", " ");

            // The expected format is "state symbol action no", e.g. "3 id S 5". Extra spaces shift
            // the fields and break the conversions.
            string[] strItem = action.Split(' ');

            // Division string value to each parsing unit.
            Actions.Add(new ActionItem(Convert.ToInt32(strItem[0]),
                            new Terminal(strItem[1]),
                            strItem[2][0],
                            Convert.ToInt32(strItem[3])));
        }

        /// <summary>
        /// LALR ACtion Add.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="symbol"></param>
        /// <param name="action"></param>
        /// <param name="no"></param>
        public void ActionAdd(int state, string symbol, char action, int no)
        {
            Actions.Add(new ActionItem(state, new Terminal(symbol), action, no));
        }

        /// <summary>
        /// SLR GOTO Add.
        /// </summary>
        /// <param name="action"></param>
        public void GotoAdd(int state, string symbol, int no)
        {
            Gotos.Add(new GotoItem(state, new Nonterminal(symbol), no));
        }

        /// <summary>
        /// SLR GOTO Add
        /// </summary>
        /// <param name="action"></param>
        public void GotoAdd(string action)
        {
            // cleansing invalid string format.
            action = action.Replace("  ", " ");

            string[] strItem = action.Split(' ');

            // 나누는 string value to each parsing unit.
            Gotos.Add(new GotoItem(Convert.ToInt32(strItem[0]),
                            new Nonterminal(strItem[1]),
                            Convert.ToInt32(strItem[2])));
        }

        /// <summary>
        /// SLR Action.
        /// </summary>
        /// <param name="state"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public ActionItem Action(int state, Terminal symbol)
        {
            foreach (ActionItem ai in Actions)
            {
                // This is a linear scan, and the first match wins, so duplicate entries for the
                // same state and symbol are shadowed.
                if (ai.state == state && ai.symbol.name == symbol.name)
                    return ai;
            }

            // Not exist in Action Table
            return new ActionItem(0, null, 'e', -1);
        }

        /// <summary>
        /// SLR Goto
        /// </summary>
        /// <param name="state"></param>
        /// <param name="symbol"></param>
        /// <returns></returns>
        public int Goto(int state, Nonterminal symbol)
        {
            foreach (GotoItem gi in Gotos)
            {
                if (gi.state == state && gi.symbol.name == symbol.name)
                    return gi.nextState;
            }

            // Not exist in Action Table
            return -1;
        }

        /// <summary>
        /// for debuging : parsinge table informations.
        /// 디버깅에 필요한 코드
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            int maxState = 0;

            // The row count comes only from Actions, so states that appear only in Gotos are not
            // printed.
            for (int i = 0; i < Actions.Count; i++)
            {
                if (Actions[i].state > maxState)
                    maxState = Actions[i].state;
            }

            string s = "";

            // Make Table
            for (int i = 0; i <= maxState; i++)
            {
                // First Column is state no.
                s += i + " ";

                // Action Part
                foreach (Terminal ti in G.T)
                {
                    s += Action(i, ti);
                }

                // Goto Part
                foreach (Nonterminal ni in G.N)
                {
                    if (Goto(i, ni) == -1)
                        continue;

                    // Goto is called a second time here, so each entry is scanned twice.
                    s += String.Format(" G({0},{1},{2})", i, ni.name, Goto(i, ni));
                }
                s += "\n";
            }
            return s;
        }
    }
}
