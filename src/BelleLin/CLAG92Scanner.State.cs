namespace BelleLin
{
   public partial class CLAG92Scanner : GALRENORLexicalAnalyzer 
    {
       /// <summary>
       /// Both fields start at zero, so a new instance begins scanning in the general mode listed
       /// below.
       /// </summary>
       int mode = 0, forward1 = 0;
       ///* mode : 0 General, 
       ///*        1 in a regu.expression, 
       ///*        2 in a action, 
       ///*        3 in __START__ section
   }
}
