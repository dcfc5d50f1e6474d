/*
 * Turns a partition area of a two-indicator analysis into display text: a header that names the
 * area, then, for named areas, a suggestion label and suggestion text. A static constructor fills
 * four lookup tables, keyed by area, with QueryString values that each wrap a lambda returning a
 * SuggestionSR member. TryGetSuggestion reads the current analysis type, indicator pair and
 * indicator names from DataAnalysisManager.Manager at call time. It then picks one table through a
 * private wrapper and looks up the area with TryGetSuggestionFromDict. Finally it builds the
 * header text from the area and the two indicator names.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Linq;
using GarveRel.Search.AdManagement.DataAnalysis.TwoDimension.Partition;

namespace GarveRel.Search.AdManagement.DataAnalysis.TwoDimension
{
    /// <summary>
    /// Holds only static state, so every caller shares the same four tables, which are built once
    /// per application domain.
    /// </summary>
    internal class SuggestionManager
    {
        /// <summary>
        /// Dictionary of PartitionArea and Suggestion text
        /// Exposure
        /// </summary>
        static Dictionary<PartitionAreas, QueryString> _dictExposure = null;

        /// <summary>
        /// Dictionary of PartitionArea and Suggestion text
        /// Conversion
        /// </summary>
        static Dictionary<PartitionAreas, QueryString> _dictConversion = null;

        /// <summary>
        /// Dictionary of PartitionArea and Suggestion text
        /// ClickExpression
        /// </summary>
        static Dictionary<PartitionAreas, QueryString> _dictGeneral_ClickExpression = null;

        /// <summary>
        /// Dictionary of PartitionArea and Suggestion text
        /// ConversionClick
        /// </summary>
        static Dictionary<PartitionAreas, QueryString> _dictGeneral_ConversionClick = null;

        /// <summary>
        /// The runtime runs this once, before any static member is first used, so the tables are
        /// never null when TryGetSuggestion reads them. If initialization throws, each later use of
        /// the class raises TypeInitializationException.
        /// </summary>
        static SuggestionManager()
        {
            InitAllSuggestionStrings();
        }

        /// <summary>
        /// Init all suggestion strings that managered by the SuggestionManager
        /// </summary>
        static void InitAllSuggestionStrings()
        {
            
            #region Exposure

            // Each table gets the same eight keys. Dictionary.Add throws on a duplicate key, so
            // listing one area twice would make the static constructor fail. PartitionAreas.None
            // is never added.
            _dictExposure = new Dictionary<PartitionAreas, QueryString>();

            // The key-to-text pairing matches the header switch in TryGetSuggestion. A is high
            // first and high second, B is low first and high second, C is low on both, D is high
            // first and low second. AB and CD describe only the second indicator, and BC and AD
            // only the first.
            _dictExposure.Add(PartitionAreas.A, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_High_High; }));
            _dictExposure.Add(PartitionAreas.B, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Low_High; }));
            _dictExposure.Add(PartitionAreas.C, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Low_Low; }));
            _dictExposure.Add(PartitionAreas.D, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_High_Low; }));
            _dictExposure.Add(PartitionAreas.AB, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Top; }));
            _dictExposure.Add(PartitionAreas.CD, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Bottom; }));
            _dictExposure.Add(PartitionAreas.BC, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Left; }));
            _dictExposure.Add(PartitionAreas.AD, new QueryString(() => { return Suggestion.SuggestionSR.Exposure_Right; }));

            #endregion

            #region Conversion

            // This table follows the same eight-key layout as the exposure table. It serves the
            // Conversion analysis type and, under General, the ConversionConsumption pair.
            _dictConversion = new Dictionary<PartitionAreas, QueryString>();

            _dictConversion.Add(PartitionAreas.A, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_High_High; }));
            _dictConversion.Add(PartitionAreas.B, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Low_High; }));
            _dictConversion.Add(PartitionAreas.C, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Low_Low; }));
            _dictConversion.Add(PartitionAreas.D, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_High_Low; }));
            _dictConversion.Add(PartitionAreas.AB, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Top; }));
            _dictConversion.Add(PartitionAreas.CD, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Bottom; }));
            _dictConversion.Add(PartitionAreas.BC, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Left; }));
            _dictConversion.Add(PartitionAreas.AD, new QueryString(() => { return Suggestion.SuggestionSR.Conversion_Right; }));

            #endregion

            #region ClickExpression

            // This table is reached only from the General analysis type, and only when the current
            // pair is ClickExpressionPair.
            _dictGeneral_ClickExpression = new Dictionary<PartitionAreas, QueryString>();

            _dictGeneral_ClickExpression.Add(PartitionAreas.A, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_High_High; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.B, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Low_High; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.C, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Low_Low; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.D, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_High_Low; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.AB, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Top; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.CD, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Bottom; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.BC, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Left; }));
            _dictGeneral_ClickExpression.Add(PartitionAreas.AD, new QueryString(() => { return Suggestion.SuggestionSR.ClickExpression_Right; }));

            #endregion

            #region ConversionClick

            // This table is reached only from the General analysis type, and only when the current
            // pair is ConversionClickPair.
            _dictGeneral_ConversionClick = new Dictionary<PartitionAreas, QueryString>();

            _dictGeneral_ConversionClick.Add(PartitionAreas.A, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_High_High; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.B, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Low_High; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.C, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Low_Low; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.D, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_High_Low; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.AB, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Top; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.CD, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Bottom; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.BC, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Left; }));
            _dictGeneral_ConversionClick.Add(PartitionAreas.AD, new QueryString(() => { return Suggestion.SuggestionSR.ConversionClick_Right; }));

            #endregion

        }

        /// <summary>
        /// Shared lookup behind all four wrappers. It returns true with the entry's Text only when
        /// the table exists, the area is not None and the key is present. Otherwise it returns
        /// false with an empty string, so callers always get a non-null out value.
        /// </summary>
        private static bool TryGetSuggestionFromDict(Dictionary<PartitionAreas, QueryString> dict, PartitionAreas area, out string text)
        {
            // None is rejected before the dictionary is touched. A call with None therefore
            // returns false and an empty string even if a table someday gained a None entry.
            if (dict != null
                && area != Partition.PartitionAreas.None
                && dict.ContainsKey(area))
            {
                // Text is read from the QueryString at lookup time, not when the table was built.
                text = dict[area].Text;
                return true;
            }
            text = string.Empty;
            return false;
        }

        /// <summary>
        /// Get exposure suggestion
        /// </summary>
        /// <param name="area"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static bool TryGetExposureSuggestion(PartitionAreas area, out string text)
        {
            // Under the General analysis type, this exposure table also serves the
            // ExpressionConsumption and ClickConsumption pairs.
            return TryGetSuggestionFromDict(_dictExposure, area, out text);
        }

        /// <summary>
        /// Get conversion suggestion
        /// </summary>
        /// <param name="area"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static bool TryGetConversionSuggestion(PartitionAreas area, out string text)
        {
            // Under the General analysis type, this conversion table also serves
            // ConversionConsumptionPair.
            return TryGetSuggestionFromDict(_dictConversion, area, out text);
        }

        /// <summary>
        /// Get click expression suggestion
        /// </summary>
        /// <param name="area"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static bool TryGetClickExpressionSuggestion(PartitionAreas area, out string text)
        {
            return TryGetSuggestionFromDict(_dictGeneral_ClickExpression, area, out text);
            
        }

        /// <summary>
        /// Get conversion click suggestion
        /// </summary>
        /// <param name="area"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private static bool TryGetConversionClickSuggestion(PartitionAreas area, out string text)
        {
            return TryGetSuggestionFromDict(_dictGeneral_ConversionClick, area, out text);
        }

        /// <summary>
        /// Get suggestion about special partition area
        /// </summary>
        /// <param name="area"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool TryGetSuggestion(PartitionAreas area, out string text)
        {
            // The result depends on manager state read at call time. Switching the analysis type
            // or indicator pair between two calls can change the text returned for the same area.
            AnalysisType analysisType = DataAnalysisManager.Manager.CurrentAnalysisType;
            // This starts empty because the General branch may match no pair, in which case no
            // lookup assigns it.
            string suggestionText = string.Empty;
            switch (analysisType)
            {
                case AnalysisType.Exposure:
                    {
                        // The bool results of the per-table lookups are ignored. On a miss,
                        // suggestionText stays empty and the header below is still built.
                        TryGetExposureSuggestion(area, out suggestionText);
                    }
                    break;
                // Same handling as Exposure: a lookup miss leaves the text empty, and the header
                // is still built.
                case AnalysisType.Conversion:
                    {
                        TryGetConversionSuggestion(area, out suggestionText);
                    }
                    break;
                case AnalysisType.General:
                    {
                        #region ClickExpression
                        // Only the pairs listed here have suggestion text. Any other pair leaves
                        // suggestionText empty, yet the method still returns true.
                        var indiPair = DataAnalysisManager.Manager.CurrentIndicatorPair;
                        // Pairs are tested in order, and the first match wins.
                        // ExpressionConsumptionPair and ClickConsumptionPair share the exposure
                        // table.
                        if (indiPair == AnalysisDefinition.ClickExpressionPair)
                        {
                            TryGetClickExpressionSuggestion(area, out suggestionText);
                        }
                        #endregion
                        #region ConversionClick
                        else if (indiPair == AnalysisDefinition.ConversionClickPair)
                        {
                            TryGetConversionClickSuggestion(area, out suggestionText);
                        }
                        #endregion
                        #region Exposure
                        else if (indiPair == AnalysisDefinition.ExpressionConsumptionPair
                           || indiPair == AnalysisDefinition.ClickConsumptionPair)
                        {
                            TryGetExposureSuggestion(area, out suggestionText);
                        }
                        #endregion
                        #region Conversion
                        else if (indiPair == AnalysisDefinition.ConversionConsumptionPair)
                        {
                            TryGetConversionSuggestion(area, out suggestionText);
                        }
                        #endregion
                    }
                    break;
                // Any analysis type other than the three handled above ends here. This is the only
                // path on which the method returns false, and the header is not built.
                default:
                    text = string.Empty;
                    return false;
            }

            // The indicator names are read from the manager only to label the area in the header.
            // They play no part in choosing the suggestion text.
            string firstIndicatorName = DataAnalysisManager.Manager.FirstIndicatorName;
            string secondIndicatorName = DataAnalysisManager.Manager.SecondIndicatorName;

            bool isAddDec = true;
            string firstIndicatorAreaName;
            // The area label is built from SuggestionSR's High and Low wrappers around the
            // indicator names. For example, with first indicator X, second indicator Y and area B,
            // the label is Low(X), then Comma, then High(Y).
            switch (area)
            {
                case Partition.PartitionAreas.A:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.High(firstIndicatorName) 
                        + Suggestion.SuggestionSR.Comma 
                        + Suggestion.SuggestionSR.High(secondIndicatorName);
                    break;
                case Partition.PartitionAreas.B:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.Low(firstIndicatorName) 
                        + Suggestion.SuggestionSR.Comma 
                        + Suggestion.SuggestionSR.High(secondIndicatorName);
                    break;
                case Partition.PartitionAreas.C:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.Low(firstIndicatorName) 
                        + Suggestion.SuggestionSR.Comma 
                        + Suggestion.SuggestionSR.Low(secondIndicatorName);
                    break;
                case Partition.PartitionAreas.D:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.High(firstIndicatorName) 
                        + Suggestion.SuggestionSR.Comma 
                        + Suggestion.SuggestionSR.Low(secondIndicatorName);
                    break;
                // Edge areas name one indicator. AB and CD use the second indicator's name, and BC
                // and AD use the first's.
                case Partition.PartitionAreas.AB:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.High(secondIndicatorName);
                    break;
                case Partition.PartitionAreas.CD:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.Low(secondIndicatorName);
                    break;
                case Partition.PartitionAreas.BC:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.Low(firstIndicatorName);
                    break;
                case Partition.PartitionAreas.AD:
                    firstIndicatorAreaName = Suggestion.SuggestionSR.High(firstIndicatorName);
                    break;
                // None and any other value not listed fall here. The label becomes NoCharacter and
                // the suggestion section is skipped, but the method still returns true. For
                // example, area None under the Exposure type yields only the KeywordsCharacters
                // line and the NoCharacter line.
                default:
                    isAddDec = false;
                    firstIndicatorAreaName = Suggestion.SuggestionSR.NoCharacter;
                    break;
            }

            // The layout is KeywordsCharacters, a newline, the area label and a newline. The
            // suggestion section then adds one more newline, the Suggestion label and the
            // suggestion text, with no separator between the label and the text.
            StringBuilder sb = new StringBuilder();
            sb.Append(Suggestion.SuggestionSR.KeywordsCharacters).Append(Environment.NewLine)
                .Append(firstIndicatorAreaName).Append(Environment.NewLine);

            // isAddDec is false only in the default case above. Every named region gets a blank
            // line, the Suggestion label and suggestionText, even when suggestionText is empty.
            if (isAddDec)
            {
                sb.Append(Environment.NewLine)
                    .Append(Suggestion.SuggestionSR.Suggestion)
                    .Append(suggestionText);
            }

            // Environment.NewLine is used, so line breaks follow the platform the code runs on.
            text = sb.ToString();

            // True here means only that the analysis type was recognized. It does not mean that
            // suggestion text was found.
            return true;
        }
    }
}
