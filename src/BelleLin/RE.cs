/*
 * Holds the parser's semantic actions for a lex specification and turns each regular-expression
 * form into an NFA. The re overloads switch on a mode string for zero, one, two or three operands.
 * AddDefName stores named definitions in the static Lib.SymbolTable, which the "DefName" case
 * reads back, and AddToken determinizes a token's expression and records it in TokenList for
 * CLAGenerator. Comment and auxiliary sections go through Save to TargetFileName or to the
 * console. Error throws, so any rejected input stops the build with an exception.
 */
using System;
 

namespace BelleLin
{
    public class RE
    {
        /// <summary>
        /// When empty, Save prints to the console instead of writing to a file.
        /// </summary>
        public string TargetFileName = "";
       
        public CSymbolTable SymbolTable = new CSymbolTable();
        /// <summary>
        /// One entry per token under the kind "token", holding the token's DFA. CLAGenerator merges
        /// these in order.
        /// </summary>
        public CSymbolTable TokenList   = new CSymbolTable();

        NFA nfa = new NFA();

        public RE() 
        {
            nfa = new NFA();
            
            // Lib.SymbolTable is static, so constructing an RE discards every named definition
            // made before.
            Lib.SymbolTable = new CSymbolTable();
        }

        /// <summary>
        /// Each call opens TargetFileName in append mode and adds to the file CLAGenerator is
        /// building.
        /// </summary>
        public void Save(string s)
        {
           
            if(TargetFileName!="")
               using (System.IO.StreamWriter rs=new System.IO.StreamWriter(TargetFileName, true))  
               rs.Write(s);
            else
                Console.WriteLine(s);
        }
       
        /// <summary>
        /// A name may be defined only once. A repeated name raises an error instead of replacing
        /// the earlier definition.
        /// </summary>
        public void AddDefName(object oid,object ore)
        {
            string     id = (string)oid;
            NFA   nfa    = (NFA)ore;
            
              if (Lib.SymbolTable.Look_Up("ID", id) == -1)
                  Lib.SymbolTable.Add("ID", id, nfa);
              else
                  Error("\n Regular Deinition(Identifier) ["+id+"] is alreeady defined and is not allowed to define again");

        }

        /// <summary>
        /// Determinizes the expression and attaches the action and the DFA's final states as accept
        /// states to its single token. That token is either the one the DFA already carries or a
        /// new one.
        /// </summary>
        public void AddToken(object re, object action)
        {

            NFA dfa = ((NFA) re).SubsetConstruction();

            Token token;
            // A DFA carrying more than one token is rejected. Error throws, so TokenList.Add below
            // is not reached.
            if (dfa.TokenList.Count == 1)
            { 
                 token=(Token) dfa.TokenList[0];
                 token.name = dfa.name;
                 token.Action = (string)action;

                 for (int i = 0; i < dfa.FinalStates.Count; i++ )
                     token.AcceptStates.Add(dfa.FinalStates[i]);
            }
            else if(dfa.TokenList.Count == 0)
            {
                 token=new Token();
                 token.name = dfa.name;
                 token.Action = (string)action;

                 for (int i = 0; i < dfa.FinalStates.Count; i++)
                     token.AcceptStates.Add(dfa.FinalStates[i]);

                 dfa.TokenList.Add(token);
            }
            else
                 Error("\n Error in RE.AddToken(object re, object action) .\n" + ((NFA)re).name + "/" + action);

            TokenList.Add("token", dfa.name, dfa);
        }

        /// <summary>
        /// Repetition from an object count pair: m-1 concatenations give a{m}, then each longer
        /// concatenation up to a{n} is ORed in; m == 0 starts from the empty match.
        /// </summary>
        public NFA re(object mode,object re1, object re2, object re3)
        {

            NFA rs=new NFA() ;

            switch ((string)mode)
            {
                case "a(m,n)":
                    {
                         NFA  nfa = (NFA) re1;
                         int  m   = (int)  re2;
                         int  n   = (int)  re3;
                         
                         // With m = 2 and n = 3, the first loop gives a·a. The second loop then
                         // makes an = a·a·a and rs = a·a | a·a·a.
                         rs = m == 0 ? new NFA(0, "", 1) : nfa;
 
                       	for (int i = 1; i < m; i++)
                        {
                            rs = rs.DotOperation(rs, nfa);
                        }
                          
                          // From here an holds the i-fold concatenation, one longer on each OR.
                          NFA an = rs;  
                          
                        for(int i=m; i<n; i++)
                        {
                            an = an.DotOperation(an, nfa);
                            rs=rs.OrOperation(rs,an);
                        }

                       rs.name = nfa.name + "{"+m+"."+n+"}";

                       return rs; 
                    }
            }

            return null;
        }


