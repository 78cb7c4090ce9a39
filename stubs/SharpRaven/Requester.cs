// Stand-in for the SharpRaven package: what BeforeSend receives and returns.
using SharpRaven.Data;

namespace SharpRaven
{
    public class Requester
    {
        public Requester(JsonPacket packet)
        {
            Packet = packet;
        }

        public JsonPacket Packet { get; }
    }
}
