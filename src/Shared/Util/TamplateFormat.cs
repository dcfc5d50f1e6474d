/*
 * Two template formatters. NamedArgsTemplateFormat finds {#name} placeholders once, in the
 * constructor, and replaces each with a value taken from a dictionary. TamplateFormat turns a
 * template with {0}-style placeholders into a string.Format pattern in which every other brace is
 * escaped, so literal braces survive formatting. Both throw when placeholders and arguments don't
 * line up.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Linq;

namespace GarveRel.Shared.Util
{
    public class NamedArgsTemplateFormat
    {
        private string _rawTemplateString = string.Empty;
        List<string> _argNames = new List<string>();
        private int ArgsCount { get { return _argNames.Count; } }
        public NamedArgsTemplateFormat(string rawTemplateString)
        {
            InitTemplateString(rawTemplateString);
        }
        private void InitTemplateString(string rawTemplateString)
        {
            // \w+ matches letters, digits and underscore, so "{#user_id}" yields the name user_id;
            // each name is stored once, in first-seen order.
            Regex rx = new Regex(@"{#(\w+)}");
            MatchCollection namedArgs = rx.Matches(rawTemplateString);

            foreach (Match namedArg in namedArgs)
            {
                var key = namedArg.Groups["1"].Value;
                if (!_argNames.Contains(key))
                {
                    _argNames.Add(key);
                }
            }
            // A template with no {#name} placeholder throws here, before the template is stored.
            if (ArgsCount == 0)
            {
                throw new ArgumentException("初始模版字符串不合法，不存在有效参数");
            }
            _rawTemplateString = rawTemplateString;
        }
        public string Format(Dictionary<string, string> args)
        {
            if (string.IsNullOrEmpty(_rawTemplateString))
            {
                throw new Exception("格式化字符串为空，请检查是否进行了合理的初始化");
            }
            // Extra keys in args are allowed; only missing names fail, which the loop below
            // checks.
            if (ArgsCount > args.Count())
            {
                throw new ArgumentException(string.Format("期望参数数量：{0} 大于 实际参数数量：{1}"
                        , ArgsCount, args.Count()));
            }
            foreach (var key in _argNames)
            {
                if (!args.ContainsKey(key))
                {
                    throw new ArgumentException(string.Format("缺少参数：{0}", key));
                }
            }
            var finalTemplateString = _rawTemplateString;
            foreach (var key in _argNames)
            {
                // Plain text substitution in first-seen order, so a value containing {#other} is
                // itself rewritten if the name other comes later in the list.
                finalTemplateString = finalTemplateString.Replace("{#" + key + "}", args[key]);
            }
            return finalTemplateString;
        }
    }
    public class TamplateFormat
    {
        public string FormatString { get { return _format; } }
        private string _format = string.Empty;
        private int _argsCount = 0;

        public TamplateFormat(string rawFormat)
        {
            ConvertToAvailableFormat(rawFormat);
        }
        private void ConvertToAvailableFormat(string rowData)
        {
            Regex rx = new Regex(@"{\d+}");
            MatchCollection args = rx.Matches(rowData);
            // The count is the highest placeholder index plus one, so "{0}{0}" expects one argument.
            _argsCount = args.Count == 0 ? 0 : args.Cast<Match>().Max(m => int.Parse(m.Value.Trim('{', '}'))) + 1;
            // Doubling every brace makes all literal braces safe for string.Format, so "a{b} {0}"
            // becomes "a{{b}} {{0}}".
            string escapedData = rowData.Replace("{", "{{").Replace("}", "}}");
            // Finds each doubled placeholder such as "{{0}}" and restores its inner "{0}", so
            // "a{{b}} {{0}}" ends as "a{{b}} {0}", which formats to "a{b} x".
            Regex realRx = new Regex(@"{(?<tag>{\d+})}");
            _format = realRx.Replace(escapedData, delegate(Match m)
                {
                    return m.Groups["tag"].Value;
                });
        }
        public string Format(params object[] args)
        {
            if (string.IsNullOrEmpty(_format))
            {
                throw new Exception("格式化字符串为空，请检查是否进行了合理的初始化");
            }
            // The argument count must exactly equal the highest index plus one, so "{0}{2}" needs
            // three arguments.
            if (_argsCount != args.Count())
            {
                throw new ArgumentException(string.Format("参数数量不匹配，期望参数数量{0}，实际参数数量{1}"
                        , _argsCount, args.Count()));
            }
            return string.Format(_format, args);
        }
    }
}
