/*
 * Builds a C# scanner class from a lex specification. The class header, the parser's saved text
 * and the generated tables are written in that order into a temporary file sourcefn + ".$$". The
 * string overload of GenerateLA creates the header with SaveLexFrame, parses the spec so that
 * RE.Save appends comment and auxiliary code, and merges every token's DFA into one automaton.
 * GenerateLA(NFA) then appends the Actions switch, the transition table, FinalStates and
 * Lookaheads, and moves the file to sourcefn + ".cs".
 */
using System;

namespace BelleLin
{
    public class CLAGenerator
    {

        string sourceFileName = "";
        string targetFileName = "";
        string NameSpace      = "";
        string ClassName      = "";

        public CLAGenerator(string sourcefn, string NameSpace,string ClassName)
        {
		     this.sourceFileName = sourcefn;
             // The scanner source is assembled here and renamed to sourcefn + ".cs" only after
             // SaveNFA has appended the tables.
             this.targetFileName = sourcefn + ".$$";
             this.NameSpace      = NameSpace;
             this.ClassName      = ClassName;
        }

        /// <summary>
        /// Any exception from writing or moving is caught and printed, not rethrown.
        /// </summary>
        public void GenerateLA(NFA dfa)
        {

             Lib.IsDebuging = true;

            string src;
            try
            {
                SaveNFA(dfa);

               
                src = this.sourceFileName+".cs";
 
                if (System.IO.File.Exists(src))
                    System.IO.File.Delete(src);

                 System.IO.File.Move(this.targetFileName, src);


                string msg = "\n";
                msg += "\n";
                msg += "\n";
                msg += "\n************  CsLex Lexical Analyzer  generator  Ver 6.0 ********************";
                msg += "\n*";
                msg += "\n* source filname   (LEX) : " + this.sourceFileName;
                msg += "\n* target filname   (C#)  : " + src;
                msg += "\n* target NameSpace (C#)  : " + this.NameSpace;
                msg += "\n* target ClassName (C#)  : " + this.ClassName;
                msg += "\n*";
                msg += "\n*****************************************************************************";
                msg += "\n*";
                msg += "\n*       Completed";
                msg += "\n*";
                msg += "\n*****************************************************************************";
             
                Console.WriteLine(msg);
             
 
            }
            catch (Exception e) 
            {
                string msg = "\nERROR during generating Scanner";
                    msg += "\n";
                    msg += "\n" + e.Message;
                    msg += "\n";
                    msg += "\n*****************************************************************************";

                 Console.WriteLine(msg);      
            }
         }


        /// <summary>
        /// The order matters. SaveLexFrame creates or truncates the target file, the parser appends
        /// to it through RE.Save, and GenerateLA(NFA) appends the tables last.
        /// </summary>
        public void GenerateLA(string sourcefn,string NameSpace,string ClassName)
        {
            
            NFA       dfa=new NFA();
            LAG91Parser  parser = new LAG91Parser();
            SaveLexFrame();
            
            parser.lexan.install(sourcefn);
            parser.re.TargetFileName = this.targetFileName;
    
            parser.Parse();


            // Each entry's attribute is the DFA that RE.AddToken stored for one token.
            CSymbolTable sl = parser.re.TokenList;
       
            for (int i = 0; i < sl.Count; i++)
            {
                NFA d = (NFA) sl[i].attribute;

                // The first token's DFA is taken as it is. Each later one is joined with
                // NFA.OrFinal and determinized again, so dfa stays deterministic after every step.
                if (dfa.state.Count == 0)
                    dfa = d;
                else
                {
                    dfa = NFA.OrFinal(dfa, d);
                    dfa = dfa.SubsetConstruction();
                }
             }

             GenerateLA(dfa);
         }



        /// <summary>
        /// Opens the namespace and a class derived from GALRENORLexicalAnalyzer and leaves them
        /// open. SaveNFA writes the closing braces. StreamWriter without append discards any
        /// earlier file contents.
        /// </summary>
        public void SaveLexFrame()
        {
 
	     string   s =  "using System;\r\nusing System.Collections.Generic;\r\nusing System.Text;\r\nusing System.Collections;\r\nusing System.IO;\r\n\r\nnamespace ";
                    s += NameSpace;
                    s += "\r\n{\r\n   public class " + ClassName + " : BelleLin.GALRENORLexicalAnalyzer \r\n    {\r\n       ";
        using (System.IO.StreamWriter rs = new System.IO.StreamWriter(this.targetFileName))
        {
           rs.WriteLine(s);
        }
        }

