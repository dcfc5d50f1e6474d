namespace GarveRel.Beidou.Resources
{
    /// <summary>
    /// Property names of an excluded word, as passed to the validators' TryValidate.
    /// </summary>
    public static class ExcludeWordProperty
    {
        public const string Name = "Name";
    }
}
