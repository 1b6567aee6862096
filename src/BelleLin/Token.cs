/*
 * Holds one token definition: its regular-expression text in Value, an attribute, an action
 * string, an NFA, and sets of accept states and lookaheads; Clone builds a separate Token from
 * these fields.
 */
using System;

namespace BelleLin
{
    public class Token
    {
        public int ID = -1 ;
        public object objValue;
        public TokenAttribute Attribute;
        public string Action = "";
        public NFA nfa;
        public Set AcceptStates = new Set();
        public Set Lookaheads = new Set();

        public string Value = ""; //Regular expression
        public string sAttribute = "";
        public string name = "";

        public Token()
        {
        }
        /// <summary>
        /// Sets only the expression, so Attribute keeps its default.
        /// </summary>
        public Token(string exp)
        {
            Value = exp;
        }
        public Token(string RegExp, TokenAttribute attrib)
        {
            this.Attribute = attrib;
            this.Value = RegExp;
        }
        /// <summary>
        /// Copies every field except nfa and objValue, which stay null in the copy; both sets go
        /// through Set.Clone, while the rest are assigned directly.
        /// </summary>
        public Token Clone()
        {
            Token o = new Token();
            o.Attribute = this.Attribute;
            o.ID = this.ID;
            o.Action = this.Action;
            o.AcceptStates = this.AcceptStates.Clone(); ;
            o.Lookaheads = this.Lookaheads.Clone();
            o.Value = this.Value;
            o.sAttribute = this.sAttribute;
            o.name = this.name;
            return o;
        }

    }
}
