/*
 * Checks that each ProductVersionFormat value selects the right parts of
 * Application.ProductVersion, alone or joined with dots.
 */
using BaseFunctions;
using System.Windows.Forms;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class ProductVersionTests
    {
        [Fact]
        public void GetProductVersionGivesThePartsOfTheProductVersion()
        {
            // Appending ".0.0.0" guarantees at least four parts even when the version string has
            // fewer, so parts[3] always exists.
            string[] parts = (Application.ProductVersion + ".0.0.0").Split('.');
            Assert.Equal(parts[0], CLBaseFunctions.GetProductVersion(ProductVersionFormat.MainVersion));
            Assert.Equal(parts[1], CLBaseFunctions.GetProductVersion(ProductVersionFormat.MinorVersion));
            Assert.Equal(parts[2], CLBaseFunctions.GetProductVersion(ProductVersionFormat.BuildNumber));
            Assert.Equal(parts[3], CLBaseFunctions.GetProductVersion(ProductVersionFormat.PartNumber));
            Assert.Equal(parts[0] + "." + parts[1], CLBaseFunctions.GetProductVersion(ProductVersionFormat.MainMinor));
            Assert.Equal(string.Join(".", parts, 0, 3), CLBaseFunctions.GetProductVersion(ProductVersionFormat.MainMinorBuild));
            Assert.Equal(string.Join(".", parts, 0, 4), CLBaseFunctions.GetProductVersion(ProductVersionFormat.MainMinorBuildPart));
        }
    }
}
