/*
 * Checks the LALR(1) generator end to end: the generator program's yacc and usage paths, a table
 * rebuilt from LAG91Parser's grammar against the table that parser carries, conflict resolution,
 * lookahead merging, grammar cloning and a written parser. Tables are compared as text entries of
 * state, symbol, action and next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace BelleLin.Tests
{
    public class LALRParserTests
    {
        /// <summary>
        /// Reads LAG91Parser's grammar field through a subclass so its productions can be given to
        /// LALRParser.
        /// </summary>
        class LAG91Probe : LAG91Parser
        {
            public LRGrammar Grammar { get { return grammar; } }
        }

        static List<string> Entries(NFA table)
        {
            return table.transition.transs.Cast<Trans>()
                .Select(t => t.p + " " + t.edge + " " + (t.action == 0 ? "" : t.action + " ") + t.q).ToList();
        }

        /// <summary>
        /// The assembly and the entry point class that TestSupport.Main runs.
        /// </summary>
        const string Generator = "GALRENORGeneratorConsoleApplication";
        const string Entry = "GALRENORGeneratorConsoleApplication.yacc.BelleLin";

        [Fact]
        public void YaccWritesTheParserGeneratorsOwnParser()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "parser.cs");
            object rc = null;
            string output = TestSupport.Console(() => rc = TestSupport.Main(Generator, Entry, "yacc", file));

            Assert.Equal(0, rc);

            string[] src = File.ReadAllLines(file);
            Assert.Contains("    public class GALRENORParserTab : LRParser", src);
            Assert.Contains("namespace BelleLin", src);
            Assert.Contains("lexan = new GALRENORParserLex();", src);
            Assert.Equal(112, src.Count(l => l.StartsWith("A.Add(")));
            Assert.Equal(16, src.Count(l => l.StartsWith("O.Add(")));
            Assert.Equal(35, src.Where(l => l.StartsWith("A.Add(")).Select(l => l.Split(',')[0]).Distinct().Count());
            // Actions are written with T1, T2 and so on turned into S[1], S[2]. An empty right
            // side prints as "def -> ", and the first P.Add is the grammar's first production,
            // since the augmented one is not written.
            Assert.Contains("                    RAdd(S[3],S[4]);", src);
            Assert.Contains("                    S[0]=S[1]+\" \"+S[2];", src);
            Assert.Contains("P.Add(\"def -> \");", src);
            Assert.Equal("P.Add(\"doc -> def DELIM trans DELIM auxi\");", src.First(l => l.StartsWith("P.Add(")));
            Assert.DoesNotContain("Conflict", output);
        }

        [Fact]
        public void TheGeneratorProgramPrintsHowToCallItAndFailsOnAGeneratorsError()
        {
            object rc = null;
            // Without arguments the program prints its usage and returns 1; a lex command on a
            // missing file also returns 1, with a message naming the file.
            string usage = TestSupport.Console(() => rc = TestSupport.Main(Generator, Entry));
            Assert.Equal(1, rc);
            Assert.Contains("lex SPEC NAMESPACE CLASS", usage);
            Assert.Contains("yacc FILE", usage);

            string missing = Path.Combine(TestSupport.NewFolder(), "missing.lex");
            string error = TestSupport.Console(() => rc = TestSupport.Main(Generator, Entry, "lex", missing, "NS", "C"));
            Assert.Equal(1, rc);
            Assert.Contains("missing.lex", error);
        }

        [Fact]
        public void TheGrammarOfLAG91ParserGivesItsOwnTable()
        {
            LAG91Probe parser = new LAG91Probe();
            LRGrammar lr = parser.Grammar;
            Grammar g = new Grammar();
            // The augmented nonterminal ends in a quote, and its name without the quote is the
            // start symbol. It is left out of N because MakeLALRTable augments the grammar again.
            g.S = lr.N.First(n => n.name.EndsWith("'")).name.TrimEnd('\'');
            g.Add(g.N, string.Join(" ", lr.N.Select(n => n.name).Where(n => !n.EndsWith("'"))));
            g.Add(g.T, string.Join(" ", lr.T.Select(t => t.name)));
            foreach (Prod p in lr.Prods)
                g.P.Add(p.head.name + " -> " + string.Join(" ", p.body.Select(s => ((Terminal)s).name)));
            Assert.Equal(45, g.P.Count);

            LALRParsingTable tab = new LALRParser().MakeLALRTable(g);

            // The table the parser runs on sits in LRParser's private parsingTable field, read by
            // reflection. Both sides are sorted before comparison, so state numbers and entries
            // must agree but their order need not.
            LRParsingTable shipped = (LRParsingTable)typeof(LRParser)
                .GetField("parsingTable", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(parser);
            List<string> actions = Entries(tab.ActionTable);
            List<string> gotos = Entries(tab.GotoTable);
            Assert.Equal(1050, actions.Count);
            Assert.Equal(61, gotos.Count);
            Assert.Equal(66, tab.ActionTable.transition.transs.Cast<Trans>().Select(t => t.p).Distinct().Count());
            Assert.Equal(shipped.Actions.Select(a => a.state + " " + a.symbol.name + " " + a.action + " " + a.no).OrderBy(s => s),
                actions.OrderBy(s => s));
            Assert.Equal(shipped.Gotos.Select(a => a.state + " " + a.symbol.name + " " + a.nextState).OrderBy(s => s),
                gotos.OrderBy(s => s));
        }

        [Fact]
        public void AConflictIsReportedAndTheTableKeepsShiftThenTheEarlierProduction()
        {
            // E -> E + E gives a shift/reduce conflict on +, and x reduces to either A or B on end
            // of input, a reduce/reduce conflict. With the augmented production numbered 0, E -> E
            // + E is 4, A -> x is 6 and B -> x is 7.
            Grammar g = new Grammar();
            g.S = "S";
            g.Add(g.N, "S E A B");
            g.Add(g.T, "+ id x ;");
            g.P.Add("S -> E ;");
            g.P.Add("S -> A");
            g.P.Add("S -> B");
            g.P.Add("E -> E + E");
            g.P.Add("E -> id");
            g.P.Add("A -> x");
            g.P.Add("B -> x");
            LALRParsingTable tab = null;

            string output = TestSupport.Console(() => tab = new LALRParser().MakeLALRTable(g));

            List<Trans> entries = tab.ActionTable.transition.transs.Cast<Trans>().ToList();
            Assert.Equal(2, output.Split('\n').Count(l => l.StartsWith("Conflict")));
            // The shift on + carries no production; it is found in the state that also reduces by
            // 4, and the shift is the entry kept there.
            Trans afterSum = entries.Single(t => t.edge == "+" && t.prod == null && entries.Any(r => r.p == t.p && r.action == 'r' && r.q == 4));
            Assert.Equal('s', afterSum.action);
            Trans afterX = entries.Single(t => t.edge == "" + Lib.EOF && t.action == 'r' && (t.q == 6 || t.q == 7));
            Assert.Equal(6, afterX.q);
        }

        [Fact]
        public void MergedStatesKeepTheLookaheadsOfEachItem()
        {
            // After x, both contexts hold T -> x . and T -> . x; only e and f may follow T there.
            Grammar g = new Grammar();
            g.S = "S";
            g.Add(g.N, "S B T");
            g.Add(g.T, "x z c e f");
            g.P.Add("S -> B");
            g.P.Add("S -> T e");
            g.P.Add("S -> z B");
            g.P.Add("S -> z T f");
            g.P.Add("B -> x T c");
            g.P.Add("T -> x");

            LALRParsingTable tab = new LALRParser().MakeLALRTable(g);

            List<Trans> entries = tab.ActionTable.transition.transs.Cast<Trans>().ToList();
            int afterX = entries.Single(t => t.p == 0 && t.edge == "x").q;
            // The reduce by T -> x takes e from one context and f from the other. c follows only
            // the predicted T -> . x and must not become a reduce lookahead.
            Assert.Equal(new[] { "e", "f" }, entries.Where(t => t.p == afterX && t.action == 'r').Select(t => t.edge).OrderBy(e => e));
        }

        [Fact]
        public void AClonedGrammarKeepsItsOwnTerminalsAndItsStartSymbol()
        {
            Grammar g = new Grammar();
            g.S = "E";
            g.Add(g.N, "E");
            g.Add(g.T, "id +");
            g.P.Add("E -> E + id");
            g.P.Add("E -> id");

            // The extra terminal must not show in the source's T, and the clone's table must still
            // accept on end of input from start symbol E.
            Grammar clone = g.Clone();
            clone.Add(clone.T, "*");
            LALRParsingTable tab = new LALRParser().MakeLALRTable(clone);

            Assert.Equal(new[] { "id", "+" }, g.T.Cast<string>());
            Assert.Contains(tab.ActionTable.transition.transs.Cast<Trans>(), t => t.action == 'a' && t.edge == "" + Lib.EOF);
        }

        [Fact]
        public void TheSecondGrammarOfParserGeneratorGeneratorWritesItsParser()
        {
            string file = Path.Combine(TestSupport.NewFolder(), "parser.cs");
            // Do writes namespace NS, class Tab and scanner class Lex into the file. The checks
            // cover the augmented doc' in N, a left-recursive production and one whose right side
            // is the single terminal ;.
            TestSupport.Console(() => new ParserGeneratorGenerator().Do(file, "NS", "Tab", "Lex"));

            string[] src = File.ReadAllLines(file);
            Assert.Contains("    public class Tab : LRParser", src);
            Assert.Contains("lexan = new Lex();", src);
            Assert.Contains("G.Add(G.N,\"doc' doc def trans idlist oplist gm auxi list\");", src);
            Assert.Contains("P.Add(\"def -> def COMMENT\");", src);
            Assert.Contains("P.Add(\"oplist -> ;\");", src);
        }
    }
}
