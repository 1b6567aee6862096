/*
 * Turns a regular expression into a deterministic automaton. TreeFromRE first runs insertDot to
 * mark concatenations with '#', then parses by recursive descent: expr handles '|', term handles
 * '#', closure wraps postfix '*', '+' and '?', and alpha pushes atoms, all sharing one CNode
 * stack. TraverseTree walks the tree bottom-up and stores in each node's ObjVal an NFA built from
 * its children or, for a leaf, from NfaFromRE or a single edge. DFAFromRE adds the edge labels to
 * the alphabet and runs subset construction, and DFAFromToken copies the final states onto the
 * token. The reader and stack are instance fields, so one instance parses one expression at a
 * time.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace BelleLin
{
    /// <summary>
    /// RE
    /// </summary>
    public class RegularExpression
    {
        /// <summary>
        /// Sample expression used only by Test and the private Install; TreeFromRE ignores it.
        /// </summary>
        private string re = "(a|b)*.a?.b.b.[A-CV]";
        ArrayList Alphabet = new ArrayList();
        /// <summary>
        /// Parser work stack of CNode subtrees; binary operators pop the right operand first
        /// because it was pushed last.
        /// </summary>
        Stack stack = new Stack();
        CTokenRe token = new CTokenRe();

        public RegularExpression()
        {

        }
        #region NFA from RE/token (new version)
        /// <summary>
        /// token to NFA
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public NFA DFAFromToken(Token token)
        {
            // Final states of the built automaton are appended to the token's accept list, and the
            // token is added to the automaton's TokenList. Any failure is replaced by a new
            // exception naming the token, without the original attached as inner exception.
            try
            {
                NFA tnfa = DFAFromRE(token.Value);
                for (int i = 0; i < tnfa.FinalStates.Count; i++)
                {
                    token.AcceptStates.Add(tnfa.FinalStates[i]);
                }
                tnfa.TokenList.Add(token);
                tnfa.Display();
                return tnfa;
            }
            catch (Exception)
            {
                throw new Exception("ERROR:\n" + token.name + " " + token.AcceptStates);
            }
        }
        /// <summary>
        /// RE to DFA(new version)
        /// </summary>
        /// <param name=""></param>
        /// <returns></returns>
        public NFA DFAFromRE(string RE)
        {
            CNode root = TreeFromRE(RE);
            root.Display();
            NFA nfa = NFAFromTree(root);
            nfa.Display();
            nfa.name = "RE => NFA ";
            nfa.Display();
            // Every edge label on the NFA's transitions is added to its alphabet before subset
            // construction runs.
            for (int k = 0; k < nfa.transition.transs.Count; k++)
            {
                Trans t = (Trans)nfa.transition.transs[k];
                nfa.AddAlphabet(t.edge);
            }
            nfa.Display();

            NFA dfa = nfa.SubsetConstruction();
            dfa.Display();
            return dfa;
        }
        private NFA NFAFromTree(CNode tree)
        {
            TraverseTree(tree);
            return (NFA)tree.ObjVal;
        }
        private void TraverseTree(CNode n)
        {
            if (n == null) return;
            // Children are visited before the node, so operand NFAs already sit in ObjVal when an
            // operator combines them; postfix nodes keep their operand in CL.
            TraverseTree(n.LL);
            TraverseTree(n.CL);
            TraverseTree(n.RL);
            // '#' concatenates and '|' unites the left and right child NFAs, e.g. the tree of
            // "a#b" becomes Dot(a, b).
            if (n.val == "#") 
                n.ObjVal = NFA.Dot((NFA)(n.LL.ObjVal), (NFA)(n.RL.ObjVal));
            else if (n.val == "|")
                n.ObjVal = NFA.Or((NFA)(n.LL.ObjVal), (NFA)(n.RL.ObjVal));
            else if (n.val == "*" || n.val == "+" || n.val == "?")
                n.ObjVal = NFA.Closure((NFA)(n.CL.ObjVal), n.val);
            else
            {
                // Leaves are dispatched on their first character: bracket classes, quoted strings,
                // '.' and quote-delimited codes go to NfaFromRE with that character as selector.
                // Backslash n, r and t become the real control characters, and other escapes drop
                // the backslash, so an escaped '*' gives an edge labelled '*'.
                if (n.val[0] == '[') n.ObjVal = NfaFromRE(n.val, "[");
                else if (n.val[0] == '\"') n.ObjVal = NfaFromRE(n.val, "\"");
                else if (n.val[0] == '.') n.ObjVal = NfaFromRE(n.val, ".");
                else if (n.val[0] == '{') // added at 12/02/10
                {
                    n.ObjVal = NfaFromRE(n.val, "{");
                }
                else if (n.val[0] == '\'')
                {
                    n.ObjVal = NfaFromRE(n.val, "\'");
                }
                else if (n.val == "\\n"|| n.val=="\\r" || n.val=="\\t")
                {
                    if(n.val=="\\n") n.ObjVal = new NFA(0, "\n", 1);    // normal denotation
                    if (n.val == "\\r") n.ObjVal = new NFA(0, "\r", 1); 
                    if (n.val == "\\t") n.ObjVal = new NFA(0, "\t", 1); 
                }
                else if (n.val == "\n" || n.val == "\r" || n.val == "\t")
                    n.ObjVal = new NFA(0, n.val, 1);

                else if (n.val[0] == '\\')
                    n.ObjVal = new NFA(0, (n.val[1]).ToString(), 1);
                
                else
                    n.ObjVal = new NFA(0, n.val, 1);
            }
        }
        /// <summary>
        /// spcified RE to NFA  (new version)
        /// </summary>
        /// <param name="re"> regular expression</param>
        /// <param name="sch">[ " or . </param>
        /// <returns></returns>
        public NFA NfaFromRE(string re, string sch)
        {

            // A local reader shadows the field, so the shared reader's position in the expression
            // being parsed is left untouched.
            CTokenRe token = new CTokenRe();
            token.Install(re);

            // In the class branches, the first character replaces this empty NFA with a one-edge
            // NFA and later characters become parallel edges between the same two states, so the
            // result matches one character from the set.
            NFA nfa = new NFA(); // N( (('
            if (sch == "\"")
            {
                // Skips the opening quote, then concatenates one edge per symbol until the closing
                // quote, e.g. a quoted "ab" becomes Dot(Dot(empty, a), b).
                token.NextChar(); // [aeiou]
                while (token.NextChar() != "\"")
                {
                    nfa = NFA.Dot(nfa, new NFA(0, token.value, 1));
                }
            }
            else if (sch == ".")
            {
                foreach (char c in Lib.Alphabet)
                {
                    // '.' covers every character of Lib.Alphabet except newline, carriage return
                    // and tab.
                    if (c == '\n' || c == '\r' | c == '\t') continue;
                    if (nfa.state.Count == 0)
                        nfa = new NFA(0, c.ToString(), 1);
                    else
                        nfa.AddTrans(0, c.ToString(), 1);
                }
            }
            else if (sch == "[")
            {
                // Indices 1 to Length-2 skip the brackets. A '-' takes the last listed character
                // as start and the next one as end and adds the rest of the range, so "[A-CV]"
                // yields A, B, C, V.
                ArrayList list = new ArrayList();
                // [a-z]  or [abcdefg...]  check procedure
                for (int i = 1; i < re.Length - 1; i++)
                {
                    char c = re[i];
                    if (c == '-')
                    {
                        char f = ((char)list[list.Count - 1]);
                        char t = re[++i];
                       
                        for (char z = f; z <= t; z++)
                            if (z != f) list.Add(z);
                    }
                    else if (c == '\\') // re[i]='\' at 11/16/10
                    {
                        // An escaped n, t or r becomes the control character; any other escaped
                        // character is added as written.
                        c = re[++i];
                        if (c == 'n') 
                            c = '\n';
                        if (c == 't') 
                            c = '\t';
                        if (c == 'r') 
                            c = '\r';
                        list.Add(c);
                    }
                    else list.Add(c);
                }
                // A leading '^' inverts the class: '^' is removed and an edge is added for each
                // Lib.Alphabet character not in the list.
                if ((char)list[0] == '^') // CFG token class (INT,REAL,ETC)
                {
                    list.Remove('^');
                    foreach (char c in Lib.Alphabet)
                    {
                        if (!list.Contains(c))
                        {
                            string str = c.ToString();
                            if (nfa.state.Count == 0)
                                nfa = new NFA(0, str, 1);
                            else
                                nfa.AddTrans(0, str, 1);
                        }
                    }
                }
                else
                {
                    foreach (char c in list)
                    {
                        string str = c.ToString();
                        if (nfa.state.Count == 0)
                            nfa = new NFA(0, str, 1);
                        else
                            nfa.AddTrans(0, str, 1);
                    }
                }
            }
            else if (sch == "\'") // '\011' '\52'
            {
                // The code is read as two hex digits at indices 3 and 4, with capitals A to F
                // counting 10 to 15; a five-character form first gets a '0' inserted at index 3.
                // E.g. quote, backslash, 0, 4, 1, quote gives 4*16+1 = 65, the character 'A'.
                if (re.Length == 5) re = re.Insert(3, "0");
                int no = 0;
                if (Lib.IsDigit(re[3])) no = no * 16 + re[3] - '0';
                else no = no * 16 + re[3] - 'A' + 10;
                if (Lib.IsDigit(re[4])) no = no * 16 + re[4] - '0';
                else no = no * 16 + re[4] - 'A' + 10;
                char c = (char)no;
                if (nfa.state.Count == 0)
                    nfa = new NFA(0, c.ToString(), 1);
                else
                    nfa.AddTrans(0, c.ToString(), 1);
            }
            // A selector matching no branch returns the empty NFA created above.
            return nfa; //
        } // end of NfaFromRE
        #endregion
        #region make tree
        /// <summary>
        /// Uses the instance token reader and stack, so the stack is not cleared between calls and
        /// the result is taken from the top entry pushed last; an empty input leaves root null
        /// and Display throws. insertDot first writes each concatenation as '#'.
        /// </summary>
        public CNode TreeFromRE(string RE)
        {
            string re = insertDot(RE);
            token.Install(re);
            token.NextChar(); // 1 '(' '#' 
            while (token.value != null)
            {
                expr();
            }
            CNode root = null;
            if (stack.Count != 0)
            {
                root = (CNode)(stack.ToArray()[0]);
            }
            root.Display(); // added at 11/14
            return root;
        }
        private void SearchRoot(CNode stack, ref CNode root, int rank)
        {
            if (stack.CL != null) SearchRoot(stack.CL, ref root, rank - 1);
            if (stack.LL != null) SearchRoot(stack.LL, ref root, rank - 1);
            if (stack.RL != null) SearchRoot(stack.RL, ref root, rank - 1);
            if (stack.PL != null) SearchRoot(stack.PL, ref stack.PL, rank + 1);
        }
        #endregion
        /// <summary>
        /// Copies the expression symbol by symbol and appends '#' after an operand, closing symbol
        /// or postfix operator whenever the next symbol is not an operator, a closer or the end.
        /// E.g. "ab*c" gives "a#" because b follows, "a#b" with no mark before '*', "a#b*#" because
        /// c follows, and finally "a#b*#c".
        /// </summary>
        private string insertDot(string re)
        {
            // [ ]  " "   ' '    added 11/13
            //
            token.Install(re);
            string str = "";
            token.NextChar(); // 1 '(' '#' 
            str += token.value;
            while (token.value != null)
            {
                // No mark follows '(' or '|', since an operand must come next.
                if (token.value == "(") { ; }
                else if (token.value == ")")
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "[")
                {
                    // Bracket, quote and string runs are copied whole, so the characters inside
                    // them never get '#' between them.
                    str = str + token.SubstringTo("]");
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "\'")
                {
                    str = str + token.SubstringTo("\'");
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "\"")
                {
                    str = str + token.SubstringTo("\"");
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "+")
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "|") { ; }
                else if (token.value == "#")
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "*")
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "?")
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }
                else if (token.value == "/")
                {
                }
                else if (token.value != null)
                {
                    if (!IsOperator(token.NextOne))
                        str += '#';
                }

                // At the end NextChar yields null, and appending null adds nothing, so the loop
                // ends with the string complete.
                token.NextChar();
                str = str + token.value;

            }
            return str;
        }
        private bool IsOperator(string sb)
        {
            // The end check reads the reader's own NextOne rather than sb; callers pass that same
            // value.
            return (sb == "+" || sb == "*" || sb == "|" || sb == "?" || sb == "]" || sb == ")" || token.NextOne == null);
        }
        #region RE to TREE
        public void Test()
        {
            // Assigns buf directly, without rewinding pos and without insertDot, so the sample is
            // parsed as written.
            token.buf = re;
            token.NextChar(); // 1 '(' '#' 
            while (token.value != null)
            {
                expr();
            }
            ((CNode)stack.ToArray()[0]).Display();
        }
        /// <summary>
        /// Rule expr = term ('|' term)*; each '|' folds the two top subtrees into one node, so
        /// "a|b|c" becomes |(|(a,b),c), left associative.
        /// </summary>
        private void expr()
        {
            term();
            while (true)
            {
                if (token.value == "|")
                {
                    token.NextChar(); //'|'
                    term();

                    CNode right = (CNode)(stack.Pop());
                    CNode left = (CNode)(stack.Pop());
                    stack.Push(new CNode(null, left, "|", right));
                }
                else break;
            }
        }
        /// <summary>
        /// Rule term = closure ('#' closure)*; because expr calls term, '#' binds tighter than '|'.
        /// </summary>
        private void term()
        {
            closure();
            while (true)
            {

                if (token.value == "#")
                {
                    token.NextChar(); // '#'
                    closure();
                    Display();
                    CNode right = (CNode)(stack.Pop());
                    CNode left = (CNode)(stack.Pop());
                    stack.Push(new CNode(null, left, "#", right)); 
                    Display();
                }
                else break;
            }
        }
        /// <summary>
        ///  factor  handled
        /// </summary>
        private void closure()
        {
            // Each postfix operator wraps the stack top in a new node that holds it in CL, so
            // "a*?" nests as ?(*(a)).
            alpha(); // previous ')' state NextChar()
            while (true)
            {
                if (token.value == "*" || token.value == "+" || token.value == "?")
                {

                    CNode cl = (CNode)stack.Pop();
                    CNode ncl = new CNode(null, null, token.value, null);
                    ncl.CL = cl;
                    stack.Push(ncl);
                    token.NextChar(); // '*'
                }
                else break;
            }
        }
        private void alpha()
        {
            if (token.value == "(")
            {
                // Parses the parenthesised expression recursively; the NextChar after it steps
                // over the closing parenthesis.
                token.NextChar(); // '('
                expr();
                token.NextChar(); // ')'
            }
            else if (token.value == "[")
            {
                // The current value is the opening bracket and SubstringTo reads through the
                // closing one, so "[a-z]" becomes one leaf that NfaFromRE expands later.
                string str = "[" + token.SubstringTo("]");
                stack.Push(new CNode(null, null, str, null));
                token.NextChar();  
            }
            else if (token.value == "\"")
            {
                string str = "\"" + token.SubstringTo("\"");
                stack.Push(new CNode(null, null, str, null));
                token.NextChar();
            }
            else if (token.value == "\'")
            { // added at 2012/3/18 for handling macro
                string str = "\'" + token.SubstringTo("\'");
                stack.Push(new CNode(null, null, str, null));
                token.NextChar();
            }
            else
            { // token.value !=null
                // Any other symbol goes through Lib.CheckSymbol, and the leaf holds whatever text
                // it returns.
                string re = Lib.CheckSymbol(token.value);
                stack.Push(new CNode(null, null, re, null));

                token.NextChar(); 

            }
            Display();
        }
        private int GetNum()
        {
            int i = 0;
            char c = Lib.toChar(token.value);
            if (c == '#')
            {
                token.NextChar();
                c = Lib.toChar(token.value);
            }
            while (Lib.IsDigit(c))
            {
                i = i * 10 + (c - '0');
                token.NextChar();
                c = Lib.toChar(token.value);
                if (c == '#')
                {
                    token.NextChar();
                    c = Lib.toChar(token.value);
                }
            }
            return i;
        }

        private void match(string symbol)
        {
            if (token.value != symbol)
                Error(" Syntax Error");
            token.NextChar();
        }

        private void Error(string msg)
        {
            Console.WriteLine(msg);
        }
        #endregion

        private void Display()
        {
            if (!Lib.IsDebuging) return;    // reduce debugging information        
            // Lists each stack entry with its index, node number, value and the values of its
            // linked nodes, then draws the tree under ToArray()[0], which is the stack top.
            Console.WriteLine("STACK");
            for (int i = 0; i < stack.Count; i++)
            {
                CNode n = (CNode)(stack.ToArray()[i]);
                string str = string.Format("[{0}] [{1}]{2}   PL{3}    LL:{4}  CL:{5} RL:{6}"
                    , i, n.no, n.val, n.PL != null ? n.PL.val : "", n.LL != null ? n.LL.val : "", n.CL != null ? n.CL.val : "", n.RL != null ? n.RL.val : "");
                Console.WriteLine(str);
            }
            if (stack.Count > 0) Print((CNode)(stack.ToArray()[0]), 0);

        }
        private void Install()
        {
            token.buf = re;
        }
        private bool isInAlphabet(char a)
        {
            return (isInAlphaNum(a));
        }
        private bool isInAlpha(char a)
        {
            if ((a >= 'a') && (a <= 'z'))
                return true;
            return ((a >= 'A') && (a <= 'Z'));
        }
        private bool isInNum(char a)
        {
            return ((a >= '0') && (a <= '9'));

        }
        private bool isInAlphaNum(char a)
        {
            return ((isInAlpha(a)) || (isInNum(a)));

        }
        public void Print(CNode root, int depth)
        {
            if (root == null) return;
            // Prints the tree sideways: right subtree first, then the node indented by two dashes
            // per level, then CL and LL, so "a#b" prints "--b", "#", "--a".
            Print(root.RL, depth + 1);
            for (int k = 0; k < depth; k++)
                Console.Write("--");
            Console.WriteLine(root.val);
            Print(root.CL, depth + 1);
            Print(root.LL, depth + 1);
        }
    }
}
