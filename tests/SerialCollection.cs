using Xunit;

namespace garraTec.Tests
{
    [CollectionDefinition("Serial", DisableParallelization = true)]
    public class SerialCollection {}
}
