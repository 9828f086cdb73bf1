/*
 * An empty business-layer class with no members; it does nothing.
 */
namespace TuanStu.BLL
{
    public class Address
    {
    }
}
