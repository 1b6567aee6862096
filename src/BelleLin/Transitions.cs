/*
 * Builds and transforms finite automata whose edges are labelled with strings, where an empty
 * label is an epsilon move. Trans is one edge and Transition is a duplicate-free list of edges.
 * NFA joins automata for alternation, concatenation and the three closures by renumbering copies
 * so that their state numbers do not collide, then adds epsilon edges around them.
 * SubsetConstruction turns the result into a DFA through epsilon-closures. MinimizeStates merges
 * equivalent states by repeated partition splitting. Both of them carry each token's accept and
 * lookahead states over to the new state numbers.
 */
using System;
using System.Collections.Generic;
namespace BelleLin
{
    /// <summary>
    /// One labelled edge from state p to state q. action and prod stay zero and null unless they
    /// are passed to the five-argument constructor; Transition.Add(p,edge,action,q) also sets
    /// action.
    /// </summary>
    public struct Trans
    {
        public  int       p           ;
        public  string    edge        ;
        public  int       q           ;
        public  char      action      ;
        public  Production prod;

        /// <summary>
        /// All five fields are assigned, as a struct constructor requires, with action set to char
        /// 0 and prod set to null.
        /// </summary>
        public  Trans(int p, string edge, int q)
        {
            this.p = p;
            this.q = q;
            this.edge = edge;
            this.action = (char)0;
            this.prod = null;
        }
        public Trans(int p, string edge, int q, char action,Production prod)
        {
            this.p = p;
            this.q = q;
            this.edge = edge;
            this.action = action;
            this.prod = prod;

        }
        /// <summary>
        /// Shows p, edge, q and action; prod is left out of the text.
        /// </summary>
        public string ToString()
        {
            return string.Format("({0},{1},{2},{3})",p,edge,q,action);
        }

    }
    /// <summary>
    /// An edge relation kept as an ArrayList of Trans values. The Add overloads keep it free of
    /// repeated (p, edge, q) triples, and NFA reads it through NextState and Next.
    /// </summary>
    public class Transition
    {
        public System.Collections.ArrayList transs;
        /// <summary>
        /// The copy is rebuilt through Add(p, edge, q), so it keeps p, edge and q, but every action
        /// becomes 0 and every prod becomes null.
        /// </summary>
        public Transition Clone()
        {
            Transition t = new Transition();
            foreach (Trans tr in this.transs)
            {
                t.Add(tr.p,tr.edge,tr.q);
            }
            return t;
        }
        public Transition(int p, string edge, int q)
        {
            transs = new System.Collections.ArrayList();
            transs.Add(new Trans(p,edge,q));
        
        }
        public Transition(int p, string edge, int q,char action)
        {
            transs = new System.Collections.ArrayList();
            transs.Add(new Trans(p, edge, q,action,null));
        }
        public Transition()
        {
            transs = new System.Collections.ArrayList();
        }
        public void Add(int p, string edge, int q)
        {
            // Duplicates are judged on p, edge and q only. A later edge that differs just in
            // action or prod is dropped, and the first one is kept.
            foreach (Trans t in transs) if (t.p == p && t.edge == edge && t.q == q) return;
            transs.Add(new Trans(p, edge, q));
        }
        public void Add(int p, string edge, char action, int q)
        {
            foreach (Trans t in transs) if (t.p == p && t.edge == edge && t.q == q) return;
            transs.Add(new Trans(p, edge, q, action, null));
        }
        public void Add(int p, string edge, char action, int q,Production prod)
        {
            foreach (Trans t in transs) if (t.p == p && t.edge == edge && t.q == q) return;
            transs.Add(new Trans(p, edge, q, action, prod));
        }
        /// <summary>
        /// Returns a new relation holding M's edges followed by N's, with duplicates removed by
        /// Add. As with Clone, only p, edge and q carry over, and neither operand is changed.
        /// </summary>
        public static Transition operator +(Transition M, Transition N)
        {
            Transition Trans = new Transition();
            for (int i = 0; i < M.transs.Count; i++)
            {
                Trans t = (Trans)M.transs[i];
                Trans.Add(t.p, t.edge, t.q);
            }
            for (int i = 0; i < N.transs.Count; i++)
            {
                Trans t = (Trans)N.transs[i];
                Trans.Add(t.p, t.edge, t.q);
            }
            return Trans;
        }
        /// <summary>
        /// An in-place selection sort that orders by p, then by edge as compared by less, then by
        /// q. Each outer pass finds the smallest entry from i onward and swaps it into position i.
        /// </summary>
        public void Sort()
        {
            for (int i = 0; i < transs.Count; i++) 
            {
                Trans tr = (Trans)transs[i];
                int idx = i;
                for (int j = i + 1; j < transs.Count; j++)
                {
                    Trans tr2 = (Trans)transs[j];
                    if (tr2.p < tr.p || (tr2.p == tr.p && less(tr2.edge,tr.edge) < 0) || (tr2.p == tr.p && less(tr2.edge, tr.edge) == 0 && tr2.q < tr.q))
                    {
                        tr = (Trans)transs[j];
                        idx = j;
                    }
                }
                transs[idx] = transs[i];
                transs[i] = tr;     
            }
        }
        /// <summary>
        /// Compares only over the length of a. When b is shorter, the result is -1, so
        /// less("ab","a") gives -1. When a is a prefix of b, the result is 0, so an empty a, as on
        /// epsilon edges, ties with any label and q decides the order.
        /// </summary>
        private int less(string a, string b) 
        {
            for (int i = 0; i < a.Length; i++) 
            {
                if (i >= b.Length) { return -1; }
                if (a[i] != b[i]) return a[i] - b[i];
            }
            return 0;
        }
        /// <summary>
        /// Collects every target reachable from p on exactly this label. For example, with edges
        /// (1,"a",2) and (1,"a",3), NextState(1,"a") holds 2 and 3; it is empty when nothing
        /// matches.
        /// </summary>
        public  Set NextState(int p, string edge) 
        {
            Set S = new Set();
            for (int i = 0; i < transs.Count;i++ )
            {
                Trans t = (Trans)transs[i];
                if (p == t.p && edge == t.edge) S.Add(t.q);
            }
            return S;
        }
        /// <summary>
        /// Returns the first matching edge in list order. When none matches, it returns
        /// default(Trans), with p and q at 0 and a null edge, so callers can tell a miss from a hit
        /// by the null edge.
        /// </summary>
        public Trans Next(int p,  string lookahead) 
        {
           
            for (int i = 0; i < transs.Count; i++) 
            {
                Trans t = (Trans)transs[i];
                if (p == t.p && lookahead == t.edge) return t;
            }
            return new Trans();
        }
    }
    /// <summary>
    /// An automaton made of a start state, a set of final states, an edge relation and the set of
    /// state numbers in use. The combinators build their results from renumbered copies made
    /// through CopyFrom.
    /// </summary>
    public class NFA
    {
        public int InitialState;
        public Set FinalStates = new Set();
        public Transition transition = new Transition();
        /// <summary>
        /// Holds the state numbers in use. Renumbering and the Max + 1 choice of new accept states
        /// rely on it to find free numbers.
        /// </summary>
        public Set state = new Set();
        /// <summary>
        /// The distinct edge labels seen, including "" once an epsilon edge has been added.
        /// SubsetConstruction and the result of MinimizeStates drop "".
        /// </summary>
        System.Collections.ArrayList Alphabet = new System.Collections.ArrayList();
        public System.Collections.ArrayList TokenList = new System.Collections.ArrayList();// for multi token deleration

