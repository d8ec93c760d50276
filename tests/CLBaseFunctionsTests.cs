using System.IO;
using BaseFunctions;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class CLBaseFunctionsTests
    {
        [Fact]
        public void GetAppPathIsTheFolderOfBaseFunctions()
        {
            string folder = Path.GetDirectoryName(typeof(CLBaseFunctions).Assembly.Location);
            Assert.Equal(folder, CLBaseFunctions.GetAppPath());
            Assert.True(Path.IsPathRooted(CLBaseFunctions.GetAppPath()));
        }
    }
}
