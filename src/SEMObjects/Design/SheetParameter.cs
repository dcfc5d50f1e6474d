using System;

namespace GarveRel.SEMObjects.Design
{
    /// <summary>
    /// One sheet to import: its cells as a two-dimensional array (rows, columns) and where they
    /// came from.
    /// </summary>
    public class SheetParameter
    {
        public Array SheetData { get; set; }

        public SourceType SheetType { get; set; }
    }
}
