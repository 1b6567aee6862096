using System;
using System.Collections.Generic;

namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// Grammar class v3.2에 대한 Update에서는
    /// 별다르게 LALR grammar와 다른 것이 없다.
    /// 따라서 compiler를 개발하는 경우에 필요한 grammar를 설정하여 
    /// clag920 class에게 전달할 때, serialize를 사용하여 Lib.Grammar 개체를 DB에 저장하여
    /// Loading을 할 수 있으나, 이와 같은 작업을 Lib.에서 대신 수행함으로서
    /// clag920에서 작업이 가능하도록 하였다.
    /// </summary>
    public class LRGrammar:ILRGrammar
    {
        /// <summary>
        /// Start symbol of the grammar; none of the methods shown here set or read it.
        /// </summary>
        public Nonterminal Start;

        /// <summary>
        /// 입력된 Symbol이 T, N 중에서 어디에 속해 있는지
        /// 판별한 뒤 . 해당 class형으로 cast하여 return한다.
        /// </summary>
        public IGrammarSymbol ConvertCheckGrammarSymbol(string s)
        {
            // Terminals are checked first, so a name listed in both T and N always comes back as a
            // Terminal.
            if (this.IsInT(s))
                return new Terminal(s);
            else if (this.N.Exists(n => n.name == s))
                return new Nonterminal(s);
            else
                throw new Exception(s + " is not included in nonterminal or terminal symbols.");
        }

        /// <summary>
        /// a Symbol is exisit in Grammar Class T Property or not.
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        public bool IsInT(String a)
        {
            for (int i = 0; i < T.Count; i++)
            {
                if (T[i].name == a)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Add a CFG Production to Grammar.
        /// Format : A a B | A a t B C d |  | C e ...
        ///         string format.
        /// </summary>
        /// <param name="prod"></param>
        public void ProdAdd(string prod)
        {
            // The Prod constructor reads the first word as the head and skips the second, which is
            // taken to be the arrow.
            this.Prods.Add(new Prod(prod));
        }

        /// <summary>
        /// Add Nonterminal Symbols with symbol-list.
        /// symbolList : symbol0 symbol1 symbol2 ... symbol[n]
        ///         string format.
        /// </summary>
        public void NonterminalAdd(string symbolList)
        {
            // cleansing invalid string format.
            symbolList = symbolList.Replace("  ", " ");

            // Leading, trailing or repeated spaces give no empty names.
            string[] symbols = symbolList.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // index : 2 - ~.
            foreach (String symbol in symbols)
            {
                this.N.Add(new Nonterminal(symbol));
            }
        }

        /// <summary>
        /// Add Terminal Symbols with symbol-list.
        /// symbolList : symbol0 symbol1 symbol2 ... symbol[n]
        /// string format.
        /// </summary>
        public void TerminalAdd(string symbolList)
        {
            // cleansing invalid string format.
            symbolList = symbolList.Replace("  ", " ");

            // As in NonterminalAdd, leading, trailing or repeated spaces give no empty names.
            string[] symbols = symbolList.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);

            // index : 2 - ~.
            foreach (String symbol in symbols)
            {
                T.Add(new Terminal(symbol));
            }
        }

        /// <summary>
        /// 디버깅을 위한 Grammar class를 보기좋은 문자열 형식으로 return.
        /// </summary>
        /// <returns></returns>
        public new string ToString()
        {
            // The output looks like "N: A B \nT:a b \nP:(A->a b ) ".
            string strInfo = "";

            strInfo += "N: ";

            for (int i = 0; i < N.Count; i++)
            {
                strInfo += N[i].name + " ";
            }

            strInfo += "\nT:";

            for (int i = 0; i < T.Count; i++)
            {
                strInfo += T[i].name + " ";
            }

            strInfo += "\nP:";

            for (int i = 0; i < Prods.Count; i++)
            {
                strInfo += Prods[i].ToString() + " ";
            }
            return strInfo;
        }

        // 2009. 6. 9. : clag922v2_Run_App.cs에서 호출하기 위하여
        public List<Terminal> T = new List<Terminal>();
        public List<Nonterminal> N = new List<Nonterminal>();
        public List<Prod> Prods = new List<Prod>();

        /// <summary>
        /// 생성자.
        /// </summary>
        public LRGrammar()
            : base()
        {
        }

    }
}
