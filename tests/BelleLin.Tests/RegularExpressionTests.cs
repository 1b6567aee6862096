/*
 * Checks that regular expressions are turned into DFAs and that state minimization works, by
 * running the automata on strings over a and b. Also checks that combining automata leaves the
 * operands' tokens intact, and that bounded repetition accepts exactly its counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace BelleLin.Tests
{
    public class RegularExpressionTests
    {
        static bool Accepts(NFA dfa, string s)
        {
            int p = dfa.InitialState;
            foreach (char c in s)
            {
                Trans t = dfa.transition.Next(p, c.ToString());
                // Next gives a transition with a null edge when the state has no move on c, which
                // rejects the string.
                if (t.edge == null) return false;
                p = t.q;
            }
            return dfa.FinalStates.HasNum(p);
        }

        static IEnumerable<string> Strings(int length)
        {
            // Each level keeps the shorter strings, so the result holds every string of length 0
            // up to length, and Distinct drops the repeats. Strings(2), for example, has 7
            // strings: "", a, b, aa, ab, ba, bb.
            return length == 0 ? new[] { "" } : Strings(length - 1).SelectMany(s => new[] { s, s + "a", s + "b" }).Distinct();
        }

        [Fact]
        public void AOrBStarAbbGivesFiveStatesAndFourOnceMinimized()
        {
            Lib.IsDebuging = false;
            NFA dfa = new RegularExpression().DFAFromRE("(a|b)*abb");
            NFA min = dfa.MinimizeStates(dfa);

            Assert.Equal(5, dfa.state.Count);
            Assert.Equal(4, min.state.Count);
            foreach (NFA m in new[] { dfa, min })
            {
                Assert.True(Accepts(m, "abb"));
                Assert.True(Accepts(m, "babaabb"));
                Assert.False(Accepts(m, "ab"));
                Assert.False(Accepts(m, "abba"));
                Assert.False(Accepts(m, "b"));
            }
        }
    
        [Theory]
        [InlineData("(a|bb)*ab", 4)]
        [InlineData("((a|b)(a|b))*", 2)]
        [InlineData("a*b*", 2)]
        public void MinimizationKeepsTheLanguageWithTheFewestStates(string re, int states)
        {
            Lib.IsDebuging = false;
            NFA dfa = new RegularExpression().DFAFromRE(re);
            NFA min = dfa.MinimizeStates(dfa);

            Assert.Equal(states, min.state.Count);
            // Strings(6) gives 127 strings; agreeing on all of them is how the test checks that
            // minimizing kept the language.
            foreach (string s in Strings(6))
                Assert.True(Accepts(dfa, s) == Accepts(min, s), s);
        }

        [Fact]
        public void CopyingAnAutomatonLeavesTheTokensOfItsSource()
        {
            // The "/" operator builds a lookahead automaton whose token records accept states and
            // lookaheads; Or must not change them on its operands.
            NFA lookahead = new RE().re("/", new NFA(0, "a", 1), new NFA(0, "b", 1));
            Token t = (Token)lookahead.TokenList[0];
            string before = t.AcceptStates + " " + t.Lookaheads;

            NFA.Or(lookahead, lookahead);

            Assert.Equal(before, t.AcceptStates + " " + t.Lookaheads);
        }

        [Fact]
        public void RepetitionAcceptsEveryCountFromMToN()
        {
            Lib.IsDebuging = false;
            RE re = new RE();
            NFA x = new NFA(0, "x", 1);
            NFA twoToThree = re.re("a(m,n)", x, 2, 3).SubsetConstruction();
            // The bounds can be given as two numbers or as a "{m,n}" string. "{2,}", which has no
            // upper bound, throws with that text in the message.
            NFA zeroToTwo = re.re("a(m,n)", x, "{0,2}");

            Assert.Equal(new[] { false, false, true, true, false }, Enumerable.Range(0, 5).Select(k => Accepts(twoToThree, new string('x', k))));
            Assert.Equal(new[] { true, true, true, false }, Enumerable.Range(0, 4).Select(k => Accepts(zeroToTwo, new string('x', k))));
            Exception e = Assert.Throws<Exception>(() => re.re("a(m,n)", x, "{2,}"));
            Assert.Contains("{2,}", e.Message);
        }
    }
}
