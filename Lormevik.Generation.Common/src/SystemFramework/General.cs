namespace Lormevik.SystemFramework.General
{
    /// <summary>
    /// The application names that the Lormevik exceptions are raised under.
    /// </summary>
    public static class ApplicationNames
    {
        public const string DocGeneration = "Lormevik DocGeneration";
        public const string SlideGeneration = "Lormevik SlideGeneration";
    }
}
