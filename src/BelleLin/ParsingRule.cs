using System.Collections.Generic;

namespace BelleLin
{
    /// <summary>
    /// Operator precedence rules of an LR parsing table, as install() gives them with R.Add:
    /// each rule keeps its symbol, associativity and priority in the order they were added.
    /// </summary>
    public class ParsingRule
    {
        public struct Rule
        {
            public string associativity;
            public string symbol;
            public int priority;
        }

        public List<Rule> Rules = new List<Rule>();

        public void Add(string associativity, string symbol, int priority)
        {
            Rule r;
            r.associativity = associativity;
            r.symbol = symbol;
            r.priority = priority;
            Rules.Add(r);
        }
    }
}
