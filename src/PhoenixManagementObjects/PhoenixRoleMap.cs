/*
 * Loads a table of level, role name and role type from an embedded tab-separated resource into a
 * lazily created single instance, then answers lookups between those values. The first read of
 * Instance builds the engine, whose constructor fills the list once. Each lookup afterwards scans
 * that list and returns the first match, or a fallback value when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace GarveRel.PhoenixManagementObjects
{
    public class PhoenixRoleMapEngine
    {
        /// <summary>
        /// Created on the first read of Instance and shared by all callers afterwards.
        /// </summary>
        private static PhoenixRoleMapEngine instance;
        /// <summary>
        /// Filled once by Load; the lookup methods read it without taking any lock.
        /// </summary>
        private List<PhoenixRoleMap> roleMaps;
        private static readonly object syncRoot = new object();
        private static readonly char DefaultDelimiter = '\t';
        /// <summary>
        /// Name of a manifest resource inside the executing assembly, not a path on disk.
        /// </summary>
        private static string PATH = @"GarveRel.PhoenixManagementObjects.RoleList.txt";

        private PhoenixRoleMapEngine()
        {
            if (roleMaps == null)
            {
                lock (this)
                {
                    if (roleMaps == null)
                    {
                        Load(PATH);
                    }
                }
            }
        }

        // Syncronize the initialize progress
        public static PhoenixRoleMapEngine Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check under
                // syncRoot stops two threads that both saw null from each building an engine.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new PhoenixRoleMapEngine();
                        }
                    }
                }
                return instance;
            }
        }

        public string GetRoleByLevel(int level)
        {
            // Returns the first entry with this level, or an empty string when none exists.
            PhoenixRoleMap map = roleMaps.FirstOrDefault(x => x.LevelId == level);
            if (map != null)
            {
                return map.Role;
            }
            return "";
        }

        public int GetLevelByRole(string role)
        {
            // Roles are stored upper-cased, so the argument is upper-cased before comparing:
            // "admin" and "Admin" both match "ADMIN". An unknown role gives -1.
            PhoenixRoleMap map = roleMaps.FirstOrDefault(x => x.Role == role.ToUpper());
            if (map != null)
            {
                return map.LevelId;
            }
            return -1;
        }

        public RoleType GetRoleTypeByLevel(int level)
        {
            PhoenixRoleMap map = roleMaps.FirstOrDefault(x => x.LevelId == level);
            if (map != null)
            {
                return map.RType;
            }
            // Levels that are not in the table fall back to Inner instead of throwing.
            return RoleType.Inner;
        }

        #region Private Methods

        private void Load(string uploadErrorListPath)
        {
            roleMaps = new List<PhoenixRoleMap>();

            Assembly assembly = Assembly.GetExecutingAssembly();
            // If no resource has this name the stream is null and the StreamReader constructor
            // throws, so building the engine fails.
            Stream stream = assembly.GetManifestResourceStream(uploadErrorListPath);

            using (StreamReader sr = new StreamReader(stream))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line) == false)
                    {
                        string[] fields = line.Split(new char[] { DefaultDelimiter });
                        // Lines with fewer than three tab-separated fields are skipped; fields
                        // after the third are ignored.
                        if (fields.Length >= 3)
                        {
                            PhoenixRoleMap map = new PhoenixRoleMap();
                            int id = 0;
                            // A level that does not parse as an integer is stored as 0 instead of
                            // rejecting the line.
                            int.TryParse(fields[0].Trim(), out id);
                            map.LevelId = id;

                            map.Role = fields[1].Trim().ToUpper();

                            // Type names match case-insensitively, so "inner" parses as Inner; an
                            // unknown name throws and stops the whole load.
                            map.RType = (RoleType)Enum.Parse(typeof(RoleType), fields[2].Trim(), true);
                            roleMaps.Add(map);
                        }
                    }
                }
            }
        }

        #endregion
    }


    public class PhoenixRoleMap
    {
        public int LevelId { get; set; }
        public string Role { get; set; }
        public RoleType RType { get; set; }
    }
}
