/*
 * A named node with an integer code that can hold child nodes of the same type, forming a tree.
 * Children stays null until a caller assigns it.
 */
using System.Collections.Generic;

namespace GarveRel.PhoenixManagementObjects.AO
{
    public class AOCwGeoTarget
    {
        public AOCwGeoTarget(int code, string name)
        {
            this.Code = code;
            this.Name = name;
        }

        public int Code
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public List<AOCwGeoTarget> Children
        {
            get;
            set;
        }
    }
}
