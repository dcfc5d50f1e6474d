/*
 * Answers which search engines are selected, using the comma-separated list of numbers in
 * SearchEngineSection. Each method fetches the section afresh from the IFileConfig service, so
 * none keeps state between calls. Numeric entries are turned into SearchEngineType values, and
 * non-numeric ones are skipped.
 */
using System;
using System.Collections.Generic;
using GarveRel.SEMObjects;
using GarveRel.Shared.ConfigManage;

namespace GarveRel.OptionConfig
{
    public class OptionUtils
    {
        public static List<SearchEngineType> GetCurrentSearchEngines()
        {
            IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();

            SearchEngineSection section = fileConfig.GetUserConfig<SearchEngineSection>();

            List<SearchEngineType> searchEngineList = new List<SearchEngineType>();

            foreach (string engine in section.SearchEngines)
            {
                int index;
                bool isValid = int.TryParse(engine, out index);

                if (isValid)
                {
                    // Enum.Parse on a numeric string yields the value with that number even if the
                    // enum defines no such member. For example, "1,x,2" adds 1 and 2 and skips x.
                    searchEngineList.Add((SearchEngineType)Enum.Parse(typeof(SearchEngineType), index.ToString()));
                }
            }

            //if there is no configuration, select all as the currrent engine.
            if (searchEngineList.Count == 0)
            {
                // An empty setting splits into one empty entry that fails parsing, so the list
                // ends up empty and every defined engine is returned.
                foreach (SearchEngineType engine in Enum.GetValues(typeof(SearchEngineType)))
                    searchEngineList.Add(engine);
            }

            return searchEngineList;
        }

        public static bool GetSearchEngineByIndex(int index)
        {
            IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();

            SearchEngineSection section = fileConfig.GetUserConfig<SearchEngineSection>();

            // Compares the raw entries as text, without trimming or parsing, against the decimal
            // form of index.
            if (Array.Exists(section.SearchEngines, item => item == index.ToString()))
                return true;

            return false;
        }

        public static bool HasSearchEngine(SearchEngineType searchEngine)
        {
            IFileConfig fileConfig = ConfigService.GetConfigService<IFileConfig>();

            SearchEngineSection section = fileConfig.GetUserConfig<SearchEngineSection>();

            foreach (var item in section.SearchEngines)
            {
                int index;
                bool isValid = int.TryParse(item, out index);

                if (isValid && searchEngine == (SearchEngineType)Enum.Parse(typeof(SearchEngineType), index.ToString()))
                {
                    return true;
                }
            }

            return false;
        }
    }

}