        /// <summary>
        /// Handles the binary forms: alternation, concatenation, trailing lookahead, and repetition
        /// with the count given as text in rer.
        /// </summary>
        public NFA  re(object mode,object rel,object rer)
        {
            NFA    rs = new NFA() ;
      


            switch ((string)mode)
            {
                case "|":
                    {
                        rs = rs.OrOperation((NFA)rel, (NFA)rer);
                        rs.name = "| " + rs.name ;

                        return rs;
                    }
                case "/":
                    {
                        // Builds rel followed by rer as its trailing context, through
                        // DotOperationLookahead.
                        rs = rs.DotOperationLookahead((NFA)rel, (NFA)rer);
                        rs.name = "/ " + rs.name ;

                        return rs;
                    }
                case ".":
                    {
                        rs = rs.DotOperation((NFA)rel, (NFA)rer);
                        rs.name = ". " + rs.name ;
                        return rs;
                    }
               case "a(m,n)":
                    {
                        rs = null;

                        int m, n;
                        // For rer "{2,3}" this gives m = 2 and n = 3.
                        DecodeRepetition((string)rer, out m, out n);
 
                        // Each pass builds the i-fold concatenation and ORs it in, so {2,3} gives
                        // a·a | a·a·a.
                        for (int i = m; i <= n; i++)
                        {
                            NFA nfa = (NFA)rel;
                           
                            // For i == 0 the inner loop does not run and tmp is the empty match.
                            NFA tmp = i == 0 ? new NFA(0, "", 1) : null;
                            for (int j = 0; j < i; j++)
                            {
                                if (j == 0)
                                    tmp = nfa;
                                else
                                {
                                    // tmp grows by one copy per j, so i = 3 ends with a·a·a.
                                    tmp = nfa.DotOperation(tmp, nfa);
                                }
                            }

                            if (rs == null)
                                rs = tmp;
                            else
                                rs = rs.OrOperation(rs, tmp);
                        }
                        // When n < m the outer loop never runs and rs stays null, so Error throws
                        // before rs.name is used.
                        if (rs == null)
                            Error(" Error in the repetition " + rer + " : n is less than m.");

                       	 rs.name = ((NFA)rel).name + "{"+m+"."+n+"}";

                         rs.Display();
                         // Unlike the four-operand form, this result is determinized before it is
                         // returned.
                         rs = rs.SubsetConstruction();
                         rs.Display();

                        return rs;
                    }
            }

            // Only modes without a matching case reach this point.
            Error(" Error at token ["+mode+"()] is not allowed in this parser.");

            return null;
        }
 
