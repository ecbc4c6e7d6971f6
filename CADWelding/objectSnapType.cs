/*
 * Kinds of object snap; None is the enum's default zero value.
 */
namespace CADWelding
{
    public enum objectSnapType
    { 
        None,
        Point,
        End,
        Mid,
        Center,
        Quad,
    }
}
