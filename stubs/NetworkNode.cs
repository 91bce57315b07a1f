// Stand-in: the host program's network layout node, one device on the bus.
namespace NetworkLayout
{
    public class NetworkNode
    {
    }
}
