// Stand-in: the real ConstantLookup hides the device's numbers (bank, addresses, lengths and
// offsets). This one decodes nothing: cv returns its argument.
namespace Utility
{
    public static class ConstantLookup
    {
        public static int cv(int n)
        {
            return n;
        }
    }
}
