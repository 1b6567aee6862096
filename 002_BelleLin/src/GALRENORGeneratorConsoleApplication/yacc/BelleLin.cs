namespace GALRENORGeneratorConsoleApplication.yacc
{
    /// <summary>
    /// Parser generator entry class.
    /// </summary>
    internal class BelleLin
    {
    }
}
