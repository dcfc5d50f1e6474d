/*
 * Builds and caches a tree of AOCwGeoTarget nodes from the shared GeoTargetEngine data, and
 * rebuilds it only when the culture reported by CultureChanger changes. The list holds the
 * children of the single "c0" node, followed by the converted "c1" node itself. Conversion is
 * recursive and turns text codes into integers and display text into names cut before any
 * parenthesis. CodeToName refreshes the cache first, then looks up a name by code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Shared.CultureChanger;
using GarveRel.PhoenixManagementObjects.GeoTarget;
using System.Globalization;
namespace GarveRel.PhoenixManagementObjects.AO
{
    public class AOCwGeoTargetEngine
    {
        /// <summary>
        /// Created on the first read of Instance; the public constructor still allows separate
        /// instances with their own lists.
        /// </summary>
        private static AOCwGeoTargetEngine _instance;  
        /// <summary>
        /// Culture the list was last built for; it is null until the first build, so the first call
        /// always builds.
        /// </summary>
        private CultureInfo _currentCultureInfo;   
        public static AOCwGeoTargetEngine Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new AOCwGeoTargetEngine();
                }
                return _instance; 
            }
        }
        private List<AOCwGeoTarget> _geoTargets=new List<AOCwGeoTarget>();  
        public AOCwGeoTargetEngine()
        {
            InitAllCwGeoTarget();
        }
        public List<AOCwGeoTarget> GeoTargets {
            get
            {
                return _geoTargets; 
            }
        }
        /// <summary>
        /// Searches only the second level (children of each top-level entry) and returns the first
        /// match, or an empty string when nothing matches.
        /// </summary>
        public string CodeToName(int code)
        {
            InitAllCwGeoTarget();
            if (GeoTargets != null && GeoTargets.Count > 0)
            {
                foreach (var target in GeoTargets)
                {
                    if (target != null && target.Children != null && target.Children.Count > 0)
                    {
                        foreach (var child in target.Children)
                        {
                            if (child != null && child.Code == code)
                            {
                                return child.Name;
                            }
                        }
                    }
                }
            }
            return string.Empty; 
        }
        public void InitAllCwGeoTarget()
        {
            if (_currentCultureInfo != null && _currentCultureInfo == CultureChanger.CurrentCultureInfo)
            {
                return; 
            }
            // The culture is recorded before the shape check below, so a failed check is not
            // retried until the culture changes.
            _currentCultureInfo = CultureChanger.CurrentCultureInfo; 
            GeoTargetEngine gte = GeoTargetEngine.Instance;
            var continentNodes = gte.GeoTargets.Where(x => x.Code == "c0").ToList();
            var countryNodes = gte.GeoTargets.Where(x => x.Code == "c1").ToList();
            // Exactly one "c0" and one "c1" node are required; otherwise the previous list is kept
            // unchanged.
            if (continentNodes != null && continentNodes.Count == 1 && countryNodes != null && countryNodes.Count == 1)
            {
                _geoTargets.Clear();
                var continent = ConvertToAoGt(continentNodes.First());
                // The continent node itself is dropped and its children become top-level entries.
                _geoTargets.AddRange(continent.Children); 
                var countries =ConvertToAoGt(countryNodes.First());
                _geoTargets.Add(countries); 
            }
        }
        private AOCwGeoTarget ConvertToAoGt(GeoTarget.GeoTarget gt)
        {
            // Children stays null for a source node without children.
            AOCwGeoTarget target = new AOCwGeoTarget(ParseCode(gt.Code), TrimText(gt.Text));
            if (gt.Children != null && gt.Children.Count > 0)
            {
                target.Children = new List<AOCwGeoTarget>();
                foreach (GeoTarget.GeoTarget child in gt.Children)
                {
                    target.Children.Add(ConvertToAoGt(child)); 
                }
            }
            return target; 
        }
        /// <summary>
        /// "a0" maps to 7 and "a1" to 37, "840" parses to 840, and unparseable codes such as "c1"
        /// give 0.
        /// </summary>
        private int ParseCode(string textCode)
        {
            switch(textCode)
            {
                case "a0":
                    {
                        return 7; 
                    }
                case "a1":
                    {
                        return 37; 
                    }
            }                    
            int result = 0;
            if (int.TryParse(textCode, out result))
            {
                return result; 
            }
            return 0; 
        }
        private string TrimText(string text)
        {
            var word = text; 
            var index = text.IndexOf('(');
            if (index == -1)
            {
                index = text.IndexOf("（");
            }
            // For example, "Germany (DE)" becomes "Germany", while text starting with a
            // parenthesis (index 0) is returned unchanged.
            if (index > 0)
            {
                word = word.Substring(0, index).Trim();
            }
            return word; 
        }
    }
}