        /// <summary>
        /// The subsets found by SubsetConstruction, where a subset's index is its DFA state number.
        /// The list is cleared at the start of each call, so it reflects only the latest
        /// construction.
        /// </summary>
        private Sets Trans = new Sets();
        public string name;
        public int lookaheadPtr=0;
        public string re;
        /// <summary>
        /// Builds an automaton from a fixed expression through RegularExpression, prints it, then
        /// prints its subset construction; printing happens only in debug mode.
        /// </summary>
        public void Test()
        {
            RegularExpression r = new RegularExpression();
            
            NFA M1=r.DFAFromRE(@"(a|b)*abb");
            M1.name = "(a|b)*abb =>NFA ";
            M1.Display();
          
            M1.SubsetConstruction().Display();
        }
        public NFA ParseRE2NFA(string re)
        {
            RegularExpression r = new RegularExpression();
            NFA M = r.DFAFromRE(re);
            return M;
        }
        /// <summary>
        /// An InitialState of -1 marks that no start state has been set yet.
        /// </summary>
        public NFA()
        {
            InitialState = -1;
            FinalStates.Clear();
            transition.transs.Clear();
        }
        /// <summary>
        /// Unlike the parameterless constructor, this one seeds FinalStates with -1. CopyFrom
        /// replaces that set, as SubsetConstruction does right after creating one.
        /// </summary>
        public NFA(string name)
        {
            InitialState = -1;
            FinalStates.Add(-1);
            transition = new Transition();
            this.name = name;
        }
        /// <summary>
        /// Qs and Qf are recorded in state without any edge between them. ArrangeState rebuilds
        /// state from the edges, so it would drop them.
        /// </summary>
        public NFA(int Qs, int Qf)
        {
            InitialState = Qs;
            FinalStates.Add(Qf);
            state.Add(Qs);
            state.Add(Qf);
            transition = new Transition();
        }
        /// <summary>
        /// A one-edge automaton; passing "" as the label gives a single epsilon move. AddTrans
        /// records both states and the label.
        /// </summary>
        public NFA(int Qs, string edge, int Qf)
        {
            InitialState = Qs;
            FinalStates.Add(Qf);
            AddTrans(Qs, edge, Qf);
        }
        /// <summary>
        /// trans is stored by reference, so later changes through either holder are seen by both.
        /// state lists only Qs and Qf, not the other states used in trans.
        /// </summary>
        public NFA(int Qs, int Qf, Transition trans)
        {
            InitialState = Qs;
            FinalStates.Add(Qf);
            state.Add(Qs);
            state.Add(Qf);
            transition = trans;
        }
        /// <summary>
        /// Unlike CopyFrom, this leaves TokenList out, so the clone starts with an empty token
        /// list.
        /// </summary>
        public NFA Clone()
        {
            NFA df = new NFA();
            df.InitialState = this.InitialState ;
            df.FinalStates = this.FinalStates.Clone();
            df.transition = this.transition.Clone();
            df.state = this.state.Clone();
            df.Alphabet = (System.Collections.ArrayList)this.Alphabet.Clone();
            df.name = this.name;
            return df;
        }
        /// <summary>
        /// Each label is added once, in the order it is first seen.
        /// </summary>
        public void AddAlphabet(params string[] alphabet) 
        {
            for (int i = 0; i < alphabet.Length; i++)
                if (Alphabet.IndexOf(alphabet[i]) < 0)
                    Alphabet.Add(alphabet[i]);
        }
        /// <summary>
        /// Keeps state and Alphabet in step with the edges. Code that writes to transition
        /// directly, as SubsetConstruction does, has to fill state itself.
        /// </summary>
        public void AddTrans(int p,string edge,int q)
        {
            this.transition.Add(p,edge,q);
            state.Add(p);
            state.Add(q);
            AddAlphabet(edge);
        }
        /// <summary>
        /// The temporary NFA only serves as a receiver; the instance operations read their
        /// arguments and fresh locals, never the receiver's fields.
        /// </summary>
        public static NFA Or(NFA M, NFA N)
        {
            NFA NFA_Temp = new NFA();
          
            return NFA_Temp.OrOperation(M, N);
        }
        public static NFA OrFinal(NFA M, NFA N)
        {
            NFA NFA_Temp = new NFA();
          
            return NFA_Temp.OrOperationFinal(M, N);
        }
        public static NFA Dot(NFA M, NFA N)
        {
            NFA NFA_Temp = new NFA();
           
            return NFA_Temp.DotOperation(M, N);
        }
        public static NFA Closure(NFA M)
        {
            NFA NFA_Temp = new NFA();
         
            return NFA_Temp.ClosureOperation(M);
        }
        /// <summary>
        /// Any mode other than "*", "+" or "?" prints "Closure Error" and returns null, so callers
        /// must check the result.
        /// </summary>
        public static NFA Closure(NFA M,string mode) 
        {
            NFA NFA_Temp = new NFA();
           
            switch (mode) 
            {
                case "*":
                    return NFA_Temp.ClosureOperation(M);
                case "+":
                    return NFA_Temp.PositiveClosureOperation(M);
                case "?":
                    return NFA_Temp.ZeroOrOneOperation(M);
            }
            System.Console.WriteLine("Closure Error");
            return null;
        }
        /// <summary>
        /// Example: M is 0-a-&gt;1 and N is 0-b-&gt;1, each final at 1. M is shifted to 1-a-&gt;2
        /// and N to 3-b-&gt;4. Qf becomes 5, with epsilon edges 0-&gt;1, 0-&gt;3, 2-&gt;5 and
        /// 4-&gt;5, a start of 0 and finals {5}. Only M's tokens are kept, through CopyFrom.
        /// </summary>
        public NFA OrOperation(NFA M,NFA N)
        {
            NFA df1 = new NFA();
            NFA df2 = new NFA();

            df1.CopyFrom(M);
            df1.ArrangeState(1);
            df2.CopyFrom(N);
            // N is shifted to begin just above M's highest number, so the two never share a state.
            // Shifting M to start at 1 leaves 0 free for the new start.
            df2.ArrangeState(df1.state.Max + 1);
            df1.AddTransitionFrom(df2);

            // Taken after N's edges are merged in, so Qf lies above every state of both operands.
            int Qf = df1.state.Max + 1;
            df1.AddTrans(0,"",df1.InitialState);
            df1.AddTrans(0, "", df2.InitialState);
            for (int i = 0; i < df1.FinalStates.Count; i++)
            {
                df1.AddTrans(df1.FinalStates[i], "", Qf);
            }
            for (int i = 0; i < df2.FinalStates.Count; i++)
            {
                df1.AddTrans(df2.FinalStates[i], "", Qf);
            }
            // Replacing the final set leaves Qf as the only accepting state; the old final states
            // now reach it by epsilon.
            df1.InitialState = 0;
            df1.FinalStates.Clear();
            df1.FinalStates.Add(Qf);

            return df1;
        }
        /// <summary>
        /// Same shape as OrOperation but fills a fresh NFA and merges both token lists, so each
        /// alternative keeps its own accept and lookahead states after renumbering.
        /// </summary>
        public NFA OrOperationFinal(NFA M, NFA N)
        {// OrOperationFinal
            NFA df1 = new NFA();
            NFA df = new NFA();
            NFA df2 = new NFA();
            df1.CopyFrom(M);
            df2.CopyFrom(N);
            df1.ArrangeState(1);

            df2.ArrangeState(df1.state.Max + 1);
            // After renumbering, N's states are the highest, so one above df2's Max is free in
            // both.
            int Qf = df2.state.Max + 1;
          
            df.AddTransitionFrom(df1);
            df.AddTransitionFrom(df2);
            

            df.AddTrans(0, "", df1.InitialState);
            df.AddTrans(0, "", df2.InitialState);
           
            for (int i = 0; i < df1.FinalStates.Count; i++)
            {
                df.AddTrans(df1.FinalStates[i], "", Qf);
            }
            for (int i = 0; i < df2.FinalStates.Count; i++)
            {
                df.AddTrans(df2.FinalStates[i], "", Qf);
            }
            df.InitialState = 0;
           
           
            df.FinalStates.Add( Qf);
            for(int i=0;i<df.transition.transs.Count;i++)
                df.AddAlphabet(((Trans)df.transition.transs[i]).edge);

            // The tokens of both operands are cloned into the result. Their state sets were
            // already shifted by ArrangeState on df1 and df2.
            df.TokenList = df1.TokenListClone();
            df.TokenListAddFrom(df2.TokenList);
            return df;
        }
        /// <summary>
        /// Joins M to a trailing N and records one token that marks the join. Example: if M uses
        /// 0..2 and N uses 0..1, N is shifted to 2..3, so state 2 is shared. M's finals then gain
        /// an epsilon edge to 2, and the token gets accept state 3 and lookahead state 2.
        /// </summary>
        public NFA DotOperationLookahead(NFA M, NFA N) 
        {
            // M/N
            NFA df = new NFA();
            df.CopyFrom(M);
            NFA df2 = new NFA();
            df2.CopyFrom(N);

            // The offset is M's Max, not Max + 1, so N's lowest state takes the same number as M's
            // highest state.
            df2.ArrangeState(df.state.Max);
            // Only N's first final state becomes the result's accept state.
            int Qf = df2.FinalStates[0];
            df.AddTransitionFrom(df2);
            for (int i = 0; i < df.FinalStates.Count; i++)
            {
                
                df.AddTrans(df.FinalStates[i], "", df2.InitialState);
        
            }


            // The start is set to 0 whatever M's InitialState is, so the result assumes that M
            // starts at 0.
            df.InitialState = 0;
            df.FinalStates.Clear();
            df.FinalStates.Add(Qf);

            for (int i = 0; i < df.transition.transs.Count; i++)
                df.AddAlphabet(((Trans)df.transition.transs[i]).edge);

            // Token is a lookahead marker: AcceptStates holds the accept state, and Lookaheads
            // holds the state entered by epsilon from M's finals.
            Token tkn = new Token();
            tkn.AcceptStates.Clear();
            tkn.AcceptStates.Add(Qf);
            tkn.Lookaheads.Clear();
            tkn.Lookaheads.Add(df2.InitialState);

            // Any tokens copied from M are discarded, leaving only the marker token.
            df.TokenList.Clear();
            df.TokenList.Add(tkn);


            // Display prints only when Lib.IsDebuging is set.
            df.Display();

            return df;
        }
        //<Expression> -> <Expression><Term>
        public NFA DotOperation(NFA M, NFA N)
        {
            // When either side has no states, the other operand object itself is returned rather
            // than a copy, so changing the result changes that operand.
            if (M.state.Count == 0 && N.state.Count == 0) return new NFA();
            else if (M.state.Count == 0) return N;
            else if (N.state.Count == 0) return M;
            NFA df = new NFA();
            df.CopyFrom(M);
            NFA df2 = new NFA();
            df2.CopyFrom(N);
            // M/N
            df2.ArrangeState(df.state.Max);
            // N's extra final states get epsilon edges into its first final state, so that one
            // state can stand alone as the result's accept state.
            for (int i = 1; i < df2.FinalStates.Count; i++)
            {
                df2.AddTrans(df2.FinalStates[i], "", df2.FinalStates[0]);
            }
            df.AddTransitionFrom(df2);
            // Example: M is 0-a->1 with final 1, and N is 0-b->1. N is shifted by 1 to 1-b->2, so
            // state 1 is shared, an epsilon self-loop 1->1 is added, and the result 0-a->1-b->2
            // accepts at 2.
            int Qf = df2.FinalStates[0];
            for (int i = 0; i < df.FinalStates.Count; i++)
            {
                
                df.AddTrans(df.FinalStates[i], "", df2.InitialState);
        
            }
            // As in DotOperationLookahead, the start is fixed at 0, which assumes M starts there.
            df.InitialState = 0;
            df.FinalStates.Clear();
            df.FinalStates.Add(Qf);

            return df;
        }
        /// <summary>
        /// Example: M is 0-a-&gt;1 with final 1. Shifting by 2 gives 2-a-&gt;3, and Qf is 4. The
        /// edges 3-&gt;2 and 3-&gt;4 allow repeating or leaving, 1-&gt;2 and 1-&gt;4 allow entering
        /// or skipping, and 0-&gt;1 makes 0 the start. The path 0-&gt;1-&gt;4 accepts the empty
        /// input.
        /// </summary>
        public NFA ClosureOperation(NFA M)
        {
            NFA M_Temp = new NFA();
            M_Temp.CopyFrom(M);
            // Shifting to start at 2 leaves 0 and 1 free for the new start and the bypass state.
            M_Temp.ArrangeState(2);

            for (int i = 1; i < M_Temp.FinalStates.Count;i++ )
            {
                // Funnels the other final states into the first one, so a single state owns the
                // loop-back and exit edges.
                M_Temp.AddTrans(M_Temp.FinalStates[i], "", M_Temp.FinalStates[0]);
            }

            int Qf =  M_Temp.state.Max+1;
            M_Temp.AddTrans(M_Temp.FinalStates[0], "", M_Temp.InitialState);
            M_Temp.AddTrans(M_Temp.FinalStates[0], "", Qf);
            M_Temp.AddTrans(1, "", M_Temp.InitialState);
            M_Temp.AddTrans(1, "", Qf);
            M_Temp.AddTrans(0, "", 1);
            M_Temp.InitialState = 0;
            M_Temp.FinalStates.Clear();
            M_Temp.FinalStates.Add(Qf);
            return M_Temp;    // result NFA
 
        }
        /// <summary>
        /// Example: M is 0-a-&gt;1. Shifting by 1 gives 1-a-&gt;2, and Qf is 3, with edges 2-&gt;1,
        /// 2-&gt;3 and 0-&gt;1. The start is 0 and the only final is 3.
        /// </summary>
        public NFA PositiveClosureOperation(NFA M)
        {
            // "R+" = "R*.R"
            NFA M_Temp = new NFA();
            M_Temp.CopyFrom(M);
            M_Temp.ArrangeState(1);

            for (int i = 1; i < M_Temp.FinalStates.Count; i++)
            {
                M_Temp.AddTrans(M_Temp.FinalStates[i], "", M_Temp.FinalStates[0]);
            }

            int Qf = M_Temp.state.Max + 1;
            M_Temp.AddTrans(M_Temp.FinalStates[0], "", M_Temp.InitialState);
            M_Temp.AddTrans(M_Temp.FinalStates[0], "", Qf);
            // The new start enters M directly and there is no edge from the start to Qf, so at
            // least one pass through M is needed.
            M_Temp.AddTrans( 0, "", M_Temp.InitialState);
            M_Temp.InitialState = 0;
            M_Temp.FinalStates.Clear();
            M_Temp.FinalStates.Add(Qf);
            return M_Temp;    // result NFA
        }
        /// <summary>
        /// The operand's Display call sorts M's edge list in place when debug printing is on;
        /// states and edges are otherwise left as they were.
        /// </summary>
        public NFA ZeroOrOneOperation(NFA M)
        {
            // "R?" = "R|e"
            M.Display();
            NFA M_Temp = new NFA();
            M_Temp.CopyFrom(M);
            M_Temp.ArrangeState(1);

            for (int i = 1; i < M_Temp.FinalStates.Count; i++)
            {
                M_Temp.AddTrans(M_Temp.FinalStates[i], "", M_Temp.FinalStates[0]);
            }

            int Qf = M_Temp.state.Max + 1;
            M_Temp.AddTrans(M_Temp.FinalStates[0], "", Qf);
            M_Temp.AddTrans(0, "", M_Temp.InitialState);
            // The epsilon edge from M's start to Qf gives the empty option. With no edge back to
            // the start, M can be passed through at most once.
            M_Temp.AddTrans(M_Temp.InitialState, "", Qf);
            M_Temp.InitialState = 0;
            M_Temp.FinalStates.Clear();
            M_Temp.FinalStates.Add(Qf);
            M_Temp.Display();
            return M_Temp;    // result NFA
        }

