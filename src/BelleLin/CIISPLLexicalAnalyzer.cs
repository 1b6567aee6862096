/*
 * Declares the token kinds and token attributes used in lexical analysis; each member takes an
 * implicit value counting from zero in declaration order.
 */
namespace BelleLin
{
    public enum EToken
    {
        Comment, // 0
        CmtLine, // 1
        ID, // 2
        Delim, // 3
        DefName, //4
        Action,  // 5
        Escape,       // 6
        ChClass,      //7
        ChClass0,     // 8
        UpperLetter,   // 9
        Digit,  //10
        Character,    //11
        Alpha, //12
        Auxiliary,    //13
    };

    public enum TokenAttribute
    {
        Comment, // 0
        Comment0, // 1
        defName, // 2
        RegExpr, // 3
        Action, // 4
        Class, // 5
        AuxiliaryFunction, //6
        Alphabat, // 7
        ID, //8
        NUM, //9
        Operator, //10
        /// <summary>
        /// These members continue after Operator, so None, Done and ChangeState are 11, 12 and 13.
        /// </summary>
        None,
        Done,
        ChangeState
    };
}
