/*
 * Table-driven LR parser. The grammar and the action/goto table are filled either by hand, as in
 * Test11, or by a subclass's install() through the InstallHelper overloads. ParsePure and
 * ParsePure0 run the table over the prebuilt, reversed input list and record each reduction.
 * ParseSDD reads tokens from the lexer through NextToken and keeps a value stack beside the state
 * stack. On every reduction it fills S with the popped values and calls the virtual Action hook.
 * Parse wraps ParseSDD and adds recent source lines to error messages. All failures travel as
 * exceptions thrown by Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BelleLin;

namespace BelleLin
{
    public class LRParser:CObjects
    {
        protected LRGrammar grammar = new LRGrammar();
        /// <summary>
        /// Built over grammar in the constructor, so grammar entries added later through install()
        /// or Test11 are visible to the table.
        /// </summary>
        LRParsingTable parsingTable;
        /// <summary>
        /// State stack for the shift/reduce loops. Each parse pushes state 0 onto it.
        /// </summary>
        Stack<int> stack = new Stack<int>();
        /// <summary>
        /// Token list used only by ParsePure and ParsePure0. It is read from the last element
        /// toward index 0.
        /// </summary>
        public List<Terminal> input = new List<Terminal>();
        /// <summary>
        /// Semantic values for ParseSDD. One value is pushed per shift and one per reduce, so below
        /// the initial state 0 it holds exactly one value per state on stack.
        /// </summary>
        Stack<Object> stackSDD = new Stack<object>();

        /// <summary>
        /// Token source for NextToken. Its yyoval is the value of the token it returned most
        /// recently.
        /// </summary>
        public GALRENORLexicalAnalyzer lexan=new GALRENORParserLex();
        
        /// <summary>
        /// Scratch area for a reduction: S[1..k] receive the body values left to right and S[0]
        /// carries the result. ParseSDD sizes it to the longest body plus one.
        /// </summary>
        protected object[] S;

        protected InstallHelper A;
        protected InstallHelper O;
        protected InstallHelper G;
        protected InstallHelper P;
        protected InstallHelper R;

        /// <summary>
        /// Forwards to the lexer, so after NextToken it holds the value of the token just read.
        /// </summary>
        public object yyoval
        {
            get
            {
                return lexan.yyoval;
            }
            set
            {
                lexan.yyoval=value;
            }
        }

        protected int nSymPtr;

        /// <summary>
        /// Debug trace built through AddMsg and reset at each parse step. It stays empty unless
        /// Lib.IsDebuging is set.
        /// </summary>
        string statusMsg = "";
        public CSymbolTable SymbolTable = new CSymbolTable();



        /// <summary>
        /// install() is called last, after grammar and parsingTable exist, so an override can add
        /// to both. It is virtual and runs before any derived constructor body, so overrides must
        /// not depend on fields that body sets.
        /// </summary>
        public LRParser()
        {
            Lib.IsDebuging = false;
            grammar = new LRGrammar();
            stack = new Stack<int>();
            input = new List<Terminal>();
            parsingTable = new LRParsingTable(grammar);

            // All five helpers share one instance, because InstallHelper carries only the parser
            // reference and the overload picks the target.
            R = P = G = O = A = new InstallHelper(this);

            install();

        }
        /// <summary>
        /// Builds the textbook expression grammar and its SLR table by hand. Productions are
        /// numbered from 1 in ProdAdd order, which is what an "r n" entry refers to; for example "5
        /// + r 6" reduces by F -&gt; id. Action strings read "state symbol action number" and goto
        /// strings read "state nonterminal state".
        /// </summary>
        public void Test11()
        {
            //E ->E+T | T
            //T -> T*F | F
            //F -> (E) | id
            grammar.NonterminalAdd("E T");
            grammar.NonterminalAdd("F");
            grammar.TerminalAdd("id + * ( )");
            grammar.TerminalAdd("$");//dummy symbol for $
            grammar.ProdAdd("E -> E + T");
            grammar.ProdAdd("E -> T");
            grammar.ProdAdd("T -> T * F");
            grammar.ProdAdd("T -> F");
            grammar.ProdAdd("F -> ( E )");
            grammar.ProdAdd("F -> id");

            Console.WriteLine(grammar.ToString());

            parsingTable.ActionAdd("0 id s 5");
            parsingTable.ActionAdd("0 ( s 4");
            parsingTable.ActionAdd("1 + s 6");
            // Action 'a' is accept, so its number is not used.
            parsingTable.ActionAdd("1 $ a 0");//dummy symbol for $
            parsingTable.ActionAdd("2 + r 2");
            parsingTable.ActionAdd("2 * s 7");
            parsingTable.ActionAdd("2 ) r 2");
            parsingTable.ActionAdd("2 $ r 2");//dummy symbol for $
            parsingTable.ActionAdd("3 + r 4");
            parsingTable.ActionAdd("3 * r 4");
            parsingTable.ActionAdd("3 ) r 4");
            parsingTable.ActionAdd("3 $ r 4");//dummy symbol for $
            parsingTable.ActionAdd("4 id s 5");
            parsingTable.ActionAdd("4 ( s 4");
            parsingTable.ActionAdd("5 + r 6");
            parsingTable.ActionAdd("5 * r 6");
            parsingTable.ActionAdd("5 ) r 6");
            parsingTable.ActionAdd("5 $ r 6");//dummy symbol for $
            parsingTable.ActionAdd("6 id s 5");
            parsingTable.ActionAdd("6 ( s 4");
            parsingTable.ActionAdd("7 id s 5");
            parsingTable.ActionAdd("7 ( s 4");
            parsingTable.ActionAdd("8 + s 6");
            parsingTable.ActionAdd("8 ) s 11");
            parsingTable.ActionAdd("9 + r 1");
            parsingTable.ActionAdd("9 * s 7");
            parsingTable.ActionAdd("9 ) r 1");
            parsingTable.ActionAdd("9 $ r 1");//dummy symbol for $
            parsingTable.ActionAdd("10 + r 3");
            parsingTable.ActionAdd("10 * r 3");
            parsingTable.ActionAdd("10 ) r 3");
            parsingTable.ActionAdd("10 $ r 3");//dummy symbol for $
            parsingTable.ActionAdd("11 + r 5");
            parsingTable.ActionAdd("11 * r 5");
            parsingTable.ActionAdd("11 ) r 5");
            parsingTable.ActionAdd("11 $ r 5");//dummy symbol for $

            parsingTable.GotoAdd("0 E  1");
            parsingTable.GotoAdd("0 T 2");
            parsingTable.GotoAdd("0 F 3");
            parsingTable.GotoAdd("4 E 8");
            parsingTable.GotoAdd("4 T 2");
            parsingTable.GotoAdd("4 F 3");
            parsingTable.GotoAdd("6 T 9");
            parsingTable.GotoAdd("6 F 3");
            parsingTable.GotoAdd("7 F 10");


            Console.WriteLine(parsingTable.ToString());

            // Input is consumed from the end, so tokens are stored reversed with $ first: read
            // from the last element backward, this list is "id * id + id".
            input.Add(new Terminal("$"));
            input.Add(new Terminal("id"));
            input.Add(new Terminal("+"));
            input.Add(new Terminal("id"));
            input.Add(new Terminal("*"));
            input.Add(new Terminal("id"));

            // For id * id + id the reductions come out as F->id, T->F, F->id, T->T*F, E->T, F->id,
            // T->F, E->E+T, followed by the success line.
            string msg = ParsePure();
            Console.WriteLine(msg);
        }
 
        /// <summary>
        /// Drives the table over input with p moving down one index per shift. Productions are
        /// indexed A.no - 1 because table numbers start at 1. It returns on accept, or on any
        /// action other than shift or reduce, and it does not catch exceptions.
        /// </summary>
        public string ParsePure()
        {

            string msg = "";
            stack.Push(0);//push the initial state number(0)
            Terminal t = new Terminal("");
            int s;
            int p = input.Count - 1; //pointer for input
            t = input[p];
            while (true)
            {
                s = stack.Peek();
                LRParsingTable.ActionItem A = parsingTable.Action(s, t);//(state,symbol)
                if (A.action == 's')// if the state move to the next stack.
                {
                    stack.Push(A.no);//push the new state number
                    t = input[--p];// symbol = next/another Terminal.
                }
                else if (A.action == 'r')
                {
                    // Pops one state per body symbol; as in ParseSDD, an empty first symbol marks
                    // an epsilon rule, which pops nothing.
                    Prod f = grammar.Prods[A.no - 1];
                    int k = f.body[0].ToString() == "" ? 0 : f.body.Count;

                    for (int i = 0; i < k; i++)
                        stack.Pop();


                    // After the pops, the top of the stack is the state below the handle, and goto
                    // on the head gives the new state. For example, reducing T -> T * F in state
                    // 10 pops 10, 7 and 2, leaving 0, and goto(0,T) pushes 2.
                    int s0 = stack.Peek();
                    stack.Push(parsingTable.Goto(s0, f.head));
                    // Reductions are appended in the order they fire, which is a rightmost
                    // derivation read backward.
                    msg += "\n" + f.ToString();
                }
                else
                {
                    if (A.action == 'a')
                    {
                        msg += "\n Completed succefully.";
                        return msg;
                    }
                    msg += "\n stopped in Error State.";
                    return msg;
                }
            }

        }

        /// <summary>
        /// Called by ParseSDD on each reduce with the 1-based production number, after S[1..k] hold
        /// the body values. Whatever S[0] holds on return is pushed as the head's value. If an
        /// override leaves S[0] untouched, the value stored there by the previous shift or reduce
        /// is pushed.
        /// </summary>
        protected virtual void Action(int state)
        {
        }
        /// <summary>
        /// Called once, from the constructor. Subclasses fill the grammar and the table here
        /// through the A/O/G/P/R helpers.
        /// </summary>
        protected virtual void install()
        {
        }

        /// <summary>
        /// Any failure from ParseSDD is rethrown as a new exception. Unless its message already
        /// contains "ERROR at the line", up to ten preceding source lines from the lexer are
        /// appended.
        /// </summary>
        public string Parse()
        {
            string msg = "";
            try
            {
                msg = ParseSDD();
            }
            catch (Exception ex)
            {
                string msg0 = "\n" + ex.Message + "\n\n";
                if (ex.Message.IndexOf("ERROR at the line") == -1)
                    msg0 += lexan.GetPreviousLines(10);
                throw new Exception(msg0);
                
            }
            return msg;

        }
        /// <summary>
        /// Once the lexer reports done, it returns a terminal named after Lib.EOF. Otherwise it
        /// loops past "WS" tokens and returns known terminals as they are. A non-terminal token
        /// other than EOF goes to Error, which throws.
        /// </summary>
        public virtual Terminal NextToken()
        {
            string token = "";
            if (lexan.IsDone()) return new Terminal("" + Lib.EOF);

            do
            {
                token = (string)lexan.lexan();
            } while (token == "WS");

            if (grammar.IsInT(token))
            {
                return new Terminal(token);
            }
            else
            {
                if (token == "" + Lib.EOF)
                    return new Terminal(token); //dummy symbol for $

                Error("\nUnexpecected Symbol [" + Lib.AsciiToStr(token) + "(" + lexan.lexbuf + ")].");
                return new Terminal(token);//dummy symbol for $
            }
           
        }


        public string ParseSDD()
        {//Syntax directed translation include parse!!!
            // Same shift/reduce loop as ParsePure, but tokens come from NextToken and every step
            // keeps stackSDD in step with stack so that Action can build values.
            if (Lib.IsDebuging)
            {
                Console.WriteLine("\nWhile Parsing ");
            }
 
            string msg = "";
            stack.Push(0);//push the initial state number(0)
            Terminal t = new Terminal("");
            int s;//state number.
            int n;//head prod symbol nu.
            int k;//how many symbols in body of production
            int d;//dummy

            int i;



            try
            {
                int p = input.Count - 1;//point the last symbol
                // S must index up to the longest body. For example, if the longest body has three
                // symbols, S gets four slots.
                n = 0; i = 0; k = 0;
                for (; i < grammar.Prods.Count; i++)
                    if (grammar.Prods[i].body.Count > n)
                        n = grammar.Prods[i].body.Count;
                S = new object[n+1];
                // One token of lookahead is read before the loop. Each shift reads the next one.
                t = NextToken();
       
                while (true)
                {
                    s = stack.Peek();
                    LRParsingTable.ActionItem A = parsingTable.Action(s, t);//(state,symbol)
                    if (Lib.IsDebuging)
                    {
                        statusMsg = "";
                        object o = yyoval;
                        if (A.action == 'r')
                            o = grammar.Prods[A.no - 1].ToString();
                        AddMsg("\n" + Lib.AsciiToStr(string.Format("({0},{1},{2},{3}) [{4}]", s, t.name, A.action, A.no,o)));
                    }

                    if (A.action == 's')// if the state move to the next stack.
                    {
                        stack.Push(A.no);//push the new state number
                        // The value of the token being shifted goes through S[0] onto stackSDD.
                        S[0] = yyoval;
                        stackSDD.Push(S[0]);
                        t = NextToken();

                    }
                    else if (A.action == 'r')
                    {
                        Prod f = grammar.Prods[A.no - 1];
                        k = f.body.Count;
                        // A body whose first symbol prints as empty is an epsilon rule, so nothing
                        // is popped for it.
                        if ( f.body[0].ToString()=="") k = 0;

                        // Pops from k down to 1 so that S[1] gets the leftmost symbol's value. For
                        // E -> E + T, S[3] gets T's value, S[2] gets the value of +, and S[1] gets
                        // E's value.
                        for (i = k; i >= 1; i--)
                        {
                            stack.Pop();
                            S[i] = stackSDD.Pop();
                        }
                        if (Lib.IsDebuging)
                        {
                            Console.Write(".");
                        }
                        Action(A.no);

                        // Pushing the head's value before the goto keeps the two stacks of equal
                        // depth.
                        stackSDD.Push(S[0]);

                        int S0 = stack.Peek();
                        stack.Push(parsingTable.Goto(S0, f.head));
                    }
                    else
                    {
                        if (A.action == 'a')
                        {
                            msg = "\n Parsing has been fishished succefully.";
                            if (Lib.IsDebuging)
                            {
                                Console.WriteLine(msg);
                            }
                            return msg;
                        }
                        // Prints the trace for the failing step. The trace is empty when debugging
                        // is off.
                        Console.WriteLine(statusMsg);
                        msg+= "\nUnexpected  Symbol " + t.name + 
                            " ["+yyoval+"].\n";


                        Error(msg); 
                    }

                    // Stack.ToArray returns the top first, so counting d down from Count-1 prints
                    // bottom to top.
                    if (Lib.IsDebuging)
                    {
                        AddMsg("\nstack: ");
                        for (d = stack.Count - 1; d >= 0; d--)
                            AddMsg(stack.ToArray()[d].ToString() + " ");

                        AddMsg("\nstackSDD:\n ");
                        for (d = stackSDD.Count - 1; d >= 0; d--)
                        {
                            if (stackSDD.ToArray()[d] != null)
                            {
                                Object O1 = stackSDD.ToArray()[d];
                                // NFA values are shown by name instead of by their ToString.
                                if (O1 is NFA) O1 = "(" + ((NFA)O1).name + ")";//the declared term needed.
                                AddMsg("\t" + O1.ToString() + " ");
                            }
                            else
                                AddMsg("\tnull");

                            Console.WriteLine(statusMsg);
                        }

                    }//debuging_if

                }//while-true-end

            }//catch-try
            catch (Exception e)
            {
                // Catches every exception from the loop, including the one Error raises just
                // above, and rethrows it with this prefix. Parse then adds source context to it.
                string msg0 = "\nParsing is Aborted unsuccessfully.\n";
                msg0 += e.Message;
                Error(msg0);
                return null;
            }
        }//parseSDD_end

        private void DisplayStack(Stack<Object> stacksdd)
        {
            Object o;

            for (int i = 0; i < stacksdd.Count; i++)
            {
                o = stacksdd.ToArray()[i];
            }
        }
        /// <summary>
        /// ParsePure with a console trace. Each step prints the state stack from bottom to top, the
        /// remaining input, and the tuple (state,token,action,number), plus the production whenever
        /// a reduce fires.
        /// </summary>
        public string ParsePure0()
        {

            string msg = "";
            stack.Push(0);//push the initial state number(0)
            Terminal t = new Terminal("");
            int s;
            int p = input.Count - 1; //pointer for input
            t = input[p];
            while (true)
            {
                Console.Write("\nSTACK: ");
                for (int i = stack.Count - 1; i >= 0; i--)
                    Console.Write(stack.ToArray()[i].ToString() + " ");
                Console.Write("   ");
                // Because input is stored reversed, walking from p down to 0 prints the unread
                // tokens in reading order.
                for (int i = p; i >= 0; i--)
                    Console.Write(input.ToArray()[i].ToString() + " ");
                s = stack.Peek();
                LRParsingTable.ActionItem A = parsingTable.Action(s, t);//(state,symbol)
                Console.Write(string.Format("({0},{1},{2},{3})", s, t, A.action, A.no));
                if (A.action == 's')// if the state move to the next stack.
                {
                    stack.Push(A.no);//push the new state number
                    t = input[--p];// symbol = next/another Terminal.

                }
                else if (A.action == 'r')
                {
                    Prod f = grammar.Prods[A.no - 1];
                    int k = f.body[0].ToString() == "" ? 0 : f.body.Count;

                    for (int i = 0; i < k; i++)
                        stack.Pop();


                    int s0 = stack.Peek();
                    stack.Push(parsingTable.Goto(s0, f.head));
                    msg += "\n" + f.ToString();
                    Console.Write("   " + f.ToString());
                }
                else
                {
                    if (A.action == 'a')
                    {
                        msg += "\n Completed succefully.";
                        return msg;
                    }
                    msg += "\n stopped in Error State.";
                    return msg;
                }
            }

        }

        /// <summary>
        /// Every parse error becomes a plain Exception. ParseSDD and Parse rely on catching it and
        /// adding to the message.
        /// </summary>
        private void Error(string msg)
        {
            throw new Exception(msg);
        }
        private void AddMsg(string msg)
        {
            statusMsg += msg;
        }
        /// <summary>
        /// The Add overloads are chosen by argument types: (int,string,char,int) is an action
        /// entry, (int,string,int) a goto entry, (Nonterminal,string) nonterminals,
        /// (Terminal,string) terminals, (string) a production, and (string,string,int) a precedence
        /// rule. N and T only steer the overload choice, because their values are ignored.
        /// </summary>
        protected class InstallHelper
        {
            LRParser parser;
            public Nonterminal N = new Nonterminal("");
            public Terminal T = new Terminal(":");
            public InstallHelper(LRParser parser)
            {
                this.parser = parser;
            }
            public void Add(int state, string symbol, char action, int nextState)
            {
                parser.parsingTable.ActionAdd(state, symbol, action, nextState);
            }
            public void Add(int state, string symbol, int nextState)
            {
                parser.parsingTable.GotoAdd(state, symbol, nextState);
            }
            public void Add(Nonterminal n, string nonterminalList)
            {
                parser.grammar.NonterminalAdd(nonterminalList);
            }
            public void Add(Terminal t, string nonterminalList)
            {
                parser.grammar.TerminalAdd(nonterminalList);
            }
            public void Add(string prod)
            {
                parser.grammar.ProdAdd(prod);
            }
            //for operator's precedence using infix notation.
            public void Add(string symbol, string associativity, int prioty)
            {
                // The arguments reach parsingRule.Add in the order associativity, symbol,
                // priority, which differs from this method's own parameter order.
                parser.parsingTable.parsingRule.Add(associativity, symbol, prioty);
            }
        }
    }
}