        /// <summary>
        /// Every part is replaced by a copy made through Clone, including the cloned tokens, so
        /// renumbering the copy leaves M as it was. Edges pass through Transition.Clone, so their
        /// action and prod are reset.
        /// </summary>
        public void CopyFrom(NFA M)
        {
            this.InitialState = M.InitialState;
            this.FinalStates = M.FinalStates.Clone();
            this.transition = M.transition.Clone();
            this.state = M.state.Clone();
            this.Alphabet = (System.Collections.ArrayList)M.Alphabet.Clone();
            this.name = M.name;
            this.TokenList = M.TokenListClone();
        }
        /// <summary>
        /// Goes through AddTrans, so repeated edges are skipped and state and Alphabet are updated.
        /// M's start state, final states and tokens are not taken.
        /// </summary>
        public void AddTransitionFrom(NFA M) 
        {
            for (int i = 0; i < M.transition.transs.Count; i++) 
            {
                Trans t = (Trans)M.transition.transs[i];
                AddTrans(t.p, t.edge, t.q);
            }
        }
        /// <summary>
        /// Shifts every number by k = LeastN - state.Min. For example, states {0,1,2} with LeastN 5
        /// give k = 5 and states {5,6,7}.
        /// </summary>
        public void ArrangeState(int LeastN)
        {
            int k = LeastN - this.state.Min;
            // state is rebuilt only from the edges, so a state that lies on no edge is dropped.
            state.Clear();
            for (int i = 0; i < transition.transs.Count; i++)
            {
                Trans Tr = (Trans)transition.transs[i];
                Tr.p +=  k;
                Tr.q +=  k;
                // Trans is a struct, so the changed copy has to be written back into the list.
                transition.transs[i] = Tr;
                state.Add(Tr.p);
                state.Add(Tr.q);
            }
            this.InitialState = this.InitialState + k;
            // The final states and every token's accept and lookahead sets get the same offset
            // through Compute, so they keep pointing at the same states.
            this.FinalStates.Compute(k);
            for (int i = 0; i < this.TokenList.Count; i++) 
            {
                Token tkn = (Token)TokenList[i];
                tkn.AcceptStates.Compute(k);
                tkn.Lookaheads.Compute(k);
            }
        }
        /// <summary>
        /// Relabels every edge carrying FromSymbol. In Alphabet, only the first matching entry is
        /// replaced, and the method returns at that point.
        /// </summary>
        public void ChangeAlphabetSymbol(string FromSymbol, string ToSymbol)
        {
            for (int i = 0; i < transition.transs.Count; i++)
            {
                Trans Tr = (Trans)transition.transs[i];
                if (Tr.edge == FromSymbol) Tr.edge = ToSymbol;
                transition.transs[i] = Tr;
            }
            for (int i = 0; i < Alphabet.Count; i++)
                if ((string)Alphabet[i] == FromSymbol) 
                { 
                    Alphabet[i] = ToSymbol; 
                    return; 
                }
        }
        /// <summary>
        /// Works on the df argument, not on this. Groups start as the final states and the other
        /// states, are split until a pass changes nothing, and each group then becomes one state of
        /// the result.
        /// </summary>
        public NFA MinimizeStates(NFA df)// 数目化简DFA
        {
            System.Collections.ArrayList T = new System.Collections.ArrayList();
            System.Collections.ArrayList P = new System.Collections.ArrayList();
            
            // T is the current partition; the final states always come first.
            T.Add(df.FinalStates.Clone());
            df.Display();
            Set m = new Set();
            for (int i = 0; i < df.state.Count; i++)
                if (!df.FinalStates.HasNum(df.state[i]))
                {
                    m.Add(df.state[i]);
                }
            // When every state is final, the partition starts as a single group.
            if (m.Count > 0) T.Add(m);
            bool b_flag = false;
            do
            {
                P.Clear();
                for (int i = 0; i < T.Count; i++)
                {
                    Set tempSet = ((Set)(T[i])).Clone();
                    // A group of one state cannot be split further, so it is carried over as it
                    // is.
                    if (tempSet.Count == 1)
                    {
                        P.Add(tempSet);
                        continue;
                    }

                    bool bchanged = false;
                    foreach (object obj in df.Alphabet)
                    {
                        string a = (string)obj;
                        // There is one bucket for each current group the first target may fall in,
                        // plus a last bucket for states with no move on the symbol.
                        Set[] setT = new Set[T.Count + 1]; for (int v = 0; v < setT.Length; v++) setT[v] = new Set();
                        for (int j = 0; j < tempSet.Count; j++)
                        {
                            int p = tempSet[j];
                            // Only the first target is taken, which assumes the input is
                            // deterministic; the states with no move on the symbol make up the
                            // last part of setT.
                            Set moves = df.transition.NextState(p, a);
                            if (moves.Count == 0) setT[T.Count].Add(p);
                            int k = moves.Count > 0 ? moves[0] : -1;
                            for (int l = 0; l < T.Count; l++)
                                if (((Set)T[l]).HasNum(k))
                                {
                                    setT[l].Add(p);
                                    break;
                                }
                        }
                        // Counts the non-empty buckets and stops at two, since two are enough to
                        // show that the symbol splits the group.
                        int q = 0;
                        for (int l = 0; l < setT.Length; l++)
                        {
                            if (setT[l].Count > 0)
                            {
                                q++;
                                if (q >= 2) 
                                {
                                    break; 
                                } 
                            }
                        }
                        // Example: with T = [{4},{1,2,3}] and symbol a taking 1 to 2, 2 to 4 and 3
                        // nowhere, the buckets are {2}, {1} and {3}, so the group splits into
                        // three parts.
                        if (q >= 2)
                        {
                            for (int l = 0; l < setT.Length; l++)
                            {
                                if (setT[l].Count > 0)
                                {
                                    bool b = false;
                                    // A part that is already in P, as compared by Set's ==
                                    // operator, is not added again.
                                    for (int u = 0; u < P.Count; u++)
                                        if ((Set)P[u] == setT[l])
                                        {
                                            b = true; break;
                                        }
                                    if (b) continue;
                                    P.Add(setT[l]);
                                    bchanged = true;
                                }
                            }
                            // The parts are split further in the next pass, so no other symbol
                            // splits this group again into overlapping parts.
                            break;
                        }
                    }

                    // A group that no symbol split is kept whole.
                    if (!bchanged) P.Add(tempSet);
                }

                // The loop stops only when P equals T group by group in the same order. Otherwise
                // T becomes P and another pass runs.
                if (P.Count != T.Count) b_flag = false;
                else
                {
                    b_flag = true;
                    for (int i = 0; i < T.Count; i++)
                        if ( !((Set)T[i]).Equals((Set)P[i]))
                        {
                            b_flag = false;
                            break;
                        }
                }
                if (!b_flag)
                {
                    T.Clear();
                    for (int i = 0; i < P.Count; i++) T.Add(P[i]);
                }


            } while (!b_flag);
            Sets Groups = new Sets();
            for (int i = 0; i < T.Count; i++) Groups.Add((Set)T[i]);

            // After sorting, a group's position is its state number in the result.
            Groups.Sort();

            NFA New = new NFA();
            New.CopyFrom(df);
            New.transition.transs.Clear();
            // Removing "" means the result has no epsilon edges.
            New.Alphabet.Remove("");
            New.state.Clear();
            New.FinalStates.Clear();
            for (int t = 0; t < Groups.Count; t++)
            {
                Set tset = Groups[t];
                for (int j = 0; j < df.FinalStates.Count; j++)
                {
                    int idx_final = df.FinalStates[j];
                    // A group is final when it contains any of df's final states.
                    if (tset.HasNum(idx_final)) New.FinalStates.Add(t);
                }
                for (int i = 0; i < New.Alphabet.Count; i++)
                {
                    
                    string a = (string)New.Alphabet[i];
                    // Edges are read from the group's first member. The target is mapped to the
                    // index of the group holding it, and when no group holds it, ii ends at
                    // Groups.Count.
                    Set moves = df.transition.NextState(tset[0], a);
                    if (moves.Count == 0) continue;
                    int k = moves[0];
                    int ii = 0;
                    for (ii = 0; ii < Groups.Count; ii++)
                        if (Groups[ii].HasNum(k)) break;
                    New.AddTrans(t, a, ii);
                }
            }

            
            // New.TokenList came from df through CopyFrom, so both lists have the same count and
            // order. Each accept and lookahead state is mapped to its group index, or to
            // Groups.Count when no group holds it.
            for (int i = 0; i < New.TokenList.Count; i++)
            {
                Token SavedToken = ((Token)df.TokenList[i]).Clone();
                Token newToken = (Token)New.TokenList[i];
                newToken.AcceptStates.Clear();
                newToken.Lookaheads.Clear();
                for (int j = 0; j < SavedToken.AcceptStates.Count; j++)
                {
                    int k = SavedToken.AcceptStates[j];
                    int t = 0;
                    for (t = 0; t < Groups.Count; t++)
                    {
                        if (Groups[t].HasNum(k))
                        {
                            break;
                        }
                    }
                    newToken.AcceptStates.Add(t);
                }
                for (int j = 0; j < SavedToken.Lookaheads.Count; j++)
                {
                    int k = SavedToken.Lookaheads[j];
                    int t = 0;
                    for (t = 0; t < Groups.Count; t++)
                    {
                        if (Groups[t].HasNum(k))
                        {
                            break;
                        }
                    }
                    newToken.Lookaheads.Add(t);
                }
            }
            return New;
        }

