/*
 * Two values that name the origin of a selection: UserByMouse or InCode.
 */
namespace CADWelding
{
    public enum SelectionType
    { 
        UserByMouse,
        InCode,
    }
}
