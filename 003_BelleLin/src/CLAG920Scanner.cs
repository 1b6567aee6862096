namespace BelleLin
{
    using System.Windows.Forms;

    public partial class CLAG920Scanner : GALRENORLexicalAnalyzer
    {
        private int mode;
        private int forward1;

        /// <summary>
        /// Each new scanner starts in mode zero with look-ahead at position zero.
        /// </summary>
        public CLAG920Scanner()
        {
            this.mode = 0;
            this.forward1 = 0;
        }
    }
}