        /// <summary>
        /// Returns "" at once when debug printing is off. Otherwise it prints and returns a summary
        /// that shows at most 20 edges. It sorts the edge list in place first, so the order of
        /// transition.transs changes.
        /// </summary>
        public String Display()
        {
            if (Lib.IsDebuging == false) return "";
            if (this == null) return null;
            string ret = string.Format("\n\nName:{0}  (Qs,Qf):({1},{2}) ", this.name,this.InitialState, this.FinalStates.ToString());
            ret += "\nAlphabet : ";
            for (int i = 0; i < Alphabet.Count - 1; i++)
            {
                ret += Lib.AsciiToStr((string)Alphabet[i]) + ",";
            }
            if (Alphabet.Count - 1 >= 0) ret += Lib.AsciiToStr((string)Alphabet[Alphabet.Count - 1]);
            ret += string.Format("\nStates : ({0},{1})", state.Min,state.Max);
            for (int i = 0; i < state.Count - 1; i++)
            {
                ret += state[i] + ",";
            }
            if (state.Count - 1 >= 0) ret += state[state.Count - 1];
            ret += string.Format("\nTrans[{0}/{1}]: ",(transition.transs.Count<=20)?transition.transs.Count:20,transition.transs.Count);
            transition.Sort();
            for (int i = 0; i <transition.transs.Count && i<20;i++ )
            {
                Trans t = (Trans)transition.transs[i];
                ret += "(" + t.p + "," + Lib.AsciiToStr(t.edge) + "," + t.q + ") ";
            }

            ret += "\nTokens : ";
            transition.Sort();
            for (int i = 0; i < TokenList.Count; i++)
            {
                Token t = (Token)TokenList[i];
                ret += string.Format("\n[{0}] token:{1}({2})\n   action:{3}  lookahead:{4}  accteptionStates:{5}",
                    i, t.name, t.Value, t.Action, t.Lookaheads.ToString(), t.AcceptStates.ToString());
            }
            System.Console.WriteLine(ret);
            return ret;
        }
        /// <summary>
        /// Prints whatever the debug flag says, and lists only the edges leaving nstate, each with
        /// its action. This overload also sorts the edge list in place.
        /// </summary>
        public String Display(int nstate)
        {
            string ret = string.Format("\n\n{0} Qs,Qf : {1},{2} ",this.name, this.InitialState, this.FinalStates.ToString());
            ret += "\nAlphabet : ";
            for (int i = 0; i < Alphabet.Count - 1; i++)
            {
                ret += Lib.AsciiToStr((string)Alphabet[i]) + ",";
            }
            if (Alphabet.Count - 1 >= 0) ret += Lib.AsciiToStr((string)Alphabet[Alphabet.Count - 1]);
            ret += string.Format("\nStates : ({0},{1})", state.Min,state.Max);
            for (int i = 0; i < state.Count - 1; i++)
            {
                ret += state[i] + ",";
            }
            if (state.Count - 1 >= 0) ret += state[state.Count - 1];
            ret += "\nTrans : ";
            transition.Sort();
            for (int i = 0; i < transition.transs.Count; i++)
            {
                if (((Trans)transition.transs[i]).p == nstate)
                {
                    Trans t = (Trans)transition.transs[i];
                    ret += "(" + t.p + "," + Lib.AsciiToStr(t.edge) + "," + t.action + "," + t.q + ") ";
                }
            }
            ret += "\nTokens : ";
            transition.Sort();
            for (int i = 0; i < TokenList.Count; i++)
            {
                Token t = (Token)TokenList[i];
                ret += string.Format("\n[{0}] token:{1} action:{2}  lookahead:{3}  accteptionStates:{4}",
                    i,t.name, t.Action, t.Lookaheads.ToString(), t.AcceptStates.ToString());
            }
           System.Console.WriteLine(ret);
            return ret;
        }

