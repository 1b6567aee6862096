namespace BelleLin
{
    using BelleLin;

    /// <summary>
    /// LALR Scanner Class
    /// GALRENOR Translators Genenerator юс CLAS LALR(1).
    /// </summary>
    public partial class CLAG920Scanner : GALRENORLexicalAnalyzer
    {
        // Scanner Status
        // direction for inputed message.
        // 0 : FORWARD.
        // 1 : BACKWARD.
        int forward1 = 0;
    }
}
