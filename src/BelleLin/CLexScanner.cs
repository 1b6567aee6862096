/*
 * Generates a C# lexical analyzer class from a lex-style specification file. GenerateLA writes the
 * class header to a temporary target file. DfaFromLexSource then loads the specification, and
 * NextToken walks it with a resumable state machine over the shared buf, pos and Q fields:
 * definitions go into map, %{ %} blocks and the trailing auxiliary code are appended to the target
 * through Put, and each rule comes back as a Token. Each rule is rewritten by PreprocessNFA,
 * turned into an automaton and merged into one automaton, which SaveNFA emits as the Actions and
 * Install methods before the target is renamed to the source name plus ".cs". error builds a
 * located message and throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using BelleLin;

namespace BelleLin
{
    /// <summary>
    /// Holds the state of one generation run; GenerateLA and InstallToken overwrite the fields, so
    /// a second run starts over.
    /// </summary>
    public class CLexScanner
    {
        
   /// <summary>
   /// Path of the specification; GetError shows only its file name.
   /// </summary>
   string sourceFileName = "";
   /// <summary>
   /// Temporary output (source path plus ".$$") that SaveLexFrame creates, Put and SaveNFA append
   /// to, and GenerateLA finally renames to the .cs file.
   /// </summary>
   string targetFileName = "";

   string NameSpace = "";
   string ClassName = "";

   /// <summary>
   /// Definition name to its pattern, already wrapped in parentheses and with {name} references
   /// expanded. SortedList.Add throws on a duplicate name, and a definition can only use names
   /// defined above it because expansion happens when it is added.
   /// </summary>
   SortedList    map = new SortedList();
   
        /// <summary>
        /// Read position in buf, kept between NextToken calls so each call resumes after the
        /// previous rule; GetError and GetLines also use it to locate errors.
        /// </summary>
        int pos = 0;
            
        /// <summary>
        /// NextToken state: 0 definitions, 1 after '%', 10 rules, 11 after '%' in rules, 20
        /// auxiliary code. error reports this field, even when raised from helpers that use a local
        /// Q.
        /// </summary>
        int Q = 0;
     
        /// <summary>
        /// Entire specification text, loaded once by Load.
        /// </summary>
        string buf;
        /// <summary>
        /// Last code block copied to the output by NextToken.
        /// </summary>
        string lexbuf;
        char ch;

        /// <summary>
        /// The steps must stay in this order: SaveLexFrame creates the target without appending, so
        /// it runs before DfaFromLexSource and SaveNFA append to it, and the rename happens only
        /// after SaveNFA has closed the class. Any exception, including those thrown by error, is
        /// caught below and printed, so the caller sees no failure and the .$$ file stays on disk.
        /// </summary>
        public void GenerateLA(string sourcefn, string NameSpace,string ClassName)
        {
            sourceFileName = sourcefn;
            targetFileName = sourcefn + ".$$";
            this.NameSpace = NameSpace;
            this.ClassName = ClassName;
            
            Lib.IsDebuging = true;
            NFA nfa;
            string cfn, hd;
            try
            {
                SaveLexFrame();

            nfa = DfaFromLexSource(sourcefn);
            nfa.Display();
            SaveNFA(nfa);
            cfn = sourcefn + ".cs";
            // File.Move throws if the destination exists, so an earlier generated .cs file is
            // deleted first.
            if (File.Exists(cfn)) File.Delete(cfn);
            File.Move(targetFileName, cfn);

            hd = "\n";
            hd = hd + "\n";
            hd = hd + "\n";
            hd = hd + "\n************  CsLex Lexical Analyzer  generator  Ver 5.31 ********************";
            hd = hd + "\n*";

            hd = hd + "\n* source filname   (LEX) : " + sourceFileName;
            hd = hd + "\n* target filname   (C#)  : " + cfn;
            hd = hd + "\n* target NameSpace (C#)  : " + NameSpace;
            hd = hd + "\n* target ClassName (C#)  : " + ClassName;
            
          hd = hd + "\n*";
            hd = hd + "\n*****************************************************************************";
            hd = hd + "\n*";
            hd = hd + "\n*       Completed";
            hd = hd + "\n*";
            hd = hd + "\n*****************************************************************************";
            Console.WriteLine(hd);
            }
            catch (Exception e)
            {
                // Only the exception message is printed; for errors raised through error it
                // already holds the line number and the preceding source lines from GetError.
                hd = "\nERROR during generating Scanner";
                hd = hd + "\n";
                hd = hd + "\n" + e.Message;

            hd = hd + "\n";
             hd = hd + "\n*****************************************************************************";
            Console.WriteLine(hd);
            }
          

        }


   // Lex Specification --------------------------------------------------

   protected void PreprocessNFA(ref Token tk)
   {
     // Rewrites one rule before automaton construction. A leading ^ becomes a newline to match, a
     // trailing $ becomes a carriage return, and the action gains a LexbufTrim call: (1,0) for ^
     // and (0,1) for $.
     string tkvalue = tk.Value;
     // Example: "^abc" becomes "\nabc" and the action "{ f(); }" becomes "{ LexbufTrim(1,0);  f();
     // }". Replace inserts the call after every '{' in the action, not only the first.
     if (tkvalue[0]=='^')
       {
           tkvalue = "\n" + tkvalue.Substring(1, tkvalue.Length - 1);
           tk.Value = tkvalue.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
           tk.Action = tk.Action.Replace( "{", "{ LexbufTrim(1,0); ");
       }
    // Same anchor when the pattern begins with a group, e.g. "(^ab)" becomes "(\nab)"; the length
    // check keeps the index reads in range.
    if ( tkvalue.Length >= 3)
       {
           if ( tkvalue[0]== '(' && tkvalue[1]=='^')
           {
               tkvalue = "(\n"+tkvalue.Substring(2, tkvalue.Length - 2);
               tk.Value = tkvalue.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
               tk.Action = tk.Action.Replace("{", "{ LexbufTrim(1,0); ");
           }
       }
       // A '$' is an anchor only when not escaped: "ab$" becomes "ab\r", while "ab\$" is left
       // alone.
       if (tkvalue.Length >= 2)
       {
           if (tkvalue[tkvalue.Length-2] !='\\')
           {
               if (tkvalue[tkvalue.Length-1] == '$')
               {
                   tkvalue = tkvalue.Substring(0, tkvalue.Length - 1) + "\r";
                   tk.Value = tkvalue.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
                   tk.Action = tk.Action.Replace("{", "{ LexbufTrim(0,1); ");
               }
           }
       }
       // Group form of the end anchor: "(ab$)" becomes "(ab\r)".
       if (tkvalue.Length >= 3)
       {
           if (tkvalue[tkvalue.Length - 3] != '\\')
           {
               if (tkvalue[tkvalue.Length - 2] == '$' && tkvalue[tkvalue.Length-1]==')')
               {
                   tkvalue = tkvalue.Substring(0, tkvalue.Length - 2) + "\r)";
                   tk.Value = tkvalue.Replace("\\n", "\n").Replace("\\r", "\r").Replace("\\t", "\t");
                   tk.Action = tk.Action.Replace("{", "{ LexbufTrim(0,1); ");
               }
           }
       }

       // Scan state: bef collects the pattern before '/', aft the trailing context after it, d1
       // and d2 the counts of a{m,n}, and val16 the value of a '\xHH' literal.
       string bef = "";
       string aft = "";
       char ch;
       int pos = 0;
       int Q = 0;
       string d1="";
       string d2 = "";
       
       int val16 = 0;
       // States: 0 main pattern, 1 after '/', 2 first count, 21 second count, 3 after an opening
       // quote, 4 hex digits.
       while (pos < tkvalue.Length)
       {
           switch (Q)
           {
               #region case 0
               case 0:
                   ch = tkvalue[pos++];
                   // Bracket classes are copied whole, so '/', '{' and quotes inside them are not
                   // treated as operators.
                   if (ch == '[')
                   {
                        bef = bef + ch;   
                        bef = bef + Substring(tkvalue, ref pos, "]");
                       Q = 0;
                   }
                  else if (ch == '/')
                   {
                      Q = 1;
                   }
                  else if ( ch == '{')
                  {
                      Q = 2;
                  }
                  else if (ch == '\'')
                 {
                     bef = bef + ch;
                     Q = 3;
                 }
                   else
                   {
                       // In the main pattern an escape keeps its backslash, so "\/" stays "\/" and
                       // does not start trailing context.
                       if (ch == '\\')
                       {
                           bef = bef + ch;
                           ch = tkvalue[pos++];
                       }
                       bef = bef + ch;
                       Q = 0;
                   }
                   break;
               #endregion
               #region case 1
               case 1:
                   ch = tkvalue[pos++];
                   if (ch == '[')
                   {
                       aft = aft + ch;
                       aft = aft + Substring(tkvalue, ref pos, "]");
                       Q = 1;
                   }
                   else
                   {
               // In trailing context the backslash is dropped and only the escaped character is
               // kept.
               if (ch == '\\') 
                      ch = tkvalue[pos++];
                       aft = aft + ch;
                       Q = 1;
                   }
                   break;
               #endregion
               #region case 2
               case 2:
                   // entered in a{}
                   ch = tkvalue[pos++];
                   // Only the {m,n} form with a comma is accepted; in "{3}" the '}' arrives in
                   // state 2 and raises an error.
                   if ( Lib.IsDigit(ch))
                   {
                       d1 = d1 + ch;
                   }
                   else if ( ch == ',')
                   {
                       Q = 21;
                   }
                   else
                   {
                       error("Error");
                   }
                   break;
               #endregion
               #region case 21
               case 21:
                   ch = tkvalue[pos++];
                   if (  Lib.IsDigit(ch))
                   {
                       d2 = d2 + ch;
                   }
                   else
                   {
                       // On '}' the method returns at once, so any pattern text after the brace is
                       // not read and tk.Value is not rebuilt on this path.
                       if (ch == '}' )
                       {
                       // Repetition is reported to DfaFromLexSource through the name and objValue
                       // instead of through the pattern text: the whole text before the brace
                       // and the two counts.
                       tk.name = "e{m,n}";
                       ArrayList al = new ArrayList();
                      
                       al.Add(bef);
                       al.Add(d1);
                       al.Add(d2);
                       tk.objValue = al;
                       return;
                       }
                       else
                       {
                           error("Error");
                       }
                   }
                   break;
               #endregion
               #region case 3
               // A quoted literal must be a quote, a backslash, 'x', hex digits and a closing
               // quote; the literal is copied into bef unchanged.
               case 3:
                   ch = tkvalue[pos++];
                   bef = bef + ch;
                   if ( ch=='\\')
                   {
                   ch = tkvalue[pos++];
                   bef = bef + ch;
                   if ( ch =='x')   Q = 4;
                   else error("Error at '\u001A'");
                   }
                   else error("Error at '\u001A'");
                   break;
               #endregion
               #region case 4
               case 4:
                   ch = tkvalue[pos++];
                   bef = bef + ch;
                   if (IsDigit(ch) )
                   {
                       // val16 accumulates the hex value, and only uppercase A-F is accepted:
                       // '\x1F' gives 1*16+15 = 31.
                       val16 = val16 * 16 + ch - '0';
                       Q = 4;
                   }
                   else if (  ch >= 'A' && ch <= 'F')
                   {
                       val16 = val16 * 16 + ch - 'A' + 10;
                        Q = 4;
                   }
                   else if (  ch == '\'')
                   {
                       Q = 0;
                   }
                   else error("Error at '\u001A'");
                   break;
               #endregion
               default:
                   break;
           }
       }
       // If the scan ends outside state 0, e.g. in trailing context or inside an unclosed count,
       // the pattern text is used as it stands.
       if (Q == 0)
       {
           tk.Value = bef;
       }
       else
       {
           // Trailing context: the match covers bef+aft, and the action first sets lexbuf to the
           // leading part and calls SetForwardWithOffset with its length. Example: "ab/cd" gives
           // Value "abcd" and an action starting with lexbuf="ab"; SetForwardWithOffset(2);.
           if (Q == 1)
           {
               tkvalue = bef + aft;
           
               // A leading '(' is removed from bef before bef is placed inside a C# string literal
               // in the generated action, and that also shortens the length passed on.
               if (bef[0] == '(') bef = bef.Substring(1);
               tk.Value =  tkvalue;
               tk.Action = tk.Action.Replace("{","{ lexbuf=\""+bef+"\"; SetForwardWithOffset("+bef.Length+");");
           }
           tk.Value =tkvalue;
       }

   }

   protected void PostprocessNFA(ref NFA N)
   {
   }

   public NFA DfaFromLexSource(string lexFn)
   {
       // Builds one automaton per rule and merges them in rule order into N3, with OrFinal
       // followed by SubsetConstruction after each merge. The first rule is taken as is because an
       // empty N3 has no states to merge with.
       NFA N3 = new NFA();
       InstallToken(lexFn);
       for (Token tk = NextToken(); tk.Attribute != TokenAttribute.Done; tk = NextToken())
       {
          NFA N2       = new NFA(); 
          RegularExpression R = new RegularExpression();
          PreprocessNFA(ref tk);
          // A{m,n} repetition becomes the union of fixed repetitions: operand "a" with m=1 and n=3
          // is built as "(a)", "(a)(a)" and "(a)(a)(a)", and these automata are merged. The same
          // token, and so the same action, is used for every copy.
          if ( tk.name == "e{m,n}")
          {
              ArrayList al = (ArrayList) tk.objValue;
              string d = (string)al[0];
              int m = int.Parse((string)al[1]);
              int n = int.Parse((string)al[2]);
      for (int k = m; k <= n; k++)
      {
      tk.Value = "";
      for (int i = 0; i < k; i++) 
      {
        tk.Value += "(" + d + ")";
      }

       NFA  n5 = R.DFAFromToken(tk);
       n5.Display();
       if (N2.state.Count == 0)
       N2 = n5;
       else
       {
                N2 = NFA.OrFinal(N2, n5);
                N2 = N2.SubsetConstruction();
       }
          N2.Display();
      }
          }
             
          else
          {
              N2=   R.DFAFromToken(tk);
          }
          N2.Display();
       if (N3.state.Count == 0)
       N3 = N2;
       else
       {
                N3 = NFA.OrFinal(N3, N2);
                N3 = N3.SubsetConstruction();
       }
          N3.Display();
       }
       return N3;
   }

   /// <summary>
   /// Must run before the first NextToken: it loads buf and resets the resumable state so no
   /// definitions or position carry over from an earlier specification.
   /// </summary>
   private void InstallToken(string fn)
   {
       Load(fn);
       map.Clear();
       Q = 0;
       pos = 0;
   }

   public void Load(string fn)
   {
            // Reads the whole file into buf; pos is reset by InstallToken, not here.
            using (TextReader reader = new StreamReader(fn))
            {
                buf = reader.ReadToEnd();
            }
    }

   void printMap()
   {
       Console.WriteLine( "\nDef Eeg of map");
       for ( int i = 0; i < map.Count; i++)
       {
           Console.WriteLine("{0}:{1}",map.GetKey(i), map.GetByIndex(i));
       }
   }


   /// <summary>
   /// Expands {name} references to the stored definitions and copies everything else. {m,n} counts
   /// pass through, both checked by int.Parse, so an empty second count as in "{2,}" throws
   /// FormatException. Bracket classes and escaped characters are copied verbatim, so "[{]" or "\{"
   /// never start a reference. Example: with D mapped to "([0-9])", "{D}+" becomes "([0-9])+".
   /// </summary>
   string  ResolveReDef(string re)
   {
       int Q= 0;
       string revalue="";
       int pos= 0;
        char ch;
        string exp="";
        string d1 = "", d2 = "";
       
       while (pos < re.Length || Q == 2)
       {
           int n , m;
           int kk;
           switch (Q)
           {
               #region case 0
               case 0:
                   ch = re[pos++];
                   if (ch == '{')
                   {
                       exp = "";
                       d1 = d2 = "";
                       Q = 1;
                   }
                   else if (ch == '[')
                   {
                       revalue = revalue + ch;
                       Q = 3;
                   }
                   else
                   {
                       revalue = revalue + ch;
                       if (ch == '\\')
                       {
                           ch = re[pos++];
                           revalue = revalue + ch;
                       }
                       Q = 0;
                   }
                   break;
               #endregion
               #region case 1
               case 1:
                   ch = re[pos++];
                   // A digit right after '{' means a count, so a reference name must start with a
                   // letter or underscore.
                   if (IsDigit(ch))
                   {
                       exp = exp + ch;
                       d1 = d1 + ch;
                       Q = 11;
                   }
                   else if (IsAlphanum(ch))
                   {
                       exp = exp + ch;
                       Q = 12;
                   }
               else
               {
                   error("Syntax Error");
               }
                   break;
               #endregion
               #region case 11
               case 11:
                   ch = re[pos++];
                   if (IsDigit(ch))
                   {
                       d1 = d1 + ch;
                       Q = 11;
                   }
                   else if (ch == ',')
                   {
                       Q = 111;
                   }
                   else
                   {
                       error("Syntax Error in a{m,n}");
                   }
                   break;
               #endregion
               #region case 111
               case 111:
                   ch = re[pos++];
                   if (IsDigit(ch))
                   {
                       d2 = d2 + ch;
                       Q = 111;
                   }
                   else if (ch == '}')
                   {
                       n = int.Parse(d1);
                       m = int.Parse(d2);

                       revalue = revalue + "{" + d1 + "," + d2 + "}";
                       Q = 0;
                   }
                   else
                   {
                       error("Syntax Error in a{m,n}");
                   }
                   break;
               #endregion
               #region case 12
               case 12:
                   ch = re[pos++];
                   if (IsAlphanum(ch))
                   {
                       exp = exp + ch;
                       Q = 12;
                   }
                   else if (ch == '}')
                   {
                       // An unknown name raises error, which throws.
                       kk = map.IndexOfKey(exp);
                       if ( kk == -1)
                       {
                           error(" Wierd Expresssion in {" + exp + "}");
                           return "";
                       }
                       else
                       {
                           revalue = revalue + map.GetByIndex(kk);
                           Q = 0;
                       }
                   }
                   else
                   {
                       error("Syntax Error");
                       // wierd expression
                   }
                   break;
               #endregion
               #region case 3
               case 3:
                   ch = re[pos++];
                   if (ch == ']')
                   {
                       revalue = revalue + ch;
                       Q = 0;
                   }
                   else
                   {
                       revalue = revalue + ch;
                       if (ch == '\\')
                       {
                           ch = re[pos++];
                           revalue = revalue + ch;
                           // escape character
                       }
                       Q = 3;
                   }
                   break;
               #endregion
               case 2:
                   break;
           }
       }
       return revalue;
   }

   /// <summary>
   /// name keeps the raw pattern text while Value holds the expanded one; PreprocessNFA later works
   /// on Value and may replace name with "e{m,n}".
   /// </summary>
   public Token TokenFrom(string re, string action)
   {
      string exp=ResolveReDef(re);
      Token T     = new Token();
      T.name     = re;
      T.Action   = action;
      T.Value    = exp;
      T.Attribute= TokenAttribute.Action;
      return T;
   }

   /// <summary>
   /// Opens the target in append mode on each call, so SaveLexFrame must have created the file
   /// first; each block is followed by a newline.
   /// </summary>
   private void Put(string s)
   {
      using (var file = new StreamWriter(targetFileName, true)) {
        file.WriteLine(s);
      }
   }
   /// <summary>
   /// Returns the next rule as a Token. State 0 reads "name pattern" definitions. %{ ... %} is
   /// copied to the output file verbatim. The first %% starts the rules section (state 10). The
   /// second %% copies the rest of the file as auxiliary code and returns Done. If the buffer ends
   /// before the second %%, error() throws.
   /// </summary>
   private Token NextToken()
   {
        string ds = "";
        string re = "";
        string action = "";
        int prepos = pos;
        
    while (pos < buf.Length)
    {
        switch (Q)
        {
            #region case 0
 
            // Definition section: whitespace is skipped, and an identifier starts "name pattern";
            // pos steps back so SubstringID sees its first character.
            case 0:
                   ch = buf[pos++];
                   if (ch == '\n' || ch == '\t'|| ch == '\r' || ch == ' ' ) Q = 0;
                   else if (ch == '%') Q = 1;
                   else if (IsAlphanum(ch))
                   {
                       
                       pos--;
                       ds = SubstringID(buf, ref pos);
                       re = SubstringRE(buf, ref pos);
                       // Each definition is parenthesized before storing, so "{D}*" expands to
                       // "(...)*" and the star applies to the whole definition.
                       re = "(" + re + ")";
                       map.Add(ds, ResolveReDef(re));
                       Q = 0;
                   }
                   else error("Q:"+Q);
                   break;
            #endregion
            #region case 1
            case 1:
                   ch = buf[pos++];
                   // "%{" copies everything up to "%}", trimmed, to the output; the "%}" must
                   // exist or Substring throws.
                   if (ch == '%') Q = 10;
                   else if (ch == '{')
                   {
                       //exit definition section
                       lexbuf = Substring(buf, ref pos, "%}");
                       Put(lexbuf);
                       Q = 0;
                   }
                   else error("Q:" + Q);
                   break;
            #endregion
            #region case 10
            // The pattern ends at the first whitespace outside quotes or brackets, and the action
            // is the rest of that line, so an action cannot span lines. Example: "[a-z]+  { return
            // 1; }" gives pattern "[a-z]+" and action "{ return 1; }".
            case 10:
                   ch = buf[pos++];
                   if (ch == '\n' || ch == '\t' || ch == '\r' || ch == ' ') Q = 10;
                   else if (ch == '%') Q = 11;
                   else
                   {
                       // backstep
                       pos--;
                       re = SubstringRE(buf, ref pos);
                       action = Substring(buf, ref pos, "\n");
                       return TokenFrom(re, action);
                   }
                   break;
            #endregion
            #region case 11
            // Only "%%" leaves the rules; a lone '%' is an error, so a rule pattern cannot begin
            // with '%'.
            case 11:
                   ch = buf[pos++];
                   if (ch == '%') Q = 20;
                   else error("Q:" + Q);
                   break;
            #endregion
            #region case 20
            // State 20 is reached only on a further loop pass, so at least one character must
            // follow the second %%; otherwise the loop ends and the error below is raised.
            case 20:
                   lexbuf = SubstringAuxi(buf, ref pos);
                   Put(lexbuf);
                   // pos is now at the end of buf, so any further call goes straight to the error
                   // below.
                   Q = 0;
                   return new Token("", TokenAttribute.Done);
            #endregion
            default:
                   return null;
        }	
   }
        error("The specification ends before its second %%.");
        return null;
   }
   /// <summary>
   /// Returns up to ln lines of buf ending at pos, labelled with line numbers counted from 0. It
   /// walks backward from pos-1, prepending characters, and each newline prefixes a "[n] " label to
   /// the line after it, so the earliest line shown has no label. Example: buf "a\nb\nc" with pos 5
   /// gives "a\n[1] b\n[2] c".
   /// </summary>
   public string GetLines(int ln)
   {
   if (buf == null) return "";
   int cnt = 0;
   for ( int i = 0; i < pos; i++) if (buf[i] == '\n') cnt++;
   int cnt0 = 0;
   string ls="";
   for ( int i=(pos-1>buf.Length)? buf.Length-1:pos-1; i >=0; i-- )
       {
       if (buf[i] == '\n')
           {
           ls = "[" + (cnt-cnt0) + "] " + ls;
           cnt0++;
           }
       if (cnt0 < ln) ls = buf[i] + ls;   
       else return ls;
       }
      
   
   return ls;
   }

   public void error()	{  error("Q:"+Q); }


   /// <summary>
   /// The line number is the count of newlines before pos, so the first line is 0. It reads the
   /// fields pos and Q, so an error raised while expanding or rewriting a pattern points at where
   /// NextToken stopped in the file, not inside the pattern.
   /// </summary>
   public string GetError(string msg)
        {
   int cnt = 0;
   for ( int i = 0; i < pos; i++) if (buf[i] == '\n') cnt++;
   string fname = new System.IO.FileInfo(sourceFileName).Name;
   string ss = string.Format("ERROR in scannong at the line no [{0}] of the source file [{1}]\n\n", cnt, fname);
  
   ss = ss + "Q:" + Q;
   ss = ss + ((msg != "") ? "\n" + msg : "") + "\n";
   ss = ss + GetLines(10);
   return ss;
       }
   /// <summary>
   /// Always throws, so statements after an error(...) call do not run; GenerateLA catches the
   /// exception.
   /// </summary>
   public void error(string msg) {
     string msg2 =GetError(msg);
       throw new System.Exception(msg2);
   }

   /// <summary>
   /// Letters, digits and underscore; used for both definition names and reference names.
   /// </summary>
   bool IsAlphanum(char ch)
   {
      return (ch >= 'a' && ch <= 'z') || (ch >= 'A' && ch <= 'Z') 
            || ch == '_' || (ch >= '0' && ch <= '9')||ch=='_';
   }

   bool IsDigit(char ch)
   {
        return (ch >= '0' && ch <= '9');
   }
   /// <summary>
   /// Three modes chosen by delim. "]" reads a bracket class from just after '[' through the first
   /// unescaped ']', keeping escapes; "\"" reads a quoted string the same way up to the closing
   /// quote; any other delim returns the trimmed text before its next occurrence and moves pos past
   /// it. Example: with pos after '[' in "[a\]b]x", "]" returns "a\]b]" and leaves pos at 'x'.
   /// </summary>
   private string Substring( string buf, ref int  pos, string delim)
   {
      char ch = '\0';
      int Q = 0;
      string target="";


      while (pos < buf.Length && Q < 99)
      {
         switch (Q)
         {
			
			#region case 0 
			  case 0:
					if (delim == "]")   // expecting '[...]'
					{
						Q = 1;
					}
					else if (delim == "\"") // expecting '"..."'
					{
						Q = 2;
					}
					else
					{
						// IndexOf returns -1 when the delimiter is absent, and the Substring call
						// then throws, so the delimiter must follow pos.
						int s = buf.IndexOf(delim, pos);
                        target = buf.Substring(pos, s - pos);
						target = target.Trim();
						pos = s + delim.Length;
						return target;
					}
					break;
			#endregion
			#region case 1
				case 1:
					 ch = buf[pos++];
					 if (ch == ']')
						{
							target = target + ch;
							Q = 99;
						}
					 else
					{
						 target = target + ch;
						if ( ch == '\\')
						{
						 ch = buf[pos++];
						 target = target + ch;
						}
						Q = 1;
					}
					break;
			#endregion
			#region case 2
				case 2:
					 ch = buf[pos++];
						if (ch == '"')
						{
							target = target + ch;
							Q = 99;
						}
						else
						{
							target = target + ch;
							if (ch == '\\')
							{
								ch = buf[pos++];
								target = target + ch;
							}
							// double quotation mark
						}
					break;
				#endregion
		 case 99:
		  return target;
		  
			default:
		  return target;
            
         }
 
      }
   
   return target;
}
        
        /// <summary>
        /// Skips leading whitespace, then scans to the first whitespace outside "..." and [...].
        /// pos ends just past that whitespace character, and the returned text is trimmed. ch2
        /// holds the previous character, so a quote or bracket preceded by a backslash does not
        /// switch state.
        /// </summary>
        private string SubstringRE( string buf, ref int  pos)
        {
            int Q = 0;
            char ch ='\0',ch2= '\0';
            int pos2 = pos;
            string target="";
            
            bool done = false;
            // This skip loop has no end-of-buffer check, so some non-whitespace character must
            // follow pos.
            while (done == false )
            {
                ch2 = ch;
                ch = buf[pos2++];
                switch (ch)
                {
                    case '\n':
                    case '\t':
                    case '\r':
                    case ' ':
                        break;
                    default:
                        done = true;
                        pos2--;
                        break;
                }
            }    
            done=false;
            while (pos2 < buf.Length && done == false)
            {
                switch (Q)
                {
                    case 0:
                        ch2 = ch;
                        ch = buf[pos2++];
                        switch (ch)
                        {
                            case '\n':
                            case '\t':
                            case '\r':
                            case ' ':
                                done = true;
                                break;
                            default:
                                if (ch2 != '\\')
                                {
                                    if (ch == '\"')
                                        Q = 1;
                                    else if (ch == '[')
                                        Q = 2;
                                    else
                                        Q = 0;
                                }
                                else
                                    Q = 0;
                                break;
                        }
						break;
					case 1:
                        ch2 = ch;
                        ch = buf[pos2++];
                        if (ch2 != '\\' )
						{
							if ( ch =='\"') Q=0; else Q = 1;
						}
						else Q = 1;
						break;
					case 2:
                        ch2 = ch;
                        ch = buf[pos2++];
                        if (ch2 != '\\' )
						{
							if ( ch ==']') Q= 0; else Q = 2;
						}
						else Q = 2;
						break;
				}
			}
            target = buf.Substring(pos, pos2 - pos);
            target = target.Trim();
            pos = pos2;
			return target;
		}

		/// <summary>
		/// Takes everything left in buf, trimmed, and moves pos to the end so NextToken's loop
		/// finishes.
		/// </summary>
		private string SubstringAuxi( string buf, ref int  pos)
        {
            string target = buf.Substring(pos);
            target = target.Trim();
			pos = buf.Length;
			return target;
		}
        /// <summary>
        /// Reads a run of letters, digits and underscores; returns an empty name if the first
        /// character is none of these.
        /// </summary>
        private string SubstringID(string buf, ref int pos)
        {
            string target = "";
            int pos2 = pos;
            while (pos2 < buf.Length)
            {
                if (IsAlphanum(buf[pos2]))
                    target = target + buf[pos2];
                else
                {
                    break;
                }
                pos2++;
            }
            pos = pos2;
            return target;
	    }


/// <summary>
/// Creates or overwrites the target with the usings, the namespace and a class deriving from
/// BelleLin.GALRENORLexicalAnalyzer, leaving the braces open for the code appended by Put and
/// SaveNFA.
/// </summary>
private void SaveLexFrame()
  {
      string str;

  str="using System;\r\nusing System.Collections.Generic;\r\nusing System.Text;\r\nusing System.Collections;\r\nusing System.IO;\r\n\r\nnamespace "+
      NameSpace+"\r\n{\r\n   public class "+ClassName +" : BelleLin.GALRENORLexicalAnalyzer \r\n    {\r\n       ";

       using  (StreamWriter lx=new  StreamWriter(targetFileName))
          lx.WriteLine(str);

  }

        private void SaveNFA(NFA nfa)
        {
      // Appends Actions(state), which maps accept states to rule actions, and Install, which fills
      // trans, FinalStates and Lookaheads, then closes the method, class and namespace opened
      // earlier.
      string str = "";
      
      str=str +"\r\n   protected override object Actions(int state)\r\n   {\r\n      switch (state)\r\n       {";
      // keySet gives an accept state to the first token in TokenList that lists it, since a
      // repeated case label would not compile. Example: tokens with states {3,5} and {5,7} give
      // "case 3: case 5:" and the first action, then "case 7:" and the second action.
      Set    keySet = new Set();
      for ( int i = 0; i < nfa.TokenList.Count; i++)
      {
         Token        T = (Token) nfa.TokenList[i];
         for ( int j = 0; j < T.AcceptStates.Count; j++)
         {
            T.AcceptStates.Sort();
            int key = T.AcceptStates[j];

            if ( !keySet.HasNum(key) )
            {
                keySet.Add(key);
               str = str + String.Format("\r\n                  case {0}:", key);
            }
         }
         // The action text follows its labels directly with "; break;" appended, so "{ return 1;
         // }" emits "{ return 1; }; break;".
         str = str + T.Action + "; break;";
      }
      str = str + "\r\n                  default : return null;\r\n        }\r\n   }";

      if ( nfa.transition.transs.Count != 0)
      {
                str = str + "\r\n    protected override void Install()\r\n    {\r\n           trans=new int[,]{";
         // Every row but the last ends with a comma; the last is written separately to close the
         // array with "}};". Each row is {from, to, edge}, with the edge converted by
         // Lib.AsciiToStr.
         for ( int i = 0; i < nfa.transition.transs.Count-1; i++)
         {
            Trans     trn = (Trans) nfa.transition.transs[i];
            string        edge;
            edge = trn.edge;
            edge = Lib.AsciiToStr(edge);
            str = str + "\r\n             {"+ trn.p +"," + trn.q + "," + edge + "},";
         }
         Trans     tr2 = (Trans) nfa.transition.transs[nfa.transition.transs.Count-1];
         string    edge2;
         edge2 = tr2.edge;  
         edge2 = Lib.AsciiToStr(edge2);
         str = str + "\r\n            {"+ tr2.p +"," + tr2.q + "," + edge2 + "}};";
      }

      string FinalStates = "FinalStates=new int[]{";
         for ( int i = 0; i < nfa.TokenList.Count; i++)
         {
         Token        T = (Token) nfa.TokenList[i];
         for ( int j = 0; j < T.AcceptStates.Count; j++)
             {
                 FinalStates = FinalStates + T.AcceptStates[j].ToString() + ",";
         }
      }
      FinalStates = FinalStates + "}";
      // Replacing ",}" drops the trailing comma and adds the statement's semicolon; a state shared
      // by several tokens appears once per token.
      FinalStates = FinalStates.Replace(",}","};");

      string Handles = "Lookaheads=new string[]{";
      for ( int i = 0; i < nfa.TokenList.Count; i++)
      {
         Token        T = (Token) nfa.TokenList[i];
             // One entry per token: its accept states, its sAttribute and its lookaheads,
             // separated by ';'.
             Handles = Handles + "\"" + T.AcceptStates.ToString0() + ";" + T.sAttribute + ";" + T.Lookaheads.ToString0() + "\",";
                }
      Handles = Handles + "}";
      Handles = Handles.Replace(",}","};");
      str = str+ "\r\n            "+FinalStates +"\r\n            " + Handles + "                \r\n       }\r\n    }\r\n}";
  
      using  (StreamWriter writer=new  StreamWriter(targetFileName,true))
           writer.Write(str);
        }
    };

    }
