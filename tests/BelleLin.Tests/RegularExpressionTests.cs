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
                if (t.edge == null) return false;
                p = t.q;
            }
            return dfa.FinalStates.HasNum(p);
        }

        [Fact]
        public void AOrBStarAbbGivesFiveStatesAndFourOnceMinimized()
        {
            Lib.IsDebuging = false;
            NFA dfa = new RegularExpression().DFAFromRE("(a|b)*abb");
            NFA min = dfa.MinizationStates(dfa);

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
    }
}
