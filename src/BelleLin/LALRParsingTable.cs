using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace BelleLin
{
    /// <summary>
    /// The LALR(1) table that LALRParser fills, and the source of an LRParser subclass made from
    /// it. Each ActionTable entry is (state, terminal, next, action): 's' shifts to state next,
    /// 'r' reduces by production next and 'a' accepts. Each GotoTable entry is (state,
    /// nonterminal, next).
    /// </summary>
    public class LALRParsingTable
    {
        public Grammar G = new Grammar();
        public NFA ActionTable = new NFA();
        public NFA GotoTable = new NFA();

        string fileName = "";
        string nameSpace = "";
        string className = "";
        string lexClassName = "";

        public void SaveReset(string fileName, string nameSpace, string className, string lexClassName)
        {
            this.fileName = fileName;
            this.nameSpace = nameSpace;
            this.className = className;
            this.lexClassName = lexClassName;
        }

        /// <summary>
        /// Writes the parser class: Action() with one case per production, in which T0, T1 ...
        /// of the production's action stand for S[0], S[1] ..., and install() with the tables and
        /// the grammar. P.Add starts at production 1, since LRParser reduces n by Prods[n-1].
        /// </summary>
        public void Save()
        {
            StringBuilder s = new StringBuilder();
            s.Append("using System;\nnamespace " + nameSpace + "\n{\n");
            s.Append("    public class " + className + " : LRParser\n    {\n");
            s.Append("        protected override void Action(int pn)\n        {\n            switch (pn)\n            {\n");
            for (int i = 0; i < G.P.Count; i++)
            {
                Production p = (Production)G.P[i];
                s.Append("                case " + i + ":/*" + p.left + " -- ");
                foreach (string r in p.rights) s.Append(r + " ");
                s.Append("*/\n");
                if (p.action != null && p.action != "")
                    s.Append("                    " + Regex.Replace(p.action, @"\bT(\d+)\b", "S[$1]") + "\n");
                s.Append("                    break;\n");
            }
            s.Append("                default:\n                    break;\n            }\n        }///end of the function\n\n");

            s.Append("protected override void install()\n{\n");
            s.Append("Lib.IsDebuging = false;\n");
            s.Append("lexan = new " + lexClassName + "();\n");
            ActionTable.transition.Sort();
            foreach (Trans t in ActionTable.transition.transs)
                s.Append("A.Add(" + t.p + "," + Quote(t.edge) + ",'" + t.action + "'," + t.q + ");\n");
            GotoTable.transition.Sort();
            foreach (Trans t in GotoTable.transition.transs)
                s.Append("O.Add(" + t.p + "," + Quote(t.edge) + "," + t.q + ");\n");
            s.Append("G.Add(G.N," + Quote(string.Join(" ", G.N.ToArray())) + ");\n");
            s.Append("G.Add(G.T," + Quote(string.Join(" ", G.T.ToArray())) + ");\n");
            for (int i = 1; i < G.P.Count; i++)
            {
                Production p = (Production)G.P[i];
                s.Append("P.Add(" + Quote(p.left + " -> " + string.Join(" ", p.rights.ToArray())) + ");\n");
            }
            s.Append("}//end of function\n    }\n}\n");
            File.WriteAllText(fileName, s.ToString());
        }

        /// <summary>
        /// A C# string literal of a symbol; the end of input is written "\x1A".
        /// </summary>
        private static string Quote(string symbol)
        {
            if (symbol == Lib.EOF.ToString()) return "\"\\x1A\"";
            return "\"" + symbol.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
