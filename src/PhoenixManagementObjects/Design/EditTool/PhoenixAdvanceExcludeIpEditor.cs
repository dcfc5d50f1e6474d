using System;

namespace GarveRel.PhoenixManagementObjects.Design.EditTool
{
    /// <summary>
    /// Edits an account's excluded IP segments: besides single addresses (last part may be "*")
    /// a line may hold a range "from-to" of two addresses, the first not above the second.
    /// </summary>
    public class PhoenixAdvanceExcludeIpEditor : PhoenixExcludeIPEditor
    {
        public PhoenixAdvanceExcludeIpEditor(string[] excludeIPs)
            : base(excludeIPs)
        {
            this.TipText = "每行一个IP地址或IP段（如 1.1.1.1-1.1.1.9），最后一段可为*：";
        }

        protected override bool IsValidEntry(string entry)
        {
            int dash = entry.IndexOf('-');
            if (dash < 0)
            {
                return base.IsValidEntry(entry);
            }

            string from = entry.Substring(0, dash).Trim();
            string to = entry.Substring(dash + 1).Trim();
            if (from.Contains("*") || to.Contains("*") || !base.IsValidEntry(from) || !base.IsValidEntry(to))
            {
                return false;
            }
            return ToNumber(from) <= ToNumber(to);
        }

        private static long ToNumber(string ip)
        {
            long value = 0;
            foreach (string part in ip.Split('.'))
            {
                value = value * 256 + long.Parse(part);
            }
            return value;
        }
    }
}
