/*
 * Builds an LALR(1) parsing table from a grammar. MakeLALRTable augments the grammar and numbers
 * its productions, computes FIRST sets, builds the canonical LR(1) item sets with their goto
 * edges, and then merges sets with equal cores into table states. The fields C, kernels, edges and
 * symbols are filled as the sets are found and are read by MakeTable; they are never cleared, so
 * each table needs a new instance. Conflicts are printed and resolved: a shift wins over a reduce,
 * and a lower production number wins over a higher one.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace BelleLin
{
    /// <summary>
    /// LALR(1) table generator: builds the canonical LR(1) item sets of the augmented grammar,
    /// merges the sets that share a core, and fills the shift, reduce, accept and goto entries of
    /// tab. The end of input is Lib.EOF, as LRParser.NextToken returns it.
    /// </summary>
    public class LALRParser
    {
        public LALRParsingTable tab = new LALRParsingTable();

        Grammar G;
        /// <summary>
        /// End of input as a one-character string, used as the lookahead of the start item.
        /// </summary>
        string EOF = Lib.EOF.ToString();
        List<Productions> C = new List<Productions>();        // canonical LR(1) item sets
        /// <summary>
        /// Maps Key(kernel, false) of each LR(1) kernel to its index in C, so a kernel reached
        /// again along another edge reuses its set.
        /// </summary>
        Dictionary<string, int> kernels = new Dictionary<string, int>();
        List<int[]> edges = new List<int[]>();                  // (from, symbol index, to)
        ArrayList symbols = new ArrayList();                    // N then T, in the grammar's order

        public LALRParsingTable MakeLALRTable()
        {
            return MakeLALRTable(tab.G);
        }

        public LALRParsingTable MakeLALRTable(Grammar grammar)
        {
            tab.G = G = grammar;
            G.AugmentedGrammar();
            G.confirm();
            // Numbering by list position makes the production at position 0 the one MakeItems
            // starts from and MakeTable turns into the accept entry.
            for (int i = 0; i < G.P.Count; i++) ((Production)G.P[i]).no = i;
            symbols.AddRange(G.N);
            symbols.AddRange(G.T);
            MakeFirst();
            G.DisplayFirst();
            MakeItems();
            MakeTable();
            return tab;
        }

        #region FIRST
        private void MakeFirst()
        {
            // F[i] holds FIRST of G.N[i]. The sets grow together until a pass over all productions
            // adds nothing, since FIRST of one nonterminal can depend on another's.
            G.F = new ArrayList[G.N.Count];
            for (int i = 0; i < G.N.Count; i++) G.F[i] = new ArrayList();
            ArrayList epsilon = new ArrayList();
            // Passing {""} as the lookahead makes a right side that can derive nothing, such as an
            // empty one, put "" into FIRST of its left side.
            epsilon.Add("");
            bool changed = true;
            while (changed)
            {
                changed = false;
                foreach (Production p in G.P)
                    if (AddAll(G.F[G.N.IndexOf(p.left)], First(p, 0, epsilon)))
                        changed = true;
            }
        }

        /// <summary>
        /// FIRST of the right side of p from the symbol at index from on, followed by lookahead.
        /// "" in a FIRST set marks a nonterminal that derives the empty string.
        /// </summary>
        private ArrayList First(Production p, int from, ArrayList lookahead)
        {
            ArrayList f = new ArrayList();
            // A terminal ends the scan at once. A nonterminal adds its FIRST without "" and ends
            // the scan unless it can derive the empty string. Only when every symbol from `from`
            // on is nullable does the lookahead join. Example: for expr -> expr . + term with
            // lookahead {CR}, the scan stops at + and CR is never reached.
            for (int i = from; i < p.rights.Count; i++)
            {
                string s = (string)p.rights[i];
                if (G.IsTerminalSymbol(s))
                {
                    f.Add(s);
                    return f;
                }
                ArrayList fs = G.F[G.N.IndexOf(s)];
                foreach (string t in fs)
                    if (t != "" && !f.Contains(t)) f.Add(t);
                if (!fs.Contains("")) return f;
            }
            AddAll(f, lookahead);
            return f;
        }

        private static bool AddAll(ArrayList to, ArrayList from)
        {
            bool added = false;
            foreach (string s in from)
                if (!to.Contains(s))
                {
                    to.Add(s);
                    added = true;
                }
            return added;
        }
        #endregion

        #region LR(1) items
        private void Closure(Productions I)
        {
            bool changed = true;
            while (changed)
            {
                changed = false;
                for (int i = 0; i < I.Count; i++)
                {
                    Production item = (Production)I[i];
                    if (item.PointedSymbolType != "N") continue;
                    ArrayList la = First(item, item.dotPosition + 1, item.lookahead);
                    foreach (Production p in G.P)
                    {
                        if (p.left != item.PointedSymbol) continue;
                        Production q = p.Clone();
                        int k = I.IsHasSameCore(q);
                        if (k < 0)
                        {
                            q.lookahead.AddRange(la);
                            I.Add(q);
                            changed = true;
                        }
                        else if (AddAll(((Production)I[k]).lookahead, la))
                            changed = true;
                    }
                }
            }
        }

        /// <summary>
        /// A kernel names its set: the items' production numbers, dots and sorted lookaheads, or
        /// only the numbers and dots when core is true.
        /// </summary>
        private static string Key(Productions kernel, bool core)
        {
            List<string> items = new List<string>();
            foreach (Production p in kernel)
            {
                // Example key: production 5 with the dot at 2 and lookaheads {CR, +} gives "5.2:+
                // CR". Sorting items and lookaheads makes the key independent of the order they
                // were collected in.
                string s = p.no + "." + p.dotPosition;
                if (!core)
                {
                    List<string> la = new List<string>();
                    foreach (string a in p.lookahead) la.Add(a);
                    la.Sort(string.CompareOrdinal);
                    s += ":" + string.Join(" ", la);
                }
                items.Add(s);
            }
            items.Sort(string.CompareOrdinal);
            return string.Join("|", items);
        }

        private int AddState(Productions kernel)
        {
            string key = Key(kernel, false);
            int n;
            // The lookup uses the kernel before closure, so a set is closed only once, when it is
            // first found.
            if (kernels.TryGetValue(key, out n)) return n;
            Productions I = kernel.Clone();
            Closure(I);
            C.Add(I);
            kernels.Add(key, C.Count - 1);
            return C.Count - 1;
        }

        /// <summary>
        /// Numbers the sets in the order they are found: from each set, a goto on every grammar
        /// symbol in turn, nonterminals first.
        /// </summary>
        private void MakeItems()
        {
            Productions start = new Productions();
            Production s = ((Production)G.P[0]).Clone();
            s.lookahead.Add(EOF);
            start.Add(s);
            AddState(start);
            // C grows inside this loop, so each new set is expanded in turn; the loop ends when no
            // goto yields a new kernel.
            for (int i = 0; i < C.Count; i++)
            {
                for (int x = 0; x < symbols.Count; x++)
                {
                    Productions kernel = new Productions();
                    foreach (Production item in C[i])
                    {
                        if (item.PointedSymbol != (string)symbols[x]) continue;
                        Production next = item.Clone();
                        next.dotPosition++;
                        kernel.Add(next);
                    }
                    if (kernel.Count > 0)
                        edges.Add(new int[] { i, x, AddState(kernel) });
                }
            }
        }
        #endregion

        #region LALR(1) table
        /// <summary>
        /// The LR(1) sets of one core become one LALR(1) state, numbered by the first of them.
        /// </summary>
        private void MakeTable()
        {
            Dictionary<string, int> cores = new Dictionary<string, int>();
            List<Productions> states = new List<Productions>();
            int[] lalr = new int[C.Count];
            for (int i = 0; i < C.Count; i++)
            {
                Productions kernel = new Productions();
                foreach (Production p in C[i])
                    if (p.dotPosition > 0 || p.no == 0) kernel.Add(p);
                string key = Key(kernel, true);
                if (!cores.TryGetValue(key, out lalr[i]))
                {
                    lalr[i] = states.Count;
                    cores.Add(key, states.Count);
                    states.Add(C[i].Clone());
                }
                else
                    states[lalr[i]].UnionLookahead(C[i]);
            }

            tab.ActionTable.name = "Action Table";
            tab.GotoTable.name = "Goto Table";
            for (int s = 0; s < states.Count; s++)
            {
                Dictionary<string, Trans> actions = new Dictionary<string, Trans>();
                // Sets merged into s have goto targets with equal cores, so their edges agree and
                // keying actions by symbol leaves one shift per terminal.
                foreach (int[] e in edges)
                {
                    if (lalr[e[0]] != s) continue;
                    string X = (string)symbols[e[1]];
                    if (G.IsTerminalSymbol(X))
                        actions[X] = new Trans(s, X, lalr[e[2]], 's', null);
                    else
                        tab.GotoTable.transition.Add(s, X, lalr[e[2]]);
                }
                // Reduce items have no symbol after the dot. Shifts are stored before any reduce,
                // and reductions come in production order, so on a conflict the entry already
                // present stays: a shift beats a reduce, and a lower-numbered production beats a
                // higher one. The conflict is only printed.
                List<Production> reduces = new List<Production>();
                foreach (Production p in states[s])
                    if (p.PointedSymbol == "") reduces.Add(p);
                reduces.Sort((a, b) => a.no - b.no);
                foreach (Production p in reduces)
                    foreach (string a in p.lookahead)
                    {
                        // Production 0 accepts on its end-of-input lookahead; every other item
                        // reduces by its own number.
                        Trans t = p.no == 0 ? new Trans(s, a, 0, 'a', p) : new Trans(s, a, p.no, 'r', p);
                        Trans old;
                        if (actions.TryGetValue(a, out old))
                            Console.WriteLine(string.Format("Conflict in state {0} on {1}: {2} {3} kept, {4} {5} dropped.",
                                s, Lib.AsciiToStr(a), old.action, old.q, t.action, t.q));
                        else
                            actions.Add(a, t);
                    }
                foreach (Trans t in actions.Values)
                    tab.ActionTable.transition.Add(t.p, t.edge, t.action, t.q, t.prod);
            }
        }
        #endregion
    }
}