        /// <summary>
        /// Handles the unary operators and every single-token leaf, such as characters, strings,
        /// classes and definition names. The "Comment" and "Aux" sections are saved and yield null.
        /// </summary>
        public NFA re(object mode, object re)
        {
            NFA        nfa=new NFA();
            string s="";
            char ch;

            // Any exception inside, including the ones Error throws, is caught and reported again
            // through Error as the generic "Error around the token" message.
            try
            { 
                    switch ((string)mode)
                    {
                        case "*":
                            {
                                nfa = nfa.ClosureOperation((NFA)re);
                                nfa.name = "*";
                                nfa.Display();

                                return nfa;
                            }
                        case "+":
                            {
                                nfa = nfa.PositiveClosureOperation((NFA) re);
                                nfa.name = "+";
                                return nfa;
                            }
                        case "?":
                            {
                                nfa = nfa.ZeroOrOneOperation((NFA)re);
                                nfa.name = "?";
                                 return nfa;
                            }
                        case "nLINE":
                            {
                                // "^" is a newline edge followed by the expression.
                                nfa = nfa.DotOperation(new NFA(0, "\n", 1), (NFA)re);
                                nfa.name = "^";
                                return nfa;
                            }
                        case "LINEr":
                            {
                                // "$" is the expression followed by a carriage-return edge.
                                nfa = nfa.DotOperation((NFA)re, new NFA(0, "\r", 1));
                                nfa.name = "$";
                                return nfa;
                            }
                        case ".":
                            {
                                nfa = null;
                                // Builds one edge from 0 to 1 for each alphabet char other than
                                // newline and carriage return.
                                for (int i = 0; i < Lib.Alphabet.Count; i++)
                                {
                                    ch = (char) Lib.Alphabet[i];
                                    if (ch == '\n' || ch == '\r')
                                        continue;

                                    if (nfa == null)
                                        nfa = new NFA(0, ch.ToString(), 1);
                                    else
                                        nfa.AddTrans(0, ch.ToString(),1);
                                }

                               
                                nfa.name = string.Format(". : [{0}]",s);
                                return nfa;   
                            }

                        case "Alpha":
                            {

                                // Uses a single edge labelled with the whole token text.
                                nfa = new NFA(0, (string)re, 1);
                                nfa.name = string.Format("Alpha : [{0}]", re);
                                return nfa;
                            }
                        case "Escape":
                            {

                                s = (string)re;

                                // s[0] is the backslash. n, r and t map to control chars, and any
                                // other char stands for itself.
                                if (s[1] == 'n') s = "\n";
                                else if (s[1] == 'r') s = "\r";
                                else if (s[1] == 't') s = "\t";
                                else s = s[1].ToString();

                               nfa = new NFA(0, s, 1);
                               nfa.name = string.Format("Escape : [{0}]", s);
                               return nfa;
                            }

                        case "ChH1":
                             {
                                int n;

                                s = (string)re;

                                // Reads two hex digits at s[3] and s[4], taking non-digits as
                                // uppercase A-F. For example, '4' and '1' give 4*16+1 = 65.
                                if (Lib.IsDigit(s[3]))
                                    n = (s[3] - '0');
                                else
                                    n = s[3] - 'A' + 10;

                                n *= 16;

                                n += Lib.IsDigit(s[4]) ? (s[4] - '0') : s[4] - 'A' + 10;
                                ch = (char)n;

                                nfa = new NFA(0, ch.ToString(), 1);
                                
                                nfa.name = string.Format("ChH1 : [{0}]", re);
                                nfa.Display();
                                return nfa;
                            }

                        case "ChH0":
                            {
                                int n;
                                s = (string)re;

                                // Same as ChH1 with a single hex digit at s[3].
                                if (Lib.IsDigit(s[3]))
                                    n = (s[3]-'0');
                                else
                                    n = s[3] - 'A' + 10;
                                ch = (char)n;

                                nfa = new NFA(0, ch.ToString(), 1);
                              
                                nfa.name = string.Format("ChH0 : [{0}]", re);
                                return nfa;
                            }
                        case "Ch":
                            {
                                s = (string)re;
                                // Takes the char just after the opening delimiter.
                                ch = s[1];   
                                nfa = new NFA(0, ch.ToString(), 1);

                                nfa.name = string.Format("Ch:[{0}]", re);
                               return nfa;
                            }
                        case "ChEsc":
                            {

                                s = (string)re;
                                nfa = new NFA(0, DecodeChEsc(s), 1);
                               
                                nfa.name = string.Format("ChEsc : [{0}]", re);
                                return nfa;
                            }
                        case "Str":
                            {

                                 s = (string)re;
                                 // Strips the delimiters and chains one edge per char, so "if"
                                 // becomes 0-i->1-f->2. An empty string leaves nfa null, and the
                                 // catch reports the generic error.
                                 s = s.Substring(1, s.Length - 2);
                                 nfa = null;
                                 for (int i = 0; i < s.Length; i++)
                                 {
                                     if(nfa==null)
                                         nfa = new NFA( 0, s[i].ToString(), 1);
                                     else
                                         nfa.AddTrans( i, s[i].ToString(), (i + 1));
                                 }

                                 // Replaces the final states with the chain's end only, which for
                                 // "if" is state 2.
                                 nfa.FinalStates.Clear();
                                 nfa.FinalStates.Add(s.Length);
                                 nfa.name = string.Format("Str : [{0}]", s);
                                 return nfa;
                            }
 
                        case "ID":
                            {
                                // Chains the identifier's chars like "Str", without stripping
                                // delimiters.
                                s = (string)re;
                               
                                nfa = null;
                                for (int i = 0; i < s.Length; i++)
                                {
                                    if(nfa==null)
                                        nfa = new NFA( 0, s[i].ToString(), 1);
                                    else
                                        nfa.AddTrans( i,s[i].ToString(), (i + 1));
                                }

                                nfa.FinalStates.Clear();
                                nfa.FinalStates.Add(s.Length);
                                nfa.name = string.Format("ID : [{0}]",s );
                                return nfa;
                            }
                        case "DefName":
                            {
                                s  = (string)re;
                                // Strips the delimiters and looks the name up. The stored NFA
                                // object itself is returned, so the rename below also changes the
                                // name of the stored definition.
                                s  = s.Substring(1,s.Length-2);

                                int i = 0;
                                if ((i=Lib.SymbolTable.Look_Up(s)) == -1)
                                   Error("\nRegular Deninition ["+s+"] shound be defined in advance.\n");

                                nfa      = (NFA) Lib.SymbolTable[i].attribute;
                                nfa.name = "DefName : [" + s + "]";
                               
                                return nfa;
                            }
                         case "ChClass":
                            {
                                 s = (string)re;
                                 // Strips the brackets, expands escapes and ranges, and adds one
                                 // edge from 0 to 1 for each resulting char.
                                 s = s.Substring(1, s.Length - 2);
                                 
                                  s=DecodeCharacterSet(s);

                                 for (int i = 0; i < s.Length; i++)
                                 {
                                     if(i==0)
                                         nfa = new NFA(0, s[i].ToString(), 1);
                                     else
                                         nfa.AddTrans(0, s[i].ToString(), 1);
                                 }
                                 nfa.name = "ChClass : [" + s + "]";
                                 nfa.Display();
                                 return nfa;
                            }
 
                         case "ChClass0":
                            {
                                 s = (string)re;
                                 // Drops two leading chars and one trailing char. The edges from 0
                                 // to 1 cover every alphabet char that is not in the decoded set.
                                 s = s.Substring(2, s.Length - 3);

                                 s = DecodeCharacterSet(s);

                                 nfa = null;

                                 foreach (char x in Lib.Alphabet)
                                 {

                                     if (s.IndexOf(x) == -1)
                                     {
                                         if (nfa == null)
                                             nfa = new NFA(0, x.ToString(), 1);
                                         else
                                             nfa.AddTrans(0, x.ToString(), 1);
                                     }
                                 }
                                 nfa.name = "ChClass0 : [" + s + "]";

                                 return nfa;
                            }
 
                       case "Comment":
                            {

                                s = (string)re;
                                // Drops two chars at each end and saves the rest. The case then
                                // falls through to return null.
                                s = s.Substring(2, s.Length - 4);
                                Save(s);
                                break;
                            }

                        case "Aux":
                            {

                                s = (string)re;
                                // Drops the first two chars and saves the rest.
                                s = s.Substring(2, s.Length - 2);
                                Save(s);
                                break;
                            }

                        default:
                            Error("\nError around the token [" + mode + "(" + re + ")].");
                            break;
                    }

            }
            catch (Exception)
            {
                Error("\nError around the token [" + mode + "(" + re + ")].");
            }

            return null;
        }

