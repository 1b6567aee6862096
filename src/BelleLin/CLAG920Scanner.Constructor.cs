/*
 * Sets up a new scanner with mode and forward1 both at zero.
 */
namespace BelleLin
{
    public partial class CLAG920Scanner : GALRENORLexicalAnalyzer
    {
        public CLAG920Scanner()
        {
            this.mode = 0;
            this.forward1 = 0;
        }
    }
}