        /// <summary>
        /// Appends the generated members to the target file: an Actions switch keyed by accept
        /// state, and an Install method that fills trans, FinalStates and Lookaheads.
        /// </summary>
        public void SaveNFA(NFA nfa)
        {

            string s = "";
            s+="\r\n   protected override object Actions(int state)\r\n   {\r\n      switch (state)\r\n       {";

            Set FinalStates = new Set();
            for (int i = 0; i < nfa.TokenList.Count; i++)
            {
                Token token = (Token)nfa.TokenList[i];
                int n;
                for (int k = 0; k < token.AcceptStates.Count; k++)
                {
                    // Accept states are emitted in ascending order. A state already claimed by an
                    // earlier token gets no second case label, so the earlier token's action
                    // handles it.
                    token.AcceptStates.Sort();
                    n = token.AcceptStates[k];

                    if (!FinalStates.HasNum(n))
                    {
                        FinalStates.Add(n);
                        s += string.Format("\r\n                  case {0}:", n);
                    }
                }
                // The action follows the token's case labels. For accept states 3 and 5 the output
                // is "case 3: case 5:" followed by the action and "; break;".
                s += token.Action + "; break;";
            } 
            
            s+= "\r\n                  default : return null;\r\n        }\r\n   }";
   
            nfa.transition.Sort();
            // Install is written only when there are transitions. Each row is {from, to, edge},
            // with the edge converted by Lib.AsciiToStr.
            if(nfa.transition.transs.Count!=0)
            { 
                s+="\r\n    protected override void Install()\r\n    {\r\n           trans=new int[,]{";

                for (int i = 0; i < nfa.transition.transs.Count-1; i++)
                {
                    Trans  trs  = (Trans)nfa.transition.transs[i];
                    string edge = trs.edge;
   
                         edge=Lib.AsciiToStr(edge);
                        s += "\r\n             {" + trs.p + "," + trs.q + "," + edge + "},";
                }

                // The last row is written separately so that it closes the array with "}};"
                // instead of a trailing comma.
                Trans  tr  = (Trans)nfa.transition.transs[nfa.transition.transs.Count - 1];
                string edg = tr.edge;
                edg=Lib.AsciiToStr(edg);
 
                 s += "\r\n            {" + tr.p + "," + tr.q + "," + edg + "}};";
            }

                // Lists every accept state of every token in token order, with repeats kept.
                string fs = "FinalStates=new int[]{";

                for (int i = 0; i < nfa.TokenList.Count; i++)
                {
                    Token token = (Token)nfa.TokenList[i];
                    
                    for (int k = 0; k < token.AcceptStates.Count; k++)
                    {
                        fs+=token.AcceptStates[k].ToString() + ",";

                    }

                  
                }
            fs+="}";
            // Turns the trailing ",}" into "};". For example, "{3,5,}" becomes "{3,5};".
            fs=fs.Replace(",}", "};");


            string la = "Lookaheads=new string[]{";
            for (int i = 0; i < nfa.TokenList.Count; i++)
            {
                Token token = (Token)nfa.TokenList[i];

                // Each entry packs the token's accept states, sAttribute and lookaheads into one
                // string separated by semicolons.
                la += "\"" + token.AcceptStates.ToString0() + ";" + token.sAttribute + ";" + token.Lookaheads.ToString0() + "\",";
            }
            la += "}";
            la = la.Replace(",}", "};");
               
            s += "\r\n            " + fs + "\r\n            " + la;

            // Closes Install, the class and the namespace left open by SaveLexFrame.
            s+="                \r\n       }\r\n    }\r\n}";

        // Opened in append mode so the header written by SaveLexFrame and the parser's saved text
        // stay in place.
        using (System.IO.StreamWriter rs = new System.IO.StreamWriter(this.targetFileName,true))
        {
           rs.Write(s);
        }
        }
    }
}