        /// <summary>
        /// Skips the first and last chars of the text, then reads decimal digits into m until a
        /// comma and into n after it. Without a comma n stays 0.
        /// </summary>
        private void DecodeRepetition(string OmnC,out int m,out int n)
        {
                int k = 0;
                m = n = 0;


                for (int i = 1; i < OmnC.Length-1; i++)
                {
                    char x = OmnC[i];

                    if (x == '{') { k = 0; continue; }
                    if (x == ',') { k = 1; continue; }
                   
                    if (k == 0)
                        m = m * 10 + (x - '0');
                    else
                        n = n * 10 + (x - '0');
                }
        }


        /// <summary>
        /// Expands a class body into its member chars. Escapes \n, \t and \r map to control chars,
        /// and any other escaped char stands for itself.
        /// </summary>
        private string DecodeCharacterSet(string re)
        {
            CStrBuffer  s  = new CStrBuffer(re);
            char ch;
            string rs="";

            while ((ch=s.NextChar())!=Lib.EOF) 
            {
                    if (ch == '\\')
                    {
                        ch=s.NextChar();
                        if (ch == 'n') ch = '\n';
                        else if (ch == 't') ch = '\t';
                        else if (ch == 'r') ch = '\r';

                        rs += ch;
                   
                        continue;

                    }
                    if (ch == '-')
                    {
                        // The char before the '-' is already in rs, so the loop starts one past
                        // it. For example, "a-d" adds b, c and d, giving "abcd".
                        char from = s.PeekRelatively(-2);
                        char to = s.NextChar();

                        // A range whose end is not above its start, such as "d-a", is rejected.
                        if (to <= from)
                            Error(" Error in "+re);

                        for (char x = (char)(from + 1); x <= to; x++)
                            rs += x;
                    }
                    else
                    {
                        rs += ch;
                    }

             }
            return rs;
         }

        /// <summary>
        /// r[2] is the escaped letter, and the code reads it the same way as the "Escape" case.
        /// </summary>
        private string DecodeChEsc(string r)
        {
            string rs="";
            char ch=r[2];

            if(ch=='n')
                rs="\n";
            else if (ch == 'r')
                rs = "\r";
            else if (ch == 't')
                rs = "\t";
            else
                rs = ch.ToString();

            return rs;
        }
        /// <summary>
        /// Always throws, so every caller stops at the first error with msg as the exception
        /// message.
        /// </summary>
        private void Error(string msg)
        {

            throw new Exception(msg);
        }

   }
}