        /// <summary>
        /// Each entry is copied through Token.Clone, so the new list and this one hold different
        /// Token objects and renumbering one list does not move the other's.
        /// </summary>
        public System.Collections.ArrayList TokenListClone()
        {
            System.Collections.ArrayList cloned = new System.Collections.ArrayList();
            for(int i=0;i<TokenList.Count;i++)
                cloned.Add(((Token)TokenList[i]).Clone());
            return cloned;
        }
        public void TokenListAddFrom(System.Collections.ArrayList tokenList)
        {
            for (int i = 0; i < tokenList.Count; i++)
                this.TokenList.Add(((Token)tokenList[i]).Clone());
        }

        /// <summary>
        /// Returns the position of the first group holding s, or -1 when none does.
        /// </summary>
        private int GroupIdx(System.Collections.ArrayList glist,int s)
        {
            for (int i = 0; i < glist.Count; i++)
                if (((Set)glist[i]).HasNum(s)) return i;
            return -1;
        }
        /// <summary>
        /// Turns this automaton into a DFA by subset construction: each DFA state is an
        /// epsilon-closed set of this automaton's states, and its number is the set's index in
        /// Trans. For example, from 0-""-&gt;1 and 1-a-&gt;2 with final 2, the start set {0,1} is
        /// state 0 and {2} is state 1. This gives the edge 0-a-&gt;1 and finals {1}.
        /// </summary>
        public NFA SubsetConstruction()
        {
            NFA NFA_DFA = new NFA("NFA->DFA");
            NFA_DFA.CopyFrom(this);
            NFA_DFA.transition.transs.Clear();
            // "" is dropped from both alphabets, so epsilon is never used as an input symbol; this
            // also changes this automaton's own Alphabet.
            NFA_DFA.Alphabet.Remove("");
            this.Alphabet.Remove("");
            Trans.sets.Clear();
            // The start set is always added first, so it is DFA state 0.
            Set T =epsilonClosure(this.InitialState);
            Trans.Add(T);

            int idx_t = 0;
            // Trans.sets grows while the loop runs, so newly found sets are visited too. Checked
            // stops a set from being expanded twice.
            for (int i = 0;  i < Trans.sets.Count;i++ ) 
            {
                T = (Set)Trans.sets[i];
                if(T.Checked==false)
                {
                    T.Checked = true;
                    for (int j = 0; j < Alphabet.Count; j++)
                    {
                        string alpha = (string)Alphabet[j];
                        Set U = epsilonClosure(move(T, alpha));
                        if (U.values.Count > 0) 
                        {
                            // Include returns the index of an equal set that is already known, or
                            // a negative value when the set is new.
                            idx_t = Trans.Include(U);
                            if (idx_t < 0) 
                            {
                                Trans.Add(U);
                                idx_t = Trans.sets.Count - 1;
                            }
                            // Goes through transition.Add directly, so state is filled after the
                            // loop instead of by AddTrans.
                            NFA_DFA.transition.Add(i, alpha, idx_t);
                        }
                    }   
                }
            }
            NFA_DFA.FinalStates.Clear();
            NFA_DFA.state.Clear();
           
            // A set is final when it contains any of this automaton's final states, and every set
            // index becomes a state.
            for (int i = 0; i < Trans.sets.Count;i++ )
            {
                Set tset = (Set)Trans.sets[i];
                for (int j = 0; j < this.FinalStates.Count; j++)
                {
                    int idx_final = this.FinalStates[j];
                    if (tset.HasNum(idx_final)) NFA_DFA.FinalStates.Add(i);
                }
                NFA_DFA.state.Add(i);
            }
            NFA_DFA.TokenList.Clear();
            for (int i = 0; i < this.TokenList.Count; i++)
            {
                Token SavedToken = ((Token)TokenList[i]).Clone();
                Token newToken = ((Token)TokenList[i]).Clone();
                newToken.AcceptStates.Clear();
                newToken.Lookaheads.Clear();
                // Each old accept or lookahead state maps to every set that contains it, so one
                // old state can give several DFA states.
                for (int j = 0; j < SavedToken.AcceptStates.Count; j++)
                {
                    for (int t = 0; t < Trans.sets.Count; t++)
                        if( ((Set)Trans.sets[t]).HasNum(SavedToken.AcceptStates[j]) )
                            newToken.AcceptStates.Add(t);
                    
                }

                for (int j = 0; j < SavedToken.Lookaheads.Count; j++)
                {
                    for (int t = 0; t < Trans.sets.Count; t++)
                        if (((Set)Trans.sets[t]).HasNum(SavedToken.Lookaheads[j]))
                            newToken.Lookaheads.Add(t);

                }
                NFA_DFA.TokenList.Add(newToken);
            }
            return NFA_DFA;
        }
        /// <summary>
        /// Gathers the targets of every state in T on symbol a, with no epsilon steps.
        /// </summary>
        private Set move(Set T, string a)
        {
            Set ret = new Set();
            for (int i = 0; i < T.Count;i++ )
            {
                ret += transition.NextState(T[i], a);
            }
            return ret;
        }
        private Set epsilonClosure(int s)
        {
            Set ret = new Set();
            closure(s,"",ret);
            return ret;
        }
        /// <summary>
        /// A depth-first walk over edges labelled a. s is added before its successors are visited,
        /// which ends the recursion on cycles. The membership test uses BinarySearch, which is
        /// correct only while T.values stays sorted.
        /// </summary>
        private void closure(int s, string a, Set T)
        {
            T.Add(s);
            Set ret = transition.NextState(s, a);
            for (int i = 0; i < ret.Count; i++)
            {
                int t = ret[i];
                if(T.values.BinarySearch(t)<0)
                    closure(ret[i], a, T);
            }
        }
        /// <summary>
        /// The union of the epsilon-closures of all members of T.
        /// </summary>
        private Set epsilonClosure(Set T)
        {
            Set ret = new Set();
            for (int i = 0; i < T.Count; i++)
            {
                ret += epsilonClosure(T[i]);
            }
            return ret;
        }
    }
	/// <summary>
	/// CObjects.
	/// </summary>
	public class CObjects
	{
		/// <summary>
		/// CObjects has no fields, and its constructor does nothing.
		/// </summary>
		public CObjects()
		{
		}
	}
}
