// Stand-in for the portal's corefoundation data interfaces: the input-stream renderer through which the process engine reads its resources, and its I/O error.
namespace com.quavanex.corefoundation.BODataProviderInterfaces
{
    public interface BOInputStreamRenderer
    {
        java.io.InputStream getInputStream(com.quavanex.BOInterfaces.BODataInterfaces.type.BOuid uid);
    }
}

namespace com.quavanex.corefoundation.BODataInterfaces
{
    public class BOIOException : java.io.IOException
    {
        public BOIOException(System.String iMessage) : base(iMessage) { }
    }
}

// imported by 001, no type of theirs used: the engine's interfaces are 009's com.quavanex.BOInterfaces.*
namespace com.quavanex.corefoundation.BODataInterfaces.type { }
namespace com.quavanex.corefoundation.BOEngineInterfaces { }
