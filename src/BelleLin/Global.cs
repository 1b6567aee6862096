/*
 * Declares an empty public class named Global with no members.
 */
namespace BelleLin
{
    public class Global
    {
    }
}
