using System;
using System.Collections;
using System.Linq;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// AbstractGrammar provides a framework for reading a list of CFG 
    /// production rules into memory. 
    /// Concrete classes should initialize these four variables (represented
    /// as ArrayLists) in the constructor to maintain the correct
    /// state.
    /// </summary>
    public class Grammar
    {
        /// <summary>
        /// Grammar name
        /// </summary>
        public string name;

        /// <summary>
        /// Nonterminals
        /// </summary>
        public ArrayList N = new ArrayList();

        /// <summary>
        /// Terminals
        /// </summary>
        public ArrayList T = new ArrayList();

        /// <summary>
        /// Productions : Defined as 
        /// </summary>
        public Productions P = new Productions();

        /// <summary>
        /// Firsts sets
        /// </summary>
        public ArrayList[] F;

        /// <summary>
        /// Start Nonterminal
        /// </summary>
        public string S;

        /// <summary>
        /// Augmented Grammar를 Return할 때 사용되는 method
        /// </summary>
        public void AugmentedGrammar()
        {
            // 원래 Grammar 시작 심볼을 저장해 놓고
            string originalS = S;

            // Augmented Grammar 빌드 업을 해준다.
            S += "'";

            // The new start symbol goes at index 0 in both N and P, so the augmented rule is
            // production 0. The grammar is changed in place, so calling this twice adds another
            // quote.
            N.Insert(0, S);
            // The augmented rule is always "S' -> S".
            P.Insert(0, new Production(S + " -> " + originalS));
        }       
        
        /// <summary>
        /// returns 0-length string if the grammar is Valid
        /// DefineSymbol() in GrammarTranslator.cs class carry out the similar function
        /// </summary>
        /// <returns></returns>
        public string IsValid()
        {
            string mssg = "";
            
            //any symbols used in grammar are not defined in N, T ?
            
            ArrayList aS = new ArrayList();
            
            //make allSymbols
            int i=0;
            Production p;
            int j;
            string s;
            for (; i < P.Count; i++)
            {
                p = (Production)P[i];
                
                if (aS.IndexOf(p.left) == -1)
                    aS.Add(p.left);
                
                if (p.rights.Count == 0)
                {
                    // An empty right side is recorded as the symbol "", which accounts for the +1
                    // case in the count check below.
                    if (aS.IndexOf("") == -1) aS.Add("");
                }
                else
                {
                    for (j = 0; j < p.rights.Count; j++)
                    {
                        s = (string)p.rights[j];
                        if (aS.IndexOf(s) == -1)
                            aS.Add(s);
                    }
                }
            }
            
            //check wired symbol
            //in all
            i=0; 
            for (; i < aS.Count; i++)
            {
                s = (string)aS[i];
                if ( N.IndexOf(s) == -1 && T.IndexOf(s) == -1) 
                    if (mssg.IndexOf("["+s+"]") == -1)
                        mssg += "[" + s +"]";
            }

            //in N
            i=0; 
            for (; i < N.Count; i++)
            {
                s = (string)N[i];
                if ( aS.IndexOf(s) == -1) 
                    if (mssg.IndexOf("["+s+"]") == -1)
                        mssg += "[" + s +"]";
            }

            //in T
            i=0; 
            for (; i < T.Count; i++)
            {
                s = (string)T[i];
                if ( aS.IndexOf(s) == -1) 
                    if (mssg.IndexOf("["+s+"]") == -1)
                        mssg += "[" + s +"]";
            }
            

            //if s.length == 0, is ok
            if (aS.Count == N.Count + T.Count)
                return mssg;
            else if ( aS.Count == N.Count + T.Count + 1
                        && aS.IndexOf("") != -1 && mssg == "[]")
                return "";
            else 
                return " Terminal Or Nonteminal Symbol 오류 "+ mssg;
        }

        /// <summary>
        /// Dumping Debug : 디버그 전용; 메세지 창에 보이게 됨.
        /// </summary>
        public void Display()
        {
            if (!Lib.IsDebuging) return;

            Console.WriteLine("\nGrammar description  -----------------------------------");
            string s = String.Format("Name : {0} ", name);
            s += "\nS : " + S;
            s += "\nN : ";
            foreach (String str in N) s += str + ",";
            s += "\nT : ";
            foreach (String str in T) s += str + ",";
            s += "\nP :\n";
            for (int i = 0; i < P.Count; i++) s += ((Production)P[i]).ToString() + "," + ((Production)P[i]).action + "\n";
            Console.WriteLine(s);
            Console.WriteLine("\nGrammar description -----------------------------------End");
        }

        /// <summary>
        /// Debug : Listing First Symbols
        /// </summary>
        public void DisplayFirst()
        {
            if (!Lib.IsDebuging) return;
            Console.WriteLine("\nFirst symbols of Nonterminals -------------------------");
            for (int i = 0; i < N.Count; i++)
            {
                Console.Write("\n" + i + " " + N[i] + ":  ");
                // F must be filled with one list per nonterminal, in N's order, before this is
                // called.
                for (int j = 0; j < F[i].Count; j++) Console.Write(F[i][j] + ",");
            }
            Console.WriteLine("\nFirst symbols of Nonterminals -------------------------End");

        }

        /// <summary>
        ///  variable NT에 hapList를 할당한다.
        /// </summary>
        /// <param name="NT"></param>
        /// <param name="list"></param>
        public void Add(ArrayList NT, string list)
        {
            string[] ss = list.Split(' ');
            string s;
            for (int i = 0; i < ss.Length; i++)
            {
                s = ss[i];
                // Splitting on single spaces gives empty entries for repeated spaces, so these are
                // skipped.
                if (s != "")
                    NT.Add(s);
            }
        }

        /// <summary>
        /// 실질적으로 동작하는 proc part : confirm.
        /// </summary>
        /// <returns></returns>
        public bool confirm()
        {
            for (int i = 0; i < P.Count; i++)
            {
                Production prod = (Production)P[i];
                if (N.IndexOf(prod.left) == -1)
                {
                    error("Syntax Error");
                    return false;
                }

                foreach (String s in prod.rights)
                {
                    // types is appended to and never cleared, so calling confirm twice doubles it
                    // and misaligns PointedSymbolType. A symbol in both N and T gets two entries.
                    if (N.IndexOf(s) >= 0) prod.types.Add("N");
                    if (T.IndexOf(s) >= 0) prod.types.Add("T");
                    if (N.IndexOf(s) < 0 && T.IndexOf(s) < 0)
                    {
                        error("Syntax Error");
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// IsTerminal symbol.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool IsTerminalSymbol(string s)
        {
            foreach (string t in T)
                if (t == s)
                    return true;
            return false;
        }
        /// <summary>
        /// IsNonTerminal symbol.
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public bool IsNonTerminalSymbol(string s)
        {
            foreach (string n in N)
                if (n == s)
                    return true;
            return false;
        }

        private void error(string msg)
        {
            Console.WriteLine(msg);
            throw new Exception("\nIn Grammar CLass" + msg);
        }

        public Grammar Clone()
        {
            Grammar grammar = new Grammar();
            foreach (String s in N)
                grammar.N.Add(s);
            foreach (String s in T)
                grammar.T.Add(s);
            grammar.S = S;
            grammar.name = name;
            if (F != null)
                grammar.F = Array.ConvertAll(F, f => (ArrayList)f.Clone());
            foreach (Production p in P)
            {
                grammar.P.Add(p.Clone());
            }
            return grammar;
        }

        public string DefineSymbol()
        {
            //S is declared(start symbol)
            if (S != null && S != "")
                return "";

            // define each symbol
            int i=0;
            Production p;
            
            //define S by assuming the left symbol of the first production 
            for (; i < P.Count; i++)
            {
                p = (Production)P[i];
                if (N.IndexOf(p.left) < 0)
                    N.Add(p.left);
                if (i == 0)
                    S = p.left;
            }

            //collect all symbols
            ArrayList al = new ArrayList();
            i=0; string ssym, wired;
            for (; i < P.Count; i++)
            {
                p = (Production)P[i];
                al.Add(p.left);
                foreach (Object sym in p.rights)
                {
                    ssym = (string)sym;
                    // Collection of a right side stops at the first empty symbol.
                    if (ssym == null || ssym == "") {break;}
                    
                    al.Add(ssym);

                    if (ssym == "error")
                        if (N.IndexOf(ssym) == -1) N.Add(ssym);
                }
            }

            //define T and N, and check wired 
            wired = "";
            i=0; 
            for (; i < al.Count; i++)
            {
                ssym = (string)al[i];
                if (ssym == "error")
                    continue;

                // A name made only of lowercase letters and digits is treated as a nonterminal;
                // anything else as a terminal.
                if (isAlphaNumSM(ssym))
                { // is nonterminal symbol
                    if (N.IndexOf(ssym) == -1) // not contain
                        wired += "[" + ssym+"]";
                }
                else
                { // is terminal symbol
                    if (T.IndexOf(ssym) == -1) // not contain
                        wired += "[" + ssym + "]";
                }
            }
            //sort
            N.Sort();
            T.Sort();

            i=0; 
            for (; i < al.Count; i++)
            {
                ssym = (string)al[i];
                if (ssym == "error")
                    continue;
                if (N.IndexOf(ssym) == -1 && T.IndexOf(ssym) == -1) // 없는 터미날 or 넌터미널 심블
                    wired += "[" + ssym + "]"; 
            }
            i=0;
            for ( ; i < T.Count; i++)
            {
                ssym = (string)T[i];
                // Terminals that never appear in any production are reported as well.
                if (al.IndexOf(ssym) == -1) // 나타나지 않은 터미날 심블
                    wired += "[" + ssym + "]";
            }

            if (wired != "") wired = "Wired Terminal and Nonterminal Symbols : " + wired;
            
            return wired;
        }

        private bool isAlphaNumSM(string ss) 
        {
            foreach (char ch in ss) {
                // An empty string counts as alphanumeric here.
                if (ch < 'a' || ch > 'z') 
                    if(ch < '0' || ch > '9')
                        return false;
            }

            return true;
        }
    }

    
    /// <summary>
    /// Example
    /// </summary>
    class Example
    {
        public void Do()
        {
            Grammar grammar;
            grammar = new Grammar();
            grammar.S = "E";
            grammar.Add(grammar.N, "E T F");
            grammar.Add(grammar.T, "id ( ) + *");
            grammar.P.Add(new Production("E -> E + T"));
            grammar.P.Add(new Production("T -> T * F"));
            grammar.P.Add(new Production("T -> F"));
            grammar.P.Add(new Production("F -> ( E )"));
            grammar.P.Add(new Production("F -> id"));
            Console.WriteLine(grammar.confirm());
            grammar.Display();
        }
    }
}
