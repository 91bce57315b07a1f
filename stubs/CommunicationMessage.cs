// Stand-in: the host program's comm layer message, holding only what a read returned.
namespace CommLayer
{
    public class CommunicationMessage
    {
        /// <summary>
        /// The bytes that a read returned.
        /// </summary>
        public byte[] Data { get; set; }
    }
}
