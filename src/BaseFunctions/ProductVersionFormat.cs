namespace BaseFunctions
{
    /// <summary>
    /// Format der Versionsnummer für CLBaseFunctions.GetProductVersion
    /// </summary>
    public enum ProductVersionFormat
    {
        MainVersion,
        MinorVersion,
        BuildNumber,
        PartNumber,
        MainMinor,
        MainMinorBuild,
        MainMinorBuildPart
    }
}
