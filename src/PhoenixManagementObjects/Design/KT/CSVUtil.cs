using System.Collections;
using System.Text;

namespace GarveRel.PhoenixManagementObjects.Design.KT
{
    /// <summary>
    /// Splits one line of a comma-separated file into its fields.
    /// </summary>
    public static class CSVUtil
    {
        /// <summary>
        /// Fields are separated by commas; a field in double quotes may hold commas, and a doubled
        /// quote inside it stands for one quote. Fields are returned as strings, untrimmed; an
        /// empty line gives one empty field.
        /// </summary>
        public static ArrayList CSVParser(string line)
        {
            ArrayList fields = new ArrayList();
            StringBuilder field = new StringBuilder();
            bool inQuotes = false;
            line = line ?? string.Empty;

            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (inQuotes)
                {
                    if (c == '"')
                    {
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            field.Append('"');
                            i++;
                        }
                        else
                        {
                            inQuotes = false;
                        }
                    }
                    else
                    {
                        field.Append(c);
                    }
                }
                else if (c == '"')
                {
                    inQuotes = true;
                }
                else if (c == ',')
                {
                    fields.Add(field.ToString());
                    field.Length = 0;
                }
                else
                {
                    field.Append(c);
                }
            }

            fields.Add(field.ToString());
            return fields;
        }
    }
}
