using Xunit;

// libgdiplus and Mono's X display are not safe to use from several test threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace garraTec.Tests
{
    [CollectionDefinition("Serial", DisableParallelization = true)]
    public class SerialCollection {}
}
