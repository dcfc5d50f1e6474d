/*
 * Splits a blob string on character code 7 and reads one part by index, with a fallback.
 * GetAvailableBlobPart returns an empty string for a null array or for an index past the end, such
 * as index 3 of a two-part split.
 */
using System;

namespace GarveRel.PhoenixManagementObjects
{
    internal static class ObjectBlobDataUtility
    {
        private const char BLOB_SPLITTER = (char)7;

        public static string[] SplitBlob(string blobString)
        {
            if (blobString == null)
            {
                return null;
            }

            return blobString.Split(new char[] { BLOB_SPLITTER });
        }

        public static string GetAvailableBlobPart(string[] blobParts, int partIndex)
        {
            if ((blobParts == null) || (blobParts.Length <= partIndex))
            {
                return string.Empty;
            }

            return blobParts[partIndex];
        }
    }

}
