// Stand-in for the maker's Resources.Brand.Invariant (not available here): plain.
namespace Resources.Brand.Invariant
{
    public class RenviliaResources
    {
    }
}
