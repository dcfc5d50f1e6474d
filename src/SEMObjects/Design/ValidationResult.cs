namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// Outcome of reading one row of an import: whether the row gave a valid object.
    /// </summary>
    public class ValidationResult
    {
        public bool Success { get; set; }
    }
}
