using System;
using System.Collections;
using System.Linq;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// to have Production composition
    /// </summary>
    public class Production
    {
        public string left;
        public ArrayList rights = new ArrayList();	// rights being Shift or Goto.   right 	Shift 또는 Goto에서 만들어진 노드
        public ArrayList types = new ArrayList();   // N or T type of each right symbol.
        public string action;				// node which Reduc node            		reducenode가 줄일려는 node
        public int dotPosition = 0;			// state or goto no		위치->0 next no, whereis In node.	노드 no->0 next노드, whereis 에 있는 노드.
        public int actionPosition = -1;  // Unused.					unused
        public int no = 0;			// Production no when marking		no setlist  좋은 lalr을 위한 set 만들기
        public ArrayList lookahead = new ArrayList(); 	// array list of lookhead symbols 룩헤드 심볼에 대한 array list
        public bool marked = false;		// 0 Not marked, 1 already produced		mark를 하기 위한 변수
        // for error validation
        public int ErrorState = -1;		// error state for production items		생산품목에 대한 오류 state
        public int ErrorLookaheadSymbol;	// special lookahead symbol			left over; 특별히 룩헤드심볼을 분리

        public Production(String prod)
        {
            // A loop is used here, unlike in Prod, so every run of spaces is collapsed before
            // splitting.
            while (prod.IndexOf("  ") >= 0)
                prod = prod.Replace("  ", " ");
            prod = prod.Trim();

            String[] ss = prod.Split(' ');
            left = ss[0];

            // ss[1] is skipped as the arrow. "A ->" gives an empty right side, i.e. an epsilon
            // production.
            for (int i = 2; i < ss.Length; i++)
            {
				rights.Add(ss[i]);
            }
        }



        /// <summary>
        /// Production Constructor
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="action"></param>
        public Production(String prod, String action)
        {
            while (prod.IndexOf("  ") >= 0)
            {
                prod = prod.Replace("  ", " ");
            }
            prod = prod.Trim();

            string[] ss = prod.Split(' ');
            left = ss[0];

            for (int i = 2; i < ss.Length; i++)
            {
                if (ss[i] == "$")
                {
                    // A "$" marks where the action goes and is not stored. The value is the count
                    // of right-hand symbols before the "$" minus one, e.g. "A -> a b $" gives 1.
                    actionPosition = i - 3;
                }
                else
                {
                    rights.Add(ss[i]);
                }
            }

            this.action = action;
        }

        /// <summary>
        /// Production : with error case.
        /// </summary>
        /// <param name="prod"></param>
        /// <param name="action"></param>
        public Production(String left, String right, String action)
        {
            this.left = left.Trim();
            this.action = action;

            while (right.IndexOf("  ") >= 0)
            {
                right = right.Replace("  ", " ");
            }
            right = right.Trim();

            string[] ss = right.Split(' ');

            // An empty or all-space right side yields a single "" symbol rather than an empty
            // list.
            for (int i = 0; i < ss.Length; i++)
            {
                rights.Add(ss[i]);

            }
        }

        /// <summary>
		/// empty.
		/// </summary>
		public Production() : base()
        {
        }

        /// <summary>
        /// Production class clone.
        /// </summary>
        /// <returns></returns>
        public Production Clone()
        {
            // action, actionPosition, marked and the error fields are not copied, so clones lose
            // them.
            Production p = new Production();
            p.dotPosition = dotPosition;
            p.no = no;
            p.left = left;
            foreach (string s in lookahead)
                p.lookahead.Add(s);

            foreach (string s in rights)
                p.rights.Add(s);
            
            foreach (string s in types)
                p.types.Add(s);
            
            return p;
        }

        /// <summary>
        /// Display Debugging to Information .
        /// </summary>
        /// <returns></returns>
        public new string ToString()
        {
            string s = left + " -> ";
            for (int i = 0; i < rights.Count; i++)
            {
                // The dot is drawn before the symbol it points at; the lookaheads follow as
                // ",a/b".
                if (i == dotPosition) s += "●";
                s += rights[i] + " ";
            }
            if (rights.Count == dotPosition) s += "●";

            for (int i = 0; i < lookahead.Count; i++)
                if (i == 0) s += ("," + lookahead[i]);
                else s += ("/" + lookahead[i]);

            return s;
        }

        /// <summary>
        /// when shifting the point.
        /// </summary>
        /// <returns></returns>
        public String PointedSymbol
        {
            get
            {
                if (dotPosition < rights.Count)
                    return ((String)rights[dotPosition]);
                // An empty string means the dot is at the end, which marks a reduce item.
                return "";
            }
        }

        /// <summary>
        /// type (N or T) of the pointed symbol.
        /// </summary>
        public string PointedSymbolType
        {
            get
            {
                // Depends on types having been filled by Grammar.confirm, in the same order as
                // rights.
                if (dotPosition < types.Count)
                    return ((string)types[dotPosition]);
                return "";
            }
        }
    }
}
